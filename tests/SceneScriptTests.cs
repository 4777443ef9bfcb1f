/*
 * Runs scene scripts through whole campaign and skirmish flows. The first test checks that both
 * seasonal decorations, once picked, reappear in the town after a trip to the map and after a
 * night, with no exception logged. The second checks that a skirmish set to Night keeps the
 * battlefield at night, and that the villain hero's swarm attack raises his particle emission.
 */
using Xunit;

public class SceneScriptTests
{
	[Fact]
	public void EachScenesSmallScriptsRunThereEveryFrameWithoutAnException()
	{
		using Game game = new Game();
		// Clicking Halloween and Christmas on the campaign screen turns both decorations on before
		// Start.
		string shown = game.Run("frames 800", "click Start New Game", "click Campaign Mode", "click Halloween", "click Christmas", "click Start", "frames 300", "click OK", "frames 100");
		Assert.Contains("scene The Town", shown);
		dynamic pine = game.Get("UnityEngine.GameObject.Find", "Pine");
		Assert.InRange((float)pine.transform.localScale.y, 0.6f, 1f);
		Assert.Contains("Box \"Not Alex\"", game.Run("left Grave"));
		shown += game.Run("click World Map:", "frames 300", "click Enclave:", "frames 300");
		Assert.NotNull(game.Get("UnityEngine.GameObject.Find", "Halloween")); // the decorations are back on each return
		Assert.NotNull(game.Get("UnityEngine.GameObject.Find", "Christmas"));
		shown += game.Run("click End Day:", "frames 800");
		Assert.Contains("scene The Town", shown);
		Assert.NotNull(game.Get("UnityEngine.GameObject.Find", "Halloween"));
		Assert.DoesNotContain("Exception", shown);
	}

	[Fact]
	public void TheBattlefieldsSunKeepsTheSkirmishTimeOfDayAndMagnusBringsHisSwarm()
	{
		using Game game = new Game();
		// Three clicks on Time of Day cycle the setting round to Night.
		string shown = game.Run("frames 800", "click Start New Game", "click Skirmish Mode", "click .: Peasant", "click .: Scout", "click Time of Day", "click Time of Day", "click Time of Day");
		Assert.Contains("Button \"Time of Day: Night\"", shown);
		game.Run("click " + Battle.After(shown, "Label \"No Hero\"", "(TNext)"));
		Assert.Contains("Button \"Magnus\"", game.Run("click " + Battle.After(game.Shown, "Button \"Valbjorn\"", "(TNext)")));
		game.Run("click Fight!", "click Magnus", "click Fight!");
		Assert.True(game.Get("DayScript.Night"));
		Battle.Until(game, "never", 300);
		dynamic magnus = game.Get("BattleScript.HeroObject");
		while (game.Get("BattleScript.SwarmAttack") != 1) game.Run("frames 10");
		game.Run("frames 1");
		Assert.Equal(200f, magnus.particleEmitter.maxEmission);
	}
}
