using System;
using System.Collections.Generic;

/// <summary>
/// The start: does the host's part for the game. It registers the scene table and the prefabs,
/// loads IxlatorLogo and runs the commands given as arguments, else one a line from standard
/// input, then quits.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		PlayerSession session = new PlayerSession();
		List<string> commands = new List<string>();
		bool debug = false;
		foreach (string arg in args)
		{
			if (arg == "--debug")
			{
				debug = true;
			}
			else
			{
				commands.Add(arg);
			}
		}
		session.Start(debug);
		if (commands.Count > 0)
		{
			foreach (string command in commands)
			{
				session.Execute(command);
			}
		}
		else
		{
			string line;
			while (!session.HasQuit && (line = Console.ReadLine()) != null)
			{
				session.Execute(line);
			}
		}
		session.Execute("quit");
		return 0;
	}
}
