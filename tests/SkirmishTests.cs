/*
 * Exercises the skirmish setup screen. Fight! stays refused until both armies hold units. Once the
 * battle starts, the battlefield spawns each unit, the villain and the chosen hero. Withdrawing
 * ends in defeat, and Continue returns to setup with a single WorldStats object. The second test
 * covers card levels moving up with left clicks and down with right clicks, and an army cleared
 * when the resource limit falls below its cost.
 */
using System.Linq;
using Xunit;

public class SkirmishTests
{
	[Fact]
	public void FightNeedsBothArmiesThenBattlefieldDeploysThemAndContinueBringsBackTheSkirmishScreen()
	{
		using Game game = new Game();
		game.Run("frames 800", "click Start New Game", "click Skirmish Mode", "click .: Peasant");
		string shown = game.Run("click Fight!");
		// The scene is still Main Menu after the click, and the grey Fight! button shows the
		// tooltip saying that both armies need units.
		Assert.Contains("-- frame 809, scene Main Menu --", shown);
		Assert.Contains("Button \"Fight!\" [Each army must contain units before entering battle.] (WideGreyButton)", shown);

		shown = game.Run("click .: Scout", "click Clear", "click Time of Day");
		Assert.Contains("Button \"Time of Day: Noon\"", shown);
		// Battle.After finds the TNext button after the No Hero label, which steps the hero choice
		// on; the next line does the same for the villain.
		game.Run("click " + Battle.After(shown, "Label \"No Hero\"", "(TNext)"));
		shown = game.Run("click " + Battle.After(game.Shown, "Label \"No Villain\"", "(TNext)"));
		Assert.Contains("Button \"Valbjorn\"", shown);
		shown = game.Run("click Fight!", "objects");
		Assert.Contains("scene Battlefield", shown);
		Assert.Contains("Peasant(Clone)", shown);
		Assert.Contains("Scout(Clone)", shown);
		Assert.Contains("Villain 1(Clone)", shown);
		Assert.Contains("PubRefBattleWeather1(Clone)", shown);
		Assert.Contains("Button [Valbjorn] (Valbjorn Button)", shown);
		Assert.Equal(1, game.Get("ArmySpawnScript.Hero"));
		Assert.Equal(50, game.Get("WorldStats.AP"));

		// The first round ends after 30 seconds; withdrawing loses the battle, and Continue ends it.
		Assert.Contains("Button \"Withdraw\"", game.Run("click Fight!", "frames 1500"));
		Assert.Contains("Box \"You have been defeated...\"", game.Run("click Withdraw"));
		shown = game.Run("click Continue", "objects");
		Assert.Contains("scene Main Menu", shown);
		Assert.Contains("Button \"Lvl. 1 Peasant\"", shown);
		Assert.Contains("Button \"Fight!\" [Enter battle between current armies.]", shown);
		// Exactly one WorldStats object exists after returning to the menu, so the round trip
		// leaves no second copy.
		Assert.Single(shown.Split('\n'), line => line.Contains(" World (") && line.Contains("WorldStats"));
	}

	[Fact]
	public void ACardLevelsDownWithTheRightButtonAndAnArmyClearedByLowerFundsStartsAgainAtLevelOne()
	{
		using Game game = new Game();
		game.Run("frames 800", "click Start New Game", "click Skirmish Mode", "click .: Peasant", "click Lvl. 1 Peasant", "click Lvl. 2 Peasant");
		// A right click on the level 3 card steps it back down to level 2.
		Assert.Contains("Button \"Lvl. 2 Peasant\"", game.Run("rclick Lvl. 3 Peasant"));
		// Limited resources of 2000, lowered below the army's cost: the army is cleared.
		game.Run("click Lvl. 2 Peasant", "click Unlimited Resources", "hold left shift", "click Decrease", "click Decrease", "release left shift", "click Increase");
		string shown = game.Run("click .: Peasant");
		Assert.Contains("Button \"Lvl. 1 Peasant\"", shown);
		Assert.Contains("Label \"30\"", shown);
	}
}
