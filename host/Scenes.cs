using UnityEngine;

/// <summary>
/// The four scenes that the scripts load, built in code with the objects that the scripts look up
/// by name. Art is a blank placeholder: named clips, textures and a font.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Two instances of one shader: the ring pieces share the first, the spawned cubes the second,
	/// and Move receives both as im and im2.
	/// </summary>
	static readonly Material ring_material = new Material(Shader.Find("Custom/s_cube"));
	static readonly Material cube_material = new Material(Shader.Find("Custom/s_cube"));
	static GameObject ring_prefab, cube_prefab;

	public static void register() {
		cube_prefab = Engine.prefab(() => cube("Cube", cube_material));
		ring_prefab = Engine.prefab(ring);
		Engine.register_scene("GameScene", game_scene);
		Engine.register_scene("LoadingScene", () => text("Loading").AddComponent<Loading_GUI>());
		Engine.register_scene("AboutScene", () => {
			text("Testo").transform.position = new Vector2(0.5f, 0.5f);
			text("Back");
			new GameObject("About_GUI").AddComponent<About_GUI>();
		});
		Engine.register_scene("SettingsScene", () => {
			foreach (string nome in new[] { "Title", "Back", "Option_0", "Option_1", "Option_2", "Option_3", "Toggle_0", "Toggle_1", "Toggle_2", "Toggle_3" })
				text(nome);
			new GameObject("Settings_GUI").AddComponent<Settings_GUI>();
		});
	}

	static void game_scene() {
		GameObject hub = new GameObject("Social_Hub");
		// Engine.awake runs inside AddComponent, so anything a component's Awake looks for on this
		// object must be added before it. The clips below are set only after AudioManager's Awake
		// has run.
		hub.AddComponent<AudioSource>();
		hub.AddComponent<AudioSource>();
		AudioManager audio = hub.AddComponent<AudioManager>();
		audio.imenu = new AudioClip { name = "menu" };
		audio.igame = new AudioClip { name = "game" };
		audio.iclick = new AudioClip { name = "click" };
		audio.ideath = new AudioClip { name = "death" };
		hub.AddComponent<AdMobPlugin>();
		hub.AddComponent<Ad_Mob>();
		hub.AddComponent<Google_Play>();
		hub.AddComponent<Facebook_Script>();

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		Move move = camera.AddComponent<Move>();
		move.im = ring_material;
		move.im2 = cube_material;

		Tunnel tunnel = new GameObject("Tunnel").AddComponent<Tunnel>();
		tunnel.ring_prefab = ring_prefab;
		tunnel.cube_prefab = cube_prefab;

		GameObject menu = new GameObject("Menu");
		Menu_GUI gui = menu.AddComponent<Menu_GUI>();
		// Named in the order the colour setting counts: 0 green, 1 yellow, 2 red.
		gui.textures = new[] { new Texture2D { name = "green" }, new Texture2D { name = "yellow" }, new Texture2D { name = "red" } };
		gui.gui_font = new Font { name = "font" };
		foreach (string nome in new[] { "bar_back", "bar_score", "bar_best" })
			child(menu, nome).AddComponent<GUITexture>();
		GameObject score = child(menu, "Score");
		score.AddComponent<GUIText>();
		score.transform.localPosition = new Vector2(0, 1);
		child(score, "Score_Base").AddComponent<GUITexture>();
		child(menu, "ScoreMenu").AddComponent<GUIText>();
		child(menu, "Avviso").AddComponent<GUIText>();
	}

	/// <summary>Ring and its eight 10-unit pieces, two a side in the order the obstacles' child indexes need.</summary>
	static GameObject ring() {
		GameObject r = new GameObject("Ring");
		r.AddComponent<Ring>();
		// Clockwise from the top-left, two per side. A 10-unit cube at (5, 15) spans x 0 to 10 and
		// y 10 to 20, so the eight bound an opening from -10 to 10 each way.
		int[,] posti = { { -5, 15 }, { 5, 15 }, { 15, 5 }, { 15, -5 }, { 5, -15 }, { -5, -15 }, { -15, -5 }, { -15, 5 } };
		for (int i = 0; i < 8; i++) {
			GameObject pezzo = cube("Piece_" + i, ring_material);
			// Parent first: setting it keeps the world position, so a local position set before it
			// would be rewritten.
			pezzo.transform.parent = r.transform;
			pezzo.transform.localPosition = new Vector3(posti[i, 0], posti[i, 1], 0);
		}
		return r;
	}

	static GameObject cube(string nome, Material materiale) {
		GameObject c = new GameObject(nome);
		c.transform.localScale = new Vector3(10, 10, 10);
		c.AddComponent<Renderer>().sharedMaterial = materiale;
		return c;
	}

	static GameObject child(GameObject padre, string nome) {
		GameObject c = new GameObject(nome);
		// Setting the parent keeps the world position, so the child stays at the world origin and
		// its local position is minus the parent's. For example, Score_Base gets (0, -1) under
		// Score at (0, 1).
		c.transform.parent = padre.transform;
		return c;
	}

	static GameObject text(string nome) {
		GameObject t = new GameObject(nome);
		t.AddComponent<GUIText>();
		return t;
	}
}
