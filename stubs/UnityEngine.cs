// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// call, kept in memory, and a plain frame loop (Frames.Play) in place of Unity's player. It renders,
// plays and saves nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed or missing object equals null and is false, as in Unity.
		public static bool operator == (Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive(o); }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return base.GetHashCode(); }

		// The active objects and components of the loaded scene that are of the given type.
		public static Object[] FindObjectsOfType (Type type) {
			return SceneManager.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
		}

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }
		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component { return (T) AddComponent(typeof(T)); }

		public Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance(type);
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) { return FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag (string tag) { return FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		// Runs the coroutine up to its first yield at once; the frame loop resumes it.
		public void StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { steps = routine };
			if (c.Next()) coroutines.Add(c);
		}

		public void StopAllCoroutines () { coroutines.Clear(); }

		internal void Call (string message) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, null);
		}
	}

	public class Coroutine {
		internal IEnumerator steps;
		internal float wait;

		internal bool Next () {
			if (!steps.MoveNext()) return false;
			WaitForSeconds w = steps.Current as WaitForSeconds;
			wait = w == null ? 0 : w.seconds;
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Unity's frame loop, the stand-in's own call: each frame calls Awake once, then Start once, then
	/// Update, then resumes the coroutines whose wait has run out, and loads the scene asked for.
	/// </summary>
	public static class Frames {
		public static void Play (float seconds, float frameLength) {
			for (int i = (int) Math.Round(seconds / frameLength); i > 0; i--) {
				Time.deltaTime = frameLength * Time.timeScale;
				List<MonoBehaviour> all = SceneManager.objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
				foreach (MonoBehaviour b in all.Where(b => !b.awoken && b.gameObject.activeInHierarchy)) { b.awoken = true; b.Call("Awake"); }
				foreach (MonoBehaviour b in all.Where(b => !b.started && On(b))) { b.started = true; b.Call("Start"); }
				foreach (MonoBehaviour b in all.Where(On)) b.Call("Update");
				foreach (MonoBehaviour b in all.Where(b => b.gameObject.activeInHierarchy)) {
					foreach (Coroutine c in b.coroutines.ToArray()) {
						if (!b.coroutines.Contains(c)) continue;
						c.wait -= Time.deltaTime;
						if (c.wait <= 0 && !c.Next()) b.coroutines.Remove(c);
					}
				}
				SceneManager.EndFrame();
			}
		}

		static bool On (MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		internal Transform parent;
		List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount () { return childCount; }
		public Transform GetChild (int index) { return children[index]; }

		public void SetParent (Transform p) {
			if (parent) parent.children.Remove(this);
			parent = p;
			p.children.Add(this);
		}

		// Turns to face the target: yaw about y, then pitch about x, in degrees from 0 to 360.
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3((float) (pitch * 180 / Math.PI + 360) % 360, (float) (yaw * 180 / Math.PI + 360) % 360, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	// A rotation kept as its Euler angles.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Clamp01 (float value) { return Math.Clamp(value, 0f, 1f); }
	}

	public class Camera : Behaviour {
		public float farClipPlane = 1000;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Color color;
	}
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		// Makes the objects of the scene named: Unity reads them from the scene's file, here the host builds them.
		public static Action<string> Builder;
		internal static List<GameObject> objects = new List<GameObject>();
		static string active, pending;

		public static Scene GetActiveScene () { return new Scene { name = active }; }

		public static void LoadScene (string name) {
			Console.WriteLine("LoadScene " + name);
			pending = name;
		}

		// Loads the scene asked for, as Unity does at the end of a frame: the objects of the one before are destroyed.
		public static bool EndFrame () {
			if (pending == null) return false;
			foreach (GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			active = pending;
			pending = null;
			Builder(active);
			return true;
		}
	}
}
