using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// One run of the game: starts it and carries out the player's commands. A MarshalByRefObject,
/// so that a test can run each game in an application domain of its own.
/// </summary>
public class PlayerSession : MarshalByRefObject
{
	public bool HasQuit { get { return EngineHost.quitRequested; } }

	/// <summary>Registers the scene table and the prefabs, then loads the logo scene.</summary>
	public void Start(bool debug)
	{
		Debug.isDebugBuild = debug;
		EngineHost.RootPath = FindRoot();
		Scenes.Register();
		Prefabs.Register();
		EngineHost.Boot("IxlatorLogo");
	}

	static string FindRoot()
	{
		for (DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(typeof(PlayerSession).Assembly.Location)); dir != null; dir = dir.Parent)
		{
			if (Directory.Exists(Path.Combine(Path.Combine(dir.FullName, "Assets"), "StreamingAssets")))
			{
				return dir.FullName;
			}
		}
		return Directory.GetCurrentDirectory();
	}

	/// <summary>The trace lines printed since the given line.</summary>
	public string Output(int from)
	{
		return string.Join("\n", EngineHost.traceLines.GetRange(from, EngineHost.traceLines.Count - from).ToArray());
	}

	public int OutputCount { get { return EngineHost.traceLines.Count; } }

	/// <summary>Carries out one command of the player (see README.md).</summary>
	public void Execute(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || HasQuit)
		{
			return;
		}
		switch (words[0])
		{
		case "wait":
			EngineHost.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			Send(line.Trim().Substring(4), "OnClick", null);
			break;
		case "press":
			Input.QueuePointer(Screen.width / 2, Screen.height / 2, true);
			Send(line.Trim().Substring(6), "OnPress", true);
			break;
		case "release":
			Input.QueuePointer(Screen.width / 2, Screen.height / 2, false);
			Send(line.Trim().Substring(8), "OnPress", false);
			break;
		case "click":
			Input.QueuePointer(Number(words[1]), Number(words[2]), true);
			Input.QueuePointer(Number(words[1]), Number(words[2]), false);
			RunInput();
			break;
		case "type":
			Input.QueuePointer(Number(words[1]), Number(words[2]), true);
			Input.QueuePointer(Number(words[1]), Number(words[2]), false);
			RunInput();
			GUI.QueueTyping(string.Join(" ", words, 3, words.Length - 3));
			EngineHost.RunFrame();
			break;
		case "fling":
			Fling(words[1]);
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Input.QueueKey(key, true);
			Input.QueueKey(key, false);
			RunInput();
			break;
		case "pause":
			EngineHost.Pause(true);
			break;
		case "resume":
			EngineHost.Pause(false);
			break;
		case "quit":
			Application.Quit();
			break;
		case "screen":
			ScreenPrinter.Print();
			break;
		default:
			EngineHost.Trace("player: unknown command " + words[0]);
			break;
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void RunInput()
	{
		while (Input.pendingSteps > 0 && !EngineHost.quitRequested)
		{
			EngineHost.RunFrame();
		}
	}

	/// <summary>An NGUI touch on an object: a disabled button takes none.</summary>
	static void Send(string name, string message, object value)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			EngineHost.Trace("player: no object " + name + " on screen");
			return;
		}
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled)
		{
			EngineHost.Trace("player: " + name + " is disabled");
			return;
		}
		go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		EngineHost.RunFrame();
	}

	/// <summary>A quick stroke across two thirds of the screen.</summary>
	static void Fling(string direction)
	{
		float w = Screen.width;
		float h = Screen.height;
		float dx = direction == "right" ? 1 : (direction == "left" ? -1 : 0);
		float dy = direction == "down" ? 1 : (direction == "up" ? -1 : 0);
		float x = w / 2 - dx * w / 3;
		float y = h / 2 - dy * h / 3;
		for (int i = 0; i <= 4; i++)
		{
			Input.QueuePointer(x + dx * w / 6 * i, y + dy * h / 6 * i, true);
		}
		Input.QueuePointer(x + dx * w * 2 / 3, y + dy * h * 2 / 3, false);
		RunInput();
	}
}
