/*
 * Covers the title screen. The splash gives way to the menu within 800 frames. A new campaign
 * applies the chosen aggression, generates the world and ends its intro in the town. Settings
 * changed from the options screen and from the town are written to PlayerPrefs.txt and read back
 * by a new Game on the same data folder. Credits, the forum link and the two-step quit are checked
 * as well.
 */
using System.IO;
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
		// Aggression in player prefs is 1 before any campaign has been configured.
		Assert.Equal(1f, game.Get("UnityEngine.PlayerPrefs.GetFloat", "Aggression"));
	}

	[Fact]
	public void NewCampaignSetsTheDifficultyGeneratesTheWorldAndEndsTheIntroInTheTown()
	{
		using Game game = new Game();
		// Setting slider #20 to 2 before Start is what this test then sees as Aggression 5 and a
		// logged tower rate of 5.
		game.Run("frames 800", "click Start New Game", "click Campaign Mode", "click Cheats", "slide #20 2");
		Assert.Contains("scene Cinematic_Intro", game.Run("click Start"));
		Assert.Equal(5, game.Get("WorldStats.Aggression"));
		Assert.Contains("log: 5 Tower Rate.", game.Shown);
		Assert.True(game.Get("WorldStats.Cheats"));
		// The home tile and the enemy capital get their own terrain definitions, 6 and 5, and at
		// least one army belongs to faction 2.
		int home = game.Get("WorldMapClick.theglenspot"), capital = game.Get("WorldMapClick.enemyCapital");
		Assert.Equal(6, game.Get("WorldMapClick.TerrainDef")[home]);
		Assert.Equal(5, game.Get("WorldMapClick.TerrainDef")[capital]);
		Assert.Contains(2, game.Get("WorldMapClick.ArmyFaction"));
		Assert.Equal(200, game.Get("WorldStats.RFood"));
		Assert.Contains("Button \"OK\"", game.Run("frames 300"));
		Assert.Contains("scene The Town", game.Run("click OK"));
	}

	[Fact]
	public void SettingsAppliedFromTheTitleAndInGameAreReadBackOnTheNextStart()
	{
		using Game game = new Game();
		// Slider #8 sets the sound volume; after Apply the prefs file holds Sound=0.2.
		game.Run("frames 800", "click Options", "slide #8 0.2", "click Shadows True", "click Apply", "click Close");
		Assert.Contains("Sound=0.2", File.ReadAllText(Path.Combine(game.Data, "PlayerPrefs.txt")));
		game.Run("click Start New Game", "click Campaign Mode", "click Start", "press space", "frames 5", "click Allows you to change", "click Settings");
		Assert.Contains("scene The Town", game.Run("slide #35 0.3", "click Apply"));
		using Game next = new Game(game.Data);
		Assert.Equal(0.2f, next.Get("WorldStats.son_vol"));
		Assert.Equal(0.3f, next.Get("WorldStats.amb_vol"));
		Assert.False(next.Get("TitleScreenScript.Shadows"));
	}

	[Fact]
	public void CreditsWebLinksAndQuit()
	{
		using Game game = new Game();
		game.Run("frames 800");
		Assert.Contains("Button \"Thanks Folks!\"", game.Run("click Credits"));
		Assert.Contains("Button \"Forums\"", game.Run("click Thanks Folks!"));
		Assert.Contains("log: Opening URL: http://store.turtlegame.example/games/siege-of-turtle-enclave/forum", game.Run("click Forums"));
		// Escape opens a quit confirmation that Ooops dismisses; Quit has to be clicked twice
		// before the player loop records quitting.
		Assert.Contains("Really quit the game?", game.Run("press escape"));
		Assert.DoesNotContain("Really quit the game?", game.Run("click Ooops"));
		Assert.False(game.Get("UnityEngine.PlayerLoop.quit"));
		game.Run("click Quit", "click Quit");
		Assert.True(game.Get("UnityEngine.PlayerLoop.quit"));
	}
}
