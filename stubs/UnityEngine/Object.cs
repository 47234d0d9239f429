/*
 * Stand-in for UnityEngine.Object: names, Unity's null rules for destroyed objects, Instantiate
 * (copies a hierarchy with its serialized fields, pointing references inside it at the copies),
 * Destroy, DestroyImmediate, DontDestroyOnLoad and FindObjectsOfType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aAlive = a;
			bool bAlive = b;
			if (!aAlive || !bAlive)
			{
				// Two distinct destroyed objects compare equal here. Unity compares such a pair by
				// instance ID and gives false. A destroyed object still equals null in both.
				return aAlive == bAlive;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			// A destroyed object does not Equals(null) here. Unity's Equals follows the same null
			// rule as == and gives true.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Unity's ToString adds the type in parentheses after the name; this returns the name
			// alone.
			return name;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					Serialization.CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activated(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.active = source.activeSelf;
			if (parent != null)
			{
				copy.transform.Attach(parent);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = copy.Attach((Component)System.Activator.CreateInstance(c.GetType(), true));
				}
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				CloneTree(source.transform.GetChild(i).gameObject, copy.transform, map);
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Host.pendingDestroy.Add(obj);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			Host.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// On a child this marks the root of its hierarchy. Unity applies DontDestroyOnLoad
			// only to root objects and logs a warning for a child.
			go.transform.root.gameObject.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.sceneObjects)
			{
				if (go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go))
					{
						found.Add(go);
					}
					foreach (Component c in go.components)
					{
						if (type.IsInstanceOfType(c))
						{
							found.Add(c);
						}
					}
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}
	}

	// What Unity's serializer does for a component: which fields it keeps, the empty values it gives
	// them, and how it copies them on Instantiate.
	static class Serialization
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
					{
						yield return f;
					}
				}
			}
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && !IsList(t);
		}

		// Serialized lists, arrays, strings and [Serializable] classes are never null in Unity.
		public static void FillDefaults(object target, int depth = 0)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (f.GetValue(target) != null)
				{
					continue;
				}
				Type t = f.FieldType;
				if (t == typeof(string))
				{
					f.SetValue(target, string.Empty);
				}
				else if (t.IsArray && t.GetArrayRank() == 1)
				{
					f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (IsList(t))
				{
					f.SetValue(target, System.Activator.CreateInstance(t));
				}
				else if (IsSerializableClass(t) && depth < 7)
				{
					object value = System.Activator.CreateInstance(t, true);
					FillDefaults(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}

		public static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth = 0)
		{
			foreach (FieldInfo f in SerializedFields(source.GetType()))
			{
				object value;
				if (TryCopy(f.FieldType, f.GetValue(source), map, depth, out value))
				{
					f.SetValue(target, value);
				}
			}
		}

		static bool TryCopy(Type type, object value, Dictionary<Object, Object> map, int depth, out object copy)
		{
			copy = value;
			if (value == null || type.IsValueType || type == typeof(string))
			{
				return true;
			}
			if (value is Object)
			{
				Object mapped;
				if (map.TryGetValue((Object)value, out mapped))
				{
					copy = mapped;
				}
				return true;
			}
			if (type.IsArray && type.GetArrayRank() == 1)
			{
				Array source = (Array)value;
				Array array = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object item;
					TryCopy(type.GetElementType(), source.GetValue(i), map, depth, out item);
					array.SetValue(item, i);
				}
				copy = array;
				return true;
			}
			if (IsList(type))
			{
				IList list = (IList)System.Activator.CreateInstance(type);
				foreach (object element in (IList)value)
				{
					object item;
					TryCopy(type.GetGenericArguments()[0], element, map, depth, out item);
					list.Add(item);
				}
				copy = list;
				return true;
			}
			if (IsSerializableClass(type) && depth < 7)
			{
				copy = System.Activator.CreateInstance(type, true);
				CopyFields(value, copy, map, depth + 1);
				return true;
			}
			return false;
		}
	}
}
