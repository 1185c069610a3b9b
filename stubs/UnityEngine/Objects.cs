// Stand-in for the Unity engine (UnityEngine), which can't be had here: objects, components and the scene graph.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives just the name in this stub, unlike Unity, which adds the type in brackets after
		/// it.
		/// </summary>
		public override string ToString() { return name; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Scene.Copy(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Copy(original, position, rotation); }
		public static void Destroy(Object obj) { if (!IsNull(obj)) Scene.pendingDestroy.Add(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool active = true;
		string objectTag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Scene.objects.Add(this);
		}
		internal GameObject(string name, bool register)
		{
			this.name = name;
		}
		internal void SetTransform(Transform t) { transform = t; t.gameObject = this; components.Add(t); }

		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inPrefab { get { return isPrefab || transform.parent != null && transform.parent.gameObject.inPrefab; } }
		// Live: in the scene (not a prefab, not destroyed) and active with all its parents.
		internal bool live { get { return activeInHierarchy && !inPrefab; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			Scene.Change(this, () => active = value);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Scene.Wake(c);
			return c;
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Scene.objects) if (g.live && g.name == name) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			foreach (GameObject g in Scene.objects) if (g.live && g.tag == tag) found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		internal bool awoken, started, onEnableSent;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled != value) Scene.Change(gameObject, () => isEnabled = value); }
		}
		internal bool live { get { return isEnabled && !destroyed && gameObject.live; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(string methodName)
		{
			MethodInfo m = Scene.FindMethod(GetType(), methodName, 0);
			if (m == null) throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started.");
			Scene.StartCoroutine(this, (System.Collections.IEnumerator)m.Invoke(this, null));
		}
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		// Positions are world positions: a parent groups its children and carries their activation only.
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; }
		public Quaternion rotation { get; set; }
		public Transform() { localScale = Vector3.one; rotation = Quaternion.identity; }

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent
		{
			get { return parentTransform; }
			set { if (parentTransform != value) Scene.Change(gameObject, () => SetParent(value)); }
		}
		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name)
		{
			// Only direct children are matched, by whole name, in this stub, unlike Unity, where a
			// name with slashes is followed as a path down the hierarchy.
			foreach (Transform t in children) if (t.name == name) return t;
			return null;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		// The log goes to standard error, apart from what the player sees.
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the ray in the editor's Scene
		/// view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}
