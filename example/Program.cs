// Does the rest of Unity's part beside stubs/UnityEngine.cs: builds the scenes in code and turns typed lines into clicks, key presses, touches and time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// The scene's main behaviour, set by Build: main_menu_scripts on level 0 and play on any other
	/// level. Line calls its methods as buttons.
	/// </summary>
	static MonoBehaviour script;

	/// <summary>
	/// Reads lines until input ends or Application.Quit sets ended, and prints the scene state
	/// after each line.
	/// </summary>
	public static void Main () {
		Start ();
		while (!Application.ended && Console.ReadLine () is string line)
			Console.WriteLine (Line (line));
	}

	/// <summary>
	/// Build must be hooked in before the first Frame, because LoadLevel only queues the level and
	/// Frame calls build to make it.
	/// </summary>
	public static void Start () {
		Engine.build = Build;
		Application.LoadLevel (0);
		Engine.Frame (.02f);
	}

	/// <summary>
	/// Level 0 gives the menu. Every other number gives the same play scene, so later levels differ
	/// only in loadedLevel.
	/// </summary>
	static void Build (int level) {
		if (level == 0) {
			var menu = new GameObject ("menu").AddComponent<main_menu_scripts> ();
			// Panels made with active false get no OnEnable when Frame loads the level. They get
			// it when a script shows them.
			menu.quite_panel = new GameObject ("quite_panel", false);
			menu.loading_panel = new GameObject ("loading_panel");
			menu.sound_img = new [] { new Sprite (), new Sprite () };
			menu.sound_btn = new GameObject ("sound_btn");
			menu.sound_btn.AddComponent<Image> ().sprite = menu.sound_img [0];
			script = menu;
			return;
		}
		var player = new GameObject ("player").AddComponent<play> ();
		player.level_complete = new GameObject ("level_complete", false);
		player.paused_window = new GameObject ("paused_window", false);
		player.paused_window.AddComponent<music_controller> ();
		player.GameOver = new GameObject ("GameOver", false);
		// TimeUp writes into the Text on the same hidden object when GameOver is shown.
		player.GameOver.AddComponent<TimeUp> ().text = player.GameOver.AddComponent<Text> ();
		// Sets each play field named colour_cylinder by reflection. Only blue starts shown, and
		// each cylinder is tagged with its colour, so "touch blue" finds it.
		foreach (var colour in "green red blue pink yellow".Split ())
			typeof (play).GetField (colour + "_cylinder").SetValue (player, new GameObject (colour + "_cylinder", colour == "blue", colour));
		// water is kept in no field and is reached only through its game_over tag.
		new GameObject ("water", true, "game_over");
		var clock = new GameObject ("timer").AddComponent<timer> ();
		clock.time = clock.gameObject.AddComponent<Text> ();
		clock.game_over = player.GameOver;
		script = player;
	}

	/// <summary>
	/// Handles one typed line. A single word names a public, parameterless method declared on the
	/// current script, and "wait 1.5" runs (int)(1.5 * 50) = 75 frames of 0.02 s.
	/// </summary>
	public static string Line (string line) {
		var words = line.Split (' ');
		// Input.pressed is cleared at the end of the Frame below, so one round of Update sees the
		// key.
		if (words is ["escape"])
			Input.pressed = KeyCode.Escape;
		else if (words is ["touch", var tag]) {
			// Only shown objects count, and the first match in creation order is sent to play as a
			// trigger, so this needs a play scene.
			var touched = Engine.objects.Find (o => o.activeSelf && o.tag == tag);
			if (touched == null)
				Console.WriteLine ("nothing shown is tagged " + tag);
			else
				((play) script).OnTriggerEnter (new Collider { gameObject = touched });
		} else if (words is ["wait", var text] && float.TryParse (text, out var seconds))
			for (var frame = 0; frame < (int) (seconds * 50); frame++)
				Engine.Frame (.02f);
		else if (words is [var name] && script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is MethodInfo button && button.GetParameters ().Length == 0)
			button.Invoke (script, null);
		else
			Console.WriteLine ("no such button: " + line);
		// Every line, even an unknown one, ends with one more frame. A level asked for by a button
		// is then built before the state below is read.
		Engine.Frame (.02f);
		// Lists shown objects in creation order, each followed by its Text if it has one. The
		// tests match on this string.
		return $"level {Application.loadedLevel}, volume {AudioListener.volume}, time scale {Time.timeScale}: " + string.Join (", ", Engine.objects.FindAll (o => o.activeSelf).Select (o => o.name + (o.GetComponent<Text> () is Text t ? " " + t.text : "")));
	}
}
