// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Instantiate.
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		static int lastId;
		int instanceId = ++lastId;
		internal bool destroyed;
		string objName = "";
		public virtual string name { get => objName; set => objName = value; }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() => instanceId;

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
		public override int GetHashCode() => instanceId;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => PlayerLoop.DestroyLater(obj, 0);
		public static void Destroy(Object obj, float t) => PlayerLoop.DestroyLater(obj, t);
		public static void DestroyImmediate(Object obj) => PlayerLoop.DestroyNow(obj);
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => PlayerLoop.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// The root of the object's tree is marked, so passing a child keeps its whole
			// hierarchy across loads; Unity instead acts only on root objects and warns for
			// others.
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		internal Object ShallowCopy()
		{
			Object o = (Object)MemberwiseClone();
			o.instanceId = ++lastId;
			return o;
		}

		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, (position, rotation));
		public static Object Instantiate(Object original) => Instantiate(original, null);
		static Object Instantiate(Object original, (Vector3, Quaternion)? place)
		{
			if (original is GameObject go) return go.CloneTree(out _, place);
			if (original is Component c)
			{
				c.gameObject.CloneTree(out var map, place);
				return map[c];
			}
			Object o = original.ShallowCopy();
			o.name = original.name + "(Clone)";
			return o;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject != null ? gameObject.name : base.name; set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set { if (isEnabled == value) return; isEnabled = value; (this as MonoBehaviour)?.Refresh(); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;

		// Awake on first activation, then OnEnable / OnDisable as the behaviour becomes live or not.
		internal void Refresh()
		{
			if (destroyed || gameObject == null) return;
			bool on = gameObject.activeInHierarchy;
			if (on && !awoken) { awoken = true; PlayerLoop.Call(this, PlayerLoop.Message.Awake); }
			bool live = on && enabled && !destroyed;
			if (live && !onEnabled) { onEnabled = true; PlayerLoop.Call(this, PlayerLoop.Message.OnEnable); }
			else if (!live && onEnabled) { onEnabled = false; PlayerLoop.Call(this, PlayerLoop.Message.OnDisable); }
			if (!on) PlayerLoop.StopCoroutines(this, null);
		}

		public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutines(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, template, dontDestroy;
		public Transform transform { get; }
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag and CompareTag only compares text, whereas Unity rejects
		/// tags that are not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			PlayerLoop.roots.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null ? !template : transform.parent.gameObject.activeInHierarchy);
		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			RefreshTree();
		}

		internal void RefreshTree()
		{
			foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Refresh();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshTree();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Refresh();
			return c;
		}

		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type || c.GetType().FullName == type);
		public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default; }
		public T[] GetComponents<T>() { var list = new List<T>(); foreach (Component c in components) if (c is T t) list.Add(t); return list.ToArray(); }
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T t) list.Add(t);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default;
		}

		// "a/b/c" is a path from a scene root; a plain name finds any active object with that name.
		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			// The loaded scene's objects are searched before those kept across loads.
			foreach (GameObject root in PlayerLoop.roots.OrderBy(r => r.dontDestroy).ToArray())
			{
				if (!root.activeInHierarchy) continue;
				if (slash < 0) { GameObject found = FindActive(root, g => g.name == path); if (found != null) return found; }
				else if (root.name == path.Substring(0, slash))
				{
					Transform t = root.transform.Find(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject root in PlayerLoop.roots.ToArray())
			{
				GameObject found = FindActive(root, g => g.tag == tag);
				if (found != null) return found;
			}
			return null;
		}
		static GameObject FindActive(GameObject go, Predicate<GameObject> match)
		{
			if (!go.activeInHierarchy) return null;
			if (match(go)) return go;
			foreach (Transform child in go.transform.children) { GameObject found = FindActive(child.gameObject, match); if (found != null) return found; }
			return null;
		}

		// Copies the tree: objects and components field by field, references into the copied tree remapped.
		internal GameObject CloneTree(out Dictionary<Object, Object> map, (Vector3 position, Quaternion rotation)? place)
		{
			map = new Dictionary<Object, Object>();
			GameObject copy = CopyObjects(this, null, map);
			copy.name = name + "(Clone)";
			if (place != null) { copy.transform.position = place.Value.position; copy.transform.rotation = place.Value.rotation; }
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) RemapFields((Component)pair.Value, map);
			copy.RefreshTree();
			return copy;
		}
		static GameObject CopyObjects(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { active = src.active, layer = src.layer, tag = src.tag };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// Every field of the component is copied here, serialized or not, and RemapFields
				// then rewrites only Object references; Unity copies only serialized fields and
				// leaves the others at their defaults in the clone.
				var cc = (Component)c.ShallowCopy();
				cc.gameObject = go;
				if (cc is MonoBehaviour mb) { mb.awoken = mb.started = mb.onEnabled = false; }
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children) CopyObjects(child.gameObject, go.transform, map);
			return go;
		}
		static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Fields holding instances of plain classes, and elements of copied arrays and
					// lists that are not Objects, stay shared with the original, whereas Unity
					// gives the clone its own copies of serializable class values.
					object v = f.GetValue(c);
					if (v == null) continue;
					if (v is Delegate) f.SetValue(c, null);
					else if (v is Object o) { if (map.TryGetValue(o, out var n)) f.SetValue(c, n); }
					else if (v is Array a && !f.FieldType.GetElementType().IsValueType)
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out var n)) na.SetValue(n, i);
						f.SetValue(c, na);
					}
					else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var nl = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out var n) ? n : e);
						f.SetValue(c, nl);
					}
				}
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type type) { m_Type0 = type; } }
}
