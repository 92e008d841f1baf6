/*
 * Exercises a run through the host commands in Gioco, and reads the game's statics (Global, Move,
 * Menu_GUI) directly to check the outcome. Each test starts from Gioco.menu, which gives a fresh
 * settings file and reloads GameScene with Move.play cleared, so no run is in progress until PLAY
 * is tapped. The tests cover dying with a record, steering by each input, how a passed ring is
 * recycled and ticks its animations, the rotator's path, and track 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The run: Move and Ring with the tunnel's obstacles.</summary>
public class Corsa {

	[Fact]
	public void held_still_at_the_centre_the_player_is_hit_and_the_record_is_saved() {
		Gioco.menu((Keys.input, 1), (Keys.volume, 1), (Keys.bar, 1));
		string s = Gioco.tap("PLAY") + Gioco.run("frames 60", "show");
		Assert.Contains("[audio] play game", s);
		Assert.Matches("text Score at [^:]*: Score: [1-9]", s);
		s = Gioco.muori() + Gioco.run("show");
		// Only one of these names has to appear in the printed output; the test does not fix which
		// obstacle hit the player.
		Assert.Matches("Scaletta|Sporge|Rientra|Proiettil|Curva|croce|Trio|Gradino", s);
		Assert.Contains("[audio] stop game", s);
		Assert.Contains("[audio] play death", s);
		foreach (string etichetta in new[] { "EXIT", "RETURN TO THE MENU", "PLAY AGAIN", "SHARE ON FACEBOOK", "RATE THIS GAME", "Remove the ads" })
			Assert.Contains("button " + etichetta + " at", s);
		// The settings file is fresh, so any score beats the stored best and the record notice
		// shows. Gioco.salvato re-reads the file, which proves that the best was written out and
		// not just held in memory.
		Assert.Contains("Avviso at (0.5, 0.16, 0): NEW RECORD", s);
		Assert.Contains("ScoreMenu at (0.5, 0.84, 0): SCORE: " + Menu_GUI.punteggio, s);
		Assert.True(Menu_GUI.punteggio > 5);
		Assert.Equal(Menu_GUI.punteggio, Gioco.salvato(Keys.best));

		Gioco.tap("PLAY AGAIN");
		Assert.Equal("LoadingScene", Engine.current_scene);
		Gioco.run("frames 40");
		Assert.True(Move.play && !Move.morte);
		// A setting of 1 for Keys.input maps to input_system 0 here, just as a setting of 3 gives
		// 2 in Interfaccia.
		Assert.Equal(0, Menu_GUI.input_system);
		Gioco.run("key escape", "frames 12");
		Assert.Contains("button PLAY at 400 240", Gioco.run("show"));
	}

	[Theory]
	[InlineData(1, "press 700 360", 7.5f, 5)]
	[InlineData(2, "tilt -0.3 -0.3", -9, -9)]
	[InlineData(3, "press 100 240", -7.5f, 9)]
	public void the_player_steers_within_the_tunnel_by_the_chosen_input(int input, string comando, float x, float y) {
		Gioco.menu((Keys.input, input));
		Gioco.tap("PLAY");
		// The 45 frames let the run begin before the steering command, and the following 40 frames
		// let the camera reach the position under test. The camera is read before release, and it
		// is compared to two decimal places.
		Gioco.run("frames 45", "tilt 0 0.5", comando, "frames 40");
		Vector3 p = GameObject.Find("Main Camera").transform.position;
		Gioco.run("release");
		Assert.Equal(x, p.x, 2);
		Assert.Equal(y, p.y, 2);
	}

	[Fact]
	public void a_passed_ring_is_undone_and_set_ahead_of_the_last() {
		Gioco.menu();
		int i = Global.array_index;
		Transform anello = Global.rings[i].transform;
		Transform tunnel = GameObject.Find("Tunnel").transform;
		anello.GetChild(2).localPosition += Vector3.left * 10;
		anello.GetChild(2).gameObject.AddComponent<LinearTranslation>().setup(50);
		anello.GetChild(5).gameObject.SetActive(false);
		GameObject cubo = null;
		for (int k = 0; k < tunnel.childCount; k++)
			if (!tunnel.GetChild(k).gameObject.activeSelf) cubo = tunnel.GetChild(k).gameObject;
		cubo.SetActive(true);
		cubo.AddComponent<Rotation>();
		cubo.transform.parent = anello;
		// (i + 19) % 20 is the ring just before i in the circular array of 20 (for i = 0 it is
		// ring 19), so it is the last ring. Its position is read before the pass because ring i is
		// then moved 10 beyond it on z.
		Vector3 ultimo = Global.rings[(i + 19) % 20].transform.position;

		passa_un_anello();
		Assert.Equal((i + 1) % 20, Global.array_index);
		Assert.Equal(ultimo.z + 10, anello.position.z);
		// After the pass, every change made above must be undone: child 2 back at its place with
		// its LinearTranslation removed, child 5 active again, and the borrowed cube returned to
		// Tunnel, inactive and without its Rotation, which leaves the ring with 8 children.
		Assert.Equal(new Vector3(15, 5, 0), anello.GetChild(2).localPosition);
		Assert.Null(anello.GetChild(2).GetComponent<LinearTranslation>());
		Assert.True(anello.GetChild(5).gameObject.activeSelf);
		Assert.Equal(8, anello.childCount);
		Assert.Same(tunnel, cubo.transform.parent);
		Assert.False(cubo.activeSelf);
		Assert.Null(cubo.GetComponent<Rotation>());
	}

	[Fact]
	public void each_ring_passed_is_a_tick() {
		Gioco.menu();
		Transform anello = Global.rings[(Global.array_index + 10) % 20].transform;
		LinearTranslation uno = anello.GetChild(0).gameObject.AddComponent<LinearTranslation>();
		LinearTranslation due = anello.GetChild(1).gameObject.AddComponent<LinearTranslation>();
		uno.setup(1);
		due.setup(2);
		// Both counters start at 1. The first pass takes each to 0, and the second takes
		// after_delay to -1 while lunghezza_curva stays at 0.
		Global.after_delay = 1;
		Global.lunghezza_curva = 1;
		passa_un_anello();
		Assert.Equal((0, 0), (Global.after_delay, Global.lunghezza_curva));
		Assert.True(uno.activate);
		// The setup argument fixes how many passes are needed: uno (1) activates after the first
		// pass, and due (2) only after the second.
		Assert.False(due.activate);
		Assert.Null(due.next_animation_pointer);
		passa_un_anello();
		Assert.Equal((-1, 0), (Global.after_delay, Global.lunghezza_curva));
		Assert.True(due.activate);
		Assert.Null(BaseAnimation.first_of_pool);
		// The score stays 0 because Gioco.menu leaves Move.play false, so passing rings here does
		// not score.
		Assert.Equal(0, Menu_GUI.punteggio);
	}

	static void passa_un_anello() {
		int i = Global.array_index;
		// Steps one frame at a time until array_index changes. The 200-frame cap ends the loop if
		// no ring is passed, and the caller's asserts then fail instead of the test hanging.
		for (int f = 0; f < 200 && Global.array_index == i; f++) Gioco.run("frames 1");
	}

	[Fact]
	public void a_rotator_goes_round_the_square_from_each_start_in_both_versi() {
		Gioco.menu();
		foreach (short verso in new short[] { 1, -1 })
			for (short direzione = 0; direzione < 4; direzione++) {
				GameObject g = new GameObject("rotatore");
				Rotation r = g.AddComponent<Rotation>();
				r.verso = verso;
				r.direction = direzione;
				r.speed = 15;
				// One frame runs before activate is set, so the rotator begins its motion from a
				// settled state.
				Gioco.run("frames 1");
				r.activate = true;
				List<Vector3> angoli = new List<Vector3> { g.transform.localPosition };
				for (int f = 0; f < 130; f++) {
					Gioco.run("frames 1");
					Vector3 p = g.transform.localPosition;
					// Every frame, the position must lie on the border of the square of half-side
					// 5: one coordinate at ±5 and the other within ±5.
					Assert.True(Mathf.Abs(p.x) == 5 && Mathf.Abs(p.y) <= 5 || Mathf.Abs(p.y) == 5 && Mathf.Abs(p.x) <= 5, p.ToString());
					if (Mathf.Abs(p.x) == 5 && Mathf.Abs(p.y) == 5 && !p.Equals(angoli[angoli.Count - 1])) angoli.Add(p);
				}
				// A corner is recorded only when it differs from the last one recorded. Within 130
				// frames, all four distinct corners must be reached, whatever the direction and
				// the start.
				Assert.Equal(4, new HashSet<Vector3>(angoli).Count);
				// Destroyed so that the next combination starts without the previous rotator in
				// the scene.
				Object.Destroy(g);
			}
	}

	[Fact]
	public void on_track_1_its_obstacles_come_and_a_tunnel_rotation_turns_the_rings_a_quarter() {
		Global.current_track = 1;
		try {
			Gioco.menu((Keys.input, 1));
			string s = Gioco.tap("PLAY") + Gioco.run("frames 200");
			Assert.Contains("Colonna", s);
			Assert.DoesNotContain("Scaletta", s);

			Gioco.menu();
			GameObject.Find("Tunnel").AddComponent<TunnelRotation>().setup(1);
			passa_un_anello();
			Gioco.run("frames 10");
			Assert.True(Global.is_rotating);

			Gioco.menu();
			Transform pezzo = Global.rings[(Global.array_index + 10) % 20].transform.GetChild(0);
			Transform tunnel = GameObject.Find("Tunnel").transform;
			tunnel.gameObject.AddComponent<TunnelRotation>().setup(1);
			passa_un_anello();
			Gioco.run("frames 95");
			Assert.False(Global.is_rotating);
			Assert.Null(tunnel.GetComponent<TunnelRotation>());
			// Only magnitudes are checked, so the test holds whichever way the quarter turn went.
			Assert.Equal(15, Mathf.Abs(pezzo.position.x), 2);
			Assert.Equal(5, Mathf.Abs(pezzo.position.y), 2);
		} finally {
			// current_track is a static that outlives scenes, so it is reset in finally; otherwise
			// a failure here would leave later tests on track 1.
			Global.current_track = 0;
		}
	}
}
