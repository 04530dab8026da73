/*
 * Runs the breathe scene with Game.Do commands such as wait, hold, click and key, then reads the
 * lung's scale and the BreathingSphere on GameManager to check the results. The checks cover the
 * lung filling and emptying, coughing on a held full lung, health draining to the End scene,
 * pausing, and coughing from rapid clicks. Each test starts from Play.Begin, which resets the day
 * count, the saved health and the random seed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BreatheTests
{
	static BreathingSphere Sphere => Play.Find<BreathingSphere>("GameManager");
	static float Lung => Play.Find("Lung").transform.localScale.x;

	[Fact]
	public void HoldingGrowsTheLungAndReleasingEmptiesIt()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		Game.Do("hold 1");
		// After a second of holding, the lung's x scale is between 5 and 6, while its y scale
		// stays at 1.
		Assert.InRange(Lung, 5, 6);
		Assert.Equal(1, Play.Find("Lung").transform.localScale.y);
		Game.Do("hold 1");
		// A second more of holding brings the lung just under its full size of 8 without a cough.
		Assert.InRange(Lung, 7.96f, 8);
		Assert.Equal(0, Sphere.timescoughed);
		Game.Do("wait 1");
		Assert.InRange(Lung, 5.5f, 6.5f);
		Assert.Equal(1, Play.Find("Lung").transform.localScale.y);
		Game.Do("wait 2.5");
		// After 3.5 seconds of release, the lung is back at its resting width of 2.
		Assert.Equal(2, Lung);
	}

	[Fact]
	public void HoldingAFullLungOnCoughsAndShrinksTheLungs()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		// Holding for 3.3 seconds keeps the lung full long enough to cough once.
		Game.Do("hold 3.3");
		Assert.Equal(1, Sphere.timescoughed);
		Assert.True(Sphere.overload);
		Assert.True(Play.Find<Animation>("Lung").isPlaying);
		Game.Do("wait 0.1");
		// After the cough, the Lungs object shrinks to 0.9 of its width.
		Assert.Equal(0.9f, Play.Find("Lungs").transform.localScale.x, 3);
	}

	[Fact]
	public void HealthFallsFourASecondOnTheTextAndTheBarAndAtZeroTheDayIsLost()
	{
		Play.Begin("breathe");
		Game.Do("wait 5");
		// Starting at 100 and falling four a second, health is 80 after 5 seconds. The text shows
		// 80, the bar size is 0.8, and the bar's red channel is 0.2.
		Assert.Equal(80, Sphere.health, 0);
		Assert.Equal("80", Play.Find<Text>("HealthText").text);
		Assert.Equal(0.8f, Play.Find<Scrollbar>("HealthBar").size, 2);
		Assert.Equal(0.2f, Play.Find<Scrollbar>("HealthBar").colors.normalColor.r, 2);
		Sphere.health = 2;
		// Once health is set to 2, it reaches zero within two seconds and the End scene loads.
		Assert.True(Play.Until(() => Play.Scene == "End", 2));
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		Game.Do("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("PauseMenu"));
		Assert.Null(Play.Find("HealthBar"));
		float health = Sphere.health;
		Game.Do("wait 1");
		// While paused, a second of waiting leaves health unchanged.
		Assert.Equal(health, Sphere.health);
		Game.Do("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Find("PauseMenu"));
		Assert.NotNull(Play.Find("HealthBar"));
	}

	[Fact]
	public void FourQuickDoubleClicksCough()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		// The eight clicks come in back-to-back frames, so they make four double clicks.
		for (int i = 0; i < 8; i++)
			Game.Do("click");
		Assert.True(Sphere.overload);
		Assert.Equal("Cough", Play.Find<Animator>("Girl").state);
		Assert.NotNull(Play.Find("CoughSFX"));
	}

	[Fact]
	public void ASlowClickIsNoDoubleClick()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		for (int i = 0; i < 8; i++)
		{
			Game.Do("click");
			// A 0.6-second gap between clicks is too long for a double click, so hypercounter
			// never rises.
			Game.Do("wait 0.6");
		}
		Assert.False(Sphere.overload);
		Assert.Equal(0, Sphere.hypercounter);
	}
}
