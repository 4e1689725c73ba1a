/*
 * Stand-in for Unity's object model (not Unity itself): Object, GameObject, Component, Transform,
 * Behaviour and MonoBehaviour with Find, GetComponent, SendMessage, Instantiate, Destroy, Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get => objName; set => objName = value; }

		public static implicit operator bool(Object o) => !IsNull(o);
		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object o) { if (!IsNull(o)) Engine.QueueDestroy(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject g) return (T)(Object)g.CloneTree();
			if (original is Component c)
			{
				c.gameObject.CloneTree(out var map);
				return (T)map[c];
			}
			// Anything but a GameObject or a component throws in this stub, while Unity can clone
			// any Object, such as a material or a ScriptableObject.
			throw new ArgumentException("Instantiate: unsupported " + original);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = Instantiate(original);
			var go = o as GameObject ?? (o as Component)?.gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return o;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool dontDestroy;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool atRoot)
		{
			this.name = name;
			transform = new Transform(this);
			components.Add(transform);
			if (atRoot) Engine.roots.Add(this);
		}

		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			var before = new HashSet<GameObject>(Tree().Where(g => g.activeInHierarchy));
			activeSelfValue = value;
			Changed(before);
		}

		internal void Changed(HashSet<GameObject> before)
		{
			foreach (var g in Tree().ToList())
				if (g.activeInHierarchy != before.Contains(g)) g.ActivationChanged(g.activeInHierarchy);
		}

		// Runs Awake/OnEnable on activation and OnDisable on deactivation for one object's components.
		internal void ActivationChanged(bool now)
		{
			foreach (var c in components.ToList())
				if (c is MonoBehaviour mb)
				{
					if (now) mb.Activate();
					else if (mb.enabled && mb.awoken) Engine.Call(mb, "OnDisable");
				}
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var child in transform.children.ToList())
				foreach (var g in child.gameObject.Tree()) yield return g;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			Serialized(c);
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
			return c;
		}

		// As Unity's serializer leaves them: a serialized string is "", an array or list is empty.
		static void Serialized(Component c)
		{
			for (var t = c.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields are filled here; Unity also fills private fields marked
					// SerializeField and gives serializable class fields a fresh instance, which
					// this stub leaves null.
					if (!f.IsPublic || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type t)
		{
			var c = components.FirstOrDefault(x => t.IsInstanceOfType(x) && !x.destroyed);
			if (c != null) return c;
			// Engine types are added on first use (the scenes that held them are not written);
			// the game's own components are there only when the start attached them.
			if (t.Assembly == typeof(Component).Assembly && !t.IsAbstract && t != typeof(Transform)) return AddComponent(t);
			return null;
		}

		public T[] GetComponents<T>() => components.OfType<T>().Where(c => !((Component)(object)c).destroyed).ToArray();

		public void SendMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Send(methodName, value, true, options);

		void Send(string methodName, object value, bool withArg, SendMessageOptions options)
		{
			bool received = false;
			foreach (var c in components.ToList())
				if (c is MonoBehaviour && !c.destroyed) received |= Engine.Call(c, methodName, value, withArg);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>An active object of that name or path, or null; it makes nothing.</summary>
		public static GameObject Find(string name)
		{
			var parts = name.Trim('/').Split('/');
			return Engine.roots.ToList().SelectMany(r => r.Tree())
				.FirstOrDefault(g => g.name == parts[parts.Length - 1] && PathEndsWith(g, parts) && g.activeInHierarchy);
		}

		static bool PathEndsWith(GameObject g, string[] parts)
		{
			var t = g.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts[i]) return false;
			return true;
		}

		internal GameObject CloneTree() => CloneTree(out _);
		internal GameObject CloneTree(out Dictionary<Object, Object> map)
		{
			map = new Dictionary<Object, Object>();
			var copy = CopyShape(this, map, null);
			copy.name = name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			foreach (var g in copy.Tree().ToList())
				if (g.activeInHierarchy) g.ActivationChanged(true);
			return copy;
		}

		static GameObject CopyShape(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			var g = new GameObject(src.name, parent == null) { activeSelfValue = src.activeSelfValue };
			map[src] = g; map[src.transform] = g.transform;
			g.transform.localScale = src.transform.localScale;
			g.transform.position = src.transform.position;
			g.transform.rotation = src.transform.rotation;
			if (parent != null) { g.transform.parentValue = parent; parent.children.Add(g.transform); }
			foreach (var c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					var nc = (Component)Activator.CreateInstance(c.GetType());
					nc.gameObject = g;
					g.components.Add(nc);
					map[c] = nc;
				}
			foreach (var child in src.transform.children) CopyShape(child.gameObject, map, g.transform);
			return g;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool engineType = src.GetType().Assembly == typeof(Component).Assembly;
			for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields of the game's components are not copied, so the clone keeps
					// their initial values, whereas Unity also copies private fields marked
					// SerializeField.
					if (!engineType && !f.IsPublic) continue;
					if (f.GetValue(src) is Events.UnityEventBase e) { ((Events.UnityEventBase)f.GetValue(dst)).CopyListeners(e, map); continue; }
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			if (src is Behaviour b) ((Behaviour)dst).enabledValue = b.enabledValue;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			// Arrays get a fresh copy, but a List or any other reference value is shared by
			// original and clone, where Unity gives the clone its own copy of serialized lists and
			// classes.
			if (v is Array a && !(v is string))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}

		internal void Vanish() { foreach (var g in Tree()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		internal Transform(GameObject go) { gameObject = go; }

		public Transform parent { get => parentValue; set => SetParent(value); }
		public Transform root => parentValue == null ? this : parentValue.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public int GetSiblingIndex() => parentValue == null ? Engine.roots.IndexOf(gameObject) : parentValue.children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			var list = parentValue?.children;
			// Does nothing for a root object in this stub, while Unity reorders the scene's root
			// objects.
			if (list == null) return;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetParent(Transform p) => SetParent(p, true);
		/// <summary>
		/// worldPositionStays is ignored: positions here are world values only and stay as they are
		/// either way, whereas Unity with false keeps the local position instead.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			var before = new HashSet<GameObject>(gameObject.Tree().Where(g => g.activeInHierarchy));
			if (parentValue != null) parentValue.children.Remove(this); else Engine.roots.Remove(gameObject);
			parentValue = p;
			if (p != null) p.children.Add(this); else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
			gameObject.Changed(before);
		}

		/// <summary>A child by name or path, inactive ones too; a missing one is made, empty and active.</summary>
		public Transform Find(string path)
		{
			var t = this;
			foreach (var part in path.Split('/'))
			{
				var next = t.children.FirstOrDefault(c => c.name == part);
				// Unity returns null for a missing child; this stub makes one instead.
				if (next == null)
				{
					var g = new GameObject(part, false);
					g.transform.parentValue = t;
					t.children.Add(g.transform);
					next = g.transform;
				}
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		/// <summary>
		/// Read-only in this stub, unlike Unity's settable enabled.
		/// </summary>
		public bool enabled => enabledValue;
		public bool isActiveAndEnabled => enabledValue && !destroyed && gameObject != null && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Activate()
		{
			if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
			if (destroyed || !isActiveAndEnabled) return;
			Engine.Call(this, "OnEnable");
			Engine.QueueStart(this);
		}

		public void Invoke(string methodName, float time) => Engine.AddTimer(this, methodName, time);
		public static void print(object message) => Debug.Log(message);
	}
}
