// The engine stand-in's own host side (not an engine API): the scene, the frame loop the engine
// runs (Start, FixedUpdate, Update, due Invokes and coroutines, LateUpdate, deferred destroys),
// and a reset between runs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time;
		internal static int frameCount;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Runs one frame of the given length of unscaled time.
		public static void Frame(float seconds = 0.02f)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour mb in Running())
				if (!mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			// FixedUpdate runs exactly once per frame in this stub, unlike Unity, which runs it on
			// a fixed timestep, zero or more times a frame.
			foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Running()) Call(mb, "Update");
			foreach (Invocation invocation in invokes.ToArray())
				if (invocation.due <= time + 1e-6)
				{
					invokes.Remove(invocation);
					if (invocation.owner) Call(invocation.owner, invocation.method);
				}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove(coroutine);
				else if (coroutine.resumeAt <= time + 1e-6 && coroutine.resumeFrame <= frameCount && !coroutine.Step())
					coroutines.Remove(coroutine);
			}
			foreach (MonoBehaviour mb in Running()) Call(mb, "LateUpdate");
			DestroyPending();
		}

		// Runs frames until the given seconds of unscaled time have passed.
		public static void Run(float seconds, float step = 0.05f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step) Frame(step);
		}

		// Empties the scene and starts time and the saved preferences over.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) Object.Destroy(go);
			DestroyPending();
			scene.Clear();
			invokes.Clear();
			coroutines.Clear();
			time = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.timeSinceLevelLoad = 0;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = null;
			Application.openedURLs.Clear();
			UnityEngine.Analytics.Analytics.sent.Clear();
			AndroidJavaObject.installedPackages.Clear();
			AdNetwork.shown.Clear();
			Billing.Clear();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.enabled && mb.awakened && !mb.destroyed) running.Add(mb);
			return running;
		}

		internal static void Awaken(GameObject root)
		{
			foreach (GameObject go in new List<GameObject>(root.ActiveTree()))
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && go.activeInHierarchy) Awaken(mb);
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			if (mb.awakened) return;
			mb.awakened = true;
			Call(mb, "Awake");
		}

		static void DestroyPending()
		{
			while (pendingDestroys.Count > 0)
			{
				Object obj = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				if (obj.destroyed) continue;
				if (obj is GameObject go)
				{
					foreach (Transform child in go.transform.children.ToArray()) pendingDestroys.Insert(0, child.gameObject);
					foreach (Component c in go.components.ToArray()) Remove(c);
					go.transform.parent = null;
					scene.Remove(go);
					go.destroyed = true;
				}
				else Remove((Component)obj);
			}
		}

		static void Remove(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && mb.awakened) Call(mb, "OnDestroy");
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		// Message methods are found by name, private ones too, as the engine finds them.
		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo method = Find(mb.GetType(), name);
			if (method == null) return;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				method.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				// An exception from a message reaches the caller here, unlike Unity, which logs it
				// and carries on.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (methods.TryGetValue(key, out method)) return method;
			for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { method = m; break; }
			methods[key] = method;
			return method;
		}
	}
}
