// A plain stand-in for the Unity engine (namespace UnityEngine), not Unity itself: only the
// types and members that src/Assets calls, plus Engine, the small frame loop that the example
// runs in Unity's place. The art is missing: Resources.Load gives a blank Sprite named after
// its path. PlayerPrefs are kept in a plain text file, one KEY=value a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite {
		public string name;
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class GameObject {
		internal static List<GameObject> all = new List<GameObject>();

		public string name;
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) {
				Engine.Add(m);
			}
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(g => g.name == name && g.active);
		}
	}

	public class Component {
		public GameObject gameObject;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Routine { body = routine });
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Material material = new Material();
	}

	public class AudioSource : Component {
		// the sources started since the host last cleared it
		public static List<AudioSource> started = new List<AudioSource>();

		public float volume = 1f;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			started.Add(this);
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Input {
		internal static bool mouseUp;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonUp(int button) {
			return mouseUp && button == 0;
		}

		// the host's tap: the mouse button goes up at x, y during the next frame
		public static void Tap(float x, float y) {
			mousePosition = new Vector3(x, y, 0f);
			mouseUp = true;
		}
	}

	public static class Screen {
		public static int width = 600;
		public static int height = 1024;
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Sprite, new() {
			return new T { name = path };
		}

		public static void UnloadUnusedAssets() {
		}
	}

	public static class PlayerPrefs {
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		static bool dirty;

		// the host's choice of file; its values are read on first use
		public static void Open(string file) {
			path = file;
			values = null;
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int i = line.IndexOf('=');
							if (i > 0) {
								values[line.Substring(0, i)] = line.Substring(i + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string v;
			int n;
			return Values.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") {
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
			dirty = true;
		}

		public static void Save() {
			if (dirty) {
				File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
				dirty = false;
			}
		}
	}

	// Not Unity's: the frame loop that the host runs. Awake when a component is added, Start before
	// its first Update, Update every frame, coroutines after the Updates, a scene load at the end
	// of the frame, OnApplicationQuit at Quit. Messages are private methods found by name.
	public static class Engine {
		internal class Routine {
			public IEnumerator body;
			public double resumeAt;
			public int readyFrame;
		}

		// builds the named scene after a load has dropped the old one
		public static Action<string> sceneLoader;

		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static string sceneToLoad;
		static double now;
		static int frame;

		static void Send(MonoBehaviour m, string message) {
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static void Add(MonoBehaviour m) {
			behaviours.Add(m);
			Send(m, "Awake");
		}

		internal static void Resume(Routine r) {
			if (!r.body.MoveNext()) {
				return;
			}
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.resumeAt = now + (w == null ? 0 : w.seconds) - 1e-6;
			r.readyFrame = frame + 1;
			routines.Add(r);
		}

		internal static void Load(string sceneName) {
			sceneToLoad = sceneName;
		}

		// drops the scene's objects and coroutines
		public static void Clear() {
			GameObject.all.Clear();
			behaviours.Clear();
			started.Clear();
			routines.Clear();
			sceneToLoad = null;
		}

		public static void Frame() {
			frame++;
			now += Time.deltaTime;
			foreach (MonoBehaviour m in behaviours.ToArray()) {
				if (!m.gameObject.activeSelf) {
					continue;
				}
				if (started.Add(m)) {
					Send(m, "Start");
				}
				Send(m, "Update");
			}
			Input.mouseUp = false;
			foreach (Routine r in routines.ToArray()) {
				if (r.readyFrame <= frame && r.resumeAt <= now && routines.Remove(r)) {
					Resume(r);
				}
			}
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				Clear();
				sceneLoader(name);
			}
			PlayerPrefs.Save();
		}

		public static void Quit() {
			foreach (MonoBehaviour m in behaviours.ToArray()) {
				Send(m, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Engine.Load(sceneName);
		}
	}
}
