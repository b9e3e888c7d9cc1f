// Stand-in for the Unity 4 engine: only the members that the game's scripts call, plus a small
// player loop (Engine.Frame) that the start drives. No rendering, no physics engine, no sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		static List<GameObject> pending = new List<GameObject> ();

		public static void Destroy (Object obj)
		{
			pending.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		// Copies the object with its components and their field values; the copy is live.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, copy = new GameObject (source.name);
			copy.components.Clear ();
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform = copy.GetComponent<Transform> ();
			copy.transform.parent = null;
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes the destroyed objects, with their children, out at the end of the frame.
		internal static void EndFrame ()
		{
			GameObject.all.RemoveAll (go => pending.Any (p => go.IsUnder (p)));
			pending.Clear ();
		}
	}

	public sealed class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		bool activeSelf = true;
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool IsUnder (GameObject other)
		{
			return this == other || transform.parent != null && transform.parent.gameObject.IsUnder (other);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// Unity's player loop for the start: Awake once, Start before the first Update, then Update and
	// LateUpdate, for enabled components on active objects; destroyed objects go at the frame's end.
	public static class Engine
	{
		static HashSet<Component> awoken = new HashSet<Component> (), started = new HashSet<Component> ();

		public static void Frame ()
		{
			Awake ();
			Call ("Start", started);
			Call ("Update", null);
			Call ("LateUpdate", null);
			Object.EndFrame ();
			Input.keyDown = KeyCode.None;
		}

		// Awake runs as a scene loads, and for objects made since at the next frame.
		internal static void Awake ()
		{
			Call ("Awake", awoken);
		}

		static void Call (string method, HashSet<Component> once)
		{
			foreach (GameObject go in GameObject.all.ToArray ()) {
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || !GameObject.all.Contains (go) || !go.activeInHierarchy || (!b.enabled && method != "Awake") || (once != null && !once.Add (b)))
						continue;
					MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m != null)
						m.Invoke (b, null);
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		public Transform parent;

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		// The parent's position plus localPosition scaled by the parent's scale; no rotation.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale (parent.lossyScale, localPosition); }
			set {
				Vector3 p = parent == null ? Vector3.zero : parent.position, s = parent == null ? Vector3.one : parent.lossyScale;
				localPosition = new Vector3 ((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return direction;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public struct Quaternion
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator == (Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator != (Rect a, Rect b) { return !(a == b); }
		public override bool Equals (object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode () { return x.GetHashCode () ^ height.GetHashCode (); }

		public override string ToString ()
		{
			return string.Format ("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 1;
		float mAspect;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.all) {
					Camera cam = go.GetComponent<Camera> ();
					if (cam != null && cam.enabled && go.activeInHierarchy)
						return cam;
				}
				return null;
			}
		}

		// Pixel width over height until set.
		public float aspect {
			get { return mAspect > 0 ? mAspect : pixelRect.width / pixelRect.height; }
			set { mAspect = value; }
		}

		public Rect pixelRect {
			get { return new Rect (rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect (value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		public int pixelWidth { get { return (int)Math.Round (pixelRect.width); } }
		public int pixelHeight { get { return (int)Math.Round (pixelRect.height); } }

		// An orthographic view centred on the camera; orthographicSize is half its height in world units.
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			Rect r = pixelRect;
			return new Vector3 (r.x + r.width * (0.5f + (position.x - c.x) / (2 * orthographicSize * aspect)), r.y + r.height * (0.5f + (position.y - c.y) / (2 * orthographicSize)), position.z - c.z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size;
	}

	public class CharacterController : Component
	{
		public bool isGrounded;
		public Vector3 velocity;

		// While falling, stops on the top of a solid collider box that the move crosses.
		public void Move (Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			isGrounded = false;
			foreach (GameObject go in GameObject.all) {
				Collider box = go.GetComponent<Collider> ();
				if (motion.y >= 0 || box == null || box.isTrigger || !go.activeInHierarchy)
					continue;
				Vector3 p = go.transform.position, half = Vector3.Scale (box.size, go.transform.lossyScale) * 0.5f;
				float top = p.y + half.y;
				if (from.y >= top - 0.0001f && to.y <= top && Math.Abs (to.x - p.x) <= half.x) {
					to.y = top;
					isGrounded = true;
				}
			}
			transform.position = to;
			velocity = (to - from) * (1 / Time.deltaTime);
		}
	}

	public class AudioClip : Object
	{
	}

	// The sound device is not rebuilt: a one-shot is printed.
	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Console.WriteLine ("[audio] " + clip.name + " at " + volumeScale);
		}
	}

	// The Android player's Java bridge is not rebuilt: a call prints the Java call it would make.
	public class AndroidJavaObject
	{
		protected string path;

		public T GetStatic<T> (string fieldName)
		{
			return (T)(object)new AndroidJavaObject { path = path + "." + fieldName };
		}

		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine ("[android] " + path + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className)
		{
			path = className;
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel;
		public static bool isQuitting;
		// The scenes by level, registered by the start.
		public static Action[] levels;

		// The start ends the program once the frame is done.
		public static void Quit ()
		{
			isQuitting = true;
		}

		// Removes every object that DontDestroyOnLoad did not keep, then builds the level's scene.
		public static void LoadLevel (int index)
		{
			GameObject[] kept = GameObject.all.Where (go => go.kept).ToArray ();
			GameObject.all.RemoveAll (go => !kept.Any (go.IsUnder));
			loadedLevel = index;
			levels[index] ();
			Engine.Awake ();
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	// The start sets the tilt and presses a key for one frame.
	public static class Input
	{
		public static Vector3 acceleration;
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Keeps its ints in a plain file of "key=value" lines in the working folder.
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Load ()
		{
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
		}

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return Load ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Load ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public class ContextMenu : Attribute { public ContextMenu (string itemName) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent (Type requiredComponent) { } }
}
