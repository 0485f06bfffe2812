// Stand-in for Unity's engine (UnityEngine): the player loop. The host names its scenes and the code that
// builds each, loads one, and runs frames; each frame at a fixed 1/50 s runs Start where due, FixedUpdate,
// triggers, Update, LateUpdate and OnGUI of enabled scripts, then the destroys that are due, then a scene
// load asked for in the frame. An exception in a script is written to standard error and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		/// <summary>
		/// The build list: scene names by build index.
		/// </summary>
		public static readonly List<string> buildList = new List<string>();

		/// <summary>
		/// The code that builds each scene, by name, in the build list or not.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// <summary>
		/// What happened since the host last cleared it: scene loads, sounds, animations, URLs, quit.
		/// </summary>
		public static readonly List<string> events = new List<string>();

		public static bool hasQuit;

		internal static int pendingLevel = -1;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<GameObject, float> dueToDestroy = new Dictionary<GameObject, float>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<GameObject> loading;
		static int serials;

		/// <summary>
		/// Forgets every object, the clock, input, events and preferences (kept in memory after this), and
		/// seeds Random with 0.
		/// </summary>
		public static void Reset () {
			foreach (GameObject o in objects.ToArray()) DestroyNow(o);
			dueToDestroy.Clear();
			touching.Clear();
			events.Clear();
			hasQuit = false;
			pendingLevel = -1;
			Time.frame = Time.levelFrame = 0;
			Input.Clear();
			GUI.controls.Clear();
			GUI.ClearFocus();
			PlayerPrefs.UseFile(null);
			Random.InitState(0);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 800;
			Screen.height = 600;
		}

		/// <summary>
		/// Loads a scene now by build index or name, as the editor plays an open scene.
		/// </summary>
		public static void Load (string scene) {
			int index = int.TryParse(scene, out int number) ? number : buildList.IndexOf(scene);
			LoadNow(index, index >= 0 && index < buildList.Count ? buildList[index] : scene);
		}

		static void LoadNow (int index, string name) {
			if (!scenes.TryGetValue(name, out Action build)) {
				Console.Error.WriteLine("No scene " + name);
				return;
			}
			foreach (GameObject o in objects.Where(o => !o.keepOnLoad && o.transform.parent == null).ToArray()) DestroyNow(o);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Time.levelFrame = Time.frame;
			GUI.ClearFocus();
			events.Add("scene " + index + " " + name);
			// Every object of the scene exists before any Awake runs.
			loading = new List<GameObject>();
			build();
			List<GameObject> loaded = loading;
			loading = null;
			foreach (GameObject o in loaded) Awake(o);
		}

		internal static int Register (GameObject o) {
			objects.Add(o);
			loading?.Add(o);
			return serials++;
		}

		/// <summary>
		/// The objects that are not destroyed, in the order they were created.
		/// </summary>
		public static IEnumerable<GameObject> Live () {
			return objects.Where(o => !o.destroyed);
		}

		/// <summary>
		/// Awake runs for every script, enabled or not; it waits while a scene loads.
		/// </summary>
		internal static void Awake (MonoBehaviour script) {
			if (loading == null) Call(script, "Awake");
		}

		static void Awake (GameObject o) {
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToArray()) Call(script, "Awake");
		}

		internal static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			List<GameObject> created = new List<GameObject>();
			GameObject copy = Copy(original, null, created);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (loading == null) foreach (GameObject o in created) Awake(o);
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, List<GameObject> created) {
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			created.Add(copy);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform))) copy.Attach(c.Copy());
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, created);
			return copy;
		}

		internal static void Destroy (GameObject o, float t) {
			if (o == null) return;
			float due = Time.time + t;
			if (!dueToDestroy.TryGetValue(o, out float earlier) || due < earlier) dueToDestroy[o] = due;
		}

		static void DestroyNow (GameObject o) {
			foreach (Transform child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
			o.transform.parent?.children.Remove(o.transform);
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			dueToDestroy.Remove(o);
		}

		/// <summary>
		/// Runs one frame.
		/// </summary>
		public static void Frame () {
			Time.frame++;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started && s.enabled)) {
				script.started = true;
				Call(script, "Start");
			}
			Run("FixedUpdate");
			Triggers();
			Run("Update");
			Run("LateUpdate");
			GUI.BeginFrame();
			Run("OnGUI");
			foreach (var due in dueToDestroy.Where(d => d.Value <= Time.time).ToArray()) {
				if (!due.Key.destroyed) DestroyNow(due.Key);
			}
			if (pendingLevel >= 0) {
				int index = pendingLevel;
				pendingLevel = -1;
				LoadNow(index, buildList[index]);
			}
		}

		static MonoBehaviour[] Scripts () {
			return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Run (string message) {
			foreach (MonoBehaviour script in Scripts()) {
				if (script.started && script.enabled && !script.destroyed) Call(script, message);
			}
		}

		/// <summary>
		/// Colliders of different roots, one of which holds a Rigidbody, that begin to overlap send
		/// OnTriggerEnter to every script of both objects, the earlier-created object first.
		/// </summary>
		static void Triggers () {
			Collider[] colliders = objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
			Transform[] roots = colliders.Select(c => Root(c.transform)).ToArray();
			bool[] bodies = roots.Select(r => r.GetComponent<Rigidbody>() != null).ToArray();
			Vector3[] centres = colliders.Select(c => c.transform.position).ToArray();
			Vector3[] sizes = colliders.Select(c => c.transform.lossyScale).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					if (roots[i] == roots[j] || !(bodies[i] || bodies[j]) || !Overlap(centres[i] - centres[j], sizes[i], sizes[j])) continue;
					Collider a = colliders[i], b = colliders[j];
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Collider first = a.gameObject.serial < b.gameObject.serial ? a : b;
					Collider second = first == a ? b : a;
					foreach (MonoBehaviour s in first.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(s, "OnTriggerEnter", second);
					foreach (MonoBehaviour s in second.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(s, "OnTriggerEnter", first);
				}
			}
			touching = now;
		}

		static Transform Root (Transform t) {
			while (t.parent != null) t = t.parent;
			return t;
		}

		static bool Overlap (Vector3 d, Vector3 sa, Vector3 sb) {
			return Math.Abs(d.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
				&& Math.Abs(d.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
				&& Math.Abs(d.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
		}

		/// <summary>
		/// Calls a script's method by name, private too; false when the script has none.
		/// </summary>
		internal static bool Call (MonoBehaviour script, string name, object value = null) {
			Type type = script.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method)) {
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = method;
			}
			if (method == null) return false;
			try {
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			} catch (Exception e) {
				Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + type.Name + "." + name + ")");
			}
			return true;
		}
	}
}
