using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the host in this process with its typed commands. The game's statics live across scenes
/// as in the game, so the tests run one at a time, each from a fresh menu.
/// </summary>
static class Gioco {
	static Host host;
	static StringWriter uscita;

	/// <summary>The menu, over a new settings file holding the given settings.</summary>
	public static void menu(params (Keys key, int valore)[] impostazioni) {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tunnel-tests", Guid.NewGuid() + ".txt");
		uscita = new StringWriter();
		Console.SetOut(uscita);
		if (host == null) host = new Host();
		GameObject.Find("Social_Hub").audio.Stop();
		foreach ((Keys key, int valore) in impostazioni) SecurePlayerPrefs.SetInt(key, valore);
		run("move 0 0", "release");
		Move.play = false;
		Application.LoadLevel("GameScene");
		run("tilt 0 0", "frames 2");
	}

	/// <summary>Runs the commands and gives what they printed.</summary>
	public static string run(params string[] comandi) {
		int inizio = uscita.GetStringBuilder().Length;
		foreach (string c in comandi) host.run(c);
		return uscita.ToString().Substring(inizio);
	}

	/// <summary>Taps the shown button whose label starts with these words; it must be on screen.</summary>
	public static string tap(string etichetta) {
		Match m = Regex.Match(run("frames 1", "show"), "button " + Regex.Escape(etichetta) + "( [^\n]*)? at (-?\\d+) (\\d+)");
		Assert.True(m.Success, etichetta + " is not shown");
		int x = int.Parse(m.Groups[2].Value);
		Assert.InRange(x, 0, Screen.width);
		return run("tap " + x + " " + m.Groups[3].Value);
	}

	/// <summary>Slides the menu by dx pixels, letting go over the buttons, which a drag does not press.</summary>
	public static void drag(int dx) => run("press 400 240", "move " + (400 + dx) + " 240", "release");

	/// <summary>In a run, holds the finger still at the centre until the death menu shows.</summary>
	public static string muori() {
		string s = run("press 400 240");
		for (int i = 0; i < 6000 && !Menu_GUI.end_death_animation; i++) s += run("frames 1");
		Assert.True(Menu_GUI.end_death_animation, "no hit");
		return s + run("move 400 50", "release");
	}

	/// <summary>Reads the settings anew from their file, as a restart does.</summary>
	public static int salvato(Keys key) {
		PlayerPrefs.path = PlayerPrefs.path;
		return SecurePlayerPrefs.GetInt(key);
	}
}
