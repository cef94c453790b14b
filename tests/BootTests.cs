/*
 * Boots the game from its logo to the title and checks the counts and values read from the data
 * tables, also under a culture whose decimal separator is a comma.
 */
using System.Globalization;
using System.Threading;
using Xunit;

public class BootTests
{
	[Fact]
	public void TheLogoReadsTheTablesThenTheTitleEnablesItsButtons()
	{
		using (Game game = new Game())
		{
			string logo = game.Run("wait 5");
			Assert.DoesNotContain("scene: Start_adtest", logo);

			string title = game.Run("wait 10", "screen");
			Assert.Contains("scene: Start_adtest", title);
			Assert.Contains("sound: Opening", title);
			Assert.Contains("button StartButton: enabled", title);
			Assert.Equal(143, game.Read(() => GlobalData.duraData.Count));
			Assert.Equal(14, game.Read(() => GlobalData.charaData.Count));
			Assert.Equal(32, game.Read(() => GlobalData.locationAppearanceData.Count));
			Assert.Equal(100, game.Read(() => GlobalData.duraData[0].rewardPattenData.rewardData1.num));
		}
	}

	[Fact]
	public void TheTablesReadTheSameWhereACommaIsTheDecimalSeparator()
	{
		using (Game game = new Game())
		{
			// SetCulture runs through Read and gives back the culture it replaced, which the
			// finally block puts back even when an assertion fails.
			string culture = game.Read(() => SetCulture("de-DE"));
			try
			{
				game.Run("wait 15");
				// The table value 12.5 must parse the same under de-DE, where a comma separates
				// decimals.
				Assert.Equal(12.5f, game.Read(() => GlobalData.charaData[3].proba1));
			}
			finally
			{
				game.Read(culture, SetCulture);
			}
		}
	}

	/// <summary>Sets the thread's culture and gives the name of the one it had.</summary>
	static string SetCulture(string name)
	{
		string old = Thread.CurrentThread.CurrentCulture.Name;
		Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
		return old;
	}
}
