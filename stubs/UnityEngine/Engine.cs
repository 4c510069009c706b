// Stand-in for Unity's player loop: scene roots, lifecycle messages, Invoke, Instantiate and Destroy (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<(float time, MonoBehaviour mb, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static bool loaded;
		static float fixedTime;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// as a scene load: Awake and OnEnable for every active object
		public static void Load()
		{
			loaded = true;
			foreach (GameObject g in roots.ToArray())
				if (g.activeInHierarchy) Activate(g);
		}

		// one frame of 1/60 s: Start, FixedUpdate and physics every 0.02 s, Update, Invoke, LateUpdate, OnGUI, Destroy
		public static void Frame()
		{
			// Time advances a fixed 1/60 s per frame whatever the real time, where Unity measures
			// the time that actually elapsed.
			Time.time += 1f / 60f;
			Input.BeginFrame();
			List<MonoBehaviour> all = Behaviours();
			StartAll(all);
			Time.inFixed = true;
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				Run(all, "FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Time.inFixed = false;
			all = Behaviours();
			StartAll(all);
			Run(all, "Update");
			foreach (var inv in invokes.FindAll(i => i.time <= Time.time + 1e-5f))
			{
				invokes.Remove(inv);
				if (inv.mb) Call(inv.mb, inv.method);
			}
			Canvas.FollowCamera();
			Run(all, "LateUpdate");
			GUI.drawn.Clear();
			Event.current = Input.TapEvent();
			Run(all, "OnGUI");
			Event.current = null;
			Input.EndFrame();
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in FindAllActive(g => true))
				foreach (Component c in g.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;

		static void StartAll(List<MonoBehaviour> all)
		{
			foreach (MonoBehaviour mb in all)
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
		}

		static void Run(List<MonoBehaviour> all, string message)
		{
			foreach (MonoBehaviour mb in all)
				if (mb.started && Live(mb)) Call(mb, message);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name) { m = mi; break; }
			return methods[(type, name)] = m;
		}

		// calls a message if the behaviour has it; an exception is logged and the game goes on, as in Unity
		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] given = arg as object[] ?? new[] { arg };
			if (ps.Length > 1 && given.Length != ps.Length) return false;
			object[] args = ps.Length == 0 ? null : ps.Select((p, i) => Arg(given[i], p.ParameterType)).ToArray();
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		static object Arg(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			try { return Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture); }
			catch (Exception) { return type.IsValueType ? Activator.CreateInstance(type) : null; }
		}

		// SendMessage: the method on every behaviour of the object (the host may give several arguments); how many had it
		public static int Send(GameObject g, string name, object arg)
		{
			int n = 0;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour mb && Call(mb, name, arg)) n++;
			return n;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void Activate(GameObject g)
		{
			if (!loaded) return;
			foreach (Component c in g.components.ToArray())
			{
				if (!g.activeInHierarchy) return;
				if (c is MonoBehaviour mb) Wake(mb);
			}
			foreach (Transform child in g.t.children.ToArray())
				if (child.go.self && g.activeInHierarchy) Activate(child.go);
		}

		internal static void MarkAsset(GameObject g)
		{
			g.asset = true;
			foreach (Transform child in g.t.children) MarkAsset(child.go);
		}

		internal static void Walk(GameObject g, bool activeOnly, List<GameObject> into)
		{
			if (g.destroyed || activeOnly && !g.self) return;
			into.Add(g);
			foreach (Transform child in g.t.children) Walk(child.go, activeOnly, into);
		}

		public static List<GameObject> FindAllActive(Predicate<GameObject> match)
		{
			var all = new List<GameObject>();
			foreach (GameObject r in roots) Walk(r, true, all);
			return all.FindAll(match);
		}
		internal static GameObject FindActive(Predicate<GameObject> match) => FindAllActive(match).Find(g => true);

		// a name path from a root; inactive objects too
		public static GameObject FindPath(string path)
		{
			string[] parts = path.Split('/');
			GameObject root = roots.Find(g => g.name == parts[0] && !g.destroyed);
			if (root == null || parts.Length == 1) return root;
			Transform t = root.t.Find(string.Join("/", parts, 1, parts.Length - 1));
			return t == null ? null : t.go;
		}

		/// <summary>
		/// Only flags and detaches; no OnDisable or OnDestroy is sent, unlike Unity.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (o is GameObject g)
			{
				if (g.t.parentT != null) g.t.parentT.children.Remove(g.t); else roots.Remove(g);
				var all = new List<GameObject>();
				Walk(g, false, all);
				foreach (GameObject d in all)
				{
					d.destroyed = true;
					foreach (Component c in d.components) c.destroyed = true;
				}
			}
			else if (o is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		// Instantiate: the whole hierarchy with its components and field values; references inside it point at the copies
		internal static Object Clone(Object original, Vector3? position)
		{
			GameObject src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, map);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			roots.Add(copy);
			if (position.HasValue) copy.t.localPosition = position.Value;
			if (copy.activeInHierarchy) Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, src.t is RectTransform) { tag = src.tag, layer = src.layer, self = src.self, hideFlags = src.hideFlags };
			map[src] = g;
			map[src.t] = g.t;
			g.t.localPosition = src.t.localPosition;
			g.t.localScale = src.t.localScale;
			g.t.localEulerAngles = src.t.localEulerAngles;
			if (src.t is RectTransform rs && g.t is RectTransform rd)
			{
				rd.sizeDelta = rs.sizeDelta;
				rd.anchorMin = rs.anchorMin;
				rd.anchorMax = rs.anchorMax;
			}
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.go = g;
				g.components.Add(d);
				map[c] = d;
			}
			foreach (Transform child in src.t.children)
			{
				GameObject cc = CopyTree(child.go, map);
				cc.t.parentT = g.t;
				g.t.children.Add(cc.t);
			}
			return g;
		}

		/// <summary>
		/// Copies every instance field, private and non-serialized ones included, where Unity's
		/// Instantiate copies only serialized fields and leaves the rest at their defaults.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			// Lists and dictionaries are copied shallowly with their elements not remapped, so
			// objects in them still point at the original hierarchy, unlike Unity's remapping of
			// serialized lists.
			if (v is ICollection && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}
	}
}
