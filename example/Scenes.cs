/*
 * Builds every scene in code for Engine: Program hands Build to Engine.Run, and each load calls it
 * with the scene's name. Build clears Seen, then makes that scene's objects, wires the scripts'
 * fields and the buttons' handlers, and marks with Seen what Program.Screen may print. PlayScreen
 * and EndingScreen get their menus, every Game scene gets the same track through Race, and any
 * other name, such as Loading, builds nothing. Objects add themselves to Engine.Objects as they
 * are made, so creation order is also the order they are printed, searched and sent messages in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, as the scene files would, and remembers which of them a
/// player would see.
/// </summary>
public static class Scenes {
	public static readonly string[] Order = { "PlayScreen", "Loading", "Game1", "Game2", "Game3", "Game5", "EndingScreen" };
	public static readonly HashSet<GameObject> Seen = new HashSet<GameObject> ();
	// The loop of waypoints that the cars drive round; the cars start 100 behind the first.
	static readonly Vector3[] Loop = { new Vector3 (0, 0, 200), new Vector3 (200, 0, 200), new Vector3 (200, 0, 0), new Vector3 (0, 0, 0) };

	/// <summary>
	/// Seen marks the object for Program.Screen; an inactive object stays in the scene but is
	/// neither shown nor started until something activates it.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool seen = false, bool active = true) {
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		if (seen)
			Seen.Add (o);
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Canvases start disabled, so everything under them stays hidden until a script enables the
	/// canvas.
	/// </summary>
	static Canvas MakeCanvas (string name) {
		Canvas canvas = Make (name).AddComponent<Canvas> ();
		canvas.enabled = false;
		return canvas;
	}

	static Button MakeButton (string name, Behaviour parent, Action onClick) {
		// A null parent makes a top-level button, shown whenever it is active, as on the ending
		// screen.
		Button button = Make (name, parent?.gameObject, true).AddComponent<Button> ();
		button.onClick = onClick;
		return button;
	}

	static Text MakeText (string name, GameObject parent) {
		return Make (name, parent, true).AddComponent<Text> ();
	}

	static AudioSource MakeAudio (string name, bool music) {
		// Only looping sources get BackAudio, and only they are reported as music by
		// Program.Screen.
		AudioSource source = Make (name).AddComponent<AudioSource> ();
		source.loop = music;
		if (music)
			source.gameObject.AddComponent<BackAudio> ();
		return source;
	}

	public static void Build (string scene) {
		// Cleared first so that objects of the previous scene, already gone from Engine.Objects,
		// do not linger here.
		Seen.Clear ();
		if (scene == "PlayScreen")
			PlayScreen ();
		else if (scene == "EndingScreen")
			EndingScreen ();
		else if (scene.StartsWith ("Game"))
			Race (scene);
	}

	static void PlayScreen () {
		AudioSource click = MakeAudio ("click", false);
		MakeAudio ("music", true);
		GameObject menu = Make ("menu");
		PlayScreen screen = menu.AddComponent<PlayScreen> ();
		menu.AddComponent<StartAppBackPlugin> ();
		screen.button = click;
		screen.StartCanvas = MakeCanvas ("StartCanvas");
		screen.TruckCanvas = MakeCanvas ("TruckCanvas");
		screen.LevelCanvas = MakeCanvas ("LevelCanvas");
		screen.LoadingCanvas = MakeCanvas ("LoadingCanvas");
		screen.QuitCanvas = MakeCanvas ("QuitCanvas");

		MakeButton ("play", screen.StartCanvas, screen.play);
		Button sound = MakeButton ("sound", screen.StartCanvas, screen.soud);
		screen.soundon = Make ("soundon", sound.gameObject, true);
		screen.soundoff = Make ("soundoff", sound.gameObject, true);
		MakeButton ("rate", screen.StartCanvas, screen.Rate);
		MakeButton ("more", screen.StartCanvas, screen.MoreGames);
		MakeButton ("prado", screen.StartCanvas, screen.Prado);

		Bus_Selection showroom = Make ("showroom").AddComponent<Bus_Selection> ();
		showroom.button = click;
		showroom.LevelCanvas = screen.LevelCanvas;
		showroom.TruckCanvas = screen.TruckCanvas;
		// Four showroom buses, bus0 to bus3, each turned by Bus_Move, sit under TruckCanvas and
		// show only while it is enabled.
		showroom.bus = Enumerable.Range (0, 4).Select (i => Make ("bus" + i, screen.TruckCanvas.gameObject, true)).ToArray ();
		foreach (GameObject bus in showroom.bus)
			bus.AddComponent<Bus_Move> ();
		MakeButton ("left", screen.TruckCanvas, showroom.left);
		MakeButton ("right", screen.TruckCanvas, showroom.Right);
		showroom.Selectbutton = MakeButton ("select", screen.TruckCanvas, showroom.BusSelect).gameObject;
		// Both menu canvases have a button named back; Engine.Click takes the first shown one, so
		// the enabled canvas decides which handler runs.
		MakeButton ("back", screen.TruckCanvas, screen.TruckbackBtn);

		LevelSetting levels = Make ("levels").AddComponent<LevelSetting> ();
		levels.button = click;
		levels.loading = screen.LoadingCanvas;
		levels.btn = new GameObject[15];
		levels.loc = new GameObject[15];
		// Levels 1 to 16 get buttons bound by name to LevelSetting's Level1 to Level16;
		// Delegate.CreateDelegate throws if one is missing. Level 1 stays open without a lock,
		// while levels 2 to 16 start locked and fill btn and loc at i - 2, level 2 at 0 up to
		// level 16 at 14, so both 15-slot arrays are full.
		for (int i = 1; i <= 16; i++) {
			Button level = MakeButton ("level" + i, screen.LevelCanvas, (Action) Delegate.CreateDelegate (typeof (Action), levels, "Level" + i));
			if (i == 1)
				continue;
			level.interactable = false;
			levels.btn [i - 2] = level.gameObject;
			// The lock is not seen and never prints; a button's (locked) mark comes from
			// interactable alone.
			levels.loc [i - 2] = Make ("lock", level.gameObject);
		}
		MakeButton ("back", screen.LevelCanvas, screen.LevelbackBtn);
		MakeText ("loading", screen.LoadingCanvas.gameObject).text = "LOADING";
		MakeButton ("yes", screen.QuitCanvas, screen.YesBtn);
		MakeButton ("no", screen.QuitCanvas, screen.NoBtn);
	}

	static void EndingScreen () {
		AudioSource click = MakeAudio ("click", false);
		EndingScreen ending = Make ("ending").AddComponent<EndingScreen> ();
		ending.button = click;
		// The result images and buttons have no canvas, so each shows whenever it is active;
		// loadImage starts inactive.
		ending.imageFailed = Make ("imageFailed", null, true);
		ending.imageComplete = Make ("imageComplete", null, true);
		ending.loadImage = Make ("loadImage", null, true, false);
		ending.tryBtn = MakeButton ("try", null, ending.TryAgain).gameObject;
		ending.nextBtn = MakeButton ("next", null, ending.NextLevel).gameObject;
		MakeButton ("menu", null, ending.MainMenu);
		MakeButton ("army", null, ending.Army);
		MakeButton ("bus", null, ending.Bus);
	}

	static void Race (string scene) {
		GameManagement game = Make ("GameManagement").AddComponent<GameManagement> ();
		game.White = new Material { name = "White" };
		game.Black = new Material { name = "Black" };
		game.lt = Make ("light1").AddComponent<Light> ();
		game.lt2 = Make ("light2").AddComponent<Light> ();
		AudioSource click = MakeAudio ("click", false);
		MakeAudio ("music", true);

		// The container sits at the origin, so each waypoint's position equals its Loop point.
		RCCAIWaypointsContainer container = Make ("waypoints").AddComponent<RCCAIWaypointsContainer> ();
		foreach (Vector3 point in Loop) {
			Transform waypoint = Make ("waypoint", container.gameObject).transform;
			waypoint.localPosition = point;
			container.waypoints.Add (waypoint);
		}

		GameObject panel = Make ("startGamePanel");
		// StartImage starts inactive, so the seen count image under it shows only once it is
		// activated.
		GameObject startImage = Make ("StartImage", panel, false, false);
		Image count = Make ("count", startImage, true).AddComponent<Image> ();
		game.lap = Make ("lap");
		Text pos = MakeText ("pos", game.lap);
		Text lapNumb = MakeText ("lapNumb", game.lap);
		game.knockout = Make ("knockout");
		Text knock = MakeText ("knock", game.knockout);
		GameObject winorFail = Make ("WinorFail", null, false, false);
		Text wfText = MakeText ("WFText", winorFail);
		GameObject boostShow = Make ("BoostShow", null, true, false);
		// The barrier is tagged Collide and seen, so the screen tells whether it still stands.
		Make ("barrier", null, true).tag = "Collide";

		string[] buses = { "CarBlue", "CarLightBlue", "CarRed", "CarGreen" };
		// All four player buses start inactive at x 0; none is picked here, and the boost button
		// and Program.Move act on whichever Player-tagged object is active first.
		GameObject[] players = buses.Select (name => Car (name, "Player", 0, 40)).ToArray ();
		game.CarBlue = players [0];
		game.CarLightBlue = players [1];
		game.CarRed = players [2];
		game.CarGreen = players [3];
		foreach (GameObject bus in players) {
			bus.SetActive (false);
			// Each bus gets a wheel collider 2 ahead of it on z as its FrontLeftWheelCollider; all
			// buses share the race's texts and BoostShow.
			Collider wheel = Make ("wheel", bus).AddComponent<Collider> ();
			wheel.transform.localPosition = new Vector3 (0, 0, 2);
			bus.GetComponent<RCCCarControllerV2> ().FrontLeftWheelCollider = wheel;
			LapPosition lap = bus.AddComponent<LapPosition> ();
			lap.pos = pos;
			lap.lapNumb = lapNumb;
			lap.WinorFail = winorFail;
			lap.WFText = wfText;
			bus.AddComponent<management> ().BoostShow = boostShow;
		}
		// Three AI cars tagged Vehicle: ai1 at x -10 with speed 15, ai2 at -20 with 18, ai3 at -30
		// with 21.
		for (int i = 1; i <= 3; i++)
			Car ("ai" + i, "Vehicle", -10 * i, 12 + 3 * i).AddComponent<RCCAICarController> ();

		game.checkpoint = new GameObject[3];
		// Checkpoint i stands at Loop[i + 1], so the three sit at x, z (200, 200), (200, 0) and
		// (0, 0), each a trigger of radius 15 that calls its scripts' OnTriggerEnter when another
		// collider comes within reach.
		for (int i = 0; i < 3; i++) {
			game.checkpoint [i] = Make ("checkpoint");
			game.checkpoint [i].transform.position = Loop [i + 1];
			Collider trigger = game.checkpoint [i].AddComponent<Collider> ();
			trigger.isTrigger = true;
			trigger.radius = 15;
			CheckKnock check = game.checkpoint [i].AddComponent<CheckKnock> ();
			check.knock = knock;
			check.WinorFail = winorFail;
			check.WFText = wfText;
		}

		GameObject camera = Make ("camera");
		camera.transform.position = new Vector3 (0, 10, 80);
		Sprite[] sprites = new[] { "3", "2", "1", "GO" }.Select (name => new Sprite { name = name }).ToArray ();
		// Game1, Game2 and Game3 get a 3 s intro whose state name depends on the scene; the
		// dictionary throws KeyNotFoundException for any other scene but Game5, which has no intro
		// and an enabled RCCCarCamera instead.
		if (scene != "Game5") {
			Animator intro = camera.AddComponent<Animator> ();
			intro.state = new Dictionary<string, string> { { "Game1", "camera" }, { "Game2", "Game2Cam" }, { "Game3", "game3Cam" } } [scene];
			intro.length = 3;
		}
		camera.AddComponent<RCCCarCamera> ().enabled = scene == "Game5";
		// GoAnim runs the countdown after the intro; Game5 has camRotation's orbit instead.
		dynamic countdown = scene == "Game5" ? camera.AddComponent<camRotation> () : (MonoBehaviour) camera.AddComponent<GoAnim> ();
		// countdown is dynamic, so these fields are bound by name at run time on whichever of the
		// two scripts was added; a missing member throws only when its line runs.
		countdown.startGamePanel = panel;
		countdown.StartImage = startImage;
		countdown.img = count;
		countdown.img1 = sprites [0];
		countdown.img2 = sprites [1];
		countdown.img3 = sprites [2];
		countdown.imggo = sprites [3];

		PauseSetting pause = Make ("pause").AddComponent<PauseSetting> ();
		pause.button = click;
		pause.RCCCanvas = MakeCanvas ("RCCCanvas");
		pause.pauseCanvas = MakeCanvas ("pauseCanvas");
		pause.QuitCanvas = MakeCanvas ("QuitCanvas");
		MakeButton ("pause", pause.RCCCanvas, pause.pause);
		MakeButton ("boost", pause.RCCCanvas, () => GameObject.FindGameObjectWithTag ("Player").GetComponent<management> ().Boost ());
		MakeButton ("resume", pause.pauseCanvas, pause.Resume);
		MakeButton ("restart", pause.pauseCanvas, pause.Restart);
		MakeButton ("menu", pause.pauseCanvas, pause.MainMenu);
		MakeButton ("yes", pause.QuitCanvas, pause.YesBtn);
		MakeButton ("no", pause.QuitCanvas, pause.NoBtn);
		MakeButton ("parking", pause.QuitCanvas, pause.parking);
		MakeButton ("taxi", pause.QuitCanvas, pause.TaxiCity);
	}

	// A car at the start, frozen until the countdown frees it.
	static GameObject Car (string name, string tag, float x, float speed) {
		// Its default collider of radius 1 lets checkpoint triggers notice it; speed is per
		// second, as the controller moves speed * Time.deltaTime a frame, so 40 covers 4 in a 0.1
		// s frame.
		GameObject car = Make (name, null, true);
		car.tag = tag;
		car.transform.position = new Vector3 (x, 0, 100);
		car.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		car.AddComponent<Collider> ();
		car.AddComponent<RCCCarControllerV2> ().speed = speed;
		return car;
	}
}
