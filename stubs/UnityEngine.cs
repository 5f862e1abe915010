// Stand-in for the Unity engine's API: only the members that the scripts in src/ and stubs/Player.cs call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	// Blank placeholder art: a name only.
	public class Sprite : Object
	{
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return gameObject.components.OfType<T> ().ToArray ();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class GameObject : Object
	{
		// Every object of the scene, in the order it was made.
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public static GameObject Find (string name)
		{
			return scene.Find (g => g.name == name);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> (components.OfType<T> ());
			foreach (GameObject child in scene) {
				if (child.transform.parent == transform) {
					found.AddRange (child.GetComponentsInChildren<T> ());
				}
			}
			return found.ToArray ();
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field here: moving a parent leaves its children where they are, unlike Unity,
		/// where position is in world space and children follow their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate (Vector3 angles)
		{
			// Adds without wrapping, so angles can go below 0 or past 360; Unity reports
			// eulerAngles within 0 to 360.
			eulerAngles = new Vector3 (eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
		}

		public Transform FindChild (string name)
		{
			GameObject child = GameObject.scene.Find (g => g.transform.parent == this && g.name == name);
			return child == null ? null : child.transform;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size;
	}

	public struct Vector2
	{
		public float x;
		public float y;
		public static readonly Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static bool operator == (Vector2 a, Vector2 b)
		{
			// Exact comparison here, unlike Unity, whose Vector2 == also counts nearly equal
			// vectors as equal.
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator != (Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Vector2 && this == (Vector2) other;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode ();
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// The button that the player presses in this frame, -1 for none.
		internal static int pressed = -1;

		public static bool GetMouseButtonDown (int button)
		{
			return pressed == button;
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// A fixed camera with no game object, unlike Unity, where Camera.main looks up a camera
		/// tagged MainCamera and can give null.
		/// </summary>
		public static Camera main = new Camera ();

		// One screen pixel is one world unit.
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return position;
		}
	}

	public struct RaycastHit2D
	{
		public Transform transform;

		public static implicit operator bool (RaycastHit2D hit)
		{
			return hit.transform != null;
		}
	}

	public static class Physics2D
	{
		// The scripts cast with a zero direction, so the ray is the point at its origin: it hits
		// the object whose collider, centred on its position, holds that point.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance)
		{
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (GameObject g in GameObject.scene) {
				BoxCollider2D box = g.GetComponent<BoxCollider2D> ();
				Vector2 offset = origin - (Vector2) g.transform.position;
				if (box != null && System.Math.Abs (offset.x) <= box.size.x / 2 && System.Math.Abs (offset.y) <= box.size.y / 2) {
					hit.transform = g.transform;
					break;
				}
			}
			return hit;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
		public static bool fullScreen;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Slider : Component
	{
		private float current;
		public float maxValue = 1;

		// Kept within 0 and maxValue.
		public float value {
			get { return current; }
			set { current = System.Math.Max (0, System.Math.Min (value, maxValue)); }
		}
	}
}
