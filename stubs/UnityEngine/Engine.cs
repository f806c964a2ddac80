// Stand-in for the Unity engine's frame loop, scenes, time, physics and settings: only what the
// game's scripts and the host call. Scenes are built by the host, one builder for all indices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> Builder;
		public static int frameCount;
		internal static double clock;
		internal static List<Object> destroyed = new List<Object>();
		internal static int pendingLevel = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Load(int index)
		{
			objects.Clear();
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Builder(index);
		}

		public static void Frame()
		{
			frameCount++;
			// Every frame here is a fixed 0.02 seconds of game time, scaled by timeScale, while
			// Unity measures deltaTime from real frame time.
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			Time.timeSinceLevelLoad += Time.deltaTime;

			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(s => !s.started).ToList()).Count > 0)
			{
				foreach (var script in fresh)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (var script in Live())
				Send(script, "Update");
			foreach (var script in Live())
				script.RunCoroutines();
			// In this stub, triggers come after Update and the coroutines. Unity runs physics and
			// OnTriggerEnter before Update and needs an isTrigger collider and a Rigidbody, which
			// this stub does not ask for.
			Triggers();
			foreach (var script in Live())
				Send(script, "LateUpdate");
			GUI.drawn.Clear();
			// OnGUI runs once a frame here, while Unity calls it once per GUI event, often several
			// times a frame.
			foreach (var script in Live())
				Send(script, "OnGUI");

			foreach (var gone in destroyed)
			{
				var component = gone as Component;
				if (component != null)
					component.gameObject.components.Remove(component);
				else
					objects.Remove((GameObject)gone);
			}
			destroyed.Clear();
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		internal static List<Collider> Colliders()
		{
			return objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
		}

		// OnTriggerEnter goes to both objects in the frame that their boxes start to overlap.
		static void Triggers()
		{
			var now = new HashSet<(Collider, Collider)>();
			var colliders = Colliders();
			foreach (var a in colliders)
			{
				foreach (var b in colliders)
				{
					if (a == b || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
						foreach (var script in a.gameObject.GetComponents<MonoBehaviour>().Where(s => s.enabled))
							Send(script, "OnTriggerEnter", b);
				}
			}
			touching = now;
		}

		// Calls a message by name, private ones too; an exception is logged and the loop goes on.
		internal static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method;
			var key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(target, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Log(target, message, e.InnerException);
			}
		}

		internal static void Log(Component target, string message, Exception e)
		{
			Debug.Log("Exception in " + target.GetType().Name + "." + message + ": " + e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
		public static float timeSinceLevelLoad;

		/// <summary>
		/// Unity's fixedTime steps with each FixedUpdate; here it simply equals time.
		/// </summary>
		public static float fixedTime { get { return time; } }
	}

	// An axis-aligned box of size 1 around its object's position.
	public class Collider : Component
	{
		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 1;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest active collider along the ray; one that holds the origin is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (var collider in Engine.Colliders())
			{
				Vector3 p = collider.transform.position;
				float[] c = { p.x, p.y, p.z };
				float enter = 0, exit = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= Math.Abs(o[i] - c[i]) < 0.5f;
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (Math.Abs(o[i] - c[i]) > 0.5f)
							exit = -1;
						continue;
					}
					float t1 = (c[i] - 0.5f - o[i]) / d[i], t2 = (c[i] + 0.5f - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter < nearest)
				{
					nearest = enter;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// These values live only in memory for this process, unlike Unity's PlayerPrefs, which are
		/// saved to disk.
		/// </summary>
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class RenderSettings
	{
		public static float fogDensity = 0.01f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// A clip for Resources/<path>.wav, a sprite for any other file there, named after the path.
		public static Object Load(string path, Type type)
		{
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
			string name = System.IO.Path.GetFileName(path);
			string file = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			Object asset = file.EndsWith(".wav") ? new AudioClip(path) : new Sprite(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}
}
