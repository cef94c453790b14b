/*
 * Drives the wig book through a fresh Game per test: wigs are caught with ResultTests.Land, the
 * book is opened by tapping buttons, and the screen dump is checked for slot labels, sprites, page
 * animations and sounds. Pages hold six slots, so wig 13 sits in slot 1 of page 3, and 143 wigs
 * fill 24 pages with five on the last. One test hands its save folder to a second Game to see
 * catch counts survive a restart.
 */
using Xunit;

public class LibraryTests
{
	[Fact]
	public void TheBookShowsCaughtWigsHidesTheRestAndTurnsPages()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			// One catch of wig 2 fills slot 2 of page 1 with its name and count, while uncaught
			// wig 1 shows only its blind sprite.
			ResultTests.Land(game, 2);
			// Reaching the book by way of the title opens it on page 1; opening it straight from a
			// result lands on the caught wig's page instead, as the test at the end of this class
			// expects.
			string book = game.Run("tap TitleButton", "wait 1", "tap LibraryButton", "wait 1", "screen");
			Assert.Contains("label PageCount: 1", book);
			Assert.Contains("label CollectionRate: 1%", book);
			Assert.Contains("label Slot2Name: Wig 002", book);
			Assert.Contains("label Slot2Count: 1", book);
			Assert.DoesNotContain("sprite Slot2Blind", book);
			Assert.Contains("sprite Slot1Blind: blind", book);
			Assert.DoesNotContain("Slot1Name", book);

			string next = game.Run("tap NextPageButton", "wait 1", "screen");
			Assert.Contains("animation: Page Library_Page_Position", next);
			Assert.Contains("label PageCount: 2", next);
			Assert.Contains("sprite Slot1Sprite: 7", next);
			// Two backward turns from page 2 go to page 1 and then wrap around to the last page,
			// 24.
			string back = game.Run("tap PrevPageButton", "wait 1", "tap PrevPageButton", "wait 1", "screen");
			Assert.Contains("animation: Page Library_Page_Position_Return", back);
			Assert.Contains("label PageCount: 24", back);
			Assert.Contains("sprite Slot5Sprite: 143", back);
			Assert.DoesNotContain("Slot6", back);
		}
	}

	[Fact]
	public void TheCountsCarryIntoTheNextRunsBook()
	{
		string folder;
		using (Game game = new Game())
		{
			folder = game.SaveFolder;
			game.Run("wait 15");
			ResultTests.Land(game, 4);
			ResultTests.Land(game, 4);
			// Quit runs before Dispose unloads the domain; the second Game reopens the same folder
			// and goes straight from the title to the book.
			game.Run("quit");
		}
		using (Game game = new Game(folder, false))
		{
			string book = game.Run("wait 15", "tap LibraryButton", "wait 1", "screen");
			Assert.Contains("label Slot4Count: 2", book);
			Assert.Contains("label Slot4Name: Wig 004", book);
		}
	}

	[Fact]
	public void APickedWigShowsItsDescriptionAndRewards()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			ResultTests.Land(game, 2);
			game.Run("tap TitleButton", "wait 1", "tap LibraryButton", "wait 1");
			Assert.DoesNotContain("sprite DuraSmallPlane: 1", game.Run("tap Slot1", "screen"));
			string detail = game.Run("tap Slot2", "tap DetailButton", "screen");
			Assert.Contains("sprite DuraSmallPlane: 2", detail);
			Assert.Contains("label Comment: Placeholder description of wig 002", detail);
			// The expected text holds a literal backslash followed by n, not a line break.
			Assert.Contains("label RewardComment: あと1カブりで\\n1 potion獲得", detail);
			string closed = game.Run("tap DetailReturnButton", "screen");
			Assert.Contains("sound: Modoru", closed);
			Assert.Contains("label Comment: \n", closed);
		}
	}

	[Fact]
	public void FromAResultTheBookOpensOnTheWigsPageAndBlinksItsFrame()
	{
		using (Game game = new Game())
		{
			game.Run("wait 15");
			ResultTests.Land(game, 13);
			string book = game.Run("tap LibraryButton", "wait 1", "screen");
			Assert.Contains("scene: Library3", book);
			Assert.Contains("label PageCount: 3", book);
			Assert.Contains("sprite Slot1PickUp: pickup_frame tint", book);
			Assert.DoesNotContain("Slot2PickUp", book);
		}
	}

	[Fact]
	public void TheCreditsSingWithCaptionsInTurnAndStartAgainWhenTheSongEnds()
	{
		using (Game game = new Game())
		{
			string song = game.Run("wait 15", "tap CreditButton", "wait 12", "screen");
			Assert.Contains("scene: Credit", song);
			Assert.Contains("sound: Opening (loop)", song);
			Assert.Contains("animation: TelopPanels TelopIn1", song);
			Assert.Contains("animation: TelopPanels TelopIn2", song);
			Assert.Contains("label TelopLabel: 悩みなんてさ", song);
			Assert.Contains("label TelopLabel2: 閉ざされてゆく", song);

			game.Read(() => { SoundManager.Instance.StopBGM(); return 0; });
			string again = game.Run("wait 0.1");
			Assert.Contains("sound: Opening (loop)", again);
			Assert.Contains("label TelopLabel: 一本釣りだ", game.Run("wait 0.1", "screen"));
		}
	}
}
