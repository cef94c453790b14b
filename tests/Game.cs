using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game through the player, in an application domain of its own so that the
/// game's static state starts fresh, with its own save folder.
/// </summary>
public sealed class Game : IDisposable
{
	readonly AppDomain domain;
	readonly PlayerSession session;
	public readonly string SaveFolder;

	public Game() : this(null, false)
	{
	}

	public Game(string saveFolder, bool debug)
	{
		SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "dura-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveFolder);
		AppDomainSetup setup = new AppDomainSetup();
		setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
		domain = AppDomain.CreateDomain("game", null, setup);
		session = (PlayerSession)domain.CreateInstanceAndUnwrap(typeof(PlayerSession).Assembly.FullName, typeof(PlayerSession).FullName);
		session.Start(debug);
	}

	/// <summary>Carries out the commands and gives what the player printed meanwhile.</summary>
	public string Run(params string[] commands)
	{
		int from = session.OutputCount;
		foreach (string command in commands)
		{
			session.Execute(command);
		}
		return session.Output(from);
	}

	/// <summary>Runs a static function inside the game's domain and gives its result.</summary>
	public T Read<T>(Func<T> read)
	{
		domain.SetData("read", read);
		domain.DoCallBack(ReadInGame);
		return (T)domain.GetData("result");
	}

	static void ReadInGame()
	{
		Delegate read = (Delegate)AppDomain.CurrentDomain.GetData("read");
		AppDomain.CurrentDomain.SetData("result", read.DynamicInvoke());
	}

	public void Dispose()
	{
		AppDomain.Unload(domain);
	}
}
