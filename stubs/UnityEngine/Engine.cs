// Plain stand-in for the Unity engine (the host, not rebuilt), written from the calls in src/:
// the host's side, one scene of GameObjects stepped one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>The host's list of scenes: LoadLevel(index) takes the position in it.</summary>
		public static readonly List<(string name, Action build)> levels = new List<(string, Action)>();

		internal static readonly List<Call> calls = new List<Call>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
		internal static string nextLevel;
		internal static int frame;

		/// <summary>Steps one frame of 1/60 s, then clears the input that the host set for it.</summary>
		public static void Step()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours(false))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (Call c in calls.ToArray())
			{
				if (c.target.Gone)
				{
					calls.Remove(c);
				}
				else if (Time.time > c.due && Live(c.target))
				{
					if (c.rate > 0f)
					{
						c.due += c.rate;
					}
					else
					{
						calls.Remove(c);
					}
					Send(c.target, c.method);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.Gone)
				{
					coroutines.Remove(c);
				}
				else if (Live(c.owner) && c.Ready)
				{
					c.Resume();
				}
			}
			Broadcast("Update");
			foreach (Rigidbody r in Components<Rigidbody>())
			{
				r.velocity += Physics.gravity * Time.deltaTime;
				r.transform.position += r.velocity * Time.deltaTime;
			}
			Broadcast("LateUpdate");
			List<Camera> cameras = Components<Camera>();
			foreach (Renderer r in Components<Renderer>())
			{
				bool seen = cameras.Any(c => c.Sees(r.transform.position));
				if (seen != r.isVisible)
				{
					r.isVisible = seen;
					foreach (MonoBehaviour b in r.gameObject.components.OfType<MonoBehaviour>().Where(b => b.started).ToList())
					{
						Send(b, seen ? "OnBecameVisible" : "OnBecameInvisible");
					}
				}
			}
			Broadcast("OnGUI");
			foreach ((Object target, float due) d in doomed.ToArray())
			{
				if (Time.time >= d.due)
				{
					doomed.Remove(d);
					d.target.Remove();
				}
			}
			if (nextLevel != null)
			{
				Load(nextLevel);
			}
			Input.touches = new Touch[0];
			Input.keys.Clear();
			Input.clicked = false;
		}

		/// <summary>Empties the scene and builds the named one from the list; an unknown name stays empty.</summary>
		public static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray())
			{
				g.Remove();
			}
			calls.Clear();
			coroutines.Clear();
			doomed.Clear();
			nextLevel = null;
			Application.loadedLevelName = name;
			levels.Find(l => l.name == name).build?.Invoke();
		}

		/// <summary>Takes an object and its children out of the scene, to be held as a prefab.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			g.transform.children.ForEach(c => Prefab(c.gameObject));
			return g;
		}

		/// <summary>The components of type T on the scene's active objects (enabled ones, for behaviours).</summary>
		public static List<T> Components<T>()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>())
				.Where(c => !(c is Behaviour b) || b.enabled).ToList();
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			return Components<MonoBehaviour>().Where(b => b.started == started).ToList();
		}

		static void Broadcast(string message)
		{
			Behaviours(true).ForEach(b => Send(b, message));
		}

		static bool Live(Behaviour b)
		{
			return !b.Gone && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send(MonoBehaviour b, string message)
		{
			if (Live(b))
			{
				b.GetType().GetMethod(message, Methods, Type.EmptyTypes)?.Invoke(b, null);
			}
		}
	}
}
