// Stand-in for Unity's UnityEngine: objects, components and transforms, only what the game's scripts and the example use.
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

		// Destroyed at the end of the frame
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be passed here: a component throws on the cast, unlike Unity,
			// which destroys just that component. Children are left alive, unlike Unity, which
			// destroys the whole hierarchy.
			Application.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		// A clone: a new instance of each component with the public fields copied, and the transform's values
		public static T Instantiate<T>(T original) where T : Object
		{
			// A component given as original leaves source null, unlike Unity, which clones the
			// component's object.
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			// Only this object's own components and their public fields are copied, unlike Unity,
			// which also clones children and serialized private fields.
			foreach (Component c in source.components) {
				Component n = copy.Attach(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
			}
			foreach (MonoBehaviour mb in copy.components.OfType<MonoBehaviour>().ToList())
				Application.Awake(mb);
			return copy as T;
		}

		public static T[] FindObjectsOfType<T>()
		{
			return GameObject.live.SelectMany(go => go.components).OfType<T>().ToArray();
		}

		// As in Unity, a destroyed object equals null
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			live.Add(this);
		}

		public static GameObject Find(string name)
		{
			return live.Find(go => go.name == name);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Attach(typeof(T));
			if (!Application.loading && c is MonoBehaviour mb)
				Application.Awake(mb);
			return c;
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Out of the scene: not found, updated or touched (a prefab)
		public void Unlist()
		{
			live.Remove(this);
		}

		internal void Kill()
		{
			destroyed = transform.destroyed = true;
			components.ForEach(c => c.destroyed = true);
			transform.parent?.children.Remove(transform);
			live.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	// World position is the parent's position plus localPosition; no scale or rotation composition
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTR;

		public Vector3 position
		{
			get { return parentTR == null ? localPosition : parentTR.position + localPosition; }
			set { localPosition = parentTR == null ? value : value - parentTR.position; }
		}

		public Transform parent
		{
			get { return parentTR; }
			set
			{
				Vector3 pos = position;
				parentTR?.children.Remove(this);
				parentTR = value;
				parentTR?.children.Add(this);
				position = pos;
			}
		}

		public void Rotate(Vector3 eulers)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
