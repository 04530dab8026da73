/*
 * Plays the Cough scene by clicking when the pointer is on or off the goal. The tests check the
 * hit count in ishoc, the Try and Wrong markers, the target's colour, the spit shown for the hits,
 * and the move to VacationCounter. One test carries pollution stuck during breathe into Cough to
 * see which pieces a hit clears. WalkTests checks how fast the distance icon moves and what
 * happens when it reaches 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoughTests
{
	static Phlem Phlem => Play.Find<Phlem>("GameManager");
	/// <summary>
	/// Distance between the moving icon and the target. The tests treat a gap over 2 as a certain
	/// miss.
	/// </summary>
	static float Gap => (Phlem.icon.transform.position - Phlem.target.transform.position).magnitude;
	/// <summary>
	/// Signed shortest turn from one angle to another, in the range -180 to 180. For example, from
	/// 350 to 10 gives (-340 % 360 + 540) % 360 - 180 = 20, and from 10 to 350 gives -20.
	/// </summary>
	static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

	/// <summary>Clicks in the frame before the pointer reaches the goal, as the pointer turns once more before it stops.</summary>
	static void ClickOnGoal()
	{
		float last = Phlem.rotatePoint.transform.eulerAngles.z;
		Assert.True(Play.Until(() =>
		{
			// Estimates the next frame's angle by adding the last frame's turn to the current
			// angle, and accepts a click once that estimate is within 5 degrees of the goal.
			float now = Phlem.rotatePoint.transform.eulerAngles.z, next = now + Turn(last, now);
			last = now;
			return System.Math.Abs(Turn(next, Phlem.rotateGoal.transform.eulerAngles.z)) < 5;
		}, 6));
		Game.Do("click");
	}

	[Fact]
	public void HitsAndMissesOverThreeTriesThenTheSpitForTheHitsAndTheCalendar()
	{
		Play.Begin("Cough");
		Game.Do("wait 0.1");
		ClickOnGoal();
		Assert.Equal(1, Phlem.ishoc);
		Assert.NotNull(Play.Find("Try1"));
		Assert.NotNull(Play.Find("Lougie1SFX"));
		// A hit turns the target yellow, and 1.6 seconds later it is cyan again for the next try.
		Assert.Equal(Color.yellow, Phlem.target.GetComponent<Renderer>().material.color);
		Game.Do("wait 1.6");
		Assert.Equal(Color.cyan, Phlem.target.GetComponent<Renderer>().material.color);
		Assert.True(Play.Until(() => Gap > 2, 3));
		Game.Do("click");
		Assert.Equal(1, Phlem.ishoc);
		Assert.NotNull(Play.Find("Wrong2"));
		Assert.Null(Play.Find("Try2"));
		Game.Do("wait 1.6");
		ClickOnGoal();
		Assert.Equal(2, Phlem.ishoc);
		// With two hits out of three tries, only Spit2 appears.
		Assert.True(Play.Until(() => Play.Count("Spit2(Clone)") == 1, 2));
		Assert.Equal(0, Play.Count("Spit1(Clone)") + Play.Count("Spit3(Clone)"));
		Assert.True(Play.Until(() => Play.Scene == "VacationCounter", 5));
	}

	[Theory]
	[InlineData(1, new[] { 0 })]
	[InlineData(2, new[] { 3, 4 })]
	[InlineData(3, new[] { 1, 2, 3, 4 })]
	public void AHitClearsStuckPollutionOnTheChancesOfItsTry(int hitOn, int[] clearing)
	{
		// StickPollution leaves more than five stuck pieces from the last breathe day. LoadLevel
		// then moves to Cough without Play.Begin, so those pieces and the random state carry over.
		Breath.StickPollution(5);
		Application.LoadLevel("Cough");
		Game.Do("wait 0.1");
		for (int i = 1; i < hitOn; i++)
		{
			Assert.True(Play.Until(() => Gap > 2, 3));
			Game.Do("click");
			Game.Do("wait 1.6");
		}
		ClickOnGoal();
		Assert.Equal(1, Phlem.ishoc);
		Game.Do("wait 1");
		pollutionsavedBehavior[] cleared = Breath.Stuck.Select(p => p.GetComponent<pollutionsavedBehavior>()).Where(p => p.transform.parent == null).ToArray();
		Assert.NotEmpty(cleared);
		// Each cleared piece has been unparented, and its chance value is among those listed for
		// the try that hit.
		Assert.All(cleared, p => Assert.Contains(p.chance, clearing));
		Assert.All(cleared, p => Assert.Equal("pollutionremoved", p.GetComponent<Animation>().clip));
	}

	[Fact]
	public void AClickOffTheGoalShowsOnlyWrongAndThreeMissesEndTheDayOnce()
	{
		Play.Begin("Cough");
		Game.Do("wait 0.1");
		Assert.True(Play.Until(() => Gap > 2, 6));
		Game.Do("click");
		Assert.NotNull(Play.Find("Wrong1"));
		Assert.Null(Play.Find("Try1"));
		Assert.Equal(0, Phlem.ishoc);
		Assert.False(Phlem.overload);
		for (int i = 2; i <= 3; i++)
		{
			Game.Do("wait 1.6");
			Assert.True(Play.Until(() => Gap > 2, 6));
			Game.Do("click");
		}
		Assert.NotNull(Play.Find("Wrong3"));
		Game.Do("wait 1.6");
		// After the third miss, Engine.Running reports exactly 1 for Phlem, matching the test's
		// claim that the day ends only once.
		Assert.Equal(1, Engine.Running(Phlem));
		Assert.True(Play.Until(() => Play.Scene == "VacationCounter", 3));
	}
}

public class WalkTests
{
	static Distance Meter => Play.Find<Distance>("DistanceMeter");

	[Fact]
	public void TheIconWalksFasterWithMoreHealthAndAtTenSavesHealthAndEndsTheDay()
	{
		// Day count 5 and no input. Health falls four a second, so the walk speed is checked
		// against the formula in the next assertions.
		Play.Begin("breathe", 5);
		Game.Do("wait 0.1");
		float start = Meter.icon.transform.localPosition.x;
		Game.Do("wait 1");
		float healthy = Meter.icon.transform.localPosition.x - start;
		// The expected speeds fit (0.25 + mean health / 100) / 6 per second. Health averages about
		// 98 over the first second and about 18 after it is set to 20.
		Assert.Equal((0.25f + 0.98f) / 6, healthy, 2);
		Play.Find<BreathingSphere>("GameManager").health = 20;
		start = Meter.icon.transform.localPosition.x;
		Game.Do("wait 1");
		Assert.Equal((0.25f + 0.18f) / 6, Meter.icon.transform.localPosition.x - start, 2);
		// Placing the icon at 9.99 lets it pass 10 within 0.2 seconds, which rings the bell and
		// saves the current health as healthcounter.
		Meter.icon.transform.localPosition = new Vector3(9.99f, 0, 0);
		Game.Do("wait 0.2");
		Assert.NotNull(Play.Find("BellSFX"));
		Assert.Equal(Play.Find<BreathingSphere>("GameManager").health, PlayerPrefs.GetFloat("healthcounter"));
		Assert.True(Play.Until(() => Play.Scene != "breathe", 3));
		Assert.Equal("VacationCounter", Play.Scene);
	}
}
