// Plain stand-in for the Unity engine API: objects, components and transforms, with only the
// members the game, its host and its tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// Unity's "if (obj)" test: false for null or destroyed.
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Destruction happens at once in this stub: the object is marked and removed from
		/// Engine.objects straight away. Unity instead waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject g)
			{
				g.transform.parent = null;
				foreach (var o in g.Tree())
				{
					o.destroyed = true;
					Engine.objects.Remove(o);
					o.components.ForEach(c => c.destroyed = true);
				}
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>
		/// Casts to GameObject, so passing a component throws here. Unity accepts a component and
		/// keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

		// Copies the object with its children and components; fields that point into the copied
		// hierarchy are pointed at the copies.
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = ((GameObject)original).Copy(map);
			copy.name = original.name + "(Clone)";
			foreach (var o in map.Values)
			{
				for (var t = o.GetType(); t != typeof(object); t = t.BaseType)
				{
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out var m))
							f.SetValue(o, m);
					}
				}
				if (o is Transform tr)
					tr.children = tr.children.Select(c => (Transform)map[c]).ToList();
			}
			return copy;
		}

		internal Object Clone() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool self = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in types.Where(t => t != typeof(RectTransform)))
				AddComponent(t);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => self; set => self = value; }
		/// <summary>
		/// Only sets the flag in this stub. Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => self = value;

		/// <summary>
		/// Runs no Awake here. Unity calls Awake at once when the component is added to an active
		/// object.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		// Calls the method of that name, private ones too, on every script of the object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			var copy = (GameObject)Clone();
			map[this] = copy;
			Engine.objects.Add(copy);
			copy.components = components.Select(c => (Component)(map[c] = c.Clone())).ToList();
			transform.children.ForEach(c => c.gameObject.Copy(map));
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Resume(c);
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(Scale(), point);

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 s = Scale(), p = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
		}

		Vector3 Scale() => parent == null ? localScale : Vector3.Scale(parent.Scale(), localScale);

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}

	public class RectTransform : Transform
	{
	}
}
