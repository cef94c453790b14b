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
	int printed;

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

	/// <summary>Carries out the commands and gives what the game printed since the last Run.</summary>
	public string Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			session.Execute(command);
		}
		string output = session.Output(printed);
		printed = session.OutputCount;
		return output;
	}

	/// <summary>Runs a function that captures nothing inside the game's domain and gives its
	/// result.</summary>
	public T Read<T>(Func<T> read)
	{
		return (T)ReadInGame(read, new object[0]);
	}

	/// <summary>The same with an argument handed into the game's domain.</summary>
	public T Read<A, T>(A arg, Func<A, T> read)
	{
		return (T)ReadInGame(read, new object[] { arg });
	}

	object ReadInGame(Delegate read, object[] args)
	{
		domain.SetData("read", read);
		domain.SetData("args", args);
		domain.DoCallBack(ReadInGame);
		return domain.GetData("result");
	}

	static void ReadInGame()
	{
		Delegate read = (Delegate)AppDomain.CurrentDomain.GetData("read");
		object[] args = (object[])AppDomain.CurrentDomain.GetData("args");
		AppDomain.CurrentDomain.SetData("result", read.DynamicInvoke(args));
	}

	public void Dispose()
	{
		AppDomain.Unload(domain);
	}
}
