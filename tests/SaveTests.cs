/*
 * Exercises PlayerSave directly in the test's own domain, pointing it at a fresh folder through
 * the same environment variable Game sets.
 */
using System;
using System.IO;
using Xunit;

public class SaveTests
{
	[Fact]
	public void SetStringThenGetIntGivesTheValueBackThroughPlayerPrefs()
	{
		string folder = Path.Combine(Path.GetTempPath(), "dura-save-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);

		PlayerSave.SetString("life", "7");
		PlayerSave.Save();

		Assert.Equal(7, PlayerSave.GetInt("life"));
		PlayerSave.SetString("name", "wig");
		Assert.Equal("wig", PlayerSave.GetString("name"));
		string saved = File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt"));
		// The key name does not appear as plain text in the saved file.
		Assert.DoesNotContain("life", saved);
	}
}
