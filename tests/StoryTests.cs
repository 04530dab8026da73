/*
 * Checks the opening story and the closing titles. The story types out over time and a click shows
 * the whole text, and a further click moves on to Skyline, which uses up a day. The closing titles
 * show their message and return to the Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
	[Fact]
	public void TheStoryTypesThenAClickShowsItWholeAndTheNextFadesToSkyline()
	{
		Play.Begin("StartTitles");
		Game.Do("wait 0.5");
		string typed = Play.Find<Text>("Story").text;
		Assert.InRange(typed.Length, 5, 10);
		// The arguments are in the expected-first order, so this requires the typed text to be a
		// prefix of the full phrase.
		Assert.StartsWith(typed, "Chinese New Year");
		Game.Do("click");
		Assert.EndsWith("7 hazy days?", Play.Find<Text>("Story").text);
		Game.Do("wait 0.5");
		Assert.Equal("StartTitles", Play.Scene);
		Game.Do("click");
		Assert.True(Play.Until(() => Play.Scene == "Skyline", 1.5f));
		Game.Do("wait 0.1");
		// Skyline has taken one day, leaving 5 of the starting 6.
		Assert.Equal(5, PlayerPrefs.GetInt("VacationDays"));
	}

	[Fact]
	public void WinTitlesShowTheClosingMessageAndGoBackToTheMenu()
	{
		Play.Begin("WinTitles");
		Game.Do("wait 0.1");
		Game.Do("click");
		Assert.StartsWith("Air pollution is a daily reality", Play.Find<Text>("Story").text);
		Game.Do("click");
		Assert.True(Play.Until(() => Play.Scene == "Menu", 1.5f));
	}
}
