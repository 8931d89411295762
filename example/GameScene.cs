// The host's part: builds the game's levels in code, as Unity's scene files would hold them, and
// wires the fields that the scripts read, as the Inspector would. The scripts do the rest.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GameScene
{
	/// <summary>
	/// The level built last.
	/// </summary>
	public static GameScene current;
	public GUITexture splashTexture;
	public PONMenu ponmenu;
	public UpdaterScript updater;
	public gesturedetection gestures;
	public touchlistener listener;
	public startuptomb tomb;
	public GameObject terrain;
	public pyramidtexture wall;
	public GameObject wire;
	public FS_rotateThis fan;
	public FS_rotateThis sign;
	public GameObject[] houses;
	public gesturedetection2 soldier;
	public GameObject mummy;
	readonly Dictionary<string, object> inspector = new Dictionary<string, object>();
	GameObject prefabs;
	GameObject pyramid;

	public static void Register()
	{
		Application.RegisterLevel("splash", () => current = Splash());
		Application.RegisterLevel("mymummy", () => current = Game());
		Application.RegisterLevel("soldier", () => current = Soldier());
	}

	public static GameScene Splash()
	{
		var scene = new GameScene();
		GameObject logo = Make("splash", null, 0, 0, 0);
		scene.splashTexture = logo.AddComponent<GUITexture>();
		logo.AddComponent<splash>();
		return scene;
	}

	/// <summary>
	/// The game level, "mymummy": the player, cameras, GUI, the tomb intro, the scenery and every
	/// template that the spawner copies.
	/// </summary>
	public static GameScene Game()
	{
		var scene = new GameScene();
		// Made first, so that its scripts update before the GUI camera's touchlistener and the touch
		// that presses Gohome is not read again by PONMenu in the same frame. UpdaterScript comes
		// before PONMenu, whose Start then writes the "Score: 0" and "Coin: 0" that the home screen
		// shows over UpdaterScript's "0".
		GameObject player = Make("player", null, 0, 0, 0);
		UpdaterScript updater = scene.updater = player.AddComponent<UpdaterScript>();
		PONMenu menu = scene.ponmenu = player.AddComponent<PONMenu>();
		gesturedetection gestures = scene.gestures = player.AddComponent<gesturedetection>();
		player.AddComponent<AudioSource>();
		GameObject herooutter = Make("herooutter", player, 0, 0, 0);
		GameObject hero = Make("Warlock", herooutter, 0, 0, 0);
		Loop(hero, "Warlock_Run", "Warlock_Standing_Free");
		GameObject staff1 = Make("staff1", hero, 0.5f, 1, 0);
		staff1.SetActive(false);
		GameObject staff2 = Make("staff2", hero, 0.5f, 1, 0);
		GameObject pelvis = Make("Bip01 Pelvis", hero, 0, 0, 0);
		pelvis.AddComponent<Collider>();
		pelvis.AddComponent<Rigidbody>();

		Camera camfront = Make("camfront", null, 0, 3, -6).AddComponent<Camera>();
		camfront.active = false;
		GameObject startcam = Make("startcam", null, 2, 2, 10);
		startcam.AddComponent<Camera>();
		GameObject gui = Make("guicamera", null, 0, 0, -1000);
		touchlistener listener = scene.listener = gui.AddComponent<touchlistener>();
		listener.cam = gui.AddComponent<Camera>();
		listener.sound = Sound("click");
		GameObject home = Make("menu", gui, 0, 0, 10);
		GameObject game = Make("gamegui", gui, 0, 0, 10);
		GameObject over = Make("gameovergui", gui, 0, 0, 10);
		GameObject run = Make("run", gui, 512, 100, 10);
		run.SetActive(false);
		GameObject skip = Make("skip", gui, 900, 700, 10);
		Box(Make("Gohome", over, 300, 200, 0), 200, 100, 1);
		Box(Make("rate", over, 700, 200, 0), 200, 100, 1);

		menu.camfront = camfront;
		menu.hero = hero;
		menu.menu = home.transform;
		menu.gamegui = game.transform;
		menu.gameovergui = over.transform;
		menu.startcam = startcam.transform;
		menu.run = run.transform;
		menu.highscore = Text("highscore", home);
		menu.totalcoin = Text("totalcoin", home);
		menu.gamescore = updater.gamescore = Text("gamescore", game);
		menu.gamecoin = updater.gamecoin = Text("gamecoin", game);
		menu.goscore = Text("goscore", over);
		menu.gocoin = Text("gocoin", over);
		menu.highscore1 = Text("highscore1", over);
		menu.totalcoin1 = Text("totalcoin1", over);
		menu.t1 = Tutorial("t1", game);
		menu.t2 = Tutorial("t2", game);
		menu.t1.gameObject.GetComponent<tutorialscript>().t2 = menu.t2;
		menu.mat1 = new Material { name = "sky1" };
		menu.mat2 = new Material { name = "sky2" };
		gestures.hero = hero.transform;
		gestures.herooutter = herooutter.transform;
		gestures.staff1 = staff1.transform;
		gestures.staff2 = staff2.transform;
		gestures.jumpSound = Sound("jump");
		gestures.minSwipeDistance = 50;

		scene.prefabs = Make("prefabs", null, 0, -100, 0);
		scene.prefabs.SetActive(false);
		GameObject tomb = Make("tomb", null, 3, 0, 12);
		scene.tomb = tomb.AddComponent<startuptomb>();
		scene.tomb.tombback = Make("tombback", tomb, 0, 0, 1).transform;
		// The tomb does not activate its copy: this template is active, under the hidden holder.
		scene.tomb.mymummy = Make("mummy", scene.prefabs, 0, 0, 0).transform;
		scene.tomb.mymummy.gameObject.AddComponent<mummystartup>();
		scene.tomb.cam = startcam.transform;
		scene.tomb.run = run.transform;
		scene.tomb.skip = skip.transform;

		scene.terrain = Make("terrain", null, 0, -1, 0);
		scene.inspector["gameovergui"] = over.transform;
		scene.inspector["gamegui"] = game.transform;
		scene.inspector["thisscore"] = menu.goscore;
		scene.inspector["thiscoin"] = menu.gocoin;
		scene.inspector["coingui"] = menu.gamecoin;
		scene.inspector["hero"] = hero.transform;
		scene.inspector["cam"] = camfront.transform;
		scene.inspector["player"] = player.transform;
		scene.inspector["terrain"] = scene.terrain.transform;

		// Traps stand still; monsters come toward the hero (the spawner turns them about).
		updater.obstacle1 = scene.Template<obstaclecollider>("obstacle1", false, 2, 2, 1);
		GameObject cheetah = scene.Prefab("obstacle2");
		Box(cheetah, 2, 2, 16);
		scene.Add<cheetahjumpcollider>(cheetah);
		scene.Add<killcheetah>(cheetah);
		cheetah.AddComponent<move>();
		scene.Part<obstaclecollider>(cheetah, "cheetahbody", 0, 2, 2, 1);
		updater.obstacle2 = cheetah.transform;
		updater.obstacle3 = scene.Template<pitcollider>("obstacle3", false, 3, 1, 2);
		updater.obstacle4 = scene.Template<necrocollider>("obstacle4", true, 2, 2, 1);
		updater.obstacle5 = scene.Template<spikecollider>("obstacle5", false, 2, 1, 2);
		updater.obstacle6 = scene.Template<spidercollider>("obstacle6", true, 2, 2, 1);
		GameObject lionouter = scene.Prefab("obstacle7");
		scene.Add<killob>(lionouter);
		lionouter.AddComponent<move>();
		lioncollider lion = scene.Part<lioncollider>(lionouter, "lion", 0, 2, 2, 1);
		lion.lion = lion.transform;
		lion.lionouter = lionouter.transform;
		scene.Part<lionjumpcollider>(lionouter, "lionjump", 8, 4, 4, 2).lion = lion.transform;
		updater.obstacle7 = lionouter.transform;
		updater.mymummy = scene.Template<mummycollider>("mymummy", true, 2, 2, 1);
		updater.opyramid1 = scene.Template<obstaclecollider>("opyramid1", false, 2, 2, 1);
		updater.opyramid2 = scene.Template<obstaclecollider>("opyramid2", false, 2, 2, 1);
		updater.opyramid3 = scene.Template<obstaclecollider>("opyramid3", false, 2, 2, 1);
		updater.builtCar0 = scene.Add<killob>(scene.Prefab("builtCar0")).transform;
		updater.builtCar1 = scene.Add<killob>(scene.Prefab("builtCar1")).transform;
		updater.builtCar2 = scene.Add<killob>(scene.Prefab("builtCar2")).transform;
		updater.builtCoin0 = scene.Template<coinpick>("builtCoin0", false, 1, 1, 1);
		updater.builtCoin0.gameObject.AddComponent<coinrotate>();
		updater.builtCoin0.gameObject.AddComponent<Renderer>();
		updater.builtCoin0.gameObject.AddComponent<AudioSource>();
		// The spawner does not activate terrain copies: these templates are active, under the hidden
		// holder.
		updater.builtterrain1 = scene.Add<killterrain>(Make("builtterrain1", scene.prefabs, 0, 0, 0)).transform;
		updater.builtterrain2 = scene.Add<killterrain2>(Make("builtterrain2", scene.prefabs, 0, 0, 0)).transform;

		scene.wire = Make("wire", null, 5, 5, 30);
		scene.wire.AddComponent<wirerotate>();
		scene.fan = Make("fan", null, -5, 5, 60).AddComponent<FS_rotateThis>();
		scene.sign = Make("sign", null, 5, 5, 90).AddComponent<FS_rotateThis>();
		scene.sign.rotationSpeedX = 0;
		scene.sign.rotationSpeedY = 30;
		scene.sign.local = false;
		scene.houses = new GameObject[] { Make("house1", null, 8, 0, 1580), Make("house2", null, -8, 0, 1580), Make("house3", null, 8, 0, 0) };
		scene.Add<delcomp1>(scene.houses[0]);
		scene.Add<delcomp2>(scene.houses[1]);
		scene.Add<delcomp3>(scene.houses[2]);
		// The pyramid, past the first stretch: approach, entrance, and the exit that acts on leaving.
		scene.pyramid = Make("pyramid", null, 0, 0, 3200);
		scene.Trigger<pyramidin>("pyramidin", 0);
		scene.Trigger<pyramidentrance>("pyramidentrance", 40);
		scene.Trigger<pyramidexit>("pyramidexit", 80);
		scene.wall = Make("pyramidwall", scene.pyramid, 8, 0, 40).AddComponent<pyramidtexture>();
		scene.wall.mytex1 = new Texture { name = "stone" };
		scene.wall.mytex2 = new Texture { name = "sand" };
		return scene;
	}

	/// <summary>
	/// The older control scheme's level: the soldier, the MUMMY that ends his round, and the
	/// obstacle rows' spawner.
	/// </summary>
	public static GameScene Soldier()
	{
		var scene = new GameScene();
		Make("start", null, 0, 0, 0).AddComponent<start>();
		GameObject outer = Make("soldieroutter", null, 0, 0, 0);
		GameObject body = Make("player", outer, 0, 0, 0);
		scene.soldier = body.AddComponent<gesturedetection2>();
		body.AddComponent<accelerometer>();
		body.AddComponent<killplayer>();
		body.AddComponent<AudioSource>();
		body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>();
		scene.soldier.soldier = Make("soldier", body, 0, 0, 0);
		Loop(scene.soldier.soldier, "run");
		scene.soldier.soldieroutter = outer.transform;
		scene.soldier.swordSound = Sound("sword");
		scene.soldier.jumpSound = Sound("jump");
		scene.soldier.minSwipeDistance = 50;
		scene.mummy = Make("MUMMY", null, 0, 0, 60);
		Box(scene.mummy, 12, 4, 1);
		scene.mummy.AddComponent<Animation>();
		obstacle spawner = Make("spawner", null, 1000, -5, 0).AddComponent<obstacle>();
		scene.prefabs = Make("prefabs", null, 0, -100, 0);
		scene.prefabs.SetActive(false);
		Transform[] rows = new Transform[8];
		for (int i = 0; i < 8; i++) rows[i] = Make("o" + (i + 1), scene.prefabs, 0, 0, 0).transform;
		spawner.o1 = rows[0];
		spawner.o2 = rows[1];
		spawner.o3 = rows[2];
		spawner.o4 = rows[3];
		spawner.o5 = rows[4];
		spawner.o6 = rows[5];
		spawner.o7 = rows[6];
		spawner.o8 = rows[7];
		return scene;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		var made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static void Box(GameObject owner, float x, float y, float z)
	{
		owner.AddComponent<Collider>().size = new Vector3(x, y, z);
	}

	static AudioClip Sound(string name)
	{
		return new AudioClip { name = name };
	}

	static TextMesh Text(string name, GameObject parent)
	{
		return Make(name, parent, 0, 0, 0).AddComponent<TextMesh>();
	}

	/// <summary>
	/// Clips that loop in Unity run until another replaces them.
	/// </summary>
	static void Loop(GameObject owner, params string[] clips)
	{
		foreach (string clip in clips) owner.animation.lengths[clip] = float.PositiveInfinity;
	}

	/// <summary>
	/// A hidden tutorial picture that plays "tutorial" whenever it is shown.
	/// </summary>
	static GUITexture Tutorial(string name, GameObject parent)
	{
		GameObject picture = Make(name, parent, 512, 384, 0);
		picture.SetActive(false);
		picture.animation.defaultClip = "tutorial";
		GUITexture texture = picture.AddComponent<GUITexture>();
		picture.AddComponent<tutorialscript>().me = texture;
		return texture;
	}

	/// <summary>
	/// An inactive template, as a Unity prefab.
	/// </summary>
	GameObject Prefab(string name)
	{
		GameObject template = Make(name, prefabs, 0, 0, 0);
		template.SetActive(false);
		return template;
	}

	/// <summary>
	/// A template with a box, its script, the cleaner of spawned obstacles, and a mover when it
	/// comes toward the hero.
	/// </summary>
	Transform Template<T>(string name, bool moves, float x, float y, float z) where T : MonoBehaviour, new()
	{
		GameObject template = Prefab(name);
		Box(template, x, y, z);
		Add<T>(template);
		Add<killob>(template);
		if (moves) template.AddComponent<move>();
		return template.transform;
	}

	/// <summary>
	/// A part with its own box and script, z ahead of its owner toward the hero.
	/// </summary>
	T Part<T>(GameObject owner, string name, float z, float x, float y, float depth) where T : MonoBehaviour, new()
	{
		GameObject part = Make(name, owner, 0, 0, z);
		Box(part, x, y, depth);
		return Add<T>(part);
	}

	T Trigger<T>(string name, float z) where T : MonoBehaviour, new()
	{
		return Part<T>(pyramid, name, z, 12, 6, 2);
	}

	T Add<T>(GameObject owner) where T : MonoBehaviour, new()
	{
		return Wire(owner.AddComponent<T>());
	}

	/// <summary>
	/// Sets the script's fields by their names, as the Inspector holds them; each sound is a clip
	/// named after its field.
	/// </summary>
	T Wire<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			object value;
			if (field.FieldType == typeof(AudioClip)) field.SetValue(script, Sound(field.Name));
			else if (inspector.TryGetValue(field.Name, out value) && field.FieldType.IsInstanceOfType(value)) field.SetValue(script, value);
		}
		return script;
	}
}
