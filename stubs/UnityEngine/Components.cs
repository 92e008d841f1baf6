// Stand-in for the Unity engine's built-in components and assets: renderer, material, shader,
// camera, audio source and clip, GUI text and texture, textures and fonts. Nothing is drawn or
// heard: an audio source prints what it plays or stops.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum FontStyle { Bold }
	public enum TextAnchor { MiddleCenter }
	public enum TextAlignment { Center }

	public class Shader : Object {
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colori = new Dictionary<string, Color>();
		public Shader shader { get; set; }
		public Material(Shader shader) => this.shader = shader;
		internal Material(Material source) : this(source.shader) => colori = new Dictionary<string, Color>(source.colori);
		public void SetColor(string propertyName, Color color) => colori[propertyName] = color;
	}

	/// <summary>Shares its material until material is asked for, which gives it its own copy.</summary>
	public class Renderer : Component {
		Material propria;
		public Material sharedMaterial { get; set; }
		public Material material => propria ?? (propria = new Material(sharedMaterial));
	}

	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60;
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class Font : Object { }

	public class AudioSource : Behaviour {
		AudioClip suono;
		float volume_;
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }

		/// <summary>A new clip stops the one that was playing.</summary>
		public AudioClip clip {
			get => suono;
			set {
				if (value != suono) Stop();
				suono = value;
			}
		}
		public float volume {
			get => volume_;
			set => volume_ = Mathf.Clamp(value, 0, 1);
		}
		public void Play() {
			Console.WriteLine("[audio] play " + suono.name);
			isPlaying = true;
		}
		public void Stop() {
			if (isPlaying) Console.WriteLine("[audio] stop " + suono.name);
			isPlaying = false;
		}
	}

	public class GUIText : Behaviour {
		public string text { get; set; } = "";
		public bool richText { get; set; }
		public Color color { get; set; }
		public int fontSize { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset { get; set; }
		public Color color { get; set; }
	}

	public class GUIStyleState {
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class GUIStyle {
		public int fontSize { get; set; }
		public bool richText { get; set; }
		public FontStyle fontStyle { get; set; }
		public Font font { get; set; }
		public TextAnchor alignment { get; set; }
		public GUIStyleState normal { get; } = new GUIStyleState();
		public GUIStyleState hover { get; } = new GUIStyleState();
	}

	public static class GUI {
		/// <summary>True on the frame the mouse is released inside position (y from the top).</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Engine.buttons.Add((position, text));
			return Input.GetMouseButtonUp(0) && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}
}
