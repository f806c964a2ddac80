// Stand-in for the Unity engine's value types, assets, input, screen and the components that the
// game's scripts use. Nothing is rendered or heard: drawn textures and played clips are recorded
// for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		/// <summary>
		/// Unity's Vector3 has no conversion from System.Numerics.Vector3, and this stub's
		/// Transform relies on it.
		/// </summary>
		public static implicit operator Vector3(System.Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are a fixed 800x480 that code may assign, whereas Unity reports the real screen
		/// size through read-only properties.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		// What OnGUI drew in the last frame.
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(image.name + " at " + position);
		}
	}

	public class AudioSource : Behaviour
	{
		// What every source played since the host last showed it.
		public static List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip == null ? "no clip" : clip.name);
		}

		public void Stop()
		{
			played.Add("stop");
		}
	}

	public class Camera : Behaviour
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
