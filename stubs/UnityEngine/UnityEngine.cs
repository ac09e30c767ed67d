// A plain stand-in for the Unity engine, which can't be had here: only the members the game's scripts use,
// real math (Y up, angles in degrees), and a frame loop, played by the host through Engine, that calls the
// scripts' messages as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class Object {
		internal bool destroyed;
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static void Destroy(Object o) => Engine.doomed.Add(o);
	}

	public class GameObject : Object {
		public string name, tag;
		public Transform transform;
		internal List<Component> components = new();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.fresh.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUIText guiText => gameObject.GetComponent<GUIText>();
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {
		// A yielded WWW is done already, so the routine runs through at once.
		public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
		public static void print(object message) => Debug.Log(message);
	}
	public class Camera : Behaviour { }
	public class GUIText : Behaviour { public string text; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class ControllerColliderHit { public GameObject gameObject; }

	public class Transform : Component {
		public Vector3 position;
		N.Quaternion rotation = N.Quaternion.Identity;
		public Vector3 eulerAngles {
			get => Angles(Turn(Vector3.forward), Math.Atan2(Turn(new Vector3(1, 0, 0)).y, Turn(Vector3.up).y));
			set => rotation = Quaternion.Euler(value.x, value.y, value.z).q;
		}
		Vector3 Turn(Vector3 v) => N.Vector3.Transform(v, rotation);
		// The angles that turn the forward axis to f, with roll about it
		static Vector3 Angles(Vector3 f, double roll) => new Vector3(Deg(Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z))), Deg(Math.Atan2(f.x, f.z)), Deg(roll));
		static float Deg(double radians) => (float)((radians / Mathf.Rad + 360) % 360);
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			var turn = new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Mathf.Rad) };
			position = point + turn * (position - point);
			rotation = turn.q * rotation;
		}
		public void LookAt(Transform target) => eulerAngles = Angles(target.position - position, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}
	public struct Vector2 { public static Vector2 zero => new Vector2(); }

	public struct Quaternion {
		internal N.Quaternion q;
		// z about the forward axis, then x about the right axis, then y about the up axis
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Rad, x * Mathf.Rad, z * Mathf.Rad) };
		public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
	}

	public static class Mathf {
		internal const float Rad = MathF.PI / 180;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Time { public static float time, deltaTime; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public struct Color {
		public float r, g, b, a;
		public static Color cyan => new Color { g = 1, b = 1, a = 1 };
		public static Color magenta => new Color { r = 1, b = 1, a = 1 };
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}
	public static class Gizmos {
		public static Color color;
		/// <summary>
		/// This stub prints a line to the console instead of drawing in the Scene view, as Unity
		/// does.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) => Debug.Log($"wire sphere {center} {radius} {color}");
		public static void DrawSphere(Vector3 center, float radius) => Debug.Log($"solid sphere {center} {radius} {color}");
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	/// <summary>
	/// Fixed at 1280 in this stub; Unity gives the width of the actual game window.
	/// </summary>
	public static class Screen { public const int width = 1280; }
	public static class GUI {
		public static GUISkin skin;
		/// <summary>
		/// The position is ignored and nothing is drawn. The text changes only through the host's
		/// Input.inputString, where each backspace drops a character, and is then cut to maxLength.
		/// Unity instead draws the field and edits it from real key presses while it has focus.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) {
			foreach (char c in Input.inputString)
				text = c == '\b' ? text[..Math.Max(text.Length - 1, 0)] : text + c;
			return text.Length > maxLength ? text[..maxLength] : text;
		}
		/// <summary>
		/// Nothing is drawn and the image is ignored; the result is true when the host's click
		/// falls inside the rectangle.
		/// </summary>
		public static bool Button(Rect r, Texture image) =>
			Input.click is var (x, y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
	}
	// The host sets the player's input for the next frame: a key pressed, text typed, a click at a screen point
	public static class Input {
		public static string keyDown, inputString = "";
		public static (float x, float y)? click;
		public static bool GetKeyDown(string name) => name == keyDown;
	}

	public class WWW {
		static readonly HttpClient http = new();
		public string text = "", error;
		/// <summary>
		/// Unlike Unity's WWW, which downloads in the background, this constructor blocks until the
		/// response arrives. A failed status keeps the body in text and puts the code and reason in
		/// error.
		/// </summary>
		public WWW(string url) {
			try {
				var response = http.GetAsync(url).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
			}
			catch (AggregateException e) { error = e.InnerException.Message; }
		}
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public static class Application {
		public static string loadedLevelName;
		internal static string next;
		public static void LoadLevel(string name) => next = name;
	}

	// The host's part: the scene's objects, the frame loop, and what the player does to the scene's objects
	public static class Engine {
		public static List<GameObject> scene = new();
		internal static List<Component> fresh = new();
		internal static List<Object> doomed = new();
		static List<Action> events = new();

		// An empty scene for the host to build the next one in; the clock runs on, as in a game
		public static void Reset() {
			scene.Clear(); fresh.Clear(); doomed.Clear(); events.Clear();
			Application.loadedLevelName = Application.next = null;
		}
		public static void MouseUp(GameObject o) => events.Add(() => Send(o, "OnMouseUp"));
		public static void Touch(GameObject player, GameObject o) =>
			events.Add(() => Send(player, "OnControllerColliderHit", new ControllerColliderHit { gameObject = o }));
		public static void DrawGizmos() => Each("OnDrawGizmos");

		// Awake comes as the scene loads, before the frame's time goes on; Start comes before the first Update
		public static void Frame(float seconds) {
			var started = fresh.ToList();
			fresh.Clear();
			started.ForEach(c => Call(c, "Awake"));
			Time.time += Time.deltaTime = seconds;
			started.ForEach(c => Call(c, "Start"));
			Each("Update");
			events.ForEach(e => e());
			events.Clear();
			Each("LateUpdate");
			Each("OnGUI");
			Input.keyDown = null; Input.inputString = ""; Input.click = null;
			if (Application.next != null) {
				doomed.AddRange(scene);
				Application.loadedLevelName = Application.next;
				Application.next = null;
			}
			foreach (var o in doomed) {
				o.destroyed = true;
				if (o is GameObject g && scene.Remove(g)) g.components.ForEach(c => c.destroyed = true);
			}
			doomed.Clear();
		}

		static void Each(string message) => scene.ToList().ForEach(o => Send(o, message));
		static void Send(GameObject o, string message, params object[] args) {
			foreach (var b in o.components.OfType<Behaviour>().ToList())
				if (b.enabled && b) Call(b, message, args);
		}
		/// <summary>
		/// With DoNotWrapExceptions, a script's exception leaves Engine.Frame and reaches the host,
		/// where Unity would log it and go on with the frame.
		/// </summary>
		static void Call(Component c, string message, params object[] args) =>
			c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}
