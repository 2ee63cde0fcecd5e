// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// call, each doing its work plainly, and the engine's side (Engine) that runs frames, sends messages
// and takes keys and clicks, as the engine and its player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only a null reference gives false here, while in Unity a destroyed object also compares
		/// as false.
		/// </summary>
		public static implicit operator bool (Object o) { return (object) o != null; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			AddComponent (typeof (Transform));
			foreach (Type componentType in components)
				AddComponent (componentType);
			Engine.scene.Add (this);
		}
		public Component AddComponent (Type componentType)
		{
			Component component = (Component) Activator.CreateInstance (componentType);
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T AddComponent<T> () where T : Component { return (T) AddComponent (typeof (T)); }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public Transform transform => GetComponent<Transform> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public Renderer renderer => GetComponent<Renderer> ();
		public Light light => GetComponent<Light> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();
		public GUIText guiText => GetComponent<GUIText> ();
		public Animation animation => GetComponent<Animation> ();
		/// <summary>
		/// Finds only public methods and does nothing when none matches, while Unity also calls
		/// private ones and by default logs an error when no behaviour receives the message.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Send (behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Light light => gameObject.light;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public Animation animation => gameObject.animation;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print (object message) { Console.WriteLine (message); }
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Step ())
				Engine.coroutines.Add (coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal float wait;
		// Runs the routine to its next yield; false once it has ended.
		internal bool Step ()
		{
			if (!routine.MoveNext ())
				return false;
			wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component { public Vector3 position; }
	public class Rigidbody : Component { public bool isKinematic; public Vector3 velocity; }
	public class Collider : Component { public Rigidbody attachedRigidbody => gameObject.rigidbody; }
	public class ControllerColliderHit { public Collider collider; public Vector3 moveDirection; }
	public class AudioSource : Behaviour { public bool isPlaying; public void Play () { isPlaying = true; } }
	public class Animation : Behaviour { public bool isPlaying; public void Play () { isPlaying = true; } }
	public class Light : Behaviour { public float intensity = 1; }
	public class GUIText : Behaviour { public string text = ""; }
	public class GUITexture : Behaviour { public Rect pixelInset; public Color color; public Texture texture; }
	public class Texture : Object { }
	public class MovieTexture : Texture { public bool loop, isPlaying; public void Play () { isPlaying = true; } }
	public class Material : Object { public Texture mainTexture; }

	public class Renderer : Component
	{
		Material[] instances;
		public Material[] sharedMaterials = new Material[0];
		// The renderer's own copies of its shared materials, made on the first read.
		public Material[] materials => instances ??= Array.ConvertAll (sharedMaterials,
			m => new Material { name = m.name + " (Instance)", mainTexture = m.mainTexture });
		public Material material => materials[0];
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return $"({x:F1}, {y:F1}, {z:F1})"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color { public float r, g, b, a; }

	public enum KeyCode { E, LeftControl, Escape }

	public static class Input
	{
		public static bool GetKey (KeyCode key) { return Engine.held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return Engine.pressed.Contains (key); }
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and only tests the click, while in Unity the button is also drawn.
		/// </summary>
		public static bool Button (Rect position, string text) { return Engine.Clicked (position); }
		public static bool Button (Rect position, Texture image) { return Engine.Clicked (position); }
	}

	public static class Screen { public static int width, height; public static bool showCursor = true; }
	/// <summary>
	/// timeScale here changes nothing, while in Unity it scales deltaTime, and at 0 it halts
	/// WaitForSeconds.
	/// </summary>
	public static class Time { public static float deltaTime, timeScale = 1; }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isPlaying = true;
		/// <summary>
		/// Empties the scene at once and builds nothing, while Unity loads the named level's
		/// objects, and not within the call.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Engine.scene.Clear ();
			Engine.coroutines.Clear ();
		}
		public static void Quit () { isPlaying = false; }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	// The engine's side: what the scenes, the player's input and the main loop do.
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		static (float x, float y)? click;

		public static void Press (KeyCode key) { held.Add (key); pressed.Add (key); }
		public static void Release (KeyCode key) { held.Remove (key); }
		// A click at a point in GUI space (top left is 0,0), taken by the next frame.
		public static void Click (float x, float y) { click = (x, y); }
		internal static bool Clicked (Rect r)
		{
			return click is var (x, y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		// Calls the behaviour's method of that name, if it has one; an IEnumerator it returns runs as
		// a coroutine.
		internal static void Send (MonoBehaviour behaviour, string methodName, object value)
		{
			var method = behaviour.GetType ().GetMethod (methodName);
			if (method == null)
				return;
			object result = method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine)
				behaviour.StartCoroutine (routine);
		}

		// Runs frames: Start on behaviours new to the scene, Update then OnGUI on the enabled ones, then
		// the coroutines move on by Time.deltaTime.
		public static void Frame (int count = 1)
		{
			for (; count > 1; count--)
				Frame ();
			Coroutine[] running = coroutines.ToArray ();
			MonoBehaviour[] behaviours = scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ();
			foreach (string methodName in new[] { "Start", "Update", "OnGUI" })
				foreach (MonoBehaviour behaviour in behaviours)
					if (behaviour.enabled && (methodName != "Start" || !behaviour.started))
					{
						behaviour.started |= methodName == "Start";
						Send (behaviour, methodName, null);
					}
			foreach (Coroutine coroutine in running)
				if ((coroutine.wait -= Time.deltaTime) <= 0 && !coroutine.Step ())
					coroutines.Remove (coroutine);
			pressed.Clear ();
			click = null;
		}
	}
}
