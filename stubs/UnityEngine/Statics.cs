// Stand-in for the Unity engine (not Unity's code): time, input, screen, application, log,
// storage and resources, as the game's scripts call them. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float gameTime;
		static float scale = 1.0f;

		public static float time { get { return gameTime; } }
		/// <summary>
		/// A fixed frame length times timeScale, not the measured time since the last frame as in
		/// Unity.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FrameTime * scale; } }
		/// <summary>
		/// Counted from frames at the fixed frame length, not read from a real clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return EngineHost.frameCount * EngineHost.FrameTime; } }
		public static int frameCount { get { return EngineHost.frameCount; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		internal static void Advance()
		{
			gameTime += EngineHost.FrameTime * scale;
		}
	}

	/// <summary>Input that the player's commands queue, one step a frame. Positions are GUI
	/// points (origin at the top left); mousePosition turns them to the engine's (origin at the
	/// bottom left).</summary>
	public static class Input
	{
		static Vector2 pointer;
		static bool held;
		static bool down;
		static bool up;
		static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static Queue<Action> steps = new Queue<Action>();

		public static Vector3 mousePosition { get { return new Vector3(pointer.x, Screen.height - pointer.y, 0); } }
		public static int touchCount { get { return held ? 1 : 0; } }
		/// <summary>
		/// Always zero here, while Unity reads the device's accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return Vector3.zero; } }

		/// <summary>Frames of queued input not yet run.</summary>
		public static int pendingSteps { get { return steps.Count; } }

		/// <summary>Queues one frame with the pointer at a GUI point, held or not.</summary>
		public static void QueuePointer(float x, float y, bool pressed)
		{
			steps.Enqueue(delegate
			{
				pointer = new Vector2(x, y);
				down = pressed && !held;
				up = !pressed && held;
				held = pressed;
			});
		}

		/// <summary>Queues one frame with a key held or let go.</summary>
		public static void QueueKey(KeyCode key, bool pressed)
		{
			steps.Enqueue(delegate
			{
				if (pressed && keysHeld.Add(key))
				{
					keysDown.Add(key);
				}
				if (!pressed && keysHeld.Remove(key))
				{
					keysUp.Add(key);
				}
			});
		}

		internal static void BeginFrame()
		{
			down = false;
			up = false;
			keysDown.Clear();
			keysUp.Clear();
			if (steps.Count > 0)
			{
				steps.Dequeue()();
			}
		}

		internal static Vector2 guiPointer { get { return pointer; } }

		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>No axis is wired to the player's commands: every axis rests at 0.</summary>
		public static float GetAxis(string axisName)
		{
			return 0.0f;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	}

	public static class Screen
	{
		static int screenWidth = 960;
		static int screenHeight = 640;

		public static int width { get { return screenWidth; } }
		public static int height { get { return screenHeight; } }
		public static bool showCursor;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			screenWidth = width;
			screenHeight = height;
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback logCallback;

		public static int targetFrameRate = 60;
		/// <summary>
		/// Always Android, whatever machine runs the stub.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return EngineHost.loadedLevelName; } }
		public static string dataPath { get { return Path.Combine(EngineHost.RootPath, "Assets"); } }

		/// <summary>The save folder: the environment variable UNITY_PERSISTENT_DATA_PATH, else
		/// PlayerData under the working folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name)
		{
			EngineHost.LoadLevel(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			EngineHost.LoadLevel(name, true);
		}

		public static void Quit()
		{
			EngineHost.Quit();
		}

		public static void OpenURL(string url)
		{
			// Nothing is opened and the URL is only traced, unlike Unity, which hands the URL to
			// the system.
			EngineHost.Trace("url: " + url);
		}

		/// <summary>A call into the web page that hosts a web player: there is none on Android.</summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			EngineHost.Trace("external call: " + functionName);
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			logCallback = handler;
		}

		internal static void Log(string message, string stackTrace, LogType type)
		{
			EngineHost.Trace("log: " + message);
			if (logCallback != null)
			{
				logCallback(message, stackTrace, type);
			}
		}
	}

	public static class Debug
	{
		/// <summary>True when the player runs as a development build (--debug).</summary>
		public static bool isDebugBuild;

		public static void Log(object message)
		{
			Application.Log(message == null ? "Null" : message.ToString(), "", LogType.Log);
		}

		public static void LogWarning(object message)
		{
			// The log callback gets the text with a "warning: " prefix, and LogError adds "error:
			// ". Unity passes the message as it was logged.
			Application.Log("warning: " + message, "", LogType.Warning);
		}

		public static void LogError(object message)
		{
			Application.Log("error: " + message, "", LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			string where = (exception.StackTrace ?? "").Split('\n')[0].Trim();
			Application.Log("exception: " + exception.GetType().Name + ": " + exception.Message + " " + where, exception.StackTrace, LogType.Exception);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			EngineHost.Trace("vibrate");
		}
	}

	public enum NetworkPeerType
	{
		Disconnected = 0,
		Server = 1,
		Client = 2,
		Connecting = 3,
	}

	/// <summary>The engine's multiplayer layer: this game opens no connection.</summary>
	public static class Network
	{
		public static NetworkPeerType peerType { get { return NetworkPeerType.Disconnected; } }

		public static void Disconnect()
		{
			EngineHost.Trace("network: disconnect");
		}
	}

	/// <summary>Saved values in one file under persistentDataPath, written on Save, on pause and
	/// on quit, so that the next run finds them.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return values;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			if (values == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
			{
				lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
			}
			File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
		}
	}

	/// <summary>What Resources.Load reads: the player's prefabs, else the files under
	/// Assets/Resources (a PNG gives a Texture2D, any other file a TextAsset).</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab = EngineHost.GetPrefab(path);
			if (prefab != null)
			{
				return prefab;
			}
			string folder = Path.Combine(Path.Combine(EngineHost.RootPath, "Assets"), "Resources");
			string dir = Path.GetDirectoryName(Path.Combine(folder, path));
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path))
				{
					continue;
				}
				if (file.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
				{
					Texture2D texture = new Texture2D(2, 2);
					texture.LoadImage(File.ReadAllBytes(file));
					texture.name = Path.GetFileName(path);
					return texture;
				}
				TextAsset asset = new TextAsset();
				asset.bytes = File.ReadAllBytes(file);
				asset.name = Path.GetFileName(path);
				return asset;
			}
			return null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Profiler
	{
		/// <summary>
		/// Counts only the managed heap as the garbage collector reports it, not Unity's own
		/// memory.
		/// </summary>
		public static uint usedHeapSize { get { return (uint)GC.GetTotalMemory(false); } }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}

	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so adding the component adds no required one, unlike Unity's
		/// AddComponent.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}
}
