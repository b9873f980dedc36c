// Stand-in for the Unity engine (not the engine): objects, game objects, components and transforms,
// with the lifecycle the scripts rely on. EngineHost.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		// Lists and dictionaries keep telling two destroyed objects apart.
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// A game object gives a new active object in the scene named "<name>(Clone)"; a prefab
		// here is a blank placeholder, so there are no components to copy.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			return copy;
		}

		// Deferred to the end of the frame, as in the engine.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj) && !EngineHost.pendingDestroys.Contains(obj))
				EngineHost.pendingDestroys.Add(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length == 0 ? null : found[0];
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.scene.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) EngineHost.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Only Awake runs on activation in this stub; Unity also calls OnEnable, and OnDisable
			// on deactivation.
			if (activeInHierarchy) EngineHost.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && activeInHierarchy) EngineHost.Awaken(mb);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		// Self, then the children depth first; only active objects.
		internal IEnumerable<GameObject> ActiveTree()
		{
			if (!activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.ActiveTree())
					yield return go;
		}

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in ActiveTree())
			{
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject go in ActiveTree())
				foreach (Component c in go.components)
					if (c is T t) found.Add(t);
			return found.ToArray();
		}

		// How the host delivers NGUI's OnClick and the physics' OnCollisionEnter.
		public void SendMessage(string methodName, object value = null)
		{
			// A message no script handles is skipped silently here; Unity's default logs an error
			// for a missing receiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb) EngineHost.Call(mb, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// A path with slashes matches nothing in this stub, unlike Unity, which walks the
			// hierarchy.
			return EngineHost.scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.scene)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened, started;

		// Calls the method by name after the given seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, due = EngineHost.time + time });
		}

		// Runs to the first yield now; the host resumes it on scaled time.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Step()) EngineHost.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			// Only the parents' positions add up here; Unity also applies their rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;

		// Advances to the next yield; false once the routine has ended.
		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = EngineHost.time + (wait != null ? wait.seconds : 0);
			resumeFrame = EngineHost.frameCount + 1;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
