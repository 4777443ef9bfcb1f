/*
 * Checks that saving writes a slot file, and that loading it restores the state captured by State.
 * Loading works both from the town's load icon and from the title menu of a new Game on the same
 * data folder. It also checks that loading a slot with no file logs the FileNotFoundException
 * while the title menu stays usable. The arrays are cloned so that later play cannot change a
 * snapshot before it is compared.
 */
using System.IO;
using Xunit;

public class SaveTests
{
	// What a saved game holds of the player's state: stocks, the slots' buildings, the units, the armies and the owls' barracks.
	static object[] State(Game game)
	{
		// Assert.Equal compares these nested arrays item by item, so two snapshots match only when
		// every stock, slot, unit and army entry is equal.
		return new object[] {
			game.Get("WorldStats.RFood"), game.Get("WorldStats.RLumber"), game.Get("WorldStats.RStone"), game.Get("WorldStats.AP"),
			((int[])game.Get("WorldStats.StructureStat")).Clone(), ((int[])game.Get("WorldStats.StructureProgress")).Clone(),
			((int[,])game.Get("WorldMapClick.UnitList")).Clone(), ((int[,])game.Get("WorldMapClick.ArmyList")).Clone(),
			((int[])game.Get("WorldMapClick.ArmyPos")).Clone(), game.Get("WorldMapClick.theglenspot"),
			((int[])game.Get("WorldMapClick.BarracksLoc")).Clone(), ((int[])game.Get("WorldMapClick.BarracksStat")).Clone() };
	}

	[Fact]
	public void ASavedGameComesBackFromTheTownsLoadIconAndInAFreshRunFromTheTitle()
	{
		using Game game = TownTests.Campaign();
		// Builds a Longhouse in slot 1 and recruits a Peasant, so the saved state differs from a
		// bare start.
		game.Run("click TClose", "left Slot 1", "click ~Longhouse", "click Continue", "left Keep", "click Peasant");
		object[] saved = State(game);
		Assert.Contains("Box \"Saving\"", game.Run("click Save:"));
		Assert.Contains("log: Save Ok", game.Run("click Slot 1"));
		Assert.True(File.Exists(Path.Combine(game.Data, "SaveSlot1.xml")));

		// Changes the state after saving, with a Barracks in slot 2 and one more Peasant, so the
		// equality after loading shows that the load replaced it.
		game.Run("left Slot 2", "click ~Barracks", "left Keep", "click Peasant");
		Assert.NotEqual(saved, State(game));
		Assert.Contains("Box \"Loading\"", game.Run("click Load:"));
		game.Run("click Slot 1", "frames 2");
		Assert.Contains("scene The Town", game.Shown);
		Assert.Equal(saved, State(game));

		using Game fresh = new Game(game.Data);
		fresh.Run("frames 800", "click Load Game", "click Load Slot 1", "frames 2");
		Assert.Contains("scene The Town", fresh.Shown);
		Assert.Equal(saved, State(fresh));
		// The Longhouse started before saving still needs 90 hours after loading, so build
		// progress comes back as well.
		Assert.Contains("requires 90 more hours", fresh.Run("left Slot 1"));
	}

	[Fact]
	public void LoadingAnEmptySlotFailsOnTheMissingFileAndTheTitleGoesOn()
	{
		using Game game = new Game();
		game.Run("frames 800", "click Load Game");
		Assert.Contains("log: System.IO.FileNotFoundException", game.Run("click Load Slot 2"));
		Assert.Contains("scene Main Menu", game.Shown);
		Assert.Contains("Button \"Load Slot 2\"", game.Shown);
		Assert.Contains("Button \"Campaign Mode\"", game.Run("click Back", "click Start New Game"));
	}
}
