/*
 * Replays the README's first text block as program input from scene 0 and checks that it ends on
 * the win screen with one diamond.
 */
using System.IO;
using System.Linq;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheReadmeInputReachesTheWinScreenWithOneDiamond()
	{
		string readme = File.ReadAllText(Path.Combine(Root(), "README.md"));
		string input = readme.Split("```text")[1].Split("```")[0];
		Play.Start(0);
		foreach (string line in input.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
			Program.Run(line);
		Assert.True(Scenes.Win.ActiveWinScreen);
		Assert.Equal(1, Scenes.Game.Dimonds);
		Assert.Contains("up: win screen", Program.Status());
	}

	static string Root()
	{
		// Walks up from the working directory to the first folder that holds README.md.
		string dir = Directory.GetCurrentDirectory();
		while (!File.Exists(Path.Combine(dir, "README.md")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}
}
