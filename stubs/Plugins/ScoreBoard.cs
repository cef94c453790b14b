// Stand-in for the ranking service (not its code): it keeps the best score it was sent for each
// ranking, and ShowRanking prints them. See README.md.
using System.Collections.Generic;

public static class ScoreBoard
{
	static Dictionary<string, int> best = new Dictionary<string, int>();

	static void Post(string ranking, int score)
	{
		int known;
		if (!best.TryGetValue(ranking, out known) || score > known)
		{
			best[ranking] = score;
		}
		UnityEngine.EngineHost.Trace("ranking: " + ranking + " posted " + score);
	}

	public static void PostRanking(int score)
	{
		Post("total", score);
	}

	public static void PostNormalRanking(int score)
	{
		Post("normal", score);
	}

	public static void PostHardRanking(int score)
	{
		Post("hard", score);
	}

	public static int Best(string ranking)
	{
		int known;
		return best.TryGetValue(ranking, out known) ? known : 0;
	}

	public static void ShowRanking()
	{
		foreach (string ranking in new string[] { "normal", "hard", "total" })
		{
			UnityEngine.EngineHost.Trace("ranking: " + ranking + " best " + Best(ranking));
		}
	}
}
