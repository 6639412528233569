// Plain stand-in for the Unity engine (the host, not rebuilt), written from the calls in src/:
// objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		internal virtual void Remove()
		{
			destroyed = true;
		}

		/// <summary>Removes a GameObject, with its children, or a Component at the end of the frame, or t seconds on.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null)
			{
				Engine.doomed.Add((obj, Time.time + t));
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Copies a GameObject, or a Component's GameObject, with its children and their field values;
		/// references into the copied hierarchy point to the copy's counterparts.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			Copy(source, copies).name += "(Clone)";
			foreach (Component c in copies.Values.OfType<MonoBehaviour>())
			{
				// Only fields of MonoBehaviours are redirected to the copy's counterparts. Fields
				// of other component types keep pointing into the original, whereas Unity remaps
				// references in every component.
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(Engine.Methods | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object counterpart))
						{
							f.SetValue(c, counterpart);
						}
					}
				}
			}
			return copies[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private and unserialized ones included, and
				// leaves arrays shared with the original. Unity's Instantiate copies only
				// serialized fields and gives the copy its own arrays.
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
				copies[c] = k;
				if (k is MonoBehaviour b)
				{
					b.started = false;
				}
				if (k is Renderer r)
				{
					r.material = r.material.Copy();
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public int layer;

		public readonly Transform transform;

		internal bool active = true;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public AudioSource audio => GetComponent<AudioSource>();

		public void SetActive(bool value)
		{
			// This only flips the flag. Unity also sends OnEnable or OnDisable to the object's
			// behaviours when activation changes.
			active = value;
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal override void Remove()
		{
			base.Remove();
			Engine.objects.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ToList().ForEach(c => c.gameObject.Remove());
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public AudioSource audio => GetComponent<AudioSource>();

		public GUITexture guiTexture => GetComponent<GUITexture>();

		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		internal bool Gone => destroyed || gameObject.destroyed;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal override void Remove()
		{
			base.Remove();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.calls.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Methods).Invoke(this, null));
		}

		/// <summary>Runs the routine to its first yield now, then on in the frames that its yields name.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Resume();
			if (!c.done)
			{
				Engine.coroutines.Add(c);
			}
			return c;
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float since;
		internal int frame;
		internal bool done;

		internal bool Ready => wait is WaitForSeconds w ? Time.time >= since + w.seconds : wait is Coroutine c ? c.done : Engine.frame > frame;

		internal void Resume()
		{
			if (routine.MoveNext())
			{
				wait = routine.Current;
				since = Time.time;
				frame = Engine.frame;
			}
			else
			{
				done = true;
				Engine.coroutines.Remove(this);
				Engine.coroutines.Where(c => c.wait == this).ToList().ForEach(c => c.Resume());
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Quaternion rotation;

		internal readonly List<Transform> children = new List<Transform>();

		Vector3 at;

		Transform above;

		/// <summary>The world position; children move with it.</summary>
		public Vector3 position
		{
			get => at;
			set
			{
				// Children are shifted by the same step, but a parent's rotation and localScale
				// never carry down to them, unlike Unity.
				Vector3 step = value - at;
				at = value;
				children.ForEach(c => c.position += step);
			}
		}

		public Transform parent
		{
			get => above;
			set
			{
				above?.children.Remove(this);
				above = value;
				value?.children.Add(this);
			}
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation.eulerAngles = value;
		}

		/// <summary>Vector3.up turned by the rotation: z first, then x, then y.</summary>
		public Vector3 up
		{
			get
			{
				Vector3 r = eulerAngles * ((float)Math.PI / 180f);
				float x = -(float)Math.Sin(r.z), y = (float)Math.Cos(r.z), z = y * (float)Math.Sin(r.x);
				y *= (float)Math.Cos(r.x);
				return new Vector3(x * (float)Math.Cos(r.y) + z * (float)Math.Sin(r.y), y, z * (float)Math.Cos(r.y) - x * (float)Math.Sin(r.y));
			}
		}

		public void Translate(Vector3 translation)
		{
			position += translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles += eulers;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public Transform Find(string name)
		{
			// This matches a direct child's name only, whereas Unity's Find also follows a
			// slash-separated path.
			return children.Find(c => c.gameObject.name == name);
		}
	}
}
