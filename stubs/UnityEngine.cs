// Stand-in for the Unity engine: not Unity. It holds only the members that the game's scripts call,
// and Engine.Step does the engine's frame loop. No renderer, physics or input: a host delivers taps
// and contacts by calling the public handlers (OnMouseDown, OnTriggerEnter2D).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Keeps every live GameObject in one static scene list that Step, Find, FindGameObjectsWithTag
	/// and Destroy all read, so each test must call Reset before building a new scene.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> cena = new List<GameObject> ();

		public static void Reset () {
			cena.Clear ();
		}

		// One frame: Start once for each new behaviour, then FixedUpdate and Update for each
		// started one whose object is still live.
		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (string metodo in new[] { "Start", "FixedUpdate", "Update" }) {
				MonoBehaviour[] ativos = cena.SelectMany (o => o.componentes.OfType<MonoBehaviour> ()).ToArray ();
				foreach (MonoBehaviour m in ativos)
					if (cena.Contains (m.gameObject) && (metodo == "Start") != m.iniciado) {
						m.iniciado = true;
						m.Chama (metodo);
					}
			}
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// This removes a GameObject from the scene at once, while Unity waits until the end of the
		/// current frame; given a component it does nothing, where Unity removes that component.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.cena.Remove (obj as GameObject);
		}

		// Clones a GameObject, with a copy of each of its components, into the scene.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			// Components are copied shallowly with MemberwiseClone and child objects are not
			// copied, whereas Unity also clones the child hierarchy.
			GameObject modelo = original as GameObject;
			GameObject copia = new GameObject (modelo.name + "(Clone)") { tag = modelo.tag };
			copia.transform.localScale = modelo.transform.localScale;
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			foreach (Component c in modelo.componentes)
				copia.Adiciona ((Component) c.MemberwiseClone ());
			return copia as T;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> componentes = new List<Component> ();

		// A prefab is kept out of the scene and its behaviours never run.
		public GameObject (string name, bool prefab = false) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (!prefab)
				Engine.cena.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T) Adiciona (new T ());
		}

		internal Component Adiciona (Component c) {
			c.gameObject = this;
			componentes.Add (c);
			if (c is MonoBehaviour m && Engine.cena.Contains (this))
				m.Chama ("Awake");
			return c;
		}

		public T GetComponent<T> () {
			return componentes.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.cena.Find (o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// An unknown tag gives an empty array in this stub, unlike Unity, which throws for a
			// tag not defined in its tag list.
			return Engine.cena.FindAll (o => o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool iniciado;

		// The engine's messages are private methods, so they are called by reflection.
		internal void Chama (string metodo) {
			GetType ().GetMethod (metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	// No rotation: world position = parent's position + parent's world scale × localPosition.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale (parent.escalaMundo, localPosition); }
			set {
				Vector3 e = parent == null ? new Vector3 (1, 1, 1) : parent.escalaMundo;
				localPosition = Vector3.Scale (parent == null ? value : value - parent.position, new Vector3 (1 / e.x, 1 / e.y, 1 / e.z));
			}
		}

		Vector3 escalaMundo {
			get { return parent == null ? localScale : Vector3.Scale (parent.escalaMundo, localScale); }
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}

	public struct Vector2 {
		Vector3 v;

		public Vector2 (float x, float y) {
			v = new Vector3 (x, y, 0);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return v.v;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			float r = MathF.PI / 360, cx = MathF.Cos (x * r), sx = MathF.Sin (x * r), cy = MathF.Cos (y * r), sy = MathF.Sin (y * r), cz = MathF.Cos (z * r), sz = MathF.Sin (z * r);
			return new Quaternion (cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator + (Color c, Color d) {
			return new Color (c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Mathf {
		public static float Atan (float f) {
			return (float) Math.Atan (f);
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> valores = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			valores[name] = value;
		}

		public bool GetBool (string name) {
			return valores.TryGetValue (name, out bool v) && v;
		}
	}

	public class AudioSource : Component { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Collider2D : Component { }

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Collision {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public Color color;
	}
}
