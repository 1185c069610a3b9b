// Stand-in for the Unity engine (UnityEngine), which can't be had here: the one scene, its messages,
// coroutines and the host's frame loop (Engine), which the start and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Routine { internal MonoBehaviour owner; internal IEnumerator body; internal float resumeAt; internal int startFrame; }

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		// Applies a change of activation, enabling or parenting, then sends Awake, OnEnable and OnDisable
		// to the behaviours whose state it changed.
		internal static void Change(GameObject root, Action change)
		{
			change();
			foreach (GameObject g in Tree(root).ToList())
				foreach (Component c in g.components.ToArray()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			if (b.gameObject.live && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.live && !b.onEnableSent) { b.onEnableSent = true; Send(b, "OnEnable"); }
			else if (!b.live && b.onEnableSent) { b.onEnableSent = false; Send(b, "OnDisable"); }
		}

		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			string key = type.FullName + ":" + name + ":" + argc;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t.Assembly != typeof(Scene).Assembly && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
			return methods[key] = found;
		}

		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), message, args.Length);
			if (m == null) return;
			try { m.Invoke(b, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		// Like the engine, a script's exception is logged and the frame goes on.
		static void Report(Exception e)
		{
			Engine.exceptions++;
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.live)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).live) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body, startFrame = frame };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(e); return false; }
			WaitForSeconds w = more ? r.body.Current as WaitForSeconds : null;
			r.resumeAt = Time.time + (w != null ? w.seconds : 0f);
			return more;
		}

		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Object o in map.Values.ToList())
				if (o is Component && !(o is Transform)) Remap(o, map);
			Change(copy, () => { });
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name, false);
			g.tag = source.tag;
			g.active = source.activeSelf;
			objects.Add(g);
			map[source] = g;
			Transform t = new Transform { position = source.transform.position, localScale = source.transform.localScale, rotation = source.transform.rotation };
			g.SetTransform(t);
			map[source.transform] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// A script's copy is made new, as the engine does, and takes the original's public fields;
				// the engine's own components are copied whole.
				Component copy = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.ShallowCopy();
				if (c is MonoBehaviour)
					for (Type k = c.GetType(); k.Assembly != typeof(Scene).Assembly; k = k.BaseType)
						foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							if (!f.IsInitOnly) f.SetValue(copy, f.GetValue(c));
				copy.gameObject = g;
				Behaviour b = copy as Behaviour;
				if (b != null) { b.awoken = b.started = b.onEnableSent = false; b.isEnabled = ((Behaviour)c).isEnabled; }
				// Each copy has its own material, so changing a copy leaves the original as it was.
				if (copy is Renderer) ((Renderer)copy).material = new Material(((Renderer)c).material);
				if (copy is GUIText) ((GUIText)copy).material = new Material(((GUIText)c).material);
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(t);
			return g;
		}

		// Fields that point into the copied hierarchy are pointed at the copies.
		static void Remap(Object component, Dictionary<Object, Object> map)
		{
			for (Type t = component.GetType(); t != null && t.Assembly != typeof(Scene).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(component);
					Object target;
					if (value is Object && map.TryGetValue((Object)value, out target)) f.SetValue(component, target);
					else if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
					{
						Array copy = (Array)((Array)value).Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object && map.TryGetValue((Object)copy.GetValue(i), out target)) copy.SetValue(target, i);
						f.SetValue(component, copy);
					}
				}
		}

		internal static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				List<Object> list = pendingDestroy.ToList();
				pendingDestroy.Clear();
				foreach (Object o in list)
				{
					if (o.destroyed) continue;
					GameObject g = o as GameObject;
					if (g != null)
					{
						List<GameObject> tree = Tree(g).ToList();
						foreach (GameObject d in tree) d.destroyed = true;
						foreach (GameObject d in tree)
							foreach (Component c in d.components) { c.destroyed = true; Wake(c); }
						g.transform.SetParent(null);
					}
					else
					{
						o.destroyed = true;
						Wake((Component)o);
						((Component)o).gameObject.components.Remove((Component)o);
					}
				}
			}
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			Physics.Step(Time.deltaTime);
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour b in live)
				if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (b.live && b.started) Send(b, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.startFrame < frame && Time.time + 1e-4f >= r.resumeAt && !Step(r)) routines.Remove(r);
			}
			GUI.buttons.Clear();
			foreach (MonoBehaviour b in LiveBehaviours())
				if (b.started) Send(b, "OnGUI");
			DestroyPending();
			Input.previous = Input.held;
		}
	}

	/// <summary>The host's side of the engine: the start and the tests run frames and the player's input through it.</summary>
	public static class Engine
	{
		internal static int exceptions;
		/// <summary>How many script exceptions were logged since the scene was emptied.</summary>
		public static int Exceptions { get { return exceptions; } }

		/// <summary>Runs one frame of 1/60 s of game time.</summary>
		public static void Frame() { Scene.Frame(); }
		/// <summary>Runs frames for that much game time.</summary>
		public static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds * 60); i++) Scene.Frame(); }
		/// <summary>Moves the pointer to a screen point (pixels, origin bottom left) with button 0 held or not.</summary>
		public static void SetPointer(float x, float y, bool down) { Input.mousePosition = new Vector3(x, y, 0); Input.held = down; }
		/// <summary>Keeps an object and its children out of the scene, as a prefab that scripts copy.</summary>
		public static void MakePrefab(GameObject prefab) { Scene.Change(prefab, () => prefab.isPrefab = true); }
		/// <summary>The objects in the scene that are active, in the order they were made.</summary>
		public static GameObject[] LiveObjects { get { return Scene.objects.Where(g => g.live).ToArray(); } }
		/// <summary>The labels and rectangles of the GUI buttons drawn in the last frame.</summary>
		public static KeyValuePair<string, Rect>[] GuiButtons { get { return GUI.buttons.ToArray(); } }
		/// <summary>Sends OnApplicationPause to every live script.</summary>
		public static void Pause(bool paused) { foreach (MonoBehaviour b in Scene.LiveBehaviours()) Scene.Send(b, "OnApplicationPause", paused); }

		/// <summary>Quits as the engine does: OnDisable for everything, then the preferences are saved.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Scene.LiveBehaviours())
				if (b.onEnableSent) { b.onEnableSent = false; Scene.Send(b, "OnDisable"); }
			PlayerPrefs.Save();
		}

		/// <summary>Empties the scene and restarts time and input; the preferences are read again from their file.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Scene.objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			Scene.objects.Clear();
			Scene.pendingDestroy.Clear();
			Scene.routines.Clear();
			Scene.frame = 0;
			Time.time = 0;
			Input.held = Input.previous = false;
			Screen.width = 1024;
			Screen.height = 768;
			exceptions = 0;
			PlayerPrefs.Reload();
		}
	}
}
