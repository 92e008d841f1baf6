using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The engine's host part: registers the scenes, loads GameScene, then runs frames from commands,
/// one a line: frames N, tap X Y, press X Y, move X Y, release, key escape, tilt X Y, show, quit.
/// Pixels are counted with y from the bottom.
/// </summary>
public class Host {

	public Host() {
		Scenes.register();
		Engine.load("GameScene");
		Engine.frame();
	}

	public static void Main() {
		Host host = new Host();
		string riga;
		while (!Engine.quit_requested && (riga = Console.ReadLine()) != null)
			host.run(riga);
	}

	public void run(string riga) {
		string[] p = riga.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		float a = 0, b = 0;
		if (p.Length > 1 && p[0] != "key" && !(float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
			&& p.Length > 2 && float.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b) || p[0] == "frames")) {
			Console.WriteLine("bad numbers: " + riga.Trim());
			return;
		}
		switch (p[0] + (p[0] == "key" && p.Length > 1 ? " " + p[1] : "")) {
		case "frames":
			for (int i = 0; i < a; i++) Engine.frame();
			break;
		case "tap":
			Input.press(a, b);
			Engine.frame();
			Input.release();
			Engine.frame();
			break;
		case "press":
			Input.press(a, b);
			Engine.frame();
			break;
		case "move":
			Input.move(a, b);
			Engine.frame();
			break;
		case "release":
			Input.release();
			Engine.frame();
			break;
		case "key escape":
			Input.key_escape();
			Engine.frame();
			break;
		case "tilt":
			Input.acceleration = new Vector3(a, b, 0);
			break;
		case "show":
			show();
			break;
		case "quit":
			Engine.quit_requested = true;
			break;
		default:
			Console.WriteLine("unknown command: " + riga.Trim());
			break;
		}
	}

	static void show() {
		Console.WriteLine("scene " + Engine.current_scene);
		foreach ((Rect r, string testo) in Engine.buttons)
			Console.WriteLine("button " + pulisci(testo) + " at " + (int)(r.x + r.width / 2) + " " + (int)(Screen.height - r.y - r.height / 2));
		foreach (GameObject g in Engine.objects) {
			if (!g.activeInHierarchy) continue;
			if (g.guiText != null && g.guiText.enabled)
				Console.WriteLine("text " + g.name + " at " + g.transform.position + ": " + pulisci(g.guiText.text));
			if (g.guiTexture != null && g.guiTexture.enabled)
				Console.WriteLine("texture " + g.name + " width " + (int)g.guiTexture.pixelInset.width);
		}
		GameObject camera = GameObject.Find("Main Camera");
		if (camera != null)
			Console.WriteLine("camera at " + camera.transform.position + " fov " + camera.camera.fieldOfView);
	}

	/// <summary>The label without its size tags, on one line.</summary>
	static string pulisci(string testo) => Regex.Replace(Regex.Replace(testo, "</?size[^>]*>", ""), @"\s+", " ").Trim();
}
