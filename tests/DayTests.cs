/*
 * Starts Skyline with various days left, and checks the day name, the weather saved for that day
 * and the smog shown, and that breathe repeats that weather. Fewer days left means a later weekday
 * and worse weather. Skyline also takes one day off VacationDays.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayTests
{
	[Theory]
	[InlineData(6, 5, "Monday", 0, "Easy")]
	[InlineData(4, 3, "Wednesday", 1, "Medium")]
	[InlineData(3, 2, "Thursday", 2, "Hard")]
	[InlineData(1, 0, "Saturday", 2, "Hard")]
	public void SkylineUsesADayAndShowsItsWeatherInBreathe(int daysBefore, int daysAfter, string day, int weather, string label)
	{
		Play.Begin("Skyline", daysBefore);
		Game.Do("wait 0.1");
		Assert.Equal(daysAfter, PlayerPrefs.GetInt("VacationDays"));
		Assert.Equal(day, Play.Find<Text>("Day").text);
		Assert.Equal(weather, PlayerPrefs.GetInt("CurrentWeather"));
		// Smog2 appears only for weather 1, and Smog3 only for weather 2.
		Assert.Equal(weather == 1, Play.Find("Smog2") != null);
		Assert.Equal(weather == 2, Play.Find("Smog3") != null);
		Assert.True(Play.Until(() => Play.Scene == "breathe", 7));
		Game.Do("wait 0.1");
		// The mask shows for any weather above 0, and only the label that matches the difficulty
		// exists.
		Assert.Equal(weather > 0, Play.Find("Mask") != null);
		Assert.Equal(weather == 1, Play.Find("Smog2") != null);
		Assert.Equal(weather == 2, Play.Find("Smog3") != null);
		foreach (string name in new[] { "Easy", "Medium", "Hard" })
			Assert.Equal(name == label, Play.Find(name) != null);
	}

	[Fact]
	public void AClickOnSkylineGoesToBreatheAtOnce()
	{
		Play.Begin("Skyline");
		Game.Do("click");
		// A click on Skyline skips the wait and reaches breathe within 1.5 seconds, well short of
		// the 7 seconds it takes unaided.
		Assert.True(Play.Until(() => Play.Scene == "breathe", 1.5f));
	}
}
