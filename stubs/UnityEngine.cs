// Stand-in for the Unity engine: only the members that the game's scripts, the example and the tests call.
// One scene, kept in a list; the host (example or test) plays the engine's part and calls Start and Update.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RuntimePlatform { Android, IPhonePlayer, OSXEditor, LinuxPlayer }

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => default;
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	}

	public class Object {
		public string name;
		public static implicit operator bool(Object obj) { return obj != null; }
		public override string ToString() { return name; }

		// Clones a prefab into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Calls the method of that name, public or private, with those arguments; false when it has none.
		internal static bool Call(object target, string methodName, object[] args) {
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			method?.Invoke(target, args);
			return method != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		// The stand-in has no frames: the coroutine runs through to its end at once.
		public void StartCoroutine(string methodName) {
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
			while (routine.MoveNext()) { }
		}
	}

	public class Camera : MonoBehaviour {
		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		private List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public static GameObject FindWithTag(string tag) { return scene.Find(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.FindAll(g => g.tag == tag).ToArray(); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Call(component, "Awake", new object[0]);
			return component;
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Deliver(methodName, new object[0], options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Deliver(methodName, new[] { value }, options);
		}

		internal void Deliver(string methodName, object[] args, SendMessageOptions options) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				received |= Call(component, methodName, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public static class Resources {
		// A blank placeholder prefab, outside the scene, named and tagged after its path.
		public static Object Load(string path) {
			GameObject prefab = new GameObject(path) { tag = path };
			GameObject.scene.Remove(prefab);
			return prefab;
		}
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		private static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return values.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application {
		// Set by the host; the game's target when it doesn't.
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	// Fetches the URL (http or file) when made.
	public class WWW {
		public string text;
		public string error;

		public WWW(string url) {
			try {
				text = new System.Net.WebClient().DownloadString(url);
			} catch (System.Exception ex) {
				error = ex.Message;
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The stand-in has no scenes to load: it starts an empty one.
		public static void LoadScene(string sceneName) { GameObject.scene.Clear(); }
	}
}
