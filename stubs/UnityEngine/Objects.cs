// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours and
// transforms. Scale is kept but takes no part in positions.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { DontRequireReceiver }

	public class Object {
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>False for null and for what has been destroyed.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// A Component passed here throws InvalidCastException in this stub, whereas Unity clones
		/// the component's game object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.instantiate((GameObject)original, position, rotation);
		public static void Destroy(Object o) => Engine.destroy(o);
		public static void DontDestroyOnLoad(Object o) {
			Transform t = o is Component c ? c.transform : ((GameObject)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.add(this);
		}

		public static GameObject Find(string name) => Engine.find(name);

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable on the
		/// behaviours when the object turns active or inactive.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.awake(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
		public T[] GetComponents<T>() where T : Component => components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();

		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();

		/// <summary>Calls the method, public or not, on each component here and in the active children.</summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options) {
			List<Component> riceventi = new List<Component>();
			raccogli(riceventi);
			foreach (Component c in riceventi) Engine.call(c, methodName);
		}
		void raccogli(List<Component> riceventi) {
			riceventi.AddRange(components);
			for (int i = 0; i < transform.childCount; i++)
				if (transform.GetChild(i).gameObject.activeSelf) transform.GetChild(i).gameObject.raccogli(riceventi);
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public GUITexture guiTexture => gameObject.guiTexture;
		internal Component clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		/// <summary>
		/// Plain flag in this stub. In Unity, changing enabled calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the named method up to its first yield now, and the rest in later frames.</summary>
		public void StartCoroutine(string methodName) => Engine.start_coroutine(this, methodName, new object[0]);
		public void StartCoroutine(string methodName, object value) => Engine.start_coroutine(this, methodName, new[] { value });
	}

	public sealed class Transform : Component {
		readonly List<Transform> figli = new List<Transform>();
		Transform padre;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		internal Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position, as the engine does.</summary>
		public Transform parent {
			get => padre;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				padre?.figli.Remove(this);
				padre = value;
				padre?.figli.Add(this);
				position = p;
				rotation = r;
			}
		}
		public int childCount => figli.Count;
		public Transform GetChild(int index) => figli[index];
		public Transform FindChild(string name) => figli.Find(f => f.gameObject.name == name);
		internal void detach() => padre?.figli.Remove(this);

		public Vector3 position {
			get => padre == null ? localPosition : padre.position + padre.rotation * localPosition;
			set => localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
		}
		internal Quaternion rotation {
			get => padre == null ? localRotation : padre.rotation * localRotation;
			set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
		}

		/// <summary>Turns the transform by angle degrees about the axis through point; children turn with it.</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
