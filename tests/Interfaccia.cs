/*
 * Drives the settings, about and loading screens by tapping screen coordinates, then checks the
 * shown texts and colours and the values saved through SecurePlayerPrefs. Gioco.salvato re-reads
 * the settings file, so each check proves that a value was written to disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The menu, settings, about and loading screens.</summary>
public class Interfaccia {

	[Fact]
	public void settings_rows_change_their_setting_and_are_saved_encrypted() {
		Gioco.menu();
		Gioco.tap("SETTINGS");
		// Each tap at x 700 hits a settings row, at the heights shown. The tap at 400 300 lies
		// between the rows.
		string s = Gioco.run("frames 1", "tap 700 345", "tap 700 280", "tap 700 140", "tap 400 300", "tap 700 314", "show");
		Assert.Contains("[audio] play menu", s);
		Assert.Contains("Toggle_0 at (0.97, 0.74, 0): < GRAPHIC >", s);
		Assert.Contains("Toggle_1 at (0.97, 0.6, 0): < ON >", s);
		Assert.Contains("Toggle_2 at (0.97, 0.46, 0): < GREEN >", s);
		Assert.Contains("Toggle_3 at (0.97, 0.32, 0): < TOUCH >", s);
		// The tap at 50 50 acts as back, leaving through the loading screen to the menu.
		Assert.Contains("Title at (0.5, 0.57, 0): LOADING...", Gioco.run("tap 50 50", "show"));
		Assert.Contains("button PLAY at 400 240", Gioco.run("frames 2", "show"));
		Assert.Equal((0, 1, 1), (Gioco.salvato(Keys.bar), Gioco.salvato(Keys.volume), Gioco.salvato(Keys.input)));
		foreach (string riga in File.ReadAllLines(PlayerPrefs.path))
			Assert.False(int.TryParse(riga.Substring(riga.IndexOf('=') + 1), out int _), riga);
	}

	[Fact]
	public void a_colour_below_its_best_is_locked_and_leaving_sets_green_again() {
		// With a best of 799 the yellow row can be selected, but a second tap shows LOCKED and
		// greys the title. Leaving then saves green (0). With a best of 400, the single tap keeps
		// yellow, which saves 1.
		Gioco.menu((Keys.best, 799));
		Gioco.tap("SETTINGS");
		Assert.Contains("< YELLOW >", Gioco.run("frames 1", "tap 700 210", "show"));
		Assert.Contains("< LOCKED >", Gioco.run("tap 700 210", "show"));
		Assert.Equal(new Color(0.6f, 0.6f, 0.6f), GameObject.Find("Title").guiText.color);
		Gioco.run("key escape", "frames 2");
		Assert.Equal(0, Gioco.salvato(Keys.colore));

		Gioco.menu((Keys.best, 400));
		Gioco.tap("SETTINGS");
		Gioco.run("frames 1", "tap 700 210", "key escape", "frames 2");
		Assert.Equal(1, Gioco.salvato(Keys.colore));
	}

	[Fact]
	public void about_shows_its_text_in_the_menu_colour_and_back_returns_to_the_menu() {
		Gioco.menu((Keys.colore, 2));
		// The drag slides the menu so that ABOUT comes inside the screen, as Gioco.tap requires.
		Gioco.drag(300);
		Gioco.tap("ABOUT");
		Gioco.run("frames 1");
		GUIText testo = GameObject.Find("Testo").guiText;
		Assert.StartsWith("<size=32>MADE BY", testo.text);
		Assert.Equal(new Color(1, 0.4f, 0.4f), testo.color);
		Gioco.run("tap 50 50");
		Assert.Contains("LOADING...", testo.text);
		// Back in the menu, ABOUT is again at -90, off screen, so the slide is not kept.
		Assert.Contains("button ABOUT at -90 240", Gioco.run("frames 2", "show"));
	}

	[Fact]
	public void escape_in_a_run_goes_through_the_loading_screen_to_the_menu() {
		Gioco.menu((Keys.input, 1), (Keys.colore, 1));
		Gioco.tap("PLAY");
		Gioco.run("frames 30", "key escape", "frames 1");
		Assert.Equal("LoadingScene", Engine.current_scene);
		Assert.Contains("text Loading at (0.5, 0.57, 0): LOADING...", Gioco.run("show"));
		Assert.Equal(new Color(1, 1, 0.5f), GameObject.Find("Loading").guiText.color);
		// After 4 frames the game is still on the loading screen; the 5 more frames bring up the
		// menu.
		Gioco.run("frames 4");
		Assert.Equal("LoadingScene", Engine.current_scene);
		Assert.Contains("button PLAY at 400 240", Gioco.run("frames 5", "show"));
		Assert.False(Move.play);
	}

	[Fact]
	public void play_with_no_default_input_offers_the_three_and_escape_goes_back() {
		Gioco.menu();
		Gioco.tap("PLAY");
		string s = Gioco.run("frames 1", "show");
		Assert.Contains("button TOUCH Use only one finger. at 155 240", s);
		Assert.Contains("button TILT rotate the device. at 400 240", s);
		Assert.Contains("button MIXED L-R : touch and U-D : rotate. at 645 240", s);
		Assert.Contains("button SETTINGS at 155 240", Gioco.run("key escape", "frames 1", "show"));

		Gioco.menu((Keys.input, 3));
		Gioco.run("tilt 0.3 0.2");
		Gioco.tap("PLAY");
		Gioco.run("frames 60");
		Assert.True(Move.play);
		Assert.Equal(2, Menu_GUI.input_system);
		// Only the y of the tilt at start is kept as the origin; x becomes 0.
		Assert.Equal(new Vector2(0, 0.2f), Move.accelerometer_origin);
	}
}
