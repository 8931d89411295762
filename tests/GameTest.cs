// Shared steps of the tests: a fresh scene built by the example's GameScene, and a player's touches
// and frames at 60 a second.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameScene scene;

	protected GameTest()
	{
		Host.Clear();
		PlayerPrefs.DeleteAll();
		AndroidJavaObject.calls.Clear();
		AndroidJavaObject.open = 0;
		Screen.height = 768;
		UpdaterScript.pyramid = UpdaterScript.pyramidin = false;
		PONMenu.backhomeswitch = false;
		start.pos = start.npos = 0;
		accelerometer.speed = 15;
	}

	protected PONMenu menu { get { return scene.ponmenu; } }

	protected Vector3 At { get { return menu.transform.position; } }

	protected void Game(int seed = 1)
	{
		UnityEngine.Random.seed = seed;
		scene = GameScene.Game();
		Frames(1);
	}

	/// <summary>
	/// A run begun by a tap once the intro shows the run button, in the right lane when asked. The
	/// seed fixes what the spawner sends: first in the right lane, seed 1 brings the spider, 2 the
	/// mummy, 3 the cheetah, 4 the necro, 5 a spike, 7 a block, 11 the lion and 13 a pit; in the
	/// middle lane, seed 11 lays terrain2 first and terrain1 next.
	/// </summary>
	protected void Run(int seed = 1, bool right = false)
	{
		Game(seed);
		Until(() => menu.run.active);
		Touch(TouchPhase.Ended, 512, 100);
		if (right) Swipe(100, 0);
	}

	protected void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame(1f / 60);
	}

	protected void Seconds(float seconds)
	{
		Frames((int)Math.Round(seconds * 60));
	}

	protected void Until(Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 20000, "never happened");
			Frames(1);
		}
	}

	protected void Touch(TouchPhase phase, float x = 512, float y = 384)
	{
		Input.SetTouches(new UnityEngine.Touch(phase, new Vector2(x, y)));
		Frames(1);
	}

	protected void Swipe(float dx, float dy)
	{
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Moved, 512 + dx, 384 + dy);
		Touch(TouchPhase.Ended, 512 + dx, 384 + dy);
	}

	protected static List<GameObject> Clones(string name = "")
	{
		return Host.scene.Where(part => part.name.StartsWith(name) && part.name.EndsWith("(Clone)")).ToList();
	}

	/// <summary>
	/// Runs until a copy of that name is ahead in the lane at x, within that distance.
	/// </summary>
	protected GameObject Meet(string name, float within, float x = 3.5f)
	{
		GameObject met = null;
		Until(() => (met = Clones(name).FirstOrDefault(part => part.active && Math.Abs(part.transform.position.x - x) < 1 && part.transform.position.z > At.z && part.transform.position.z - At.z < within)) != null);
		return met;
	}

	/// <summary>
	/// Runs in the middle lane until a coin comes in the left one, and picks it up there.
	/// </summary>
	protected GameObject PickCoin()
	{
		GameObject coin = Meet("builtCoin0", 5, -3.5f);
		Swipe(-100, 0);
		Until(() => UpdaterScript.coincount > 0);
		return coin;
	}

	protected static string Clip(Component owner)
	{
		return owner.animation.playing;
	}

	protected static string[] Sounds(Component owner)
	{
		return owner.audio.played.Select(clip => clip.name).ToArray();
	}
}
