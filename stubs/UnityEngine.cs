// A stand-in for the Unity engine: the members the scripts call, and what the example needs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject { tag = original.tag };
			foreach (var c in original.components.Skip (1))
				copy.AddComponent ((Component) c.MemberwiseClone ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		/// <summary>
		/// Removes the object at once, whereas Unity destroys it only after the current frame's
		/// update loop.
		/// </summary>
		public static void Destroy (GameObject obj) => GameObject.scene.Remove (obj);
		/// <summary>
		/// Includes inactive objects, whereas Unity's FindObjectOfType skips them by default and
		/// would give null for a deactivated car.
		/// </summary>
		public static T FindObjectOfType<T> () => GameObject.scene.SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		public static void Call (object target, string method, params object[] args) =>
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new ();
		public List<Component> components = new ();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject () { scene.Add (this); transform = AddComponent<Transform> (); }
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> (T c = null) where T : Component, new()
		{
			c ??= new T ();
			c.gameObject = this;
			components.Add (c);
			Call (c, "Awake");
			return c;
		}

		// A frame: scaled time, physics, then Start (once) and Update.
		public static void Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			var active = scene.Where (g => g.activeSelf).SelectMany (g => g.components).ToArray ();
			foreach (var rb in active.OfType<Rigidbody2D> ())
				rb.transform.position += new Vector3 (rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;
			foreach (var b in active.OfType<MonoBehaviour> ()) {
				if (!b.started)
					Call (b, "Start");
				b.started = true;
				Call (b, "Update");
			}
		}

		public static void Collide (GameObject a, GameObject b)
		{
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (var c in self.components.ToArray ())
					Call (c, "OnCollisionEnter2D", new Collision2D { gameObject = other });
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}
	public class MonoBehaviour : Component { public bool started; }
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public void Rotate (Vector3 euler) => rotation.z += euler.z;
		public void Translate (Vector3 v)
		{
			float a = rotation.z * System.MathF.PI / 180, c = System.MathF.Cos (a), s = System.MathF.Sin (a);
			position += new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Pause () => isPlaying = false;
	}
	public class Material { public Vector2 mainTextureOffset; }
	public class Renderer : Component { public Material material = new (); }
	public class Collision2D { public GameObject gameObject; }

	public struct Quaternion { public float z; } // degrees about z
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) => (this.x, this.y) = (x, y);
		public static Vector2 zero => default;
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 operator * (Vector3 v, float f) => new (v.x * f, v.y * f, v.z * f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	}
	public enum TouchPhase { Began, Ended }
	public enum KeyCode { LeftArrow, RightArrow }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	public static class Input {
		public static Touch[] touches = { };
		public static HashSet<object> keys = new ();
		public static Vector3 acceleration;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		public static bool GetKey (string name) => keys.Contains (name);
		/// <summary>
		/// GetKeyDown and GetKeyUp are always false here; Unity reports the frame in which a key
		/// went down or up.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) => false;
		public static bool GetKeyUp (KeyCode key) => false;
		public static float GetAxis (string name) => 0; // no keyboard or joystick on a phone
	}
	public static class Screen { public static int width; }
	public static class Time { public static float deltaTime, time, timeScale = 1; }
	public static class Mathf {
		public static float Clamp (float value, float min, float max) => System.Math.Clamp (value, min, max);
	}
	public static class Random {
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
		public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
	}

	// The host builds the scenes; levels is the build order.
	public static class Application {
		public static string[] levels;
		public static System.Action<string> build;
		public static int loadedLevel;
		public static bool quit;
		public static void LoadLevel (string name)
		{
			GameObject.scene.Clear ();
			loadedLevel = System.Array.IndexOf (levels, name);
			build (name);
		}
		public static void LoadLevel (int index) => LoadLevel (levels[index]);
		/// <summary>
		/// Only sets a flag, whereas Unity's Quit closes the player.
		/// </summary>
		public static void Quit () => quit = true;
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
	public class Button : Component { }
}
