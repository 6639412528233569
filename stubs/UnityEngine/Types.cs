// Plain stand-in for the Unity engine (the host, not rebuilt), written from the calls in src/:
// values, time, physics, rendering, GUI, audio and input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 right => new Vector3(1f, 0f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		/// <summary>
		/// Any index other than 0 or 1 gives z. Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	/// <summary>A rotation held as Euler angles in degrees.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => default(Quaternion);

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		/// <summary>Moves from toward to by at most maxDegreesDelta.</summary>
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			// Moves the Euler angles along a straight line. The limit therefore bounds the length
			// of the angle-difference vector, not the true angle between the two rotations that
			// Unity measures.
			Vector3 turn = to.eulerAngles - from.eulerAngles;
			float angle = turn.magnitude;
			return angle <= maxDegreesDelta ? to : new Quaternion { eulerAngles = from.eulerAngles + turn * (maxDegreesDelta / angle) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f);

		public static Color yellow => new Color(1f, 0.92f, 0.016f);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public struct Particle
	{
		public Vector3 position;
		public float energy;
	}

	public struct Touch
	{
		public Vector3 position;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) => min + (int)Math.Floor(random.NextDouble() * (max - min));

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;

		public static int height { get; private set; } = 480;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The new size takes effect at once, whereas Unity applies a resolution change only
			// after the current frame.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>No collisions are simulated, so there is nothing to ignore.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
		}

		/// <summary>The nearest collider, a box of its transform's scale, that the ray enters within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			foreach (Collider c in Engine.Components<Collider>())
			{
				float enter = 0f, exit = distance;
				for (int i = 0; i < 3; i++)
				{
					// Every collider is treated as an axis-aligned box, whatever its shape, and
					// the transform's rotation is ignored. Unity colliders keep their shape and
					// turn with the object.
					float low = c.transform.position[i] - c.transform.localScale[i] / 2f - ray.origin[i], high = low + c.transform.localScale[i];
					if (ray.direction[i] != 0f)
					{
						enter = Math.Max(enter, Math.Min(low, high) / ray.direction[i]);
						exit = Math.Min(exit, Math.Max(low, high) / ray.direction[i]);
					}
					else if (low > 0f || high < 0f)
					{
						exit = -1f;
					}
				}
				if (enter <= exit && (hitInfo.collider == null || enter < hitInfo.distance))
				{
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, collider = c, distance = enter };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>One physics step of 0.02 s on a unit mass.</summary>
		public void AddForce(Vector3 force)
		{
			velocity += force * 0.02f;
		}
	}

	/// <summary>Orthographic, centred on its x and y, orthographicSize world units half-high, looking along +z.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera always projects orthographically. A Unity Camera is perspective unless
		/// orthographic is set.
		/// </summary>
		public float orthographicSize = 5f;

		float UnitsPerPixel => 2f * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z), new Vector3(0f, 0f, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
		}

		internal bool Sees(Vector3 position)
		{
			Vector3 p = WorldToScreenPoint(position);
			return p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height && p.z >= 0f;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		public bool isVisible { get; internal set; }
	}

	public class Material : Object
	{
		public Texture mainTexture;

		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color color
		{
			get => GetColor("_Color");
			set => SetColor("_Color", value);
		}

		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : Color.white;

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop is called, because nothing plays a clip to its end.
			// Unity clears it when the clip finishes.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleEmitter : Component
	{
		public float maxEnergy;

		Particle[] held = new Particle[0];

		/// <summary>A copy: changes apply once the array is set back. The host fills them.</summary>
		public Particle[] particles
		{
			get => (Particle[])held.Clone();
			set => held = (Particle[])value.Clone();
		}

		public int particleCount => held.Length;
	}

	/// <summary>A button is pressed in the frame of a click inside its rect; GUI y runs down from the top.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color backgroundColor;

		public static bool Button(Rect position, string text) => Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0f));

		public static bool Button(Rect position, Texture image) => Button(position, string.Empty);
	}

	/// <summary>Set by the host for one frame: touches and mouse in pixels, y up from the bottom.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool clicked;

		public static int touchCount => touches.Length;

		public static bool GetKey(KeyCode key) => keys.Contains(key);

		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Engine.levels[index].name);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are held in memory only and are lost when the process ends, whereas Unity saves
		/// PlayerPrefs between runs.
		/// </summary>
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		public static string GetString(string key) => strings.TryGetValue(key, out string value) ? value : string.Empty;
	}

	public static class Debug
	{
		/// <summary>There is no renderer to draw on.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
