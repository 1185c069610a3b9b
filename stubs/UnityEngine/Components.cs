// Stand-in for the Unity engine (UnityEngine), which can't be had here: the components, services and
// device settings that the scripts call. Nothing is drawn; what the player would hear is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
		// Inside its pixel rectangle: its position as a fraction of the screen, plus pixelInset.
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public static class GUI
	{
		internal static List<KeyValuePair<string, Rect>> buttons = new List<KeyValuePair<string, Rect>>();
		// True in the frame the pointer is released inside rect (GUI coordinates: origin top left, y down).
		public static bool Button(Rect rect, string text)
		{
			buttons.Add(new KeyValuePair<string, Rect>(text, rect));
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 unless a test sets them, in this stub, unlike Unity, where both are
		/// read-only and report the window's size.
		/// </summary>
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	// Orthographic, looking straight down (-y) from its position; screen up is world +z.
	public class Camera : Behaviour
	{
		static Camera cached;
		public float orthographicSize = 5f;
		public static Camera main
		{
			get
			{
				if (cached != null && cached.gameObject.live && cached.tag == "MainCamera") return cached;
				GameObject g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return cached = g == null ? null : g.GetComponent<Camera>();
			}
		}
		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y - p.z, c.z + (p.y / Screen.height - 0.5f) * 2 * orthographicSize);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), -Vector3.up); }
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / (2 * HalfWidth) + 0.5f, (w.z - c.z) / (2 * orthographicSize) + 0.5f, c.y - w.y);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		void Say(AudioClip played, string what) { if (volume > 0 && played != null) Console.WriteLine("[sound] " + played.name + " " + what); }
		/// <summary>
		/// No sound plays in this stub: these only print the clip's name, or nothing when volume is
		/// 0 or the clip is null, unlike Unity, which plays or stops the audio.
		/// </summary>
		public void Play() { Say(clip, "plays"); }
		public void Stop() { Say(clip, "stops"); }
		public void PlayOneShot(AudioClip played) { Say(played, "plays"); }
	}

	// An axis-aligned box of size times the object's localScale, around its position.
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
		internal Vector3 Half
		{
			// The box stays aligned with the world axes whatever the object's rotation, in this
			// stub, unlike Unity's box colliders, which turn with their object.
			get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f; }
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Transform transform { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
	}

	// A body given a velocity, force or torque wakes, moves, rolls about up x velocity, and friction
	// brings it to rest.
	public class Rigidbody : Component
	{
		/// <summary>
		/// No gravity acts in this stub and drag is a fixed 16, unlike Unity, where gravity is on
		/// by default and drag is a setting that starts at 0.
		/// </summary>
		const float Drag = 16f, AngularDrag = 2f, Rest = 0.05f;
		internal bool kinematic, sleeping = true;
		internal Vector3 move, spin;
		public float mass = 1f;
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) Sleep(); }
		}
		public Vector3 velocity { get { return move; } set { move = value; sleeping = false; } }
		public void AddForce(Vector3 force) { velocity = move + force * Time.deltaTime / mass; }
		public void AddTorque(Vector3 torque)
		{
			float side = GetComponent<Collider>() == null ? 1f : GetComponent<Collider>().Half.x * 2;
			spin = spin + torque * Time.deltaTime / (mass * side * side / 6f);
			sleeping = false;
		}
		public bool IsSleeping() { return kinematic || sleeping; }
		public void Sleep() { move = spin = Vector3.zero; sleeping = true; }

		internal void Step(float dt)
		{
			if (IsSleeping()) return;
			transform.position = transform.position + move * dt;
			float radius = GetComponent<Collider>() == null ? 0.5f : GetComponent<Collider>().Half.y;
			Vector3 turn = Vector3.Cross(Vector3.up, move) / radius + spin;
			if (turn.magnitude > 0) transform.rotation = (Quaternion.AngleAxis(turn.magnitude * dt * 57.29578f, turn) * transform.rotation).Normalized();
			move = move * (float)Math.Exp(-Drag * dt);
			spin = spin * (float)Math.Exp(-AngularDrag * dt);
			if (move.magnitude < Rest && spin.magnitude < Rest) Sleep();
		}
	}

	public static class Physics
	{
		static HashSet<Tuple<Rigidbody, Rigidbody>> touching = new HashSet<Tuple<Rigidbody, Rigidbody>>();

		// The nearest hit among enabled colliders of active objects; a box the ray starts in is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = maxDistance };
			foreach (GameObject g in Scene.objects)
			{
				Collider c = g.live ? g.GetComponent<Collider>() : null;
				if (c == null || !c.enabled) continue;
				Vector3 lo = g.transform.position - c.Half, hi = g.transform.position + c.Half;
				float near = 0, far = float.PositiveInfinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					inside &= o[i] > a[i] && o[i] < b[i];
					if (Math.Abs(d[i]) < 1e-9) { miss = o[i] < a[i] || o[i] > b[i]; continue; }
					float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && !inside && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject g in Scene.objects.ToArray())
			{
				Rigidbody r = g.live ? g.GetComponent<Rigidbody>() : null;
				if (r == null) continue;
				r.Step(dt);
				if (r.GetComponent<Collider>() != null && r.GetComponent<Collider>().enabled) bodies.Add(r);
			}
			// Overlapping bodies here only get OnCollisionEnter and pass through each other, and
			// colliders without a rigidbody are never hit, unlike Unity, which pushes bodies apart
			// and also reports contacts with static colliders.
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
				{
					Tuple<Rigidbody, Rigidbody> pair = Tuple.Create(bodies[i], bodies[j]);
					Vector3 gap = bodies[i].transform.position - bodies[j].transform.position, reach = bodies[i].collider.Half + bodies[j].collider.Half;
					bool overlap = Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
					if (!overlap) { touching.Remove(pair); continue; }
					if (!touching.Add(pair)) continue;
					Hit(bodies[i], bodies[j]);
					Hit(bodies[j], bodies[i]);
				}
		}

		static void Hit(Rigidbody body, Rigidbody other)
		{
			foreach (Component c in body.gameObject.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).live)
					Scene.Send((MonoBehaviour)c, "OnCollisionEnter", new Collision { transform = other.transform, rigidbody = other });
		}
	}

	public static class Input
	{
		internal static bool held, previous;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can read true in this stub, unlike Unity, which also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !previous; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && previous; }
	}

	public static class Time
	{
		/// <summary>
		/// Always 1/60 s in this stub, unlike Unity, where it is the time the last frame actually
		/// took.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	// Kept in a plain text file, one preference a line; its path is PLAYERPREFS_FILE, else playerprefs.txt
	// in the working folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path))
					{
						string[] part = line.Split('\t');
						if (part.Length == 3) values[part[0]] = part[1] == "i" ? (object)int.Parse(part[2]) : part[2];
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Values) lines.Add(p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value);
			File.WriteAllLines(Path, lines);
		}
	}

	// The phone's local notifications, a device service: what would be scheduled is printed.
	public class LocalNotification
	{
		public DateTime fireDate;
		public string alertBody;
	}

	public static class NotificationServices
	{
		public static void ScheduleLocalNotification(LocalNotification notification)
		{
			Console.WriteLine("[notification] \"" + notification.alertBody + "\" scheduled for " + notification.fireDate);
		}
		public static void CancelAllLocalNotifications() { Console.WriteLine("[notification] scheduled notifications cancelled"); }
	}
}
