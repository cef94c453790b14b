/*
 * Exercises AreaAction, where one of four panels is chosen, and Main7, where the hook is pressed
 * to rise and released to sink among the drawn characters. AtAreaAction taps Start and Shinbashi
 * with help off; Fishing goes on through Area1 and skips the camera work. Checks read the printed
 * screen and statics such as selectCharaDatas, isFever and WallHit's redraw wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FishingTests
{
	/// <summary>A game at AreaAction, with help off.</summary>
	public static Game AtAreaAction()
	{
		Game game = new Game();
		game.Run("wait 15", "tap HelpOffButton", "tap StartButton", "wait 1", "tap ShinbashiButton", "wait 3");
		return game;
	}

	/// <summary>A game in Main7 after the camera work, the hook resting on the floor.</summary>
	public static Game Fishing()
	{
		Game game = AtAreaAction();
		game.Run("tap Area1", "wait 2", "tap CameraWorkSkipButton", "wait 3");
		return game;
	}

	[Fact]
	public void ARarePanelGlowsInItsRarityColourAndAPanelCastsIntoMain7()
	{
		using (Game game = AtAreaAction())
		{
			string panels = game.Run("wait 1", "screen");
			// Finds the first of the four drawn lists holding a character with id above 3; its
			// panel, RareGlow1 to RareGlow4, must show a tint, and if no list holds one the index
			// is -1 and the expected sprite name becomes RareGlow0.
			int rare = game.Read(() => new[] { GlobalData.selectStageCharacters1, GlobalData.selectStageCharacters2,
				GlobalData.selectStageCharacters3, GlobalData.selectStageCharacters4 }.ToList().FindIndex(list => list.Any(chara => chara.id > 3)));
			Assert.Contains("sprite RareGlow" + (rare + 1) + ": rare_glow tint RGBA(", panels);
			Assert.DoesNotContain("tint RGBA(1.000, 1.000, 1.000", panels);

			string cast = game.Run("tap Area2", "wait 2");
			Assert.Contains("animation: Rod up_right_through", cast);
			Assert.Contains("scene: Main7", cast);
			// Reference equality: Main7 uses the very list drawn for the second panel.
			Assert.True(game.Read(() => GlobalData.selectCharaDatas == GlobalData.selectStageCharacters2));
		}
	}

	[Fact]
	public void OnlyTheChosenCharactersHangAndTheRisingHookCatchesOne()
	{
		using (Game game = Fishing())
		{
			string shown = game.Run("screen");
			int[] chosen = game.Read(() => GlobalData.selectCharaDatas.Select(c => c.id).ToArray());
			// Ids 1 to 14 match the fourteen charaData rows; each chosen id, and only those, shows
			// as a Chara sprite with a two-digit texture name, e.g. id 7 as chara07.
			for (int id = 1; id <= 14; id++)
			{
				Assert.Equal(chosen.Contains(id), shown.Contains("sprite Chara" + id + ": chara" + id.ToString("00")));
			}

			// Holding the hook button for four seconds lets it rise into a character, which scales
			// up, plays a sound and loads HitAction3 with that character and Shinbashi's data.
			string caught = game.Run("press FishFookButton", "wait 4");
			Assert.Contains("HitScale", caught);
			Assert.True(caught.Contains("sound: SE_WAN") || caught.Contains("sound: Voice"));
			Assert.Contains("scene: HitAction3", caught);
			Assert.Contains(game.Read(() => GlobalData.selectCharaData.id), chosen);
			Assert.Equal(Enums.Location.Shinbashi, game.Read(() => GlobalData.selectDuraData.locationId));
		}
	}

	[Fact]
	public void ReleasedTheHookSinksAndWithoutRisingItCatchesNothing()
	{
		using (Game game = Fishing())
		{
			// The hook rises for 0.2 seconds and is let go; its height then is the top, and a
			// second later it is lower and has caught nothing.
			game.Run("press FishFookButton", "wait 0.2", "release FishFookButton");
			float top = game.Read(() => GameObject.FindWithTag("Fishfook").transform.position.y);
			Assert.DoesNotContain("HitScale", game.Run("wait 1"));
			Assert.True(game.Read(() => GameObject.FindWithTag("Fishfook").transform.position.y) < top);
		}
	}

	[Fact]
	public void TheHookIntoAWallDrawsTheCharactersAgain()
	{
		using (Game game = AtAreaAction())
		{
			game.Run("tap Area1", "wait 2");
			// Clearing the drawn list once Main7 is reached leaves the hook to find a wall during
			// the ten-second wait and draw characters again.
			game.Read(() =>
			{
				GlobalData.selectCharaDatas.Clear();
				return 0;
			});
			string redrawn = game.Run("wait 10", "screen");
			int[] chosen = game.Read(() => GlobalData.selectCharaDatas.Select(c => c.id).ToArray());
			Assert.NotEmpty(chosen);
			for (int id = 1; id <= 14; id++)
			{
				Assert.Equal(chosen.Contains(id), redrawn.Contains("sprite Chara" + id + ": "));
			}
		}
	}

	/// <summary>Raises the hook a little and lets it sink back onto the bottom wall; gives how many
	/// characters were drawn again.</summary>
	static int RaiseAndSink(Game game, float wait)
	{
		// Clearing first makes the returned count show only a redraw made during this call.
		game.Read(() =>
		{
			GlobalData.selectCharaDatas.Clear();
			return 0;
		});
		game.Run("press FishFookButton", "wait 0.3", "release FishFookButton", "wait " + wait);
		return game.Read(() => GlobalData.selectCharaDatas.Count);
	}

	[Fact]
	public void AWallHitWaitsFourSecondsBeforeTheNextRedraw()
	{
		using (Game game = Fishing())
		{
			// The first raise redraws and leaves more than one of the four waiting seconds; the
			// next raise, about 1.3 seconds later, falls inside the wait and draws nothing; after
			// two more seconds the wait has run out and a raise draws again.
			game.Run("wait 3");
			Assert.NotEqual(0, RaiseAndSink(game, 2.5f));
			Assert.True(game.Read(() => WallHit.wallHitReLotteryWaitTime) > 1.0f);
			Assert.Equal(0, RaiseAndSink(game, 1));
			game.Run("wait 2");
			Assert.NotEqual(0, RaiseAndSink(game, 1));
		}
	}

	[Fact]
	public void BaitIsSpentOncePerVisitAndBringsFever()
	{
		using (Game game = Fishing())
		{
			// One tap spends bait, shows 2 left and starts fever; a second tap in the same visit
			// leaves the count at 2.
			string first = game.Run("tap MakieButton", "screen");
			Assert.Contains("sound: SE_MAKIE", first);
			Assert.Contains("particles: MakieButton", first);
			Assert.Contains("label MakieCount: 2", first);
			Assert.True(game.Read(() => GlobalData.isFever));
			Assert.Contains("label MakieCount: 2", game.Run("tap MakieButton", "screen"));
		}
	}

	[Fact]
	public void TheBackgroundFillsTheScreenAndTheMapLineHelicopterAndPoleFollowThePlayer()
	{
		using (Game game = Fishing())
		{
			// Holding HeriSpeedButton shakes the pole and runs herimove at speed 4, back to 1 on
			// release; the line's two ends match the pole and hook through the Vector3 ==, which
			// allows a gap below 1e-5.
			Assert.Equal(7.5f, game.Read(() => GameObject.Find("Background").transform.localScale.x));
			Assert.Contains("texture Map: map01", game.Run("screen"));
			Assert.Contains("animation: Pole PoleShake", game.Run("press HeriSpeedButton", "wait 0.1"));
			Assert.Equal(4.0f, game.Read(() => GameObject.Find("Player").animation["herimove"].speed));
			game.Run("release HeriSpeedButton");
			Assert.Equal(1.0f, game.Read(() => GameObject.Find("Player").animation["herimove"].speed));
			Assert.True(game.Read(() =>
			{
				LineRenderer line = GameObject.Find("Line").GetComponent<LineRenderer>();
				return line.positions[0] == GameObject.Find("Pole").transform.position
					&& line.positions[1] == GameObject.FindWithTag("Fishfook").transform.position;
			}));
		}
	}
}
