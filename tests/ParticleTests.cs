/*
 * Covers the oxygen and pollution waves in breathe, the health that inhaled oxygen gives, and the
 * stuck pollution. Stuck pieces are kept under a Keeper object that survives into Cough and the
 * next breathe day, and is dropped when End loads. Breath.StickPollution sets up the stuck pieces
 * on the last day.
 */
using UnityEngine;
using Xunit;

public class ParticleTests
{
	static BreathingSphere Sphere => Play.Find<BreathingSphere>("GameManager");
	static GameObject[] Stuck => Breath.Stuck;

	[Theory]
	[InlineData(5, 5, 1)]
	[InlineData(1, 4, 2)]
	[InlineData(6, 10, 10)]
	public void EachWaveHasTheSizeTheDaySets(int days, int air, int pollution)
	{
		Play.Begin("breathe", days);
		Game.Do("wait 1.5");
		Assert.Equal(air, Play.Count("Oxygen(Clone)"));
		Assert.Equal(0, Play.Count("Pollution(Clone)"));
		Game.Do("wait 0.7");
		Assert.Equal(pollution, Play.Count("Pollution(Clone)"));
	}

	[Fact]
	public void InhaledOxygenReachingTheCoreAddsTwoHealthEach()
	{
		Play.Begin("breathe", 5);
		Game.Do("wait 1.1");
		Sphere.health = 50;
		Game.Do("hold 2");
		int inhaled = Play.Count("HealthPlus(Clone)");
		Assert.InRange(inhaled, 1, 5);
		// Health loses four a second over the 2-second hold plus one frame, and gains 2 for each
		// HealthPlus. For example, 3 inhaled gives about 50 - 8 + 6 = 48.
		Assert.Equal(50 - 4 * (2 + Engine.step) + 2 * inhaled, Sphere.health, 1);
	}

	[Fact]
	public void PollutionSticksUnderTheKeeperWhichIsKeptAndMoreThanFiveSendTheDayToCough()
	{
		Breath.StickPollution(5);
		GameObject keeper = Play.Find("Keeper(Clone)");
		Assert.All(Stuck, p => Assert.Equal(keeper.transform, p.transform.root));
		Game.Do("wait 0.1");
		Assert.True(Play.Find<Distance>("DistanceMeter").PolluteCount);
		int stuck = Stuck.Length;
		Play.Find<Distance>("DistanceMeter").icon.transform.localPosition = new Vector3(9.99f, 0, 0);
		// With more than five pieces stuck, reaching the school sends the day to Cough rather than
		// VacationCounter. The same Keeper and stuck pieces come along.
		Assert.True(Play.Until(() => Play.Scene != "breathe", 5));
		Assert.Equal("Cough", Play.Scene);
		Assert.Same(keeper, Play.Find("Keeper(Clone)"));
		Assert.Equal(stuck, Stuck.Length);
	}

	[Fact]
	public void TheKeeperIsReusedTheNextDayAndDroppedWhenTheDayIsLost()
	{
		Breath.StickPollution(0);
		int stuck = Stuck.Length;
		Application.LoadLevel("breathe");
		Game.Do("wait 0.1");
		Assert.Equal(1, Play.Count("Keeper(Clone)"));
		// Loading breathe again reuses the existing keeper, creates no Loader, and keeps the stuck
		// pieces. Loading End destroys them all.
		Assert.Null(Play.Find("Loader"));
		Assert.Equal(stuck, Stuck.Length);
		Application.LoadLevel("End");
		Game.Do("wait 0.1");
		Assert.Equal(0, Play.Count("Keeper(Clone)"));
		Assert.Empty(Stuck);
	}
}
