// Stand-in for the Unity engine's object model: Object (a destroyed object equals null), GameObject, Component, Behaviour,
// MonoBehaviour and Transform (positions, rotations and scales through the parent chain).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get => objName; set => objName = value; }
		public override string ToString() => this ? name + " (" + GetType().FullName + ")" : "null";
		public override bool Equals(object o) => ReferenceEquals(this, o) || o is null && !this;
		public override int GetHashCode() => id;

		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		public static void Destroy(Object obj) => EngineLoop.doomed.Add(obj);
		public static void DestroyImmediate(Object obj) => EngineLoop.Kill(obj);
		/// <summary>
		/// Any object can get the flag, but at a scene load it only spares root objects, because a
		/// kept child is destroyed along with its parent. Unity warns when the object is not a
		/// root.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).keep = true;
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object =>
			EngineLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

		// Copies the hierarchy with its components and field values; references into the original hierarchy point to the copy.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? (original as Component)?.gameObject;
			// An object outside any hierarchy is copied member by member and keeps its name. Unity
			// appends "(Clone)" to the name of any instantiated object.
			if (source is null) { var asset = (Object)((Object)original).MemberwiseClone(); asset.id = ++lastId; return (T)asset; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			EngineLoop.deferring++;
			var root = CopyTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					foreach (var f in Fields(c.GetType())) f.SetValue(pair.Value, Remap(f.GetValue(c), map));
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			if (--EngineLoop.deferring == 0) EngineLoop.Flush();
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, self = s.self };
			Transform t = g.transform, st = s.transform;
			map[s] = g;
			map[st] = t;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			if (!(parent is null)) { t.p = parent; parent.children.Add(t); }
			foreach (var c in s.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = g;
				if (c is Behaviour b) ((Behaviour)n).on = b.on;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var child in st.children) CopyTree(child.owner, t, map);
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] Fields(Type type)
		{
			if (fields.TryGetValue(type, out var list)) return list;
			var all = new List<FieldInfo>();
			for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				all.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			return fields[type] = all.ToArray();
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out var copy)) return copy;
			if (v is Array a && a.Rank == 1)
			{
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Remap(x, map));
				return n;
			}
			return v;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, keep;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(transform = new Transform { owner = this });
			EngineLoop.Created(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.p is null || transform.p.owner.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			EngineLoop.Refresh(this, true);
		}
		public bool CompareTag(string t) => tag == t;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour b) EngineLoop.Wake(b);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T GetComponentInParent<T>()
		{
			for (var t = transform; !(t is null); t = t.p)
				if (t.owner.activeInHierarchy && t.owner.components.OfType<T>().Any()) return t.owner.GetComponent<T>();
			return default;
		}

		// This object and its descendants, depth first, self first.
		internal IEnumerable<GameObject> Tree() => transform.children.ToArray().SelectMany(c => c.owner.Tree()).Prepend(this);

		/// <summary>
		/// Only an exact name matches here. Unity's GameObject.Find also accepts a hierarchy path
		/// such as a/b.
		/// </summary>
		public static GameObject Find(string name) => EngineLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// A tag that no active object has gives null here. Unity throws when the tag is not
		/// defined in the tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public bool CompareTag(string t) => owner.tag == t;
		public T GetComponent<T>() => owner.GetComponent<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
		public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get => on;
			set { if (on == value) return; on = value; if (this is MonoBehaviour b) EngineLoop.Wake(b); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;   // live: OnEnable has run and OnDisable not since
		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartRoutine(this, routine);
		public void Invoke(string methodName, float time) => EngineLoop.invokes.Add((this, methodName, Time.now + time));
		public void CancelInvoke(string methodName) => EngineLoop.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
		public static void print(object message) => Console.WriteLine(message ?? "Null");
	}

	public class Transform : Component
	{
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform() { }

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 position { get => p is null ? lp : p.TransformPoint(lp); set => lp = p is null ? value : p.InverseTransformPoint(value); }
		public Quaternion rotation { get => p is null ? lr : p.rotation * lr; set => lr = p is null ? value : Quaternion.Inverse(p.rotation) * value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;
		public Transform root => p is null ? this : p.root;
		public Transform GetChild(int index) => children[index];
		Vector3 Lossy => p is null ? ls : Vector3.Scale(p.Lossy, ls);
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		internal Vector3 TransformPoint(Vector3 v)
		{
			v = lp + lr * Vector3.Scale(ls, v);
			return p is null ? v : p.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 v) => Div(Quaternion.Inverse(lr) * ((p is null ? v : p.InverseTransformPoint(v)) - lp), ls);

		public Transform parent { get => p; set => SetParent(value, true); }
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 wp = position, ws = Lossy;
			Quaternion wr = rotation;
			p?.children.Remove(this);
			p = parent;
			p?.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; ls = p is null ? ws : Div(ws, p.Lossy); }
			EngineLoop.Refresh(owner, true);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => lr = lr * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target)
		{
			var d = target.position - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}
}
