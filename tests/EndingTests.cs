/*
 * Covers the scenes at the end of a day and of the run. The calendar crosses off days gone and
 * moves on when clicked, to Skyline or, with none left, to WinScreen. WinScreen plays its pictures
 * in turn, the share buttons open share pages, and End reports the days left, then either restarts
 * the same day or moves on to EndTitles.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CalendarTests
{
	[Theory]
	[InlineData(6, "Time for bed!\nOnly 6 Days left", 0, "X1", "Skyline")]
	[InlineData(4, "Goodnight Monkey!\nOnly 4 Days left", 2, "X3", "Skyline")]
	[InlineData(1, "So close now!\nOnly 1 Day left", 5, "X6", "Skyline")]
	[InlineData(0, "All packed up and ready for Grandmas!", 6, "Star", "WinScreen")]
	public void TheCalendarCrossesTheDaysGoneAndAClickGoesOn(int days, string message, int crosses, string iconOn, string next)
	{
		Play.Begin("VacationCounter", days);
		Game.Do("wait 0.1");
		Assert.Equal(message, Play.Find<Text>("Counter").text);
		for (int i = 1; i <= 6; i++)
			Assert.Equal(i <= crosses, Play.Find("X" + i) != null);
		// Play.Any searches Engine.objects by name rather than going through GameObject.Find.
		Assert.Equal(Play.Any(iconOn).transform.position, Play.Find("Icon").transform.position);
		Game.Do("click");
		Assert.NotNull(Play.Find("ClickSFX"));
		Assert.NotNull(Play.Find("Lightswitch"));
		Assert.True(Play.Until(() => Play.Scene == next, 2));
	}
}

public class WinTests
{
	[Fact]
	public void TheThreePicturesPlayInTurnThenTheClosingTitles()
	{
		Play.Begin("WinScreen", 0);
		Game.Do("wait 1");
		Assert.NotNull(Play.Find("Scene2"));
		Assert.Null(Play.Find("Scene1"));
		Game.Do("wait 10");
		Assert.Null(Play.Find("Scene2"));
		Assert.Equal("Scene3", Play.Find<Animation>("Scene1").clip);
		Game.Do("wait 9");
		Assert.Null(Play.Find("Scene1"));
		Assert.NotNull(Play.Find("Scene3"));
		Assert.True(Play.Until(() => Play.Scene == "WinTitles", 14));
	}

	[Fact]
	public void TheShareButtonsOpenTheSharePages()
	{
		Play.Begin("WinTitles");
		// Game.Do returns the game's output, with "game: " in front of each line that OpenURL
		// records.
		Assert.Contains("game: OpenURL https://www.facebook.com/sharer/", Game.Do("button Facebook"));
		Assert.Contains("game: OpenURL https://twitter.com/intent/tweet?", Game.Do("button Twitter"));
	}
}

public class EndTests
{
	[Theory]
	[InlineData(5, "You had 6 Days left before Vacation.")]
	[InlineData(0, "You had 1 Day left before Vacation.")]
	public void EndSaysHowManyDaysWereLeft(int days, string said)
	{
		Play.Begin("End", days);
		Game.Do("wait 0.1");
		Assert.EndsWith(said, Play.Find<Text>("Instructions").text);
		// Before the click the counter holds only a short text. The click replaces it with the
		// full sentence.
		Assert.True(Play.Find<Text>("Counter").text.Length < 5);
		Game.Do("click");
		Assert.EndsWith(said, Play.Find<Text>("Counter").text);
	}

	[Fact]
	public void RestartBringsTheMusicBackAndReplaysTheSameDay()
	{
		Play.Begin("End", 3);
		Game.Do("wait 0.1");
		Play.Find<EndRestart>("EndText").LoadLevel1();
		Assert.NotNull(Play.Find("Music"));
		Game.Do("wait 0.1");
		Assert.Equal("Skyline", Play.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("VacationDays"));
		// Restart keeps the same VacationDays and resets the saved health to 100.
		Assert.Equal(100, PlayerPrefs.GetFloat("healthcounter"));
		Assert.Null(Play.Find("SadSong"));
	}

	[Fact]
	public void WithoutRestartEndTitlesFollowWithTheSadSong()
	{
		Play.Begin("End", 3);
		Game.Do("wait 5");
		Assert.Equal("End", Play.Scene);
		// With no restart, End stays for 5 seconds and reaches EndTitles within 3 more, where the
		// sad song plays.
		Assert.True(Play.Until(() => Play.Scene == "EndTitles", 3));
		Game.Do("wait 0.1");
		Assert.NotNull(Play.Find("SadSong"));
	}
}
