/*
 * Runs the game from the console: Main starts a run, then passes each typed line to Do and prints
 * Screen after it, until input ends or the game quits. Do turns a line into Engine calls (a click,
 * a key press, frames of waiting) or into Move, which steers the Player bus frame by frame. Screen
 * reads only the loaded scene's objects, so it shows whatever scene the last Step left.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scenes, starts at PlayScreen and reads typed commands, one a line
/// (click NAME, key escape, wait SECONDS, move X Z), printing the screen after each.
/// </summary>
public static class Program {
	public static void Main () {
		Begin ();
		Console.WriteLine (Screen ());
		string line;
		// Engine.quit is tested before reading, so no further line is read once a command has quit
		// the game.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
			Console.WriteLine (Engine.quit ? "(the game has ended)" : Screen ());
		}
	}

	// A new run: nothing saved yet, PlayScreen loaded and its first frame run.
	public static void Begin () {
		Engine.Run (Scenes.Order, Scenes.Build);
		// Load already runs Awake and Start; this Step gives the scene its first FixedUpdate and
		// Update before the first screen is printed.
		Engine.Step ();
	}

	public static void Do (string command) {
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Each word after the verb becomes an invariant-culture float, or NaN if it does not
		// parse, so a bad number fails the checks below instead of throwing.
		float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
		string verb = words.FirstOrDefault ();
		// Each verb needs its exact word count. wait runs Math.Round(seconds / Engine.Frame)
		// frames, so wait 8.5 runs 85 and wait 0.04 none, stopping early on quit, and NaN fails
		// its >= 0 test. An empty line leaves verb null and prints nothing.
		if (verb == "click" && words.Length == 2) {
			if (!Engine.Click (words [1]))
				Console.WriteLine ("no " + words [1] + " to click");
		} else if (verb == "key" && words.Length == 2)
			Engine.Press (words [1]);
		else if (verb == "wait" && numbers.Length == 1 && numbers [0] >= 0)
			for (int frames = (int) Math.Round (numbers [0] / Engine.Frame); frames > 0 && !Engine.quit; frames--)
				Engine.Step ();
		else if (verb == "move" && numbers.Length == 2 && !numbers.Any (float.IsNaN))
			Move (numbers [0], numbers [1]);
		else if (verb != null)
			Console.WriteLine ("commands: click NAME, key escape, wait SECONDS, move X Z");
	}

	// Steers the player's bus to the point, frame by frame, while it moves.
	static void Move (float x, float z) {
		GameObject bus = GameObject.FindGameObjectWithTag ("Player");
		if (!bus) {
			Console.WriteLine ("no bus to drive");
			return;
		}
		RCCCarControllerV2 car = bus.GetComponent<RCCCarControllerV2> ();
		car.steerTo = new Vector3 (x, bus.transform.position.y, z);
		car.steering = true;
		Vector3 before;
		// Stops when the controller reaches the point, the game quits, or a frame leaves the bus
		// in place (frozen, or dropped by a scene load); at least one frame always runs.
		do {
			before = bus.transform.position;
			Engine.Step ();
		} while (car.steering && !Engine.quit && (bus.transform.position - before).magnitude > 0);
		// Without this a bus that was still frozen would set off for the point once the countdown
		// freed it.
		car.steering = false;
	}

	public static string Screen () {
		StringBuilder screen = new StringBuilder ("== " + Engine.Scene + " ==\n");
		foreach (GameObject o in Engine.Objects.Where (o => Scenes.Seen.Contains (o) && Engine.Shown (o))) {
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			Button button = o.GetComponent<Button> ();
			Rigidbody body = o.GetComponent<Rigidbody> ();
			screen.Append (o.tag == "Player" ? "driving " + o.name : o.name);
			if (text)
				screen.Append (" \"" + text.text + "\"");
			if (image && image.sprite)
				screen.Append (" [" + image.sprite.name + "]");
			if (button && !button.interactable)
				screen.Append (" (locked)");
			if (o.GetComponent<Bus_Move> ())
				screen.Append (" turned " + Math.Round (o.transform.yaw % 360) + "°");
			if (body)
				screen.Append (" at " + Math.Round (o.transform.position.x) + ", " + Math.Round (o.transform.position.z) + " speed " + Math.Round (body.velocity.magnitude) + (body.constraints == RigidbodyConstraints.None ? "" : " frozen"));
			screen.AppendLine ();
		}
		foreach (AudioSource music in Engine.Objects.Select (o => o.GetComponent<AudioSource> ()).Where (a => a && a.loop))
			screen.AppendLine (music.isPlaying ? "music playing" : "music stopped");
		if (RenderSettings.skybox)
			screen.AppendLine ("sky " + RenderSettings.skybox.name + ", lights " + string.Join (", ", Engine.Objects.Select (o => o.GetComponent<Light> ()).Where (l => l).Select (l => l.enabled ? "on" : "off")));
		return screen.ToString ().TrimEnd ();
	}
}
