// Plain stand-in for the Unity engine (4.x API): objects, components and 2D colliders, with only the
// members that the scripts and the start call. Renderers, sounds and animators keep their state and do nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int _count;
		internal readonly int id = ++_count;
		internal bool destroyed;
		public string name;

		// Like the engine, a destroyed object counts as null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Only a prefab returned by Resources.Load can be copied here, since any other object
		/// fails the cast, unlike Unity, which copies any object.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Build(((Prefab)original).build, null);
		/// <summary>
		/// The rotation is ignored, unlike Unity, which applies it.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Build(((Prefab)original).build, position);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
		public static void Destroy(Object target)
		{
			GameObject g = target as GameObject;
			// Destroying a component does nothing here, unlike Unity, which removes it. A
			// GameObject goes at once, where Unity waits until the end of the frame.
			if (!g)
				return;
			foreach (Transform child in g.transform)
				Destroy(child.gameObject);
			Engine.Send(g, "OnDisable");
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(g);
		}
	}

	class Prefab : Object
	{
		internal Func<GameObject> build;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
			Engine.building?.Add(this);
		}
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Engine.Toggle(this, value);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			// Objects that a scene or a prefab builds are woken once the builder returns.
			if (Engine.building == null || !Engine.building.Contains(this))
				Engine.Enable(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public static GameObject Find(string name) => Engine.objects.Find(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Positions are in world space; a child keeps its offset from its parent.
	public class Transform : Component, IEnumerable
	{
		Vector3 _local;
		Transform _parent;
		readonly List<Transform> _children = new List<Transform>();

		public Vector3 position
		{
			get { return _parent == null ? _local : _parent.position + _local; }
			set { _local = _parent == null ? value : value - _parent.position; }
		}
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				_parent?._children.Remove(this);
				_parent = value;
				_parent?._children.Add(this);
				position = p;
			}
		}
		public Transform root => _parent == null ? this : _parent.root;
		public Transform Find(string name) => _children.Find(c => c.gameObject.name == name);
		public void Translate(Vector3 translation) => position += translation;
		public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();
	}

	public class Sprite : Object
	{
		public Vector3 size;
		public Sprite(float width, float height)
		{
			size = new Vector3(width, height, 0);
		}
	}

	public class Renderer : Behaviour
	{
		public virtual Bounds bounds => new Bounds();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public override Bounds bounds => new Bounds { size = sprite ? sprite.size : new Vector3() };
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip lastPlayed;
		public void Play() => lastPlayed = clip;
		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetTrigger(string name) => values[name] = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size, center;
		internal Vector3 Center => transform.position + new Vector3(center.x, center.y, 0);
		// True when a box of the given size at the given point overlaps this one; size zero tests a point.
		internal bool Hits(Vector3 point, Vector2 boxSize) => Math.Abs(point.x - Center.x) * 2 < size.x + boxSize.x && Math.Abs(point.y - Center.y) * 2 < size.y + boxSize.y;
	}

	public static class Physics2D
	{
		// The front-most collider holding the point: smallest z, and among equals the one built last.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			BoxCollider2D best = null;
			foreach (BoxCollider2D c in Engine.Colliders())
				if (c.Hits(new Vector3(point.x, point.y, 0), new Vector2()) && (!best || c.transform.position.z <= best.transform.position.z))
					best = c;
			return best;
		}
	}

	// The screen of Screen.width x Screen.height pixels shows the main camera's orthographic view.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}
		Vector3 View => new Vector3(orthographicSize * 2 * Screen.width / Screen.height, orthographicSize * 2, 1);
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x / Screen.width - 0.5f) * View.x, (p.y / Screen.height - 0.5f) * View.y, p.z);
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3((d.x / View.x + 0.5f) * Screen.width, (d.y / View.y + 0.5f) * Screen.height, d.z);
		}
	}
}
