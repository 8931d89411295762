// Jobs 6, 7, 8 and 9: hazards and monsters that end the run, the jump triggers, and the pyramid.
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : GameTest
{
	[Theory]
	[InlineData(7, "obstacle1")]
	[InlineData(5, "obstacle5")]
	[InlineData(13, "obstacle3")]
	public void HazardsEndTheRun(int seed, string hazard)
	{
		// Each seed is paired with the hazard its run meets.
		Run(seed, true);
		GameObject met = Meet(hazard, 5);
		// Both flags are raised before the hit. Afterwards only obstacle5 leaves one of them set,
		// and the other hazards clear both.
		UpdaterScript.pyramid = UpdaterScript.pyramidin = true;
		Until(() => !PONMenu.playing);
		Assert.True(menu.gameovergui.active && !menu.gamegui.active);
		Assert.Equal("Score: " + UpdaterScript.score, menu.goscore.text);
		Assert.Equal("Coins: 0", menu.gocoin.text);
		Assert.Equal("M_Warlock_Death", Clip(menu.hero.transform));
		Assert.Equal(hazard == "obstacle5", UpdaterScript.pyramid || UpdaterScript.pyramidin);
		if (hazard == "obstacle5")
		{
			// obstacle5 plays its two sounds and its own clip, and the front-camera clip is not
			// checked for it.
			Assert.Equal(new[] { "spikesound", "mansound" }, Sounds(met.transform));
			Assert.Equal("Up Down", Clip(met.transform));
			return;
		}
		Assert.Equal("campit", Clip(menu.camfront));
		if (hazard == "obstacle1") Assert.Equal(new[] { "hitsound" }, Sounds(met.transform));
		if (hazard == "obstacle1") return;
		// 0.2 s after a pit hit, the hero stands 3 units below the pit.
		Seconds(0.2f);
		Assert.Equal(met.transform.position + new Vector3(0, -3, 0), menu.hero.transform.position);
	}

	[Fact]
	public void ASecondHitAfterGameOverChangesNothing()
	{
		Run(7, true);
		GameObject block = Meet("obstacle1", 5);
		Until(() => !PONMenu.playing);
		// The hero touches the block again after the game is over. A single sound shows that the
		// second contact did nothing.
		Bounce();
		Assert.Single(Sounds(block.transform));
	}

	[Fact]
	public void APitTakesOnlyThePelvisDuringARun()
	{
		Run(13, true);
		GameObject pit = Meet("obstacle3", 5);
		// A stone with a collider and a rigidbody on the pit does not end the run, because only
		// the pelvis counts.
		GameObject stone = new GameObject("stone");
		stone.AddComponent<Collider>();
		stone.AddComponent<Rigidbody>();
		stone.transform.position = pit.transform.position;
		Frames(1);
		Assert.True(PONMenu.playing);
		Until(() => !PONMenu.playing);
		Seconds(1.1f);
		// After the run has ended, the hero set on the pit neither plays a clip nor moves.
		menu.hero.transform.position = pit.transform.position;
		Frames(1);
		Assert.Null(Clip(menu.hero.transform));
		Assert.Equal(pit.transform.position, menu.hero.transform.position);
	}

	[Theory]
	[InlineData(2, "mymummy", "3HitCombo", "idle", "death")]
	[InlineData(4, "obstacle4", "Attack", "Idle1", "Death2")]
	[InlineData(1, "obstacle6", "Attack", "Idle", "Death")]
	[InlineData(11, "obstacle7", "Attack_Start", "Eat", "Howl")]
	public void MonstersEndTheRunUnlessAttacked(int seed, string name, string attack, string idle, string death)
	{
		Run(seed, true);
		// Sounds and clips are read from the monster's lioncollider child if it has one, otherwise
		// from its root.
		Component monster = Body(Meet(name, 5));
		Until(() => !PONMenu.playing);
		Assert.True(menu.gameovergui.active);
		Assert.Equal("M_Warlock_Death", Clip(menu.hero.transform));
		Assert.Equal(new[] { "collisionsound", "mancry" }, Sounds(monster));
		Assert.Equal(attack, Clip(monster));
		Seconds(1);
		Assert.Equal(idle, Clip(monster));

		// The scene is cleared and the same seed is run again, so the same monster comes, this
		// time to be attacked.
		Host.Clear();
		Run(seed, true);
		GameObject flung = Meet(name, 5);
		monster = Body(flung);
		// A downward swipe attacks.
		Swipe(0, -100);
		Until(() => Sounds(monster).Any());
		Assert.Equal(new[] { "monstercry", "collisionsound" }, Sounds(monster));
		Assert.Equal(death, Clip(monster));
		Seconds(0.1f);
		// The killed monster is thrown aside to one of two x positions and more than 15 units
		// ahead, and the run goes on.
		Assert.Contains(flung.transform.position.x, new[] { 0.5f, 6.5f });
		Assert.True(flung.transform.position.z > At.z + 15);
		Assert.True(PONMenu.playing);
	}

	[Fact]
	public void AKilledMonsterIgnoresLaterContact()
	{
		Run(1, true);
		GameObject spider = Meet("obstacle6", 5);
		Swipe(0, -100);
		Until(() => Sounds(spider.transform).Any());
		Seconds(0.1f);
		Assert.Equal(0.5f, spider.transform.position.x);
		// After a left swipe and a jump, the player passes the dead spider. Still only two sounds
		// means the later contact was ignored.
		Swipe(-100, 0);
		Swipe(0, 100);
		Until(() => spider.transform.position.z < At.z - 2);
		Assert.True(PONMenu.playing);
		Assert.Equal(2, Sounds(spider.transform).Length);
	}

	[Theory]
	[InlineData(3, "obstacle2", "Jump")]
	[InlineData(11, "obstacle7", "Attack_Start")]
	public void JumpTriggersPlayTheirClipAhead(int seed, string name, string clip)
	{
		Run(seed, true);
		GameObject beast = Meet(name, 20);
		// The trigger starts the clip while the beast is still 5 to 10 units ahead.
		Until(() => beast.GetComponentsInChildren(typeof(Animation)).Any(clips => ((Animation)clips).playing == clip));
		Assert.True(PONMenu.playing);
		Assert.InRange(beast.transform.position.z - At.z, 5, 10);
	}

	[Fact]
	public void TheCheetahsTriggerIgnoresThePelvisOutsideARun()
	{
		Run(3, true);
		GameObject cheetah = Meet("obstacle2", 20);
		// After the run has ended and 1.1 s have passed, touching the cheetah again does not play
		// its clip.
		Until(() => !PONMenu.playing);
		Seconds(1.1f);
		Bounce();
		Assert.Null(Clip(cheetah.transform));
	}

	[Fact]
	public void PyramidStopsOutdoorSpawningThenSpawnsItsOwn()
	{
		Run();
		// No new clone appears between the pyramid flag and pyramidin. Then pyramid parts spawn,
		// and once both flags clear the terrain is shown again.
		Until(() => UpdaterScript.pyramid);
		var outdoor = Clones();
		Until(() => UpdaterScript.pyramidin);
		Assert.Empty(Clones().Except(outdoor));
		Assert.False(scene.terrain.active);
		Until(() => Clones("opyramid").Any());
		Until(() => !UpdaterScript.pyramidin);
		Assert.False(UpdaterScript.pyramid);
		Assert.True(scene.terrain.active);
	}

	/// <summary>
	/// Lifts the hero out of what he touches and sets him back, so that he meets it again.
	/// </summary>
	void Bounce()
	{
		// One frame 5 units up ends the contact, and one frame back down begins it again.
		menu.hero.transform.position += new Vector3(0, 5, 0);
		Frames(1);
		menu.hero.transform.position += new Vector3(0, -5, 0);
		Frames(1);
	}

	static Component Body(GameObject monster)
	{
		return (Component)monster.GetComponentsInChildren(typeof(lioncollider)).FirstOrDefault() ?? monster.transform;
	}
}
