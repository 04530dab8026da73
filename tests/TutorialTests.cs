/*
 * Walks the breathe tutorial through all six stages by clicking through lines and taking full
 * breaths. It checks the health bar, colours and spawners each stage shows, then moves on to
 * CoughTutorial. The second test stops the pointer three times in CoughTutorial, then hands over
 * to Phlem with a new keeper, and ends in StartTitles.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
	static Tutorial Tutorial => Play.Find<Tutorial>("Tutorial");
	static string Line => Play.Find<Text>("Instructions").text;

	/// <summary>
	/// Each click must advance the instruction text to the next given line.
	/// </summary>
	static void Clicks(params string[] lines)
	{
		foreach (string line in lines)
		{
			Game.Do("click");
			Assert.Equal(line, Line);
		}
	}

	/// <summary>Full breaths: holds until the lung is full and the tutorial says to release, then exhales until it is empty.</summary>
	static void Breathe(int times)
	{
		for (int i = 0; i < times; i++)
		{
			Assert.True(Play.Until(() => Line == "Release to Exhale", 3, true));
			Assert.True(Play.Until(() => Tutorial.lung.transform.localScale.x <= 2, 5));
		}
	}

	/// <summary>
	/// Waits up to two seconds for the stage number, then lets a frame or more pass so the new line
	/// has been written.
	/// </summary>
	static void NextStage(int stage, string line)
	{
		Assert.True(Play.Until(() => Tutorial.tutorialnumber == stage, 2));
		Game.Do("wait 0.1");
		Assert.Equal(line, Line);
	}

	[Fact]
	public void TheSixStagesRunInOrderThenTheCoughTutorial()
	{
		Play.Begin("breatheTutorial");
		Game.Do("wait 0.1");
		Assert.Equal("Hello! My name is Xiao Feng. \n (Click to continue)", Line);
		Assert.Null(Play.Find("Lungs"));
		Clicks("I'm 10 years old and I live in China.", "[Click and HOLD] to Inhale");
		Breathe(3);
		Game.Do("wait 0.5");
		// After the breaths, the second drawn texture, the vignette, is between half and fully
		// dark.
		Assert.InRange(Engine.drawn[1].color.a, 0.5f, 1);
		NextStage(2, "The colored circle is my health.");
		Scrollbar bar = Tutorial.UIBar.GetComponent<Scrollbar>();
		Clicks("BLUE means I am healthy.");
		Assert.Equal(Color.cyan, bar.colors.normalColor);
		Clicks("GREY means I need oxygen.");
		Assert.Equal(0.5f, bar.size);
		Clicks("RED means I am sick.");
		// The lung's colour is 20 percent of the way from red to cyan.
		Assert.Equal(Color.Lerp(Color.red, Color.cyan, 0.2f).g, Tutorial.lung.GetComponent<Renderer>().material.color.g, 3);
		Game.Do("click");
		NextStage(3, "My health will decrease over time...");
		// Stage 3 lowers health to 20, so there is room for oxygen to restore it.
		Assert.Equal(20, Play.Find<BreathingSphere>("GameManager").health);
		Clicks("This is Oxygen, inhale it to restore my health.", "[Click and HOLD] to Inhale", "[Click and HOLD] to Inhale");
		Assert.NotNull(Play.Find("Spawner1"));
		Breathe(3);
		NextStage(4, "This is Air Pollution...");
		Assert.Null(Play.Find("Spawner1"));
		Assert.NotNull(Play.Find("Spawner2"));
		Clicks("Exhale to push them away.", "[Click and HOLD] to Inhale", "[Click and HOLD] to Inhale");
		Breathe(3);
		NextStage(5, "Pollution will get stuck to my lungs...");
		Assert.NotNull(Play.Find("Spawner3"));
		Clicks("Making it harder to breathe.", "Time your breathing. It's all about finding balance.", "Oxygen is LIGHTER and FASTER than pollution.");
		Game.Do("click");
		NextStage(6, "The top left shows my walk to school.");
		Assert.NotNull(Play.Find("Distancemeter"));
		Clicks("The lower my health, the slower I'll walk.", "The day will end when I arrive at school.");
		Assert.True(Play.Until(() => Play.Scene == "CoughTutorial", 10));
	}

	[Fact]
	public void TheCoughTutorialStopsThePointerForThreeClicksThenHandsOverToPhlem()
	{
		Play.Begin("CoughTutorial");
		CoughTutorial lesson = Play.Find<CoughTutorial>("GameManager");
		GameObject keeper = Play.Find("TutorialKeeper(Clone)");
		Game.Do("wait 0.1");
		Assert.Equal("When there is too much pollution...", Line);
		Clicks("I must cough it out.", "When the yellow line is in the blue circle...");
		for (int i = 1; i <= 3; i++)
		{
			Assert.True(Play.Until(() => lesson.Stopped, 6));
			Game.Do("wait 0.1");
			// While the pointer is stopped, time is frozen and the target is yellow, with the
			// pointer within 0.52 of it.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal("[Click] NOW", Line);
			Assert.Equal(Color.yellow, lesson.Target.GetComponent<Renderer>().material.color);
			Assert.True((lesson.PointerTutorial.transform.position - lesson.Target.transform.position).magnitude < 0.52f);
			Game.Do("click");
			Assert.Equal(i, lesson.Tries);
			Assert.NotNull(Play.Find("Try" + i));
			Assert.True(Play.Until(() => !lesson.Stopped, 2));
		}
		Assert.True(Play.Until(() => lesson.tutorialnumber == 2, 6));
		Game.Do("wait 0.1");
		Assert.Equal("Try it now", Line);
		Assert.Null(Play.Find("PointerTutorial"));
		// The keeper found at the start has been destroyed and a fresh TutorialKeeper takes its
		// place.
		Assert.False(keeper);
		Assert.NotNull(Play.Find("TutorialKeeper(Clone)"));
		Phlem phlem = Play.Find<Phlem>("GameManager");
		Assert.True(phlem.enabled);
		// Phlem's goal starts at angle 0. Three clicks at any time use up its tries and move on to
		// StartTitles.
		Assert.Equal(0, phlem.rotateGoal.transform.eulerAngles.z);
		for (int i = 0; i < 3; i++)
		{
			Game.Do("click");
			Game.Do("wait 1.6");
		}
		Assert.True(Play.Until(() => Play.Scene == "StartTitles", 5));
	}
}
