// Stand-in for the Unity engine: the frame loop that the host program runs, scenes, coroutines and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// Scene name -> code that creates that scene's root objects (filled by the host; used by SceneManager).
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		public static bool Quit;
		public static string ActiveScene = "";
		static float fixedTime;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float time)> pendingDestroys = new List<(Object, float)>();
		static readonly List<(string scene, AsyncOperation op, int frame)> pendingScenes = new List<(string, AsyncOperation, int)>();

		// Runs frames of dt seconds until the count is reached or Quit is set.
		public static void Run(int frames, float dt)
		{
			for (int i = 0; i < frames && !Quit; i++) RunFrame(dt);
		}

		public static void RunFrame(float dt)
		{
			Application.isPlaying = true;
			Application.mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
			Time.Advance(dt);
			foreach (var s in pendingScenes.ToArray())
				if (s.frame < Time.frameCount) { pendingScenes.Remove(s); LoadScene(s.scene); s.op.isDone = true; }
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour b in live) if (!b.started && b.onEnabled) { b.started = true; Call(b, Message.Start); }
			// FixedUpdate as many times as whole fixed steps fit into the time passed.
			for (; fixedTime + Time.fixedDeltaTime <= Time.time; fixedTime += Time.fixedDeltaTime)
				foreach (MonoBehaviour b in LiveBehaviours()) if (b.started && b.onEnabled) Call(b, Message.FixedUpdate);
			foreach (MonoBehaviour b in live) if (b.started && b.onEnabled) Call(b, Message.Update);
			RunCoroutines(false);
			foreach (MonoBehaviour b in live) if (b.started && b.onEnabled) Call(b, Message.LateUpdate);
			RunCoroutines(true);
			foreach (var d in pendingDestroys.ToArray())
				if (d.time <= Time.time) { pendingDestroys.Remove(d); DestroyNow(d.obj); }
			coroutines.RemoveAll(c => c.done);
		}

		// Clears every object, coroutine, pending scene load and the clock (between test runs).
		// Roots the host keeps for the whole process (the player's UI root), spared by Reset.
		public static readonly List<GameObject> Kept = new List<GameObject>();

		public static void Reset()
		{
			Application.mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
			foreach (GameObject root in roots.ToArray()) if (!Kept.Contains(root)) DestroyNow(root);
			roots.RemoveAll(r => !Kept.Contains(r)); coroutines.Clear(); pendingDestroys.Clear(); pendingScenes.Clear();
			Time.Reset();
			fixedTime = 0;
			Application.isPlaying = false;
			Quit = false;
			ActiveScene = "";
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToArray()) Collect(root, list);
			return list;
		}
		static void Collect(GameObject go, List<MonoBehaviour> list)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is MonoBehaviour b && b.onEnabled) list.Add(b);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
		}

		internal static void LoadSceneAsync(string name, AsyncOperation op) => pendingScenes.Add((name, op, Time.frameCount));
		internal static void LoadScene(string name)
		{
			foreach (GameObject root in roots.ToArray()) if (!root.dontDestroy) DestroyNow(root);
			ActiveScene = name;
			Time.timeSinceLevelLoad = 0;
			if (SceneBuilders.TryGetValue(name, out Action build)) build();
			else Debug.LogError("Scene '" + name + "' has no builder registered");
		}

		// Lifecycle messages, found by name at any visibility and cached per type.
		internal enum Message { Awake, Start, Update, LateUpdate, OnEnable, OnDisable, OnDestroy, FixedUpdate }
		static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();
		internal static void Call(MonoBehaviour b, Message m)
		{
			Type type = b.GetType();
			if (!messages.TryGetValue(type, out MethodInfo[] found))
			{
				found = new MethodInfo[8];
				for (int i = 0; i < 8; i++)
					for (Type t = type; t != typeof(MonoBehaviour) && found[i] == null; t = t.BaseType)
						found[i] = t.GetMethod(((Message)i).ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[type] = found;
			}
			MethodInfo mi = found[(int)m];
			if (mi == null) return;
			try
			{
				object r = mi.Invoke(b, null);
				if (r is IEnumerator e && m == Message.Start) StartCoroutine(b, e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if ((object)obj != null) pendingDestroys.Add((obj, Time.time + t));
		}
		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				DestroyTree(go);
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
			}
			else if (obj is Component c && !(obj is Transform))
			{
				DestroyComponent(c);
				c.gameObject?.components.Remove(c);
			}
			else obj.destroyed = true;
		}
		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			go.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (b.onEnabled) { b.onEnabled = false; Call(b, Message.OnDisable); }
				if (b.awoken) Call(b, Message.OnDestroy);
				StopCoroutines(b, null);
			}
			c.destroyed = true;
		}

		// Coroutines: run at once to the first yield, then resumed each frame after Update (or at the end of the frame).
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (routine == null || co.stack.Contains(routine))) co.done = true;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			switch (co.wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case Coroutine c: return c.done;
				case AsyncOperation a: return a.isDone;
				case WWW w: return w.isDone;
				case WaitForSeconds _: return !endOfFrame && co.frame < Time.frameCount && Time.time >= co.resumeAt;
				// A yielded WaitForFixedUpdate also lands here and resumes after the next Update,
				// whereas Unity resumes it after FixedUpdate.
				default: return !endOfFrame && co.frame < Time.frameCount;
			}
		}
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.wait = y;
				co.frame = Time.frameCount;
				co.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0;
				return;
			}
		}
	}
}
