/*
 * Checks audio and screen effects over time. These include ambient and music volumes, the fade
 * overlay and vignette alphas read back from Engine.drawn, the menu puffs and background, the
 * cough bar, the breathing slider, sound objects, and the camera shake. Several expected values
 * are written as closed forms of per-frame steps, using Engine.step as the frame length.
 */
using UnityEngine;
using Xunit;

public class MusicAndFadeTests
{
	static float Volume(string name) => Play.Find<AudioSource>(name).volume;
	/// <summary>
	/// The first texture drawn each frame is taken to be the fade overlay, and its alpha is read.
	/// </summary>
	static float Overlay => Engine.drawn[0].color.a;

	[Fact]
	public void AmbientSoundFadesInAndOutWhenTheSceneIsLeft()
	{
		Play.Begin("Skyline");
		Game.Do("wait 1");
		// If each frame closes the Engine.step fraction of the gap to 0.5, 60 frames give 0.5
		// times (1 - (1 - step)^60).
		Assert.Equal(0.5f * (1 - System.MathF.Pow(1 - Engine.step, 60)), Volume("AmbientSFX"), 2);
		float before = Volume("AmbientSFX");
		Game.Do("click");
		Game.Do("wait 0.5");
		// After leaving the scene, the ambient volume falls below half its level within 0.5
		// seconds.
		Assert.InRange(Volume("AmbientSFX"), 0, before / 2);
	}

	[Fact]
	public void TheOverlayFadesInAfterALoadAndOutBeforeOne()
	{
		Play.Begin("Skyline");
		Game.Do("wait 0.5");
		// The overlay starts opaque and fades at 0.8 per second, so at 0.5 seconds its alpha is 1
		// - 0.4 = 0.6, and it reaches 0 by 1.5 seconds.
		Assert.Equal(1 - 0.8f * 0.5f, Overlay, 1);
		Game.Do("wait 1");
		Assert.Equal(0, Overlay);
		Game.Do("click");
		Game.Do("wait 0.5");
		// Half a second after a click starts a load, the overlay has faded partway back in, to
		// between 0.3 and 0.5.
		Assert.InRange(Overlay, 0.3f, 0.5f);
	}

	[Theory]
	[InlineData("Skyline", true)]
	[InlineData("Cough", true)]
	[InlineData("Menu", false)]
	[InlineData("End", false)]
	[InlineData("breatheTutorial", false)]
	public void TheMusicIsKeptOrDroppedWhereTheScriptsSay(string scene, bool kept)
	{
		Play.Begin("StartTitles");
		Game.Do("wait 0.1");
		GameObject music = Play.Find("Music");
		Application.LoadLevel(scene);
		Game.Do("wait 0.1");
		// The cast to bool is false once the Unity object has been destroyed, so this shows
		// whether Music survived the load.
		Assert.Equal(kept, (bool)music);
	}

	[Fact]
	public void InBreatheTheMusicFollowsHealthBelowHalf()
	{
		Play.Begin("StartTitles");
		Game.Do("wait 0.1");
		Application.LoadLevel("breathe");
		Game.Do("wait 0.1");
		Assert.Equal(0.65f, Volume("Music"), 2);
		Play.Find<BreathingSphere>("GameManager").health = 30;
		Game.Do("wait 2");
		// At health 30, falling to about 22, the music eases down from 0.65 to between 0.2 and 0.3
		// within two seconds.
		Assert.InRange(Volume("Music"), 0.2f, 0.3f);
	}

	[Fact]
	public void TheTutorialMusicPlaysAtItsVolume()
	{
		Play.Begin("Menu");
		Game.Do("button LoadLevelTutorial");
		Game.Do("wait 0.1");
		Assert.Equal(0.65f, Volume("Music"));
	}
}

public class SmallEffectTests
{
	[Fact]
	public void MenuPuffsShrinkEachFrameAndTheBackgroundBlendsBlueToMagenta()
	{
		Play.Begin("Menu");
		Game.Do("wait 0.5");
		Color background = Play.Find<Renderer>("Background").material.color;
		// The blend uses Time.time minus one frame, since the colour was set on the previous
		// frame.
		Assert.Equal(Color.Lerp(Color.blue, Color.magenta, Time.time - Engine.step).r, background.r, 3);
		Assert.True(Play.Until(() => Play.Count("Puff(Clone)") > 0, 10));
		Game.Frames(60);
		// Each frame divides the puff's scale by 1.001, so 60 frames give 1.001^-60, about 0.942.
		Assert.Equal(System.MathF.Pow(1 / 1.001f, 60), Play.Find("Puff(Clone)").transform.localScale.x, 3);
	}

