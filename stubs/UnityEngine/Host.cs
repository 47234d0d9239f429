/*
 * Stand-in for Unity's player loop, for the host program only: it keeps the scene's objects, sends
 * the messages (Awake, Start, FixedUpdate, Update, OnGUI, OnDestroy, OnLevelWasLoaded), runs
 * animators and audio, destroys at the end of the frame and loads the scenes the host registered.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> sceneObjects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		static Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
		static Dictionary<string, int> sceneIndexes = new Dictionary<string, int>();
		static Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		static bool loading;
		static int pendingLoad = -1;

		public static string sceneName { get; private set; }

		public static void RegisterScene(int index, string name, Action build)
		{
			sceneBuilders[index] = build;
			sceneIndexes[name] = index;
		}

		public static void SetPlatform(RuntimePlatform platform)
		{
			Application.platform = platform;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// Input for the next frame only.
		public static void SetTouches(params Touch[] touches)
		{
			Input.touches = touches;
		}

		public static void SetKeys(params KeyCode[] keys)
		{
			Input.keys = new HashSet<KeyCode>(keys);
		}

		public static void SetMouse(Vector3 position, bool buttonDown, bool buttonUp)
		{
			Input.mousePosition = position;
			Input.mouseDown = buttonDown;
			Input.mouseUp = buttonUp;
		}

		public static void SetAxis(string axis, float value)
		{
			Input.axes[axis] = value;
		}

		// An asset: outside the scene, never sent messages, untouched by scene loads.
		public static GameObject Asset(string name)
		{
			GameObject go = new GameObject(name);
			MakeAsset(go);
			return go;
		}

		internal static void MakeAsset(GameObject go)
		{
			go.isAsset = true;
			sceneObjects.Remove(go);
			for (int i = 0; i < go.transform.childCount; i++)
			{
				MakeAsset(go.transform.GetChild(i).gameObject);
			}
		}

		// Destroys every scene object, kept ones too, and clears the frame's state.
		public static void Reset()
		{
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			pendingDestroy.Clear();
			pendingLoad = -1;
			sceneName = null;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
			ClearInput();
		}

		public static void LoadScene(int index)
		{
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (go.transform.parent == null && !go.kept)
				{
					DestroyNow(go);
				}
			}
			bool first = sceneName == null;
			foreach (KeyValuePair<string, int> pair in sceneIndexes)
			{
				if (pair.Value == index)
				{
					sceneName = pair.Key;
				}
			}
			loading = true;
			try
			{
				sceneBuilders[index]();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (go.transform.parent == null && go.activeInHierarchy)
				{
					Activated(go);
				}
			}
			if (!first)
			{
				foreach (MonoBehaviour mb in Behaviours())
				{
					Send(mb, "OnLevelWasLoaded", index);
				}
			}
		}

		internal static void RequestLoad(int index)
		{
			pendingLoad = index;
		}

		internal static void RequestLoad(string name)
		{
			// A name that was never registered throws KeyNotFoundException here, where Unity logs
			// an error and loads nothing.
			pendingLoad = sceneIndexes[name];
		}

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			List<MonoBehaviour> frame = Behaviours();
			foreach (MonoBehaviour mb in frame)
			{
				if (mb && !mb.started && mb.awoken && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Send(mb, "Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame, with Time.deltaTime as the frame's delta,
			// unlike Unity, which runs it on a fixed timestep zero or more times per frame.
			SendAll(frame, "FixedUpdate");
			// No LateUpdate, OnEnable or OnDisable is ever sent here, unlike Unity.
			SendAll(frame, "Update");
			foreach (Animator animator in Object.FindObjectsOfType<Animator>())
			{
				animator.Advance(deltaTime);
			}
			foreach (GameObject go in sceneObjects.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is AudioSource)
					{
						((AudioSource)c).Advance(deltaTime, go.activeInHierarchy);
					}
				}
			}
			// OnGUI is sent once per frame here, while Unity can send it several times a frame,
			// once for each GUI event.
			SendAll(Behaviours(), "OnGUI");
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
			ClearInput();
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				LoadScene(index);
			}
		}

		static void ClearInput()
		{
			Input.touches = new Touch[0];
			Input.keys.Clear();
			Input.mouseDown = Input.mouseUp = false;
			Input.axes.Clear();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in sceneObjects)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is MonoBehaviour)
						{
							list.Add((MonoBehaviour)c);
						}
					}
				}
			}
			return list;
		}

		static void SendAll(List<MonoBehaviour> frame, string message)
		{
			foreach (MonoBehaviour mb in frame)
			{
				if (mb && mb.started && mb.gameObject.activeInHierarchy)
				{
					Send(mb, message, null);
				}
			}
		}

		// Wakes what has not woken in a hierarchy that has just become active.
		internal static void Activated(GameObject go)
		{
			if (loading || go.isAsset || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is Animator)
				{
					((Animator)c).Restart();
				}
				Wake(c);
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Activated(go.transform.GetChild(i).gameObject);
			}
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.awoken && !loading && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Send(mb, "Awake", null);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null && !(obj is Component))
			{
				obj.destroyed = true;
				return;
			}
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
				{
					Send((MonoBehaviour)c, "OnDestroy", null);
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			go.transform.Attach(null);
			go.isAsset = true;
			while (go.transform.childCount > 0)
			{
				DestroyNow(go.transform.GetChild(0).gameObject);
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
				{
					Send((MonoBehaviour)c, "OnDestroy", null);
				}
				c.destroyed = true;
			}
			sceneObjects.Remove(go);
			go.destroyed = true;
		}

		// Calls a message by name, at any access level, the most derived class first; logs what it throws.
		internal static bool Send(MonoBehaviour target, string message, object value)
		{
			MethodInfo method = FindMethod(target.GetType(), message, value);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Write(e.InnerException.ToString(), LogType.Exception);
			}
			return true;
		}

		static MethodInfo FindMethod(Type type, string name, object value)
		{
			(Type, string, Type) key = (type, name, value == null ? null : value.GetType());
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ParameterInfo[] ps = m.GetParameters();
						if (m.Name == name && (ps.Length == 0 || (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value))))
						{
							if (found == null || ps.Length == 1)
							{
								found = m;
							}
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}
	}
}
