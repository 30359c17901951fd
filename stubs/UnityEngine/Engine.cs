// Stand-in for Unity 4's engine (not Unity's code): the player loop that the start drives.
// It keeps the loaded scene, runs its frames (Start, FixedUpdate, triggers, Update, timers,
// coroutines, LateUpdate, OnGUI), sends messages by name, copies prefabs, and takes the
// host's touches, tilt, keys and GUI clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }
		sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int steppedIn; }

		public static TextWriter Out { get; set; } = Console.Out;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName { get; private set; }
		public static bool quit { get; internal set; }
		public static IReadOnlyList<(string kind, Rect position, string text)> drawn { get; private set; } = new List<(string, Rect, string)>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<(string, Rect, string)> drawing = new List<(string, Rect, string)>();
		internal static double time;
		internal static Vector2? click;
		internal static string levelToLoad;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		public static IReadOnlyList<GameObject> sceneObjects => objects;

		// Takes a built object (and its children) out of the scene: a prefab, found and updated by no one.
		public static GameObject Prefab(GameObject prefab)
		{
			objects.RemoveAll(o => Within(o.transform, prefab.transform));
			return prefab;
		}

		static bool Within(Transform t, Transform root) => t == root || (t.parent != null && Within(t.parent, root));

		public static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Out.WriteLine($"there is no scene {name}");
				return;
			}
			objects.Clear();
			timers.Clear();
			routines.Clear();
			toDestroy.Clear();
			touching.Clear();
			sceneName = name;
			build();
		}

		public static void Touch(Vector2? position) =>
			Input.touch = position == null ? (Touch?)null : new Touch { position = position.Value, phase = TouchPhase.Began };

		public static void Tilt(float y) => Input.acceleration = new Vector3(0, y, 0);
		public static void Key(KeyCode key) => Input.keysDown.Add(key);
		public static void Click(Vector2 guiPosition) => click = guiPosition;
		public static void Seed(int seed) => Random.generator = new System.Random(seed);

		public static void Frame()
		{
			frame++;
			// Each frame advances a fixed 0.02 s times timeScale, and FixedUpdate runs once per
			// frame. In Unity, deltaTime follows real time and FixedUpdate can run zero or several
			// times a frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			for (bool starting = true; starting;)
			{
				starting = false;
				foreach (MonoBehaviour script in Scripts().Where(s => !s.started && s.enabled))
				{
					script.started = starting = true;
					Send(script, "Start", null);
				}
			}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Triggers();
			}
			Each("Update");
			RunTimers();
			RunRoutines();
			Each("LateUpdate");
			drawing.Clear();
			Each("OnGUI");
			drawn = drawing.ToList();
			click = null;
			foreach (GameObject gone in toDestroy)
			{
				objects.RemoveAll(o => Within(o.transform, gone.transform));
				timers.RemoveAll(t => Within(t.owner.transform, gone.transform));
				routines.RemoveAll(r => Within(r.owner.transform, gone.transform));
			}
			toDestroy.Clear();
			Input.keysDown.Clear();
			if (Input.touch is Touch held) Input.touch = new Touch { position = held.position, phase = TouchPhase.Stationary };
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		internal static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static IEnumerable<Collider> Colliders() =>
			objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);

		static void Each(string message)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && script.started) Send(script, message, null);
		}

		// Unity's messages: a method of that name, public or not, with or without its parameter.
		internal static void Send(Component target, string name, object value)
		{
			if (!methods.TryGetValue((target.GetType(), name), out MethodInfo method))
				methods[(target.GetType(), name)] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) StartCoroutine((MonoBehaviour)target, routine);
			}
			catch (TargetInvocationException e)
			{
				// Like Unity, a script's error is written out and the frame goes on.
				Out.WriteLine($"error in {target.GetType().Name}.{name}: {e.InnerException}");
			}
		}

		/// <summary>
		/// Any two enabled, overlapping colliders on different objects get OnTriggerEnter and then
		/// OnTriggerStay, without the Rigidbody or isTrigger that Unity requires. This loop never
		/// sends OnTriggerExit.
		/// </summary>
		static void Triggers()
		{
			List<Collider> colliders = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !Physics.Overlap(a, b)) continue;
					now.Add((a, b));
					string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, b);
					foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, a);
				}
			touching = now;
		}

		static void RunTimers()
		{
			foreach (Timer timer in timers.ToList())
				while (timers.Contains(timer) && timer.due <= time + 1e-6)
				{
					timer.due += timer.rate;
					Send(timer.owner, timer.method, null);
				}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine)) routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext()) return false;
			routine.steppedIn = frame;
			// WaitForSeconds counts scaled time. Any other yielded value waits one frame, where
			// Unity would wait for a yielded coroutine to finish.
			routine.wakeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine routine in routines.ToList())
				if (routine.steppedIn < frame && routine.wakeAt <= time + 1e-6 && !Step(routine))
					routines.Remove(routine);
		}

		internal static void Destroy(GameObject gameObject)
		{
			if (gameObject != null) toDestroy.Add(gameObject);
		}

		// Instantiate: the object with its children and components; scripts are new instances with the
		// original's public fields, and references into the original point at their copies.
		internal static GameObject Copy(GameObject original)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject root = Clone(original, null, copies);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Value is MonoBehaviour script)
					foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						object value = field.GetValue(pair.Key);
						field.SetValue(script, value is Object o && copies.TryGetValue(o, out Object copy) ? copy : value);
					}
			return root;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			var clone = new GameObject(original.name) { tag = original.tag };
			copies[original] = clone;
			copies[original.transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component copy;
				if (component is MonoBehaviour script)
				{
					copy = clone.AddComponent(component.GetType());
					((MonoBehaviour)copy).enabled = script.enabled;
				}
				else
				{
					copy = component.CopyFor(clone);
					clone.components.Add(copy);
				}
				copies[component] = copy;
			}
			foreach (Transform child in original.transform.children.ToList())
				Clone(child.gameObject, clone.transform, copies);
			return clone;
		}
	}
}
