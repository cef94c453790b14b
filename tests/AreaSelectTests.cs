/*
 * Drives the game through its area select screen with scripted commands, then checks the printed
 * output and static game state read back through Read. Each test builds its own Game, most through
 * AtAreaSelect, and the using block disposes it at the end. The tests cover spending a life on a
 * location, locked and newly opened locations, the purchase and recovery windows, a fever draw
 * that must end, lives coming back over time, and the back key.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

public class AreaSelectTests
{
	/// <summary>
	/// Fifteen seconds covers the logo and table loading, since BootTests finds the title only
	/// after that; one more second lets AreaSelect come up after Start.
	/// </summary>
	static Game AtAreaSelect()
	{
		Game game = new Game();
		game.Run("wait 15", "tap StartButton", "wait 1");
		return game;
	}

	[Fact]
	public void ChoosingALocationSpendsALifeDrawsTheFourPanelsAndLoadsAreaAction()
	{
		using (Game game = AtAreaSelect())
		{
			string moved = game.Run("tap ShinbashiButton", "wait 3");
			Assert.Contains("animation: Player AreaSelectPlayerMove", moved);
			Assert.Contains("scene: AreaAction", moved);
			// Lives are full at ten, as the recovery window refills to Life: 10, so choosing a
			// location leaves nine.
			Assert.Equal(9, game.Read(() => LifeCount.life));
			Assert.Equal(Enums.Location.Shinbashi, game.Read(() => GlobalData.selectLocation));
			Assert.True(game.Read(() => GlobalData.selectStageCharacters1.Count >= 3 && GlobalData.selectStageCharacters4.Count >= 3));
			// Coming back from AreaAction shows the spent life on the area select label.
			Assert.Contains("label Life: 9", game.Run("tap ReturnButton", "wait 2", "screen"));
		}
	}

	[Fact]
	public void ALockedLocationShowsTheKindsNeededAndCannotBeChosen()
	{
		using (Game game = AtAreaSelect())
		{
			string screen = game.Run("screen", "tap KaigishituButton");
			Assert.Contains("label LockRestCount2: 0", screen);
			Assert.Contains("label LockBaseCount2: /15", screen);
			Assert.Contains("player: KaigishituButton is disabled", screen);
		}
	}

	[Fact]
	public void AnOpeningPlaysItsBannerThenLeavesTheLockedLocationsDisabled()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			// Thirty kinds are set before Start, so the area select screen meets them as it opens
			// and plays the opening banner.
			game.Read(() => GlobalData.duraKindCount = 30);
			string opened = game.Run("tap StartButton", "wait 1", "screen");
			Assert.Contains("animation: OpenComment OpenCommentAnim", opened);
			Assert.Contains("button ShinbashiButton: disabled", opened);

			// While the banner plays, one second in, even Shinbashi is disabled; three more
			// seconds let it finish and the locations settle.
			string after = game.Run("wait 3", "screen");
			Assert.Contains("button KaigishituButton: enabled", after);
			Assert.Contains("button KabunushiSoukaiButton: enabled", after);
			Assert.Contains("button KokkaiGizidouButton: disabled", after);
			Assert.Contains("label LockRestCount4: 30", after);
		}
	}

	[Fact]
	public void WithNoLifeLeftAChoiceOpensTheWindowAndAPotionRefills()
	{
		using (Game game = AtAreaSelect())
		{
			// With no lives and no potions, the choice opens the purchase window instead of
			// loading AreaAction; tapping the five-potion button only plays the confirm sound and
			// the potion count stays at zero.
			game.Read(() => LifeCount.life = 0);
			string shop = game.Run("tap ShinbashiButton", "wait 2");
			Assert.Contains("animation: KakinWindow kakinmenu", shop);
			Assert.DoesNotContain("scene: AreaAction", shop);
			Assert.Contains("sound: Kettei", game.Run("tap KakinMenuPotion5Button"));
			Assert.Equal(0, game.Read(() => ItemCount.kaihukuyaku));

			// With two potions, the same choice opens the recovery window instead; using one fills
			// lives back to ten and leaves one potion.
			game.Read(() => ItemCount.kaihukuyaku = 2);
			Assert.Contains("animation: KaihukuWindow kakinmenu", game.Run("tap ShinbashiButton", "wait 1"));
			string used = game.Run("tap KaihukuUseButton", "wait 1", "screen");
			Assert.Contains("sound: Kaihuku", used);
			Assert.Contains("label Life: 10", used);
			Assert.Contains("label PotionCount: 1", used);
		}
	}

	[Fact]
	public void AFeverDrawWithEveryCandidateTakenStillEnds()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			// The draw runs under Task.Run so that a draw that never ends fails the ten-second
			// Wait instead of hanging the test run; two fever draws from the same five candidates
			// into one list must end holding all five.
			Task<int> draw = Task.Run(() => game.Read(() =>
			{
				GlobalData.isFever = true;
				List<CharaData> candidates = GlobalData.charaData.GetRange(0, 5);
				List<CharaData> drawn = new List<CharaData>();
				AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame1, 1, candidates, ref drawn);
				AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame1, 2, candidates, ref drawn);
				return drawn.Count;
			}));
			Assert.True(draw.Wait(10000));
			Assert.Equal(5, draw.Result);
		}
	}

	[Fact]
	public void AMissingLifeComesBackAfterNineHundredSeconds()
	{
		using (Game game = AtAreaSelect())
		{
			game.Read(() => LifeCount.life = 9);
			// A life takes 900 seconds: after 100 seconds, 800 remain, shown as 13:20 (13 × 60 +
			// 20 = 800); 801 more seconds pass the 900 mark and lives return to ten.
			string waiting = game.Run("wait 100", "screen");
			Assert.True(waiting.Contains("label RestLifeTime: 次の回復まで 13:20"), waiting);
			string back = game.Run("wait 801", "screen");
			Assert.True(back.Contains("label Life: 10"), back);
		}
	}

	[Fact]
	public void TimeTheGameWasClosedCountsTowardsTheLives()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			game.Read(() =>
			{
				LifeCount.life = 7;
				// Seven lives with the last recorded time 2000 seconds back: two whole 900-second
				// periods fit (1800), so tapping Start brings lives to nine.
				PassingTime.lastTime = PassingTime.GetUnixTime(System.DateTime.Now) - 2000;
				return 0;
			});
			game.Run("tap StartButton", "wait 1");
			Assert.Equal(9, game.Read(() => LifeCount.life));
		}
	}

	[Fact]
	public void TheBackKeyOpensTheQuitWindowAndReturnGoesToTheTitle()
	{
		using (Game game = AtAreaSelect())
		{
			// The back key opens the quit window and No closes it; ReturnBtn then goes back to the
			// title scene.
			Assert.Contains("animation: QuitPanel QuitWindowOpen", game.Run("key Escape"));
			Assert.Contains("animation: QuitPanel QuitWindowPushNo", game.Run("tap QuitNoButton"));
			Assert.Contains("scene: Start_adtest", game.Run("tap ReturnBtn", "wait 1"));
		}
	}
}
