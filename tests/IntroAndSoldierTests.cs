// Jobs 15 to 18: the splash, the tomb intro, and the soldier level with its obstacle rows.
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroAndSoldierTests : GameTest
{
	[Fact]
	public void SplashSizesItsTextureToTheScreenAndLoadsTheGame()
	{
		// The screen height is set before registering, and the texture height follows it.
		Screen.height = 600;
		GameScene.Register();
		Application.LoadLevel("splash");
		Frames(1);
		GUITexture logo = GameScene.current.splashTexture;
		Frames(1);
		Assert.Equal(600, logo.pixelInset.height);
		Assert.Equal(585, logo.pixelInset.width);
		// By the end of the second frame the splash has already loaded the game level.
		Assert.Equal("mymummy", Application.loadedLevelName);
		Assert.NotNull(GameScene.current.ponmenu);
	}

	[Fact]
	public void TombIntroRunsOnGameTime()
	{
		Game();
		startuptomb tomb = scene.tomb;
		Assert.Equal("tombpush", Clip(tomb));
		// The mummy appears exactly at 3 s: not at 2.95 s, but at 3 s.
		Seconds(2.95f);
		Assert.Empty(Clones("mummy"));
		Seconds(0.05f);
		Assert.Equal("tombdoor", Clip(tomb));
		Assert.Equal("tombback", Clip(tomb.tombback));
		GameObject mummy = Clones("mummy").Single();
		// The mummy is spawned 0.6 units to the left of the tomb.
		Assert.Equal(tomb.transform.position + new Vector3(-0.6f, 0, 0), mummy.transform.position);
		Frames(1);
		Assert.Equal("2HitCombo", Clip(mummy.transform));
		Seconds(1.5f);
		Assert.Equal("walkNormal", Clip(mummy.transform));
		float z = mummy.transform.position.z;
		Seconds(1);
		// The mummy walks 3 units a second.
		Assert.Equal(z + 3, mummy.transform.position.z, 0.01);
		Seconds(1.1f);
		Assert.Equal("startupfinal", Clip(scene.ponmenu.startcam));
		Seconds(2);
		// The mummy is removed, and the run button shows only 3 s later, with skip hidden.
		Assert.DoesNotContain(mummy, Host.scene);
		Assert.False(scene.ponmenu.run.active);
		Seconds(3);
		Assert.True(scene.ponmenu.run.active);
		Assert.False(tomb.skip.active);
	}

	[Fact]
	public void SoldierRunsSwipesAndIsStoppedByTheMummy()
	{
		gesturedetection2 soldier = Soldier();
		// A touch that ends starts the round.
		Touch(TouchPhase.Ended);
		Assert.Equal(1, start.pos);
		Seconds(1);
		// The soldier covers 15 units in the first second.
		Assert.Equal(15, soldier.transform.position.z, 0.5);
		float z = soldier.transform.position.z;
		Swipe(0, 100);
		Seconds(0.2f);
		Assert.Equal("jump", Clip(soldier.soldieroutter));
		Assert.Equal(z + 6, soldier.transform.position.z, 0.5);
		z = soldier.transform.position.z;
		Seconds(1);
		Swipe(0, -100);
		Assert.Equal(new[] { "jump", "sword" }, Sounds(soldier));
		Assert.Equal("roll1", Clip(soldier.soldier.transform));
		Seconds(0.2f);
		// The soldier covers 15 units in the second before the swipe and 3 in the 0.2 s after it.
		// The tolerance of 0.8 also takes in the three frames of the swipe, which cover 0.75
		// units.
		Assert.Equal(z + 15 + 3, soldier.transform.position.z, 0.8);
		Swipe(100, 0);
		Seconds(0.2f);
		Swipe(100, 0);
		Seconds(0.2f);
		// The second right swipe does not go past 3.5.
		Assert.Equal(3.5f, soldier.transform.position.x);
		Until(() => start.pos == 2);
		// When the round ends the soldier's speed is 0, the mummy plays death, and the soldier
		// stays where he is.
		Assert.Equal(0, accelerometer.speed);
		Assert.Equal("death", Clip(scene.mummy.transform));
		z = soldier.transform.position.z;
		Seconds(1);
		Assert.Equal(z, soldier.transform.position.z);
	}

	[Fact]
	public void SoldierReadsSwipesOnlyDuringARound()
	{
		gesturedetection2 soldier = Soldier();
		// A swipe before the round starts and one after it ends are both ignored.
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Moved, 512, 484);
		Touch(TouchPhase.Ended, 512, 484);
		Assert.Empty(Sounds(soldier));
		Until(() => start.pos == 2);
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Moved, 512, 484);
		Assert.Empty(Sounds(soldier));
	}

	[Fact]
	public void AnUpSwipeDuringTheOuterJumpFiresOnceWhenItEnds()
	{
		gesturedetection2 soldier = Soldier();
		Touch(TouchPhase.Ended);
		Swipe(0, 100);
		Seconds(0.6f);
		Swipe(0, 100);
		Assert.Single(Sounds(soldier));
		// When the first jump ends, the held-back swipe starts it again a frame later, making the
		// second sound.
		Until(() => !soldier.soldieroutter.animation.IsPlaying("jump"));
		Frames(1);
		Assert.Equal("jump", Clip(soldier.soldieroutter));
		Seconds(1);
		Assert.Equal(2, Sounds(soldier).Length);
	}

	[Fact]
	public void ARoundLaysOneRowOfFiveAndTheNextRoundAnother()
	{
		Soldier();
		Touch(TouchPhase.Ended);
		Seconds(1);
		// The round lays five rows 30 units apart, from z 100 to 220, each at one of six x values.
		Assert.Equal(new[] { 100f, 130f, 160f, 190f, 220f }, Clones("o").Select(row => row.transform.position.z));
		Assert.All(Clones("o"), row => Assert.Contains(row.transform.position.x, new[] { 993f, 997f, 1000f, 1003f, 1004f, 1007f }));
		Until(() => start.pos == 2);
		// The row count stays at five between rounds, and the next round adds five more.
		Assert.Equal(5, Clones("o").Count);
		Touch(TouchPhase.Ended);
		Seconds(1);
		Assert.Equal(10, Clones("o").Count);
	}

	gesturedetection2 Soldier()
	{
		// The soldier scene replaces the test's scene, and one frame lets its scripts start.
		scene = GameScene.Soldier();
		Frames(1);
		return scene.soldier;
	}
}
