// Stand-in for Unity: objects, game objects, components and the transform tree (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's scene objects: game objects own components, transforms form the parent
	/// tree, and whether an object is active follows that tree.
	/// </summary>
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2 }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }
		public HideFlags hideFlags { get; set; }

		// a destroyed object reads as null, as in Unity
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Engine.Clone(original, null);
		/// <summary>
		/// The rotation argument is ignored here; Unity applies it to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position);
		// takes effect at the end of the frame
		public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform t;
		internal bool self = true, asset;
		public string tag = "Untagged";
		public int layer;

		internal GameObject(string name, bool rect)
		{
			this.name = name;
			t = rect ? new RectTransform() : new Transform();
			t.go = this;
			components.Add(t);
		}
		public GameObject(string name, params Type[] types) : this(name, Array.IndexOf(types, typeof(RectTransform)) >= 0)
		{
			Engine.roots.Add(this);
			foreach (Type type in types)
				if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
		}

		public Transform transform => t;
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy
		{
			get
			{
				for (Transform p = t; p != null; p = p.parentT)
					if (!p.go.self || p.go.destroyed) return false;
				return !asset;
			}
		}
		[Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity, which calls it on each enabled
		/// script.
		/// </summary>
		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb && Engine.loaded && activeInHierarchy) Engine.Wake(mb);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default;
		}
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>()
		{
			List<GameObject> all = new List<GameObject>();
			if (activeInHierarchy) Engine.Walk(this, true, all);
			return all.SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		// name, or a path from a root when it holds '/'; active objects only
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				GameObject g = Engine.FindPath(name.TrimStart('/'));
				return g != null && g.activeInHierarchy ? g : null;
			}
			return Engine.FindActive(g => g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag) => Engine.FindActive(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.FindAllActive(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.t;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public bool CompareTag(string tag) => go.tag == tag;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			// Setting false calls no OnDisable here, unlike Unity.
			set
			{
				bool turnedOn = value && !on;
				on = value;
				if (turnedOn && this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy) Engine.Call(mb, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		// world position = the parent's position + the local one
		public Vector3 position
		{
			// Unlike Unity, the parent's rotation and scale are ignored, so children only follow
			// the parent's position; eulerAngles likewise just add per axis.
			get => parentT == null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT == null ? value : value - parentT.position;
		}
		public Vector3 eulerAngles
		{
			get => parentT == null ? localEulerAngles : parentT.eulerAngles + localEulerAngles;
			set => localEulerAngles = parentT == null ? value : value - parentT.eulerAngles;
		}
		public Transform parent { get => parentT; set => SetParent(value); }
		public int childCount => children.Count;

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			// Only the world position is kept when worldPositionStays is true; Unity also keeps
			// world rotation and scale.
			Vector3 world = position;
			bool was = go.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
			parentT = p;
			if (p != null) p.children.Add(this); else Engine.roots.Add(go);
			if (worldPositionStays) position = world;
			if (!was && go.activeInHierarchy) Engine.Activate(go);
		}

		// a direct child, inactive ones too; a path with '/' goes deeper
		public Transform Find(string path)
		{
			Transform cur = this;
			foreach (string part in path.Split('/'))
			{
				cur = cur.children.Find(c => c.go.name == part && !c.go.destroyed);
				if (cur == null) return null;
			}
			return cur;
		}
		[Obsolete] public Transform FindChild(string name) => Find(name);
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
		public Vector3 TransformPoint(Vector3 p)
		{
			// Uses only the world z angle and this transform's own localScale, unlike Unity, which
			// applies the rotation and scale of the whole parent chain.
			float a = eulerAngles.z * MathF.PI / 180f, sx = p.x * localScale.x, sy = p.y * localScale.y;
			return position + new Vector3(sx * MathF.Cos(a) - sy * MathF.Sin(a), sx * MathF.Sin(a) + sy * MathF.Cos(a), p.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
	}

	// Resources.Load returns what the host registered under a name (the game's Resources folder).
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string name, Object asset)
		{
			if (asset is GameObject g)
			{
				Engine.roots.Remove(g);
				Engine.MarkAsset(g);
			}
			assets[name] = asset;
		}
		public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}
}
