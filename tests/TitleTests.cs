using Xunit;

public class TitleTests
{
	[Fact]
	public void SplashGivesWayToTheTitleMenuAndStartNewGameOffersTheModes()
	{
		using Game game = new Game();
		Assert.DoesNotContain("Start New Game", game.Shown);
		Assert.Contains("Button \"Start New Game\"", game.Run("frames 800"));
		string modes = game.Run("click Start New Game");
		Assert.Contains("Button \"Campaign Mode\"", modes);
		Assert.Contains("Button \"Skirmish Mode\"", modes);
		Assert.Equal(1f, game.Get("UnityEngine.PlayerPrefs.GetFloat", "Aggression"));
	}
}
