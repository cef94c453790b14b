/*
 * Checks the result scene reached after a catch: the count and labels it shows, scores posted to
 * the rankings, reward panels at catch thresholds, the cap of 99, the super-rare intro and the
 * share button. Land fakes a catch by setting game statics from inside the game's domain and
 * loading the scene, and the library tests reuse it. Game.Read both seeds saved values before a
 * scene and reads statics afterwards.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
	/// <summary>Lands the wig with the given number and shows its result.</summary>
	public static string Land(Game game, int no)
	{
		// The wig number goes in as Read's argument because the function runs in the game's domain
		// and must capture nothing; numbers start at 1, so wig 7 is duraData[6].
		game.Read(no, n =>
		{
			GlobalData.selectCharaData = GlobalData.charaData[0];
			GlobalData.selectDuraData = GlobalData.duraData[n - 1];
			Application.LoadLevel("Result");
			return 0;
		});
		// The returned text covers everything printed since the previous Run, so the loading of
		// the scene is in it too.
		return game.Run("wait 3", "screen");
	}

	[Fact]
	public void ACatchCountsScoresAndEndsTheTutorial()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			string first = Land(game, 7);
			Assert.Contains("label BaseLabel: 図鑑NO.7\\n\\n\\nを釣り上げたぞ！\\n現在の所持数：1", first);
			Assert.Contains("label DuraLabel1: コモン Wig 007", first);
			Assert.Contains("sprite KaturaSprite: 7", first);
			Assert.Contains("ranking: normal posted 20", first);
			Assert.Contains("ranking: total posted 20", first);
			Assert.Contains("button LibraryButton: enabled", first);
			Assert.Equal(1, game.Read(() => GlobalData.duraKindCount));
			Assert.False(game.Read(() => GlobalData.isTutorial));
			Assert.Equal(0, game.Read(() => PlayerSave.GetInt("Help")));

			Assert.Contains("現在の所持数：2", Land(game, 7));
			Assert.Equal(1, game.Read(() => GlobalData.duraKindCount));
			Assert.Equal(2, game.Read(() => PlayerSave.GetInt("dura7")));
			// Two catches of wig 7 at 20 each plus a further 100 give 140.
			Assert.Equal(2 * 20 + 100, game.Read(() => GlobalData.normalModeTotalScore));
		}
	}

	[Fact]
	public void ReachingAThresholdPaysTheRewardOnItsPanel()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			Land(game, 2);
			// The second catch of wig 2 reaches its threshold of two; the book button stays
			// disabled until the panel is dismissed and a further wait passes.
			string paid = Land(game, 2);
			Assert.Contains("animation: RewardPanel UI_Dialog_Reward", paid);
			Assert.Contains("label RewardLabel: No.002 Wig 002\\n\\n2カブり達成！\\n\\n1 potion", paid);
			Assert.Contains("label PotionCount: 1", paid);
			Assert.Contains("button LibraryButton: disabled", paid);
			Assert.Contains("animation: RewardPanel UI_Dialog_Reward_Return", game.Run("click 10 10"));
			Assert.Contains("button LibraryButton: enabled", game.Run("wait 1.5", "screen"));

			Land(game, 1);
			Assert.Contains("label RewardLabel: No.001 Wig 001\\n\\n2カブり達成！\\n\\n100 points", Land(game, 1));
			Assert.Equal(100 + 2 * 20 + 2 * 30, game.Read(() => GlobalData.totalScore));
			// Left alone, the panel closes itself.
			Assert.Contains("animation: RewardPanel UI_Dialog_Reward_Return", game.Run("wait 6"));
		}
	}

	[Fact]
	public void TheCountStopsAtNinetyNine()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			// The count is stored as a string; Land adds a catch, yet the shown count stays at 99.
			game.Read(() => { PlayerSave.SetString("dura3", "99"); return 0; });
			Assert.Contains("現在の所持数：99", Land(game, 3));
		}
	}

	[Fact]
	public void ASuperRareNameWaitsForTheIntro()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			game.Read(() =>
			{
				GlobalData.selectCharaData = GlobalData.charaData[0];
				GlobalData.selectDuraData = GlobalData.duraData[9];
				Application.LoadLevel("Result");
				return 0;
			});
			string intro = game.Run("wait 0.5", "screen");
			Assert.Contains("animation: Intro ResultIntro", intro);
			Assert.DoesNotContain("DuraLabel1", intro);
			Assert.Contains("label DuraLabel1: Ｓレア Wig 010", game.Run("wait 2", "screen"));
		}
	}

	[Fact]
	public void TheFirstShareOfTheDayGivesAPotionAndABait()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			Land(game, 5);
			// The first share raises kaihukuyaku to 1 and makie to 4; a second share still opens
			// the URL but pays nothing more.
			string shared = game.Run("tap TwitterButton");
			Assert.Contains("url: http://twitter.com/share?text=", shared);
			Assert.Contains("Wig+005", shared);
			Assert.Contains("%E7%B7%8F1%E5%80%8B", shared);
			Assert.Equal(1, game.Read(() => ItemCount.kaihukuyaku));
			Assert.Equal(4, game.Read(() => ItemCount.makie));

			Assert.Contains("url: http://twitter.com/share?text=", game.Run("tap TwitterButton"));
			Assert.Equal(1, game.Read(() => ItemCount.kaihukuyaku));
		}
	}

	[Fact]
	public void TheShareBonusComesBackOnANewDay()
	{
		string folder;
		using (Game game = new Game())
		{
			folder = game.SaveFolder;
			game.Run("wait 15");
			Land(game, 5);
			game.Run("tap TwitterButton", "quit");
		}
		using (Game game = new Game(folder, false))
		{
			game.Run("wait 15", "quit");
			Assert.True(game.Read(() => GlobalData.isTwitterPush));
		}
		using (Game game = new Game(folder, false))
		{
			// Setting the saved year back by one before the wait lets the title load makes this
			// start count as a new day, which clears the flag.
			game.Read(() => { PlayerSave.SetString("LastDateYear", (System.DateTime.Now.Year - 1).ToString()); return 0; });
			game.Run("wait 15");
			Assert.False(game.Read(() => GlobalData.isTwitterPush));
		}
	}

	[Fact]
	public void TweetSharesTheTextThroughAnAndroidIntent()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			game.Read(() => { Twitter.Tweet("caught one"); return 0; });
			// Run with no commands only collects what the tweet printed, here its Java calls.
			string calls = game.Run();
			Assert.Contains("java: new android.content.Intent(android.intent.action.SEND)", calls);
			Assert.Contains("java: android.content.Intent.putExtra(android.intent.extra.TEXT, caught one)", calls);
			Assert.Contains("java: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", calls);
		}
	}
}
