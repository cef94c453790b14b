/*
 * Plays the reel fight scene HitAction3 by setting the ring's scale before each tap on
 * TouchButton, then checks the sounds, animations, enemy HP and tension read back. Fight loads the
 * scene straight from the title, with a character from charaData and Shinbashi as the location;
 * TapAt sets the scale and taps. The tests cover tap grading, a ring left to shrink away, the
 * wig's stages up to Result, a rare character waking once, and escape through rising tension.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
	/// <summary>A game in the reel fight against the character with the given id, help off.</summary>
	static Game Fight(int charaId)
	{
		Game game = new Game();
		game.Run("wait 15", "tap HelpOffButton");
		// charaData is indexed from zero, so id 1 picks its first entry; the scene is loaded
		// directly, with no area select or fishing before it.
		game.Read(charaId, id =>
		{
			GlobalData.selectLocation = Enums.Location.Shinbashi;
			GlobalData.selectCharaData = GlobalData.charaData[id - 1];
			Application.LoadLevel("HitAction3");
			return 0;
		});
		game.Run("wait 1");
		return game;
	}

	/// <summary>Taps the ring at the given scale.</summary>
	static string TapAt(Game game, float scale)
	{
		game.Read(scale, size =>
		{
			GameObject.Find("Ring").transform.localScale = new Vector3(size, size, 1);
			return 0;
		});
		return game.Run("tap TouchButton");
	}

	[Fact]
	public void TapsAreGradedByTheRingsScale()
	{
		using (Game game = Fight(1))
		{
			// Scales in use: 0.5 is graded perfect, 0.45 great, 0.7 poor and 0.9 bad.
			string perfect = TapAt(game, 0.5f);
			Assert.Contains("sound: HitPerfect", perfect);
			Assert.Contains("animation: JudgePanel(Clone) HitActionJudgePerfect", perfect);
			Assert.Contains("animation: PerfectEffect HA_Perfect_effect", perfect);
			Assert.Contains("vibrate", perfect);
			// HP starts at 92 and tension at 59: HP is 85.2 after the perfect tap and 81.8 after
			// the great and poor ones, tension 60.7 after the great tap and 70.7 after the bad
			// one; the last argument compares to three decimal places.
			Assert.Equal(92 - 6.8f, game.Read(() => HitAction.enemyHp), 3);

			Assert.Contains("sound: HitGreat", TapAt(game, 0.45f));
			Assert.Equal(59 + 1.7f, game.Read(() => HitAction.tension), 3);
			Assert.Contains("sound: HitPoor", TapAt(game, 0.7f));
			Assert.Equal(92 - 6.8f - 3.4f, game.Read(() => HitAction.enemyHp), 3);
			Assert.Contains("sound: HitBad", TapAt(game, 0.9f));
			Assert.Equal(59 + 1.7f + 3.4f + 6.6f, game.Read(() => HitAction.tension), 3);
		}
	}

	[Fact]
	public void ARingThatShrinksToNothingCountsAsBadAndVibrationOffIsQuiet()
	{
		using (Game game = Fight(1))
		{
			// With vibration off, a perfect tap prints no vibrate; the following two untouched
			// seconds let the ring shrink away, graded bad, which adds 6.6 tension (65.6).
			game.Read(() => GlobalData.optionData.isVibration = false);
			Assert.DoesNotContain("vibrate", TapAt(game, 0.5f));
			string missed = game.Run("wait 2");
			Assert.Contains("animation: BadEffect HA_Bad_effect", missed);
			Assert.Equal(59 + 6.6f, game.Read(() => HitAction.tension), 3);
		}
	}

	[Fact]
	public void TheWigMovesThroughItsStagesAndLandsIntoResult()
	{
		using (Game game = Fight(1))
		{
			// Two perfect taps reach HitPosition2 and a third HitPosition3; the fifth lands the
			// wig, whose act5 texture shows after half a second while Result loads only a second
			// later.
			Assert.Contains("animation: FishAct HitPosition2", TapAt(game, 0.5f) + TapAt(game, 0.5f));
			Assert.Contains("animation: FishAct HitPosition3", TapAt(game, 0.5f) + game.Run("wait 0.1"));
			TapAt(game, 0.5f);
			string landed = TapAt(game, 0.5f) + game.Run("wait 0.5");
			Assert.Contains("texture FishAct: act5", game.Run("screen"));
			Assert.DoesNotContain("scene: Result", landed);
			Assert.Contains("scene: Result", game.Run("wait 1"));
		}
	}

	[Fact]
	public void ARareOneWakesUpOnceWithItsHpBack()
	{
		using (Game game = Fight(12))
		{
			// Character 12's third perfect tap plays PopUpHon and sets HP back to the full 92;
			// three more taps after three seconds reach the third stage with no second wake-up.
			TapAt(game, 0.5f);
			TapAt(game, 0.5f);
			string woke = TapAt(game, 0.5f) + game.Run("wait 0.1");
			Assert.Contains("sound: PopUpHon", woke);
			Assert.Equal(92.0f, game.Read(() => HitAction.enemyHp));
			string again = game.Run("wait 3");
			for (int i = 0; i < 3; i++)
			{
				again += TapAt(game, 0.5f) + game.Run("wait 0.1");
			}
			Assert.DoesNotContain("PopUpHon", again);
			Assert.Contains("animation: FishAct HitPosition3", again);
		}
	}

	[Fact]
	public void RisingTensionWarnsThenLetsTheWigEscape()
	{
		using (Game game = Fight(1))
		{
			// Three taps at scale 0.1 bring the danger warning, the third tension gauge stage and
			// a visible background tint; three more let the wig escape, and the escape menu's
			// button returns to AreaSelect.
			string warned = TapAt(game, 0.1f) + TapAt(game, 0.1f) + TapAt(game, 0.1f) + game.Run("wait 0.2", "screen");
			Assert.Contains("animation: DangerSprite TensionDialogAnim", warned);
			Assert.Contains("animation: TensionGaugeAnim tension_trans3", warned);
			Assert.True(game.Read(() => GameObject.Find("BackGround").GetComponent<SpriteRenderer>().color.a) > 0.1f);

			string escaped = TapAt(game, 0.1f) + TapAt(game, 0.1f) + TapAt(game, 0.1f) + game.Run("wait 0.2");
			Assert.Contains("animation: Escape EscapeMenu", escaped);
			Assert.Contains("scene: AreaSelect", game.Run("tap EscapeAreaSelectButton", "wait 1"));
		}
	}
}
