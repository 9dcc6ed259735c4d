// Plain stand-in for the Unity engine's player loop: the host's part that the start drives. It holds the
// scenes in build order and the prefabs by Resources path, and runs the scripts one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Prefab> prefabs = new Dictionary<string, Prefab>();
		internal static int next = -1;
		internal static List<GameObject> building;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> _routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(int, int)> _touching = new HashSet<(int, int)>();
		static BoxCollider2D _pressed;

		public static void AddPrefab(string path, Func<GameObject> build) => prefabs[path] = new Prefab { build = build };

		// A press at the screen point, released the next frame.
		public static void Tap(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.down = true;
			Frame();
			Input.down = false;
			Input.up = true;
			Frame();
			Input.up = false;
		}

		public static void Frame()
		{
			if (next >= 0)
				Load();
			// Each frame lasts a sixtieth of a second times timeScale, unlike Unity, where
			// deltaTime is the measured length of the last frame, scaled.
			Time.deltaTime = Time.timeScale / 60;
			Camera camera = Camera.main;
			Vector3 pointer = camera ? camera.ScreenToWorldPoint(Input.mousePosition) : new Vector3();
			if (Input.down)
			{
				_pressed = (BoxCollider2D)Physics2D.OverlapPoint(new Vector2(pointer.x, pointer.y));
				if (_pressed)
					Send(_pressed.gameObject, "OnMouseDown");
			}
			if (Input.up && _pressed && _pressed.Hits(pointer, new Vector2()))
				Send(_pressed.gameObject, "OnMouseUpAsButton");
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Call(b, "Update");
			foreach (var r in _routines.ToArray())
			{
				if (r.owner && (r.frame == Time.frameCount || Time.time < r.at))
					continue;
				_routines.Remove(r);
				if (r.owner)
					Step(r.owner, r.routine);
			}
			Triggers();
			Time.time += Time.deltaTime;
			Time.frameCount++;
		}

		// The objects of the scene, but for those kept by DontDestroyOnLoad, make way for the next one.
		static void Load()
		{
			int level = next;
			next = -1;
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.keep)
					Object.Destroy(g);
			Application.loadedLevel = level;
			Build(() =>
			{
				scenes[level].build();
				return null;
			}, null);
			Debug.Log("Scene: " + scenes[level].name);
		}

		// Runs a builder; the objects it made get Awake then OnEnable, object by object, once it returns.
		internal static GameObject Build(Func<GameObject> build, Vector3? position)
		{
			List<GameObject> outer = building;
			building = new List<GameObject>();
			GameObject root = build();
			if (position.HasValue)
				root.transform.position = position.Value;
			List<GameObject> built = building;
			building = outer;
			foreach (GameObject g in built)
				foreach (Component c in g.components.ToArray())
					Enable(c);
			return root;
		}

		internal static void Enable(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			// A disabled behaviour gets no Awake here, unlike Unity, which wakes every behaviour
			// on an active object whether or not it is enabled.
			if (!b || !b.enabled || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.gameObject.activeInHierarchy)
				Call(b, "OnEnable");
		}

		internal static void Toggle(GameObject g, bool on)
		{
			foreach (Component c in g.components.ToArray())
				if (on)
					Enable(c);
				else if (c is MonoBehaviour b && b.enabled)
					Call(b, "OnDisable");
			foreach (Transform child in g.transform)
				if (child.gameObject.activeSelf)
					Toggle(child.gameObject, on);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				_routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), Time.frameCount));
		}

		static void Triggers()
		{
			BoxCollider2D[] all = Colliders().ToArray();
			HashSet<(int, int)> touching = new HashSet<(int, int)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					BoxCollider2D a = all[i], b = all[j];
					// Every pair of overlapping enabled boxes on different objects gets the
					// trigger messages, unlike Unity, which needs a Rigidbody2D and a trigger
					// collider. OnTriggerExit2D is never sent here.
					if (a.gameObject == b.gameObject || !a.Hits(b.Center, b.size))
						continue;
					touching.Add((a.id, b.id));
					string message = _touching.Contains((a.id, b.id)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			_touching = touching;
		}

		internal static IEnumerable<BoxCollider2D> Colliders() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled);

		// Active, enabled behaviours in the order built, each checked when its turn comes.
		static IEnumerable<MonoBehaviour> Live() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b && b.enabled && b.gameObject.activeInHierarchy);

		public static void Broadcast(string message, object value)
		{
			foreach (GameObject g in objects.ToArray())
				Send(g, message, value);
		}

		internal static void Send(GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (b.enabled && g.activeInHierarchy)
					Call(b, message, args);
		}

		// A message is the behaviour's own method of that name, private ones included.
		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			(Type, string) key = (b.GetType(), message);
			if (!_methods.TryGetValue(key, out MethodInfo method))
				_methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
