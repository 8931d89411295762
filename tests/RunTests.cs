// Jobs 3, 4, 5, 13 and 14: score, speed and spawning; swipes; coin pickup; clones that move and are
// cleared; decorations.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void RunScoresSpeedsUpAndSpawnsAhead()
	{
		Run();
		// At this point the score reads 80 and the speed has had one rise of 0.4 above 15.
		Until(() => At.z > 41);
		Assert.Equal(80, UpdaterScript.score);
		Assert.Equal("Score: 80", menu.gamescore.text);
		Assert.Equal(15.4f, PONMenu.speed, 0.001);
		// One car has spawned, in the middle lane and more than 78 units ahead. There is one
		// terrain clone and no obstacle yet.
		Vector3 car = Clones("builtCar").Single().transform.position;
		Assert.Equal(0, car.x);
		Assert.True(car.z > At.z + 78);
		Assert.Single(Clones("builtterrain"));
		Assert.Empty(Clones("obstacle"));
	}

	[Fact]
	public void SpeedStopsGrowingAt35()
	{
		Run();
		Until(() => At.z > 2100);
		float top = PONMenu.speed;
		// The range allows the last rise to pass 35 by less than one 0.4 step. After that the
		// speed stays fixed.
		Assert.InRange(top, 35, 35.41f);
		Until(() => At.z > 2500);
		Assert.Equal(top, PONMenu.speed);
	}

	[Fact]
	public void ObstaclesComeInTheOuterLaneAndCoinsInTheOtherSide()
	{
		Run();
		// With the player in the left lane, every obstacle and mummy comes at -3.5, and some coins
		// come at 3.5.
		Swipe(-100, 0);
		Until(() => !PONMenu.playing);
		Assert.All(Clones("obstacle").Concat(Clones("mymummy")), met => Assert.Equal(-3.5f, met.transform.position.x));
		Assert.Contains(Clones("builtCoin0"), coin => coin.transform.position.x == 3.5f);
	}

	[Fact]
	public void SwipesJumpAttackAndChangeLane()
	{
		Run();
		Swipe(0, 100);
		Assert.Equal("jump", Clip(scene.gestures.herooutter));
		Assert.StartsWith("Warlock_Jump_", Clip(menu.hero.transform));
		Assert.Equal(new[] { "jump" }, Sounds(menu));
		Seconds(1);
		Assert.Equal("Warlock_Run", Clip(menu.hero.transform));
		Swipe(0, -100);
		// The attack shows staff1 first and staff2 a second later.
		Assert.Equal("attack 4", Clip(menu.hero.transform));
		Assert.True(scene.gestures.staff1.active && !scene.gestures.staff2.active);
		Seconds(1);
		Assert.True(scene.gestures.staff2.active && !scene.gestures.staff1.active);
		Swipe(-100, 0);
		Seconds(0.1f);
		Assert.Equal(-3.5f, At.x);
		Swipe(100, 0);
		Seconds(0.1f);
		Assert.Equal(0, At.x);
	}

	[Fact]
	public void SwipesDoNothingAtHomeOnceATouchHasActedPastTheEdgesOrAttackingBehindTheStart()
	{
		Game();
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Moved, 512, 484);
		// At home an up swipe does not jump. The ending touch then starts the run.
		Assert.Null(Clip(scene.gestures.herooutter));
		Touch(TouchPhase.Ended, 512, 484);
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Moved, 512, 484);
		// Once the up move has acted, the left move in the same touch is ignored, so x stays 0.
		Touch(TouchPhase.Moved, 412, 484);
		Seconds(0.2f);
		Assert.Equal(0, At.x);
		// Starting from 0, the lanes go -3.5, -3.5 (the edge), 0, 3.5, 3.5 (the edge).
		foreach (float dx in new[] { -100, -100, 100, 100, 100 })
		{
			Swipe(dx, 0);
			Seconds(0.2f);
		}
		Assert.Equal(3.5f, At.x);
		Swipe(-100, 0);
		Seconds(0.2f);
		Swipe(-100, 0);
		Seconds(0.2f);
		Swipe(-100, 0);
		Seconds(0.2f);
		Assert.Equal(-3.5f, At.x);
		// Set behind the start at z -5, a down swipe does not attack.
		menu.transform.position = new Vector3(At.x, 0, -5);
		Swipe(0, -100);
		Assert.NotEqual("attack 4", Clip(menu.hero.transform));
	}

	[Fact]
	public void PelvisPicksUpACoin()
	{
		Run();
		GameObject coin = PickCoin();
		Assert.Equal("Coin: 1", menu.gamecoin.text);
		// The picked coin plays "a" and is hidden at once, then leaves the scene within 0.5 s.
		Assert.Equal(new[] { "a" }, Sounds(coin.transform));
		Assert.False(coin.GetComponent<Renderer>().enabled);
		Assert.Contains(coin, Host.scene);
		Seconds(0.5f);
		Assert.DoesNotContain(coin, Host.scene);
	}

	[Fact]
	public void OnlyThePelvisPicksUpCoins()
	{
		Run();
		GameObject coin = Meet("builtCoin0", 50, -3.5f);
		var stone = new GameObject("stone");
		stone.AddComponent<Collider>();
		stone.AddComponent<Rigidbody>();
		// A stone with a collider and a rigidbody on the coin neither counts it nor hides it.
		stone.transform.position = coin.transform.position;
		Frames(1);
		Assert.Equal(0, UpdaterScript.coincount);
		Assert.True(coin.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void MonstersComeWhileRunningAndStopWithIt()
	{
		Run(1, true);
		GameObject spider = Meet("obstacle6", 60);
		float z = spider.transform.position.z;
		Seconds(1);
		// While the player runs, the spider comes 15 units a second nearer, and it stops when the
		// run ends.
		Assert.Equal(z - 15, spider.transform.position.z, 0.01);
		Until(() => !PONMenu.playing);
		z = spider.transform.position.z;
		Seconds(1);
		Assert.Equal(z, spider.transform.position.z);
	}

	[Fact]
	public void CleanersKeepTheirMarginsBehindThePlayer()
	{
		Run(11);
		GameObject car = Meet("builtCar", 100, 0);
		GameObject[] terrain = Clones("builtterrain").ToArray();
		Until(() => At.z > 1010);
		terrain = terrain.Concat(Clones("builtterrain")).Distinct().ToArray();
		Assert.Equal(new[] { "builtterrain2(Clone)", "builtterrain1(Clone)" }, terrain.Select(part => part.name));
		// Each object is paired with its margin: the car 10, the two terrains 510 and 1010, and
		// the houses 100, 180 and 700.
		var margins = new[] { car, terrain[0], terrain[1] }.Concat(scene.houses).Zip(new[] { 10, 510, 1010, 100, 180, 700 }, Tuple.Create);
		Until(() => At.z > 3010);
		// Each object's z plus its margin must lie behind the player, and none of these objects
		// may still be in the scene.
		foreach (var margin in margins) Assert.InRange(margin.Item1.transform.position.z + margin.Item2, 0, At.z);
		Assert.DoesNotContain(margins, margin => Host.scene.Contains(margin.Item1));
	}

	[Fact]
	public void ClearingTakesEveryCloneAndLeavesTheTemplates()
	{
		Run(3, true);
		Until(() => !PONMenu.playing);
		Assert.NotEmpty(Clones("obstacle2"));
		Touch(TouchPhase.Ended, 300, 200);
		Frames(1);
		// Going home removes every clone, but templates such as obstacle2 stay in the scene.
		Assert.Empty(Clones());
		Assert.Contains(scene.updater.obstacle2.gameObject, Host.scene);
	}

	[Fact]
	public void DecorationsTurnAtTheirSpeeds()
	{
		Run();
		GameObject coin = Meet("builtCoin0", 100, -3.5f);
		Transform[] turning = { coin.transform, scene.wire.transform, scene.fan.transform, scene.sign.transform };
		Quaternion[] before = turning.Select(part => part.rotation).ToArray();
		Seconds(1);
		// Multiplying on the left turns in world axes and on the right in the part's own axes. Per
		// second, the coin turns 80° and the sign 30° about y, the wire 60° and the fan 90° about
		// their own x.
		Quaternion[] expected = { Quaternion.Euler(0, 80, 0) * before[0], before[1] * Quaternion.Euler(60, 0, 0), before[2] * Quaternion.Euler(90, 0, 0), Quaternion.Euler(0, 30, 0) * before[3] };
		for (int i = 0; i < 4; i++)
		{
			Quaternion q = turning[i].rotation, e = expected[i];
			// A dot product near ±1 means the same rotation, since q and -q describe one turn.
			Assert.InRange(Math.Abs(q.x * e.x + q.y * e.y + q.z * e.z + q.w * e.w), 0.9999, 1.0001);
		}
		// The wall's texture is one of its two.
		Assert.Contains(scene.wall.renderer.material.mainTexture, new[] { scene.wall.mytex1, scene.wall.mytex2 });
	}
}
