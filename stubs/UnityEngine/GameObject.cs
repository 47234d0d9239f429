/*
 * Stand-in for Unity's GameObject: a named, layered, activatable holder of components in the
 * scene (or, made by the host as an asset, outside it).
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isAsset;
		internal bool kept;

		public int layer;

		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.sceneObjects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				if (value)
				{
					Host.Activated(this);
				}
			}
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component c = Attach((Component)System.Activator.CreateInstance(type, true));
			if (c is MonoBehaviour)
			{
				Serialization.FillDefaults(c);
			}
			if (activeInHierarchy)
			{
				Host.Wake(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && c)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			// The object's own component is returned even when the object is inactive, unlike
			// Unity, which returns a component only from an active GameObject.
			Component c = GetComponent(typeof(T));
			for (int i = 0; c == null && i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if (child.activeSelf)
				{
					c = (Component)(object)child.GetComponentInChildren<T>();
				}
			}
			return (T)(object)c;
		}

		/// <summary>
		/// Matches the whole name only; a path such as "Parent/Child", which Unity accepts, finds
		/// nothing here.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.sceneObjects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && c)
				{
					received |= Host.Send((MonoBehaviour)c, methodName, value);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
