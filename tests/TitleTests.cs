/*
 * Tests the title screen's option buttons, hard-mode gate, score sending, quit dialog and debug
 * panel, each in a fresh Game. Passing true as Game's second argument starts the session in debug,
 * which is what lets a rightward fling show the debug panel; without it the fling shows nothing.
 * Options are checked across restarts by handing one save folder to later Games.
 */
using Xunit;

public class TitleTests
{
	[Fact]
	public void AnOptionDisablesItsOwnButtonAndSoundOffSilencesTheGame()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			string off = game.Run("tap SoundOffButton", "screen");
			Assert.Contains("sound: Kettei", off);
			Assert.Contains("button SoundOffButton: disabled tint", off);
			Assert.Contains("button SoundOnButton: enabled", off);

			// With sound turned off, the tap that closes the config plays nothing, so no sound
			// line appears at all.
			string silent = game.Run("tap HelpOffButton", "tap ConfigCloseButton", "wait 1");
			Assert.DoesNotContain("sound:", silent);
			Assert.False(game.Read(() => GlobalData.optionData.isHelp));
		}
	}

	[Fact]
	public void HardModeIsRefusedBelowFiftyKinds()
	{
		using (Game game = new Game())
		{
			string title = game.Run("wait 15", "tap HardModeButton", "screen");
			// Fewer than fifty kinds caught keeps the button disabled and its label greyed at half
			// tint.
			Assert.Contains("player: HardModeButton is disabled", title);
			Assert.Contains("label HardModeLabel: Hard mode tint RGBA(0.500, 0.500, 0.500, 1.000)", title);
			Assert.False(game.Read(() => GlobalData.optionData.isHardMode));
		}
	}

	[Fact]
	public void SendScorePostsToTheModesRankingAndTheTotal()
	{
		using (Game game = new Game())
		{
			string sent = game.Run("wait 15", "tap SendScoreButton", "tap RankingButton");
			Assert.Contains("ranking: normal posted 0", sent);
			Assert.Contains("ranking: total posted 0", sent);
			// Only the normal and total rankings receive the score of 0; the hard ranking gets
			// none.
			Assert.DoesNotContain("ranking: hard posted", sent);
			Assert.Contains("ranking: total best 0", sent);
		}
	}

	[Fact]
	public void PauseAndQuitSaveTheOptionsForTheNextRun()
	{
		string folder;
		using (Game game = new Game())
		{
			folder = game.SaveFolder;
			// Pause, not quit, is the only save before this Game is disposed, and the next run
			// must still find sound off.
			game.Run("wait 15", "tap SoundOffButton", "pause");
		}
		using (Game game = new Game(folder, false))
		{
			Assert.Contains("button SoundOffButton: disabled", game.Run("wait 15", "screen"));
			game.Run("tap VibrationOffButton", "quit");
		}
		using (Game game = new Game(folder, false))
		{
			string screen = game.Run("wait 15", "screen");
			Assert.Contains("button SoundOffButton: disabled", screen);
			Assert.Contains("button VibrationOffButton: disabled", screen);
		}
	}

	[Fact]
	public void TheBackKeyOpensTheQuitDialog()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			Assert.Contains("animation: AppliQuitPanel AppliQuitYesNo", game.Run("key Escape"));
			Assert.Contains("animation: AppliQuitPanel AppliQuitNo", game.Run("tap AppliQuitNoButton"));
			Assert.Contains("animation: AppliQuitPanel AppliQuitYesNo", game.Run("key Escape"));
			Assert.Contains("application: quit", game.Run("tap AppliQuitYesButton", "wait 1"));
		}
	}

	[Fact]
	public void TheDebugPanelCompletesTheBookThenHardModeOpens()
	{
		using (Game game = new Game(null, true))
		{
			game.Run("wait 15");
			Assert.DoesNotContain("AllDuraComplete", game.Run("screen"));
			// The panel's AllDuraComplete button spans y 226 to 268, so the click at 10 240 below
			// falls on it.
			Assert.Contains("gui button 0 226 320 42: AllDuraComplete", game.Run("fling right", "screen"));

			string reload = game.Run("click 10 240", "wait 15", "tap HardModeButton");
			// Completing the book reloads from the logo scene, after which the hard-mode button is
			// accepted and data with these counts is loaded.
			Assert.Contains("scene: IxlatorLogo", reload);
			Assert.True(game.Read(() => GlobalData.optionData.isHardMode));
			Assert.Equal(4, game.Read(() => GlobalData.locationData.Count));
			Assert.Equal(32, game.Read(() => GlobalData.locationAppearanceData.Count));
			Assert.Equal(3, game.Read(() => GlobalData.rewardPatternData.Count));
		}
	}

	[Fact]
	public void TheDebugPanelSetsTheTypedWigsCount()
	{
		using (Game game = new Game(null, true))
		{
			// The typed 5 and 3, then the click at 10 280, leave wig 5, duraData[4], with a count
			// of 3 as the only caught kind.
			game.Run("wait 15", "fling right", "type 10 360 5", "type 10 440 3", "click 10 280", "wait 15");
			Assert.Equal(3, game.Read(() => GlobalData.duraData[4].getCount));
			Assert.Equal(1, game.Read(() => GlobalData.duraKindCount));
		}
	}

	[Fact]
	public void WithoutADevelopmentBuildAFlingShowsNoPanel()
	{
		using (Game game = new Game())
		{
			Assert.DoesNotContain("AllDuraComplete", game.Run("wait 15", "fling right", "screen"));
		}
	}
}
