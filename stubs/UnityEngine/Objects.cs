// Stand-in for the Unity engine's object model: plain objects, components and scripts, with only
// the members that the game's scripts and the host call. It is no engine; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
		}

		// Awake runs at once; Start waits for the next frame.
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName)
		{
			foreach (var script in GetComponents<MonoBehaviour>())
				Engine.Send(script, methodName);
		}

		// Finds an active object of the current scene.
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

		public Vector3 up { get { return System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitY, rotation); } }

		public void Rotate(Vector3 eulers)
		{
			Rotate(eulers.x, eulers.y, eulers.z);
		}

		// In the object's own axes, in degrees: z, then x, then y.
		public void Rotate(float x, float y, float z)
		{
			const float degree = (float)Math.PI / 180;
			rotation *= System.Numerics.Quaternion.CreateFromYawPitchRoll(y * degree, x * degree, z * degree);
		}

		// In the object's own axes.
		public void Translate(float x, float y, float z)
		{
			position += System.Numerics.Vector3.Transform(new System.Numerics.Vector3(x, y, z), rotation);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator steps;
			public double at;
			public int frame;
		}

		internal bool started;
		List<Routine> routines = new List<Routine>();

		// Runs the routine up to its first yield; the frames go on with it from there.
		public void StartCoroutine(IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
				{
					var wait = routine.Current as WaitForSeconds;
					routines.Add(new Routine { steps = routine, at = Engine.clock + (wait == null ? 0 : wait.seconds), frame = Engine.frameCount });
				}
			}
			catch (Exception e)
			{
				Engine.Log(this, "coroutine", e);
			}
		}

		internal void RunCoroutines()
		{
			foreach (var routine in routines.ToList())
			{
				if (routine.frame < Engine.frameCount && Engine.clock >= routine.at - 0.0001)
				{
					routines.Remove(routine);
					StartCoroutine(routine.steps);
				}
			}
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
