/*
 * Stand-in for Unity's object model (the engine is not rebuilt): objects, components and a
 * translation-only transform hierarchy, with only the members that the game's scripts and the
 * example host call. Player.cs runs the frames.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static GameObject Instantiate(GameObject original)
		{
			return original.copy(null);
		}

		// The first component of type T on an active object of the scene.
		public static T FindObjectOfType<T>() where T : Object
		{
			return Player.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public static void Destroy(Object obj)
		{
			Player.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public bool activeSelf
		{
			get { return active; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				Player.enable(this, value);
			}
		}

		internal GameObject copy(Transform parent)
		{
			GameObject o = (GameObject)MemberwiseClone();
			// Components are copied field by field, so a script field that points at an object
			// under the original still points there in the copy, unlike Unity's Instantiate, which
			// points it at the matching object of the copy.
			o.components = components.Select(c => c.copy(o)).ToList();
			o.transform = o.GetComponent<Transform>();
			o.transform.children = new List<Transform>();
			o.transform.parent = parent;
			parent?.children.Add(o.transform);
			Player.objects.Add(o);
			foreach (Transform child in transform.children)
			{
				child.gameObject.copy(o.transform);
			}
			return o;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool enabledCalled, started;

		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add((this, methodName, Player.time + time));
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			// World position is only the sum of local positions up the chain; unlike Unity, a
			// parent's rotation and localScale neither move nor scale its children.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Keeps the world position, as Unity's SetParent does by default.
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}
	}

	public class RectTransform : Transform
	{
	}
}
