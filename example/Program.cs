// The example: the host's part, where Unity's player would be. It registers the levels that
// GameScene builds, feeds a player's touches, runs frames at 60 a second and prints what the player
// would see, read from the scripts' own texts, clips, sounds and positions.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame moves the clock on by a sixtieth of a second, so Seconds(1) runs 60 frames and
	/// Seconds(0.2f) runs 12.
	/// </summary>
	const float Step = 1f / 60;
	/// <summary>
	/// Labelled readers that Frame polls after every frame, in the order they were added. Main
	/// empties the list before the level changes, and Hunt removes only the labels that begin with
	/// its own name.
	/// </summary>
	static readonly List<KeyValuePair<string, Func<object>>> watched = new List<KeyValuePair<string, Func<object>>>();
	/// <summary>
	/// The last text printed for each label, so that Frame prints only changes. Watch fills it
	/// without printing, so a reader's first value never appears. A label added twice keeps both
	/// readers, but they share this one slot.
	/// </summary>
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	/// <summary>
	/// GameScene.current is read on every use because loading a level replaces it, and the watch
	/// lambdas go through this property too.
	/// </summary>
	static GameScene scene { get { return GameScene.current; } }

	public static void Main()
	{
		// A fixed seed makes UnityEngine.Random.Range give the same sequence, so the example
		// prints the same events every time it runs.
		UnityEngine.Random.seed = 20;
		GameScene.Register();
		// The first frame lets the splash level start, so splashTexture can be read. The second
		// frame is the one after which the size and the loaded level name are printed.
		Application.LoadLevel("splash");
		Frame();
		GUITexture logo = scene.splashTexture;
		Frame();
		Say("splash: texture inset " + logo.pixelInset.width + " x " + logo.pixelInset.height + " on a " + Screen.height + " high screen; level \"" + Application.loadedLevelName + "\" loaded");
		PlayGame();
		// The game's watches read objects of the game level, which the soldier level replaces, so
		// they go before the load.
		watched.Clear();
		Application.LoadLevel("soldier");
		Frame();
		PlaySoldier();
	}

	static void PlayGame()
	{
		PONMenu menu = scene.ponmenu;
		Watch("tomb", () => scene.tomb.animation.playing);
		Watch("tomb back", () => scene.tomb.tombback.animation.playing);
		// Only the first walking-mummy clone is described, and "none" is printed while there is no
		// clone.
		Watch("walking mummy", () => Clones("mummy").Select(m => "at x " + m.transform.position.x + ", " + (m.GetComponent<mummystartup>().run ? "walking" : "standing") + ", clip " + m.animation.playing).FirstOrDefault() ?? "none");
		Watch("start camera", () => menu.startcam.animation.playing);
		Watch("run button shown", () => menu.run.active);
		Watch("skip button shown", () => scene.tomb.skip.active);
		Watch("hero", () => menu.hero.animation.playing);
		// Twelve seconds covers the whole tomb intro. The intro test finds the run button shown
		// after about 11.6 s: 3 s to the mummy, then 1.5 + 1 + 1.1 + 2 + 3 s plus a frame.
		Seconds(12);
		Say("home: menu shown " + menu.menu.active + ", game GUI " + menu.gamegui.active + ", game-over GUI " + menu.gameovergui.active + "; \"" + menu.highscore.text + "\" \"" + menu.totalcoin.text + "\", \"" + menu.gamescore.text + "\" \"" + menu.gamecoin.text + "\"; sky " + RenderSettings.skybox.name);

		watched.Clear();
		Watch("hero", () => menu.hero.animation.playing);
		Watch("jump (herooutter)", () => scene.gestures.herooutter.animation.playing);
		Watch("front camera", () => menu.camfront.active ? menu.camfront.animation.playing ?? "on" : "off");
		Watch("t1 shown", () => menu.t1.active);
		Watch("t2 shown", () => menu.t2.active);
		Watch("staff1 shown", () => scene.gestures.staff1.active);
		// Rounds x to the nearest lane so that positions during a move print as a lane. For
		// example, x 2.1 gives 2.1 / 3.5 = 0.6, which rounds to 1, so 3.5 is printed.
		Watch("lane", () => (int)Math.Round(menu.transform.position.x / 3.5f) * 3.5f);
		Watch("player sounds", () => string.Join(", ", menu.audio.played.Select(clip => clip.name)));
		Watch("game coins", () => menu.gamecoin.text);
		Watch("pyramid flags", () => UpdaterScript.pyramid + "/" + UpdaterScript.pyramidin);
		Watch("outdoor terrain shown", () => scene.terrain.active);
		Watch("pyramid obstacles", () => string.Join(", ", Clones("opyramid").Select(part => part.name + " " + part.transform.position)));
		Watch("game-over GUI shown", () => menu.gameovergui.active);
		// A single touch that ends at home starts the run.
		Touch(TouchPhase.Ended, 512, 100);
		Say("tap: menu shown " + menu.menu.active + ", run button " + menu.run.active + ", game GUI " + menu.gamegui.active + "; speed " + PONMenu.speed + ", \"" + menu.gamescore.text + "\"");
		Seconds(1);
		Say("after a second the player is at " + menu.transform.position);
		// An upward swipe, which is a jump.
		Swipe(0, 100);
		Seconds(1);
		// Hunt is called at most 6 times, with a second between calls, and the loop stops at the
		// first monster met.
		for (int tries = 0; tries < 6 && !Hunt(); tries++) Seconds(1);
		// The next multiple of 500 above the player's z. For example, z 730 gives (int)1.46 = 1,
		// so next is 1000.
		float next = 500 * ((int)(menu.transform.position.z / 500) + 1);
		GameObject coin = null;
		while (PONMenu.playing)
		{
			Vector3 at = menu.transform.position;
			if (at.z >= next)
			{
				Say("at z " + Math.Round(at.z) + ": \"" + menu.gamescore.text + "\", speed " + PONMenu.speed.ToString("0.0") + "; so far " + Spawned());
				next += 500;
			}
			GameObject ahead = Ahead(-3.5f, "builtCoin0");
			// Only the first left-lane coin that comes within 5 units while the player is in the
			// middle lane is taken. The player swipes left, waits 0.6 s, then swipes back to the
			// middle.
			if (coin == null && at.x == 0 && ahead != null && ahead.transform.position.z - at.z < 5)
			{
				coin = ahead;
				// "gone" once the coin has left Host.scene. Otherwise it reports whether its
				// renderer still shows it.
				Watch("coin", () => !Host.scene.Contains(coin) ? "gone" : coin.GetComponent<Renderer>().enabled ? "shown" : "hidden, its sounds: " + string.Join(", ", coin.GetComponent<AudioSource>().played.Select(clip => clip.name)));
				Swipe(-100, 0);
				Seconds(0.6f);
				Swipe(100, 0);
			}
			Frame();
		}
		// Clones("") matches every clone. The one nearest the player, by the sum of the x and z
		// distances, is named as what ended the run.
		GameObject hit = Clones("").OrderBy(part => Math.Abs(part.transform.position.z - menu.transform.position.z) + Math.Abs(part.transform.position.x - menu.transform.position.x)).First();
		Say("the run is over at z " + Math.Round(menu.transform.position.z) + ", hit by " + hit.name + ": \"" + menu.goscore.text + "\" \"" + menu.gocoin.text + "\"");
		Seconds(1);
		Watch("URL opened", () => Application.openedURL);
		Watch("button sounds", () => string.Join(", ", scene.listener.audio.played.Select(clip => clip.name)));
		Watch("Android calls", () => string.Join(", ", AndroidJavaObject.calls));
		// On the game-over screen, rate acts on a touch that begins at (700, 200) and going home
		// acts on a touch that ends at (300, 200). The pairs are sent in that order, and each
		// touch takes a frame.
		Touch(TouchPhase.Began, 700, 200);
		Touch(TouchPhase.Ended, 700, 200);
		Touch(TouchPhase.Began, 300, 200);
		Touch(TouchPhase.Ended, 300, 200);
		// The reset is only visible a frame after the home touch, as in
		// GohomeSavesTheRunAndClearsIt.
		Frame();
		Say("back home: player at " + menu.transform.position + ", hero at " + menu.hero.transform.position + ", speed " + PONMenu.speed + ", " + Clones("").Count() + " clones left");
		Say("saved: This_Score " + PlayerPrefs.GetInt("This_Score", 0) + ", This_Coin_Score " + PlayerPrefs.GetInt("This_Coin_Score", 0) + ", Total_Coin " + PlayerPrefs.GetInt("Total_Coin", 0) + ", High_Score " + PlayerPrefs.GetInt("High_Score", 0) + "; menu \"" + menu.highscore.text + "\" \"" + menu.totalcoin.text + "\"");
	}

	/// <summary>
	/// Goes to the right lane to meet what comes there: a monster is attacked, anything else
	/// dodged, and then back to the middle lane. True when it was a monster.
	/// </summary>
	static bool Hunt()
	{
		// The player moves to the right lane before looking there.
		Swipe(100, 0);
		GameObject ahead = null;
		// The player runs frame by frame until something is in the right lane within 12 units. The
		// first pass always runs a frame because ahead starts as null.
		while (ahead == null || Distance(ahead) > 12)
		{
			Frame();
			// Obstacles are looked for first, so an obstacle is picked over a mummy even when the
			// mummy is nearer.
			ahead = new[] { "obstacle", "mymummy" }.Select(kind => Ahead(3.5f, kind)).FirstOrDefault(found => found != null);
		}
		string name = ahead.name;
		// StartsWith matches clone names such as "obstacle4(Clone)".
		bool monster = new[] { "obstacle4", "obstacle6", "obstacle7", "mymummy" }.Any(ahead.name.StartsWith);
		Say("a " + name + " comes in the right lane");
		// Both labels begin with name, so the RemoveAll below drops them once this meeting is
		// over.
		Watch(name, () => ahead.GetComponentsInChildren(typeof(Animation)).Select(clips => ((Animation)clips).playing).FirstOrDefault(clip => clip != null));
		Watch(name + " sounds", () => string.Join(", ", ahead.GetComponentsInChildren(typeof(AudioSource)).SelectMany(source => ((AudioSource)source).played).Select(clip => clip.name)));
		while (Distance(ahead) > 6) Frame();
		// A downward swipe attacks a monster. Anything else is dodged by a left swipe back to the
		// middle lane.
		if (monster) Swipe(0, -100);
		else Swipe(-100, 0);
		Seconds(1.2f);
		Say(name + " is at " + ahead.transform.position);
		// After an attack the player is still in the right lane, so a left swipe brings him back.
		// A dodge has already done this.
		if (monster) Swipe(-100, 0);
		Seconds(1);
		watched.RemoveAll(watch => watch.Key.StartsWith(name));
		return monster;
	}

	static void PlaySoldier()
	{
		gesturedetection2 soldier = scene.soldier;
		// start.pos is 1 during a round and 2 after it, as the soldier tests check.
		Watch("round (start.pos)", () => start.pos);
		Watch("soldier speed", () => accelerometer.speed);
		Watch("outer clip", () => soldier.soldieroutter.animation.playing);
		Watch("soldier clip", () => soldier.soldier.animation.playing);
		Watch("lane", () => (int)Math.Round(soldier.transform.position.x / 3.5f) * 3.5f);
		Watch("sounds", () => string.Join(", ", soldier.audio.played.Select(clip => clip.name)));
		Watch("MUMMY", () => scene.mummy.animation.playing);
		Say("soldier level: soldier at " + soldier.transform.position + ", MUMMY at " + scene.mummy.transform.position);
		// A touch that ends starts the round.
		Touch(TouchPhase.Ended, 512, 384);
		Seconds(0.2f);
		// The rows are the clones whose names start with "o".
		Say("the row: " + string.Join(", ", Clones("o").Select(row => row.name + " " + row.transform.position)));
		Say("up swipe at z " + soldier.transform.position.z.ToString("0.0"));
		Swipe(0, 100);
		Seconds(0.6f);
		// An up swipe during the outer jump is held back and fires once, when that jump ends.
		Say("up swipe again, during the outer jump, at z " + soldier.transform.position.z.ToString("0.0"));
		Swipe(0, 100);
		Seconds(0.6f);
		Say("down swipe at z " + soldier.transform.position.z.ToString("0.0"));
		Swipe(0, -100);
		Seconds(0.3f);
		Say("then at z " + soldier.transform.position.z.ToString("0.0") + "; two right swipes");
		Swipe(100, 0);
		Seconds(0.2f);
		Swipe(100, 0);
		while (start.pos == 1) Frame();
		Seconds(1);
		Say("the soldier stopped at " + soldier.transform.position);
	}

	static void Watch(string label, Func<object> value)
	{
		watched.Add(new KeyValuePair<string, Func<object>>(label, value));
		// The reader is called at once, so it must already be able to run when it is added.
		shown[label] = Convert.ToString(value());
	}

	static void Say(string line)
	{
		Console.WriteLine("[" + Time.time.ToString("0.00") + " s] " + line);
	}

	/// <summary>
	/// One frame, then whatever the player sees change.
	/// </summary>
	static void Frame()
	{
		Host.Frame(Step);
		foreach (KeyValuePair<string, Func<object>> watch in watched.ToList())
		{
			string now = Convert.ToString(watch.Value());
			if (now == shown[watch.Key]) continue;
			shown[watch.Key] = now;
			// An empty text is printed as "-" so that the line still shows a value.
			Say(watch.Key + ": " + (now == "" ? "-" : now));
		}
	}

	static void Seconds(float seconds)
	{
		// Half a step is taken off so that float rounding cannot add a frame. Seconds(1) runs
		// exactly 60 frames, and zero or negative seconds run none.
		for (float passed = 0; passed < seconds - Step / 2; passed += Step) Frame();
	}

	static void Touch(TouchPhase phase, float x, float y)
	{
		// Each touch is followed by one frame so that the scripts read it.
		Input.SetTouches(new UnityEngine.Touch(phase, new Vector2(x, y)));
		Frame();
	}

	static void Swipe(float dx, float dy)
	{
		// Three frames from (512, 384): begin, move, end. A positive dx goes right and a positive
		// dy goes up.
		Touch(TouchPhase.Began, 512, 384);
		Touch(TouchPhase.Moved, 512 + dx, 384 + dy);
		Touch(TouchPhase.Ended, 512 + dx, 384 + dy);
	}

	static IEnumerable<GameObject> Clones(string name)
	{
		// Only copies whose names end in "(Clone)" are taken, never their templates. ToList takes
		// a snapshot, so later changes to the scene do not alter the result.
		return Host.scene.Where(part => part.name.StartsWith(name) && part.name.EndsWith("(Clone)")).ToList();
	}

	/// <summary>
	/// The nearest copy of that name ahead of the player in the lane at x.
	/// </summary>
	static GameObject Ahead(float x, string name)
	{
		float z = scene.ponmenu.transform.position.z;
		// Only active copies within 1 unit of the lane and strictly ahead in z count, and the
		// nearest of them is returned.
		return Clones(name).Where(part => part.active && Math.Abs(part.transform.position.x - x) < 1 && part.transform.position.z > z).OrderBy(part => part.transform.position.z).FirstOrDefault();
	}

	static float Distance(GameObject ahead)
	{
		// The distance is positive while the object is still ahead of the player.
		return ahead.transform.position.z - scene.ponmenu.transform.position.z;
	}

	static string Spawned()
	{
		// Clones are grouped by name without "(Clone)", giving text such as "3 builtCoin0, 1
		// builtCar".
		return string.Join(", ", Clones("").GroupBy(part => part.name.Replace("(Clone)", "")).Select(kind => kind.Count() + " " + kind.Key));
	}
}
