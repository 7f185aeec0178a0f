// Stand-in for the Unity engine and the Unity Ads service, which can't run here: only the members that src/ calls.
// Nothing is rendered; GUI.Box and GUI.Label write a line of what would be drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// This stub's Instantiate makes a bare object with just the clone name and position and
		/// ignores the rotation. Unity also copies the original's components and children.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			return clone;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find (string name) {
			foreach (GameObject g in scene) if (g.name == name) return g;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			// Setting parent here only appends to the new parent's children. Unity also detaches
			// the child from its old parent and accepts null.
			set { parentTransform = value; value.children.Add(this); }
		}

		public IEnumerator GetEnumerator () { return children.GetEnumerator(); }
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return "[" + x + ", " + y + ", " + width + ", " + height + "]"; }
	}

	public class GUIStyleState { public Color32 textColor; }

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
	}

	public static class GUI {
		public static int depth;
		public static void Box (Rect position, string text, GUIStyle style) { Draw("Box", position, text); }
		public static void Box (Rect position, Texture image, GUIStyle style) { Draw("Box", position, image.name); }
		public static void Label (Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		static void Draw (string control, Rect position, string content) { System.Console.WriteLine("GUI." + control + " " + position + " " + content); }
	}

	public static class Debug {
		public static void Log (object message) { System.Console.WriteLine(message); }
		public static void LogError (object message) { System.Console.WriteLine("Error: " + message); }
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static int Range (int min, int max) { return generator.Next(min, max); }
	}

	public static class Screen {
		/// <summary>
		/// These sizes are fixed here, where Unity reports the real screen size. For example,
		/// Screen.width/42 is always 23.
		/// </summary>
		public static int width = 990;
		public static int height = 600;
	}

	public static class Time { public static float deltaTime; }

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			GameObject.scene.Clear();
		}
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public System.Action<ShowResult> resultCallback; }

	public static class Advertisement {
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static bool isInitialized;
		static bool testAds;
		public static ShowResult result = ShowResult.Finished;	// what Show hands the callback; no ad is played

		// The service initializes once: a later call changes nothing.
		public static void Initialize (string gameId, bool testMode) { if (!isInitialized) testAds = testMode; isInitialized = true; }
		/// <summary>
		/// This stub ignores the placement and reports ready as soon as Initialize has run. Unity
		/// Ads reports ready only once an ad for that placement has loaded.
		/// </summary>
		public static bool isReady (string placement) { return isInitialized; }
		public static void Show (string placement, ShowOptions options) {
			Debug.Log(testAds ? "Showing a test ad." : "Showing a live ad.");
			options.resultCallback(result);
		}
	}
}