	[Fact]
	public void TheCoughBarBouncesUntilSpaceFreezesIt()
	{
		Play.Begin("Cough");
		Game.Do("wait 1");
		Transform icon = Play.Find<Cough>("CoughBar").icon.transform;
		// The icon starts at -3.05 and moves 0.05 per frame, giving 59 steps by the 1-second mark.
		Assert.Equal(-3.05f + 59 * 0.05f, icon.localPosition.x, 2);
		Game.Do("key space");
		float x = icon.localPosition.x;
		Game.Do("wait 1");
		Assert.Equal(x, icon.localPosition.x);
	}

	[Fact]
	public void SpaceFillsTheBreathingSliderBetweenOneAndAHundred()
	{
		Play.Begin("breathe");
		BreathingSlider slider = Play.Find<BreathingSlider>("GameManager");
		Engine.keys.Add("space");
		Game.Frames(60);
		// Each frame with space held multiplies breath by 1.01, so 60 frames give about 90.8.
		// Another 60 frames would pass 100, so breath is capped there, and "hello" is printed.
		Assert.Equal(50 * System.MathF.Pow(1.01f, 60), slider.breath, 1);
		Game.Frames(60);
		Assert.Equal(100, slider.breath);
		Assert.Contains("hello", Engine.output);
		Engine.keys.Clear();
		Game.Frames(600);
		// Once space is released, 600 frames bring breath down to its floor of 1.
		Assert.Equal(1, slider.breath);
	}

	[Fact]
	public void InhaledOxygenLeavesASoundOfItsOwnPitchThatTurnsOffAfterThreeSeconds()
	{
		Play.Begin("breathe", 5);
		Game.Do("wait 1.1");
		Game.Do("hold 2");
		GameObject plus = Play.Find("HealthPlus(Clone)");
		Assert.InRange(plus.GetComponent<AudioSource>().pitch, 1.0001f, 1.15f);
		Game.Do("wait 3.1");
		Assert.False(plus.activeSelf);
	}

	[Fact]
	public void AClickShakesTheCameraAndPutsItBack()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		// One frame with the mouse pressed, then five with it held, so the shake is caught
		// mid-way.
		Game.Frames(1, true);
		Game.Frames(5, true);
		Assert.NotEqual(new Vector3(0, 0, -6), Play.Find("Main Camera").transform.position);
		Game.Do("wait 0.4");
		Assert.Equal(new Vector3(0, 0, -6), Play.Find("Main Camera").transform.position);
	}

	[Fact]
	public void TheCalendarClickSoundHidesItselfAfterHalfASecond()
	{
		Play.Begin("VacationCounter", 3);
		Game.Do("wait 0.1");
		Assert.Null(Play.Find("ClickSFX"));
		Game.Do("click");
		Assert.NotNull(Play.Find("ClickSFX"));
		Game.Do("wait 0.5");
		Assert.Null(Play.Find("ClickSFX"));
	}

	[Fact]
	public void TheVignetteDarkensBelowHalfHealthAndTheGirlShowsTheSavedHealth()
	{
		Play.Begin("breathe");
		Game.Do("wait 0.1");
		Play.Find<BreathingSphere>("GameManager").health = 25;
		Game.Frames(1);
		// The second drawn texture is the vignette. At health 25 its alpha is about 0.5, since 25
		// / 50 is subtracted from 1. The step terms add one frame of health loss at four per
		// second and a further 0.8 per second.
		Assert.Equal(1 - (25 - 4 * Engine.step) / 50 + 0.8f * Engine.step, Engine.drawn[1].color.a, 3);
		Play.Begin("Cough");
		PlayerPrefs.SetFloat("healthcounter", 42);
		Game.Frames(2);
		Assert.Equal(42f, Play.Find<Animator>("Girl").parameters["health"]);
	}
}
