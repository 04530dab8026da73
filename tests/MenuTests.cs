/*
 * Checks that starting the Menu scene resets the run's saved days and health, and that each button
 * loads its scene or quits. It calls Scenes.Begin directly, so the value set before the first
 * frame is not overwritten by Play.Begin's defaults. The assembly attribute runs all tests one at
 * a time, because input, prefs, time and objects live in static state that they all share.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void StartResetsTheRunAndTheButtonsLoadTheirScenes()
	{
		Scenes.Begin("Menu");
		PlayerPrefs.SetInt("VacationDays", 2);
		Game.Do("wait 0.1");
		// Even though VacationDays was set to 2, the menu's first frame puts it back to 6 and
		// health to 100.
		Assert.Equal(6, PlayerPrefs.GetInt("VacationDays"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("healthcounter"));
		Game.Do("button LoadLevel1");
		Game.Do("wait 0.1");
		Assert.Equal("StartTitles", Application.loadedLevelName);
		Scenes.Begin("Menu");
		Game.Do("button LoadLevelTutorial");
		Game.Do("wait 0.1");
		Assert.Equal("breatheTutorial", Application.loadedLevelName);
		Scenes.Begin("Menu");
		Assert.Contains("game: Quit", Game.Do("button Quit"));
	}
}
