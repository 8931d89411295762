// Jobs 1, 2, 10, 11 and 12: the home screen, the tap that starts a run, back home, rate, and the
// tutorial.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void HomeScreenShowsTheSavedBestAndCoins()
	{
		// The values are saved before Game(), so the home screen reads them when it starts.
		PlayerPrefs.SetInt("High_Score", 120);
		PlayerPrefs.SetInt("Total_Coin", 7);
		Game();
		Assert.True(menu.menu.active);
		Assert.False(menu.gamegui.active || menu.gameovergui.active);
		// The saved values show as "HighScore :" and "Coins :", with a space before the colon, and
		// the run texts start at zero.
		Assert.Equal(new[] { "HighScore :120", "Coins :7", "HighScore :120", "Coins :7", "Score: 0", "Coin: 0" }, new[] { menu.highscore, menu.totalcoin, menu.highscore1, menu.totalcoin1, menu.gamescore, menu.gamecoin }.Select(mesh => mesh.text));
		// The sky is one of two materials.
		Assert.Contains(RenderSettings.skybox, new[] { menu.mat1, menu.mat2 });
		// The hero's idle clip changes each second.
		Assert.Equal("Warlock_making_item", Clip(menu.hero.transform));
		Seconds(1);
		Assert.Equal("Warlock_looking_around", Clip(menu.hero.transform));
		Seconds(1);
		Assert.Equal("Warlock_Standing_Free", Clip(menu.hero.transform));
	}

	[Fact]
	public void TapStartsARun()
	{
		// Leftover values are set before the run to show that the tap resets them.
		UpdaterScript.score = 99;
		UpdaterScript.coincount = 5;
		Run();
		Assert.False(menu.menu.active || menu.run.active);
		Assert.True(menu.gamegui.active && menu.t1.active && menu.camfront.active);
		Assert.Equal("cam", Clip(menu.camfront));
		Assert.Equal("Warlock_Run", Clip(menu.hero.transform));
		Assert.Equal(15, PONMenu.speed);
		Assert.Equal(0, UpdaterScript.score + UpdaterScript.coincount);
		float z = At.z;
		Seconds(1);
		// At speed 15 the player covers 15 units in a second.
		Assert.Equal(z + 15, At.z, 0.01);
	}

	[Fact]
	public void OnlyOneFingerLiftedAtHomeStartsARun()
	{
		Game();
		// Two fingers lifted at once do not start a run, nor do a touch that begins or stays
		// still.
		Input.SetTouches(new UnityEngine.Touch(TouchPhase.Ended, Vector2.zero), new UnityEngine.Touch(TouchPhase.Ended, Vector2.zero));
		Frames(1);
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Stationary);
		Assert.False(PONMenu.playing);
		Assert.True(menu.menu.active);
		Touch(TouchPhase.Ended);
		Seconds(1);
		float z = At.z;
		// A lifted finger during the run does not reset it: z keeps growing and the score is above
		// 0.
		Touch(TouchPhase.Ended);
		Assert.True(At.z > z);
		Assert.True(UpdaterScript.score > 0);
	}

	[Fact]
	public void GohomeSavesTheRunAndClearsIt()
	{
		PlayerPrefs.SetInt("High_Score", 10);
		PlayerPrefs.SetInt("Total_Coin", 5);
		Run();
		PickCoin();
		Until(() => !PONMenu.playing);
		int score = UpdaterScript.score, coins = UpdaterScript.coincount;
		// A touch ending at (300, 200) on the game-over screen goes home. The click sounds at
		// once, and the reset shows a frame later.
		Touch(TouchPhase.Ended, 300, 200);
		Assert.Equal(new[] { "click" }, Sounds(scene.listener));
		Frames(1);
		Assert.Equal(Vector3.zero, At);
		Assert.Equal(Vector3.zero, menu.hero.transform.position);
		Assert.Equal(0, PONMenu.speed);
		Assert.True(menu.menu.active && !menu.gameovergui.active);
		// The saved 10 is beaten, so High_Score becomes this score, and Total_Coin becomes 5 plus
		// this run's coins.
		Assert.Equal(new[] { score, coins, 5 + coins, score }, new[] { "This_Score", "This_Coin_Score", "Total_Coin", "High_Score" }.Select(key => PlayerPrefs.GetInt(key, 0)));
		Assert.Equal("HighScore :" + score, menu.highscore.text);
		Assert.Equal("Coins :" + (5 + coins), menu.totalcoin.text);
		Assert.Empty(Clones());
		Assert.Equal("reset", Clip(menu.camfront));
		Assert.Equal(new[] { "Launch" }, AndroidJavaObject.calls);
		Assert.Equal(0, AndroidJavaObject.open);
	}

	[Fact]
	public void ABestNotBeatenIsKept()
	{
		// A best of 100000 is not beaten, so it stays saved and shown, while This_Score still
		// takes the run's score.
		PlayerPrefs.SetInt("High_Score", 100000);
		Run(7, true);
		Until(() => !PONMenu.playing);
		Touch(TouchPhase.Ended, 300, 200);
		Frames(1);
		Assert.Equal(UpdaterScript.score, PlayerPrefs.GetInt("This_Score", 0));
		Assert.Equal(100000, PlayerPrefs.GetInt("High_Score", 0));
		Assert.Equal("HighScore :100000", menu.highscore.text);
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Run(7, true);
		Until(() => !PONMenu.playing);
		// Rate acts on the touch that begins.
		Touch(TouchPhase.Began, 700, 200);
		Assert.Equal("market://details?id=com.example.pyramidrun", Application.openedURL);
		Assert.Equal(new[] { "click" }, Sounds(scene.listener));
	}

	[Fact]
	public void RateActsOnATouchBeganGohomeOnOneEndedNeitherDuringARun()
	{
		Run(7, true);
		// During a run neither button acts. After game over, an end at rate and a begin at home
		// also do nothing.
		Touch(TouchPhase.Began, 700, 200);
		Touch(TouchPhase.Ended, 300, 200);
		Assert.Empty(Sounds(scene.listener));
		Until(() => !PONMenu.playing);
		Touch(TouchPhase.Ended, 700, 200);
		Touch(TouchPhase.Began, 300, 200);
		Frames(1);
		Assert.Empty(Sounds(scene.listener));
		Assert.True(menu.gameovergui.active);
	}

	[Fact]
	public void TutorialShowsT1ThenT2()
	{
		Run();
		// t1 shows for a second, then t2 for a second.
		Assert.Equal("tutorial", Clip(menu.t1));
		Seconds(1);
		Assert.False(menu.t1.active);
		Assert.True(menu.t2.active);
		Assert.Equal("tutorial", Clip(menu.t2));
		Seconds(1);
		Assert.False(menu.t2.active);
	}
}
