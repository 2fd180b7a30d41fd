/*
 * Drives the game through Program.Line as typed commands. Checks the printed state, the saved
 * PlayerPrefs and the sound button's sprite across the menu, the colour chain, game over and
 * pause.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics, so every test is in this one class, which xunit runs in turn.
public class Tests {

	/// <summary>
	/// xunit builds a new instance for each test, so each test starts on a freshly built menu.
	/// PlayerPrefs, volume and time scale carry over, so some tests clear PlayerPrefs first.
	/// </summary>
	public Tests () {
		Program.Start ();
	}

	/// <summary>
	/// Runs the lines in order and returns only the last line's report.
	/// </summary>
	static string Do (params string[] lines) => lines.Aggregate ("", (_, line) => Program.Line (line));

	[Fact]
	public void menu () {
		// The loading panel is still shown after 4 s plus a frame and is gone 1.1 s later.
		Assert.Contains ("loading_panel", Do ("wait 4"));
		Assert.DoesNotContain ("loading_panel", Do ("wait 1.1"));
		var image = Engine.objects.Find (o => o.name == "sound_btn").GetComponent<Image> ();
		var on = image.sprite;
		Assert.Contains ("volume 0", Do ("sound"));
		Assert.NotSame (on, image.sprite);
		Assert.Equal (0, PlayerPrefs.GetInt ("sound", 1));
		Assert.Contains ("volume 1", Do ("sound"));
		Assert.Same (on, image.sprite);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		var output = new StringWriter ();
		Console.SetOut (output);
		Do ("more");
		// Output is redirected just before "more", so the link printed by OpenURL can be read
		// back.
		Assert.Contains ("developer?id=WeltaRen", output.ToString ());
		Assert.StartsWith ("level 2", Do ("play"));
	}

	[Fact]
	public void quit_panel () {
		Assert.Contains ("quite_panel", Do ("escape"));
		Assert.DoesNotContain ("quite_panel", Do ("no"));
		Do ("escape", "yes");
		Assert.True (Application.ended);
	}

	[Fact]
	public void colour_chain () {
		PlayerPrefs.DeleteAll ();
		// Touching blue shows yellow. The chain then runs yellow, red, pink and green, and the
		// last touch completes the level with time scale 0 and count saved as 1.
		Assert.Contains ("player, yellow_cylinder, water", Do ("play", "touch blue", "wait 1"));
		var end = Do ("touch yellow", "wait 1", "touch red", "wait 1", "touch pink", "wait 1", "touch green");
		Assert.Contains ("time scale 0: player, level_complete, green_cylinder", end);
		Assert.Equal (1, PlayerPrefs.GetInt ("count"));
		Assert.StartsWith ("level 3, volume 1, time scale 1", Do ("next"));
	}

	[Fact]
	public void game_over () {
		Assert.Contains ("GameOver You fell into water", Do ("play", "touch game_over"));
		// "wait 121" runs 6050 frames of 0.02 s, enough for the timer to run out.
		Assert.Contains ("GameOver Time Over", Do ("restart", "wait 121"));
		Assert.Contains ("timer 000", Do ("wait 1"));
	}

	[Fact]
	public void pause () {
		PlayerPrefs.DeleteAll ();
		Assert.Contains ("volume 0, time scale 0", Do ("play", "paused"));
		Assert.Contains ("volume 1, time scale 1", Do ("resume"));
		Assert.StartsWith ("level 0, volume 1, time scale 1", Do ("paused", "menu"));
		Assert.Contains ("volume 0, time scale 1", Do ("sound", "play", "paused", "resume"));
	}
}
