// Stand-in for the Unity engine (namespace UnityEngine): only the members the scripts and the other stand-ins call,
// and a frame loop (UnityHost) that calls the scripts' message methods, private ones too, as Unity does. It renders nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Immediate and for components only; Unity destroys at the end of the frame and destroys
		/// GameObjects too, which are ignored here.
		/// </summary>
		public static void Destroy (Object o)
		{
			Component c = o as Component;
			if (!c)
				return;
			c.destroyed = true;
			c.gameObject.components.Remove (c);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		bool mb_Enabled = true;
		internal bool awoken, started, live;
		public bool enabled { get { return mb_Enabled; } set { mb_Enabled = value; UnityHost.Refresh (); } }
		internal bool Live { get { return mb_Enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal void Send (string method)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters ().Length == 0)
				m.Invoke (this, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
		public static void print (object message) { Debug.Log (message); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			UnityHost.Refresh ();
			return c;
		}
		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}
		public void SetActive (bool value)
		{
			activeSelf = value;
			UnityHost.Refresh ();
		}
		/// <summary>
		/// A method that no component has is skipped silently, while Unity by default logs an
		/// error.
		/// </summary>
		public void SendMessage (string method)
		{
			foreach (Component c in components.ToArray ())
				if (c is Behaviour)
					((Behaviour)c).Send (method);
		}
		public static GameObject Find (string name)
		{
			return all.Find (g => g.name == name && g.activeInHierarchy);
		}
	}

	// Runs the scene: one Frame() call is one frame, with the mouse as the host sets it.
	public static class UnityHost
	{
		static List<Behaviour> Behaviours ()
		{
			List<Behaviour> list = new List<Behaviour> ();
			foreach (GameObject g in GameObject.all.ToArray ())
				foreach (Component c in g.components)
					if (c is Behaviour)
						list.Add ((Behaviour)c);
			return list;
		}
		internal static void Refresh ()
		{
			foreach (Behaviour b in Behaviours ()) {
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					b.Send ("Awake");
				}
				if (b.Live != b.live) {
					b.live = b.Live;
					b.Send (b.live ? "OnEnable" : "OnDisable");
				}
			}
		}
		public static void Frame (bool down = false, bool up = false)
		{
			Input.down = down;
			Input.up = up;
			Input.held = down || (Input.held && !up);
			List<Behaviour> list = Behaviours ();
			foreach (Behaviour b in list)
				if (b.Live && !b.started) {
					b.started = true;
					b.Send ("Start");
				}
			foreach (Behaviour b in list)
				if (b.Live && b.started)
					b.Send ("Update");
		}
		public static void Reset ()
		{
			GameObject.all.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.held = false;
			AudioListener.volume = 1f;
			Application.loadedLevelName = null;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain world position: unlike in Unity, moving a parent leaves its children in place.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Transform parent;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Behaviour
	{
		public static Camera main = new Camera ();
		/// <summary>
		/// Returns the point unchanged, so mouse positions are world positions here, while Unity
		/// converts screen pixels through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2 (1f, 1f);
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint (Vector2 point)
		{
			foreach (GameObject g in GameObject.all) {
				Collider2D c = g.GetComponent<Collider2D> ();
				Vector3 p = g.transform.position;
				if (c && g.activeInHierarchy && Math.Abs (point.x - p.x) <= c.size.x / 2 && Math.Abs (point.y - p.y) <= c.size.y / 2)
					return c;
			}
			return null;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, up, held;
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButtonUp (int button) { return up; }
		/// <summary>
		/// The button number is ignored, so every button reads the same state.
		/// </summary>
		public static bool GetMouseButton (int button) { return held; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		public static int GetInt (string key) { return values.ContainsKey (key) ? (int)values [key] : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key) { return values.ContainsKey (key) ? (string)values [key] : ""; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name, while Unity would replace the current scene with the named one.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Debug.Log ("LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.05 s a frame, while in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 0.05f;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("PlayOneShot " + clip.name + " at volume " + AudioListener.volume);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
