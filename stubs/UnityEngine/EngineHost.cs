// Stand-in for the Unity engine (not Unity's code): the frame loop, the scenes, coroutines and the
// trace that the player drives. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: the player registers its scenes and prefabs here and runs
	/// frames, 60 to one second of game time.
	/// </summary>
	public static class EngineHost
	{
		public const float FrameTime = 1.0f / 60.0f;

		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static HashSet<Component> awoken = new HashSet<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Action<GameObject>> prefabBuilders = new Dictionary<string, Action<GameObject>>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Component> pendingAwake;
		static string pendingLevel;
		static bool pendingAdditive;

		internal static bool buildingTemplate;
		public static string loadedLevelName = "";
		public static int frameCount;
		public static bool quitRequested;
		public static List<string> traceLines = new List<string>();

		/// <summary>The folder that holds Assets/ (Resources and StreamingAssets).</summary>
		public static string RootPath = Directory.GetCurrentDirectory();

		public static void Trace(string line)
		{
			traceLines.Add(line);
			Console.WriteLine(line);
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			prefabBuilders[path] = build;
		}

		/// <summary>The prefab at a Resources path, built once as a template outside the scene.</summary>
		public static GameObject GetPrefab(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab))
			{
				return prefab;
			}
			Action<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build))
			{
				return null;
			}
			buildingTemplate = true;
			try
			{
				prefab = new GameObject(Path.GetFileName(path));
				build(prefab);
			}
			finally
			{
				buildingTemplate = false;
			}
			prefabs[path] = prefab;
			return prefab;
		}

		internal static void Register(GameObject go)
		{
			if (!go.isTemplate)
			{
				objects.Add(go);
			}
		}

		internal static GameObject[] Objects()
		{
			objects.RemoveAll(delegate(GameObject go) { return go.destroyed; });
			return objects.ToArray();
		}

		/// <summary>Loads the first scene and runs nothing yet.</summary>
		public static void Boot(string firstLevel)
		{
			LoadNow(firstLevel);
		}

		internal static void LoadLevel(string name, bool additive)
		{
			pendingLevel = name;
			pendingAdditive = additive;
		}

		/// <summary>Builds the named scene; unless additive, after destroying every object not
		/// kept by DontDestroyOnLoad.</summary>
		static void LoadNow(string name)
		{
			LoadNow(name, false);
		}

		static void LoadNow(string name, bool additive)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the scene table");
				return;
			}
			if (!additive)
			{
				foreach (GameObject go in Objects())
				{
					if (go.transform.parent == null && !go.keepOnLoad)
					{
						go.DestroyNow();
					}
				}
				Objects();
				loadedLevelName = name;
			}
			Trace("scene: " + name + (additive ? " (additive)" : ""));
			pendingAwake = new List<Component>();
			try
			{
				build();
			}
			finally
			{
				List<Component> toAwake = pendingAwake;
				pendingAwake = null;
				foreach (Component c in toAwake)
				{
					if (!c.destroyed && c.gameObject.activeInHierarchy)
					{
						Wake(c);
					}
				}
				DestroyDue();
			}
		}

		internal static void ComponentAdded(Component c)
		{
			if (!c.gameObject.isTemplate && (pendingAwake != null || c.gameObject.activeInHierarchy))
			{
				WakeOrDefer(c);
			}
		}

		/// <summary>Awake now, or, while a scene is being built, once all of it stands.</summary>
		static void WakeOrDefer(Component c)
		{
			if (pendingAwake != null)
			{
				pendingAwake.Add(c);
			}
			else
			{
				Wake(c);
			}
		}

		static void Wake(Component c)
		{
			if (awoken.Contains(c))
			{
				return;
			}
			awoken.Add(c);
			Call(c, "Awake");
			if (!c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled))
			{
				Call(c, "OnEnable");
			}
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				WakeOrDefer(c);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		internal static void ActiveChanged(GameObject go, bool isActive)
		{
			if (isActive)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (!awoken.Contains(c))
					{
						WakeOrDefer(c);
					}
					else if (!(c is Behaviour) || ((Behaviour)c).enabled)
					{
						Call(c, "OnEnable");
					}
				}
			}
			else
			{
				foreach (Component c in go.components.ToArray())
				{
					if (awoken.Contains(c))
					{
						Call(c, "OnDisable");
					}
				}
				coroutines.RemoveAll(delegate(Coroutine co) { return co.owner.gameObject == go; });
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					ActiveChanged(child.gameObject, isActive);
				}
			}
		}

		/// <summary>A copy of a hierarchy whose references inside it point at the copies.</summary>
		internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			if (!source.activeSelf)
			{
				clone.SetActive(false);
			}
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.owner = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, clone.transform, map);
			}
			if (parent == null)
			{
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						CopyFields(pair.Key, pair.Value, map);
					}
				}
			}
			return clone;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "owner")
					{
						continue;
					}
					// Every field is copied, private and unserialized ones included, unlike
					// Unity's Instantiate, which copies only serialized fields. A List or other
					// collection that is not an array is shared with the source rather than
					// rebuilt, so, for example, a clone's Animation.clips is the very list of the
					// source.
					f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
		}

		static object MapValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(MapValue(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo method;
			if (methods.TryGetValue(key, out method))
			{
				return method;
			}
			for (Type t = type; t != null && method == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
					{
						method = m;
						if (m.GetParameters().Length == 0)
						{
							break;
						}
					}
				}
			}
			methods[key] = method;
			return method;
		}

		/// <summary>Calls a message method by name, private ones included, as the engine does.</summary>
		internal static object Call(Component c, string name)
		{
			return Call(c, name, null);
		}

		internal static object Call(Component c, string name, object value)
		{
			MethodInfo method = FindMethod(c.GetType(), name);
			if (method == null)
			{
				return null;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? new object[0] : new object[] { value };
			try
			{
				return method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static void CallDestroy(Component c)
		{
			if (awoken.Contains(c))
			{
				Call(c, "OnDestroy");
				awoken.Remove(c);
			}
			started.Remove(c);
			coroutines.RemoveAll(delegate(Coroutine co) { return co.owner == c; });
		}

		internal static void ScheduleDestroy(Object obj, float time)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, time));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			co.methodName = methodName;
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner == owner && (routine == null || co.routine == routine) && (methodName == null || co.methodName == methodName))
				{
					co.done = true;
					coroutines.Remove(co);
				}
			}
		}

		static void Step(Coroutine co)
		{
			co.lastFrame = frameCount;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				coroutines.Remove(co);
				return;
			}
			co.waitingFor = co.routine.Current;
			WaitForSeconds wait = co.waitingFor as WaitForSeconds;
			if (wait != null)
			{
				co.resumeTime = Time.time + wait.seconds;
			}
		}

		static bool Ready(Coroutine co)
		{
			if (co.lastFrame >= frameCount)
			{
				return false;
			}
			object w = co.waitingFor;
			if (w is WaitForSeconds)
			{
				return Time.time >= co.resumeTime;
			}
			if (w is WWW)
			{
				return ((WWW)w).isDone;
			}
			if (w is Coroutine)
			{
				return ((Coroutine)w).done;
			}
			// Any other yielded value resumes on the next frame, so a yield that Unity resumes at
			// the end of the same frame waits one frame longer here.
			return true;
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && awoken.Contains(b);
		}

		/// <summary>One frame: Start, Update, coroutines, collisions, LateUpdate, OnGUI, then the
		/// destroys and the scene load that the frame asked for.</summary>
		public static void RunFrame()
		{
			frameCount++;
			Time.Advance();
			Input.BeginFrame();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour)
					{
						behaviours.Add((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (Live(b) && !started.Contains(b))
				{
					started.Add(b);
					object result = Call(b, "Start");
					if (result is IEnumerator)
					{
						StartCoroutine(b, (IEnumerator)result, "Start");
					}
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (Live(b) && started.Contains(b))
				{
					Call(b, "Update");
				}
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && Ready(co))
				{
					Step(co);
				}
			}
			// Triggers are checked after Update and the coroutines, and no FixedUpdate is ever
			// called; Unity sends trigger messages from its physics step, before Update.
			Physics.CheckTriggers(Objects());
			foreach (MonoBehaviour b in behaviours)
			{
				if (Live(b) && started.Contains(b))
				{
					Call(b, "LateUpdate");
				}
			}
			GUI.BeginFrame();
			foreach (MonoBehaviour b in behaviours)
			{
				if (Live(b) && started.Contains(b))
				{
					Call(b, "OnGUI");
				}
			}
			DestroyDue();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level, pendingAdditive);
			}
		}

		/// <summary>Carries out the destroys whose time has come: at the end of each frame, and
		/// once a scene stands, so that what its Awakes destroy gets no Start.</summary>
		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> pair in pendingDestroy.ToArray())
			{
				if (Time.time >= pair.Value)
				{
					pendingDestroy.Remove(pair);
					pair.Key.DestroyNow();
				}
			}
		}

		public static void RunSeconds(float seconds)
		{
			// Game time runs at a fixed 60 frames a second here, so 1.5 seconds gives exactly 90
			// frames and 0.01 seconds rounds to 1; in Unity the number of frames in a second
			// varies.
			int frames = (int)Math.Round(seconds * 60.0f);
			for (int i = 0; i < frames && !quitRequested; i++)
			{
				RunFrame();
			}
		}

		/// <summary>Sends a message to every live behaviour (OnApplicationPause, OnApplicationQuit).</summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (GameObject go in Objects())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour && awoken.Contains(c) && go.activeInHierarchy)
					{
						Call(c, methodName, value);
					}
				}
			}
		}

		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
			PlayerPrefs.Save();
			Trace(paused ? "application: paused" : "application: resumed");
		}

		internal static void Quit()
		{
			if (quitRequested)
			{
				return;
			}
			Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
			quitRequested = true;
			Trace("application: quit");
		}

		public static GameObject[] AllObjects()
		{
			return Objects();
		}
	}
}
