// A plain stand-in for the Unity engine, which is not rebuilt here: it holds only the members that
// src/ uses, plus the few that the start needs to play the engine's part (AddComponent, the held
// keys, Application.RunFrame). Nothing is drawn and there is no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Component {
		public GameObject gameObject;
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return (GUITexture)gameObject.GetComponent(typeof(GUITexture)); } }
		public Renderer renderer { get { return (Renderer)gameObject.GetComponent(typeof(Renderer)); } }

		// Calls the method of that name, public or not, on each component of this object.
		public void SendMessage(string method) {
			// In this stub, a name that no component has is silently ignored, unlike Unity, which
			// by default logs an error when a message finds no receiver.
			foreach (Component c in gameObject.components.ToArray())
				Call(c, method);
		}
		internal static void Call(object target, string method) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		bool awoken, started;
		// Invokes (a method name) and coroutines (an IEnumerator), each with the game time it is due.
		List<KeyValuePair<float, object>> pending = new List<KeyValuePair<float, object>>();

		public void Invoke(string method, float seconds) {
			pending.Add(new KeyValuePair<float, object>(Time.time + seconds, method));
		}
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				pending.Add(new KeyValuePair<float, object>(Time.time + (wait == null ? 0 : wait.seconds), routine));
			}
		}

		internal void Frame() {
			if (!gameObject.activeSelf)
				return;
			if (!awoken) {
				awoken = true;
				Call(this, "Awake");
			}
			if (enabled) {
				if (!started) {
					started = true;
					Call(this, "Start");
				}
				Call(this, "Update");
				Call(this, "OnGUI");
			}
			List<KeyValuePair<float, object>> due = pending.FindAll(p => p.Key <= Time.time);
			pending.RemoveAll(p => p.Key <= Time.time);
			foreach (KeyValuePair<float, object> p in due) {
				if (!gameObject.activeSelf)
					pending.Add(p);
				else if (p.Value is string)
					Call(this, (string)p.Value);
				else
					StartCoroutine((IEnumerator)p.Value);
			}
		}
	}

	public class GameObject {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf { get; private set; }

		public GameObject() {
			activeSelf = true;
			scene.Add(this);
		}
		public void SetActive(bool value) {
			activeSelf = value;
		}
		public Component GetComponent(Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return scene.Find(o => o.tag == tag);
		}
	}

	public static class Application {
		static string level;
		// Setting it loads that track's scene: the objects of the scene before are dropped.
		public static string loadedLevelName {
			get { return level; }
			set { level = value; GameObject.scene.Clear(); }
		}

		// One frame of the player loop, dt seconds long.
		public static void RunFrame(float dt) {
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject o in GameObject.scene.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour)
						((MonoBehaviour)c).Frame();
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public enum KeyCode { Space }

	public static class Input {
		public static List<KeyCode> held = new List<KeyCode>();
		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}
	}

	public enum PlayMode { StopAll }

	public class Animation : Behaviour {
		// The name of the clip playing, or null.
		public string playing;
		public void Play(string clip, PlayMode mode) {
			// Here the mode is ignored and a clip never ends on its own, unlike Unity, where a
			// clip that does not loop stops at the end of its length.
			playing = clip;
		}
		public void Stop(string clip) {
			if (playing == clip)
				playing = null;
		}
	}

	public class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color Lerp(Color from, Color to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(); } }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) {
			Quaternion q = new Quaternion();
			// The angles are stored as given, with no rotation math, unlike Unity, whose
			// eulerAngles read back normalised to 0 to 360.
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}
	}

	public class Transform : Component {
		public Quaternion localRotation;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Texture {
	}

	public class GUIStyle {
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class GUI {
		static Rect group;
		// Where the last box landed on the screen.
		public static Rect lastBox;
		public static void BeginGroup(Rect position) {
			group = position;
		}
		public static void Box(Rect position, Texture image) {
			// Nothing is drawn here; only the position is kept, and EndGroup resets to zero rather
			// than returning to an outer group, unlike Unity's GUI, which draws the box and nests
			// groups.
			lastBox = new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
		}
		public static void EndGroup() {
			group = new Rect();
		}
	}
}
