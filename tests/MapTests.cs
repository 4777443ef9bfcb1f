/*
 * Checks the campaign's world map through the player's commands: army moves, fights started from
 * the map, army and ration management, healing, tile work, grand spells and cheat keys.
 * Map.Campaign starts each game and clicks any options before "Start". Tile turns a tile number
 * into the "#N" that "objects" prints for it, so a test clicks a tile by the same number it uses
 * to index WorldMapClick's arrays. Arrays from Map.Ints and Map.Table are the game's own statics,
 * so tests keep them and read later changes, and writes into them set up state before the map
 * opens.
 */
using System;
using System.Linq;
using Xunit;

// A campaign from the player's start, and the ways a person points at the map: tile N stands at (x, 0, y), N = 10 (x - 1) + y,
// and is picked by its number in the 'objects' listing; a control by its number among those of the same text.
static class Map
{
	public static Game Campaign(params string[] options)
	{
		Game game = new Game();
		// Options go between "Campaign Mode" and "Start", e.g. Campaign("click Advanced Start")
		// clicks it there. The space press and 50 frames follow.
		game.Run(new[] { "frames 800", "click Start New Game", "click Campaign Mode" }.Concat(options).Concat(new[] { "click Start", "press space", "frames 50" }).ToArray());
		return game;
	}

	public static string ToMap(Game game) { return game.Run("click World Map:", "frames 150"); }

	public static string Tile(Game game, int n)
	{
		// Tile 24 gives x = 23 / 10 + 1 = 3 and y = 23 % 10 + 1 = 4, so the text sought is "(3.0,
		// 0.0, 4.0) [MapTileScript". Tile 100 gives (10.0, 0.0, 10.0).
		string at = "(" + ((n - 1) / 10 + 1) + ".0, 0.0, " + ((n - 1) % 10 + 1) + ".0) [MapTileScript";
		// The "#N" is the first word of the first matching line; First throws if no tile stands
		// there.
		return game.Run("objects").Split('\n').First(l => l.Contains(at)).Split(' ')[0];
	}

	// The number of the k-th control with that text in the last listing shown.
	public static string Nth(string shown, string text, int k)
	{
		// Only the last frame's listing counts. Without a "-- frame" marker LastIndexOf gives -1
		// and Substring throws.
		string last = shown.Substring(shown.LastIndexOf("-- frame"));
		// The text must follow a space inside quotes, so "Lvl 3   Peasant" matches that exact
		// label; k counts from 0.
		return last.Split('\n').Where(l => l.Contains(" \"" + text + "\"")).ElementAt(k).Split(' ')[0];
	}

	public static string Night(Game game) { return game.Run("click End Day:", "frames 800"); }

	// What a Sorcerer's Tower built in the town leaves (a Town job): building 10 standing finished in the first slot.
	public static void SorcerersTower(Game game)
	{
		// These writes go into the game's own arrays before the map reads them.
		game.Get("WorldStats.StructureStat")[1] = 10;
		game.Get("WorldStats.StructureProgress")[1] = 0;
	}

	// Seed 1: the owls' Horde 20 stands on the tile beside the Enclave, glen + 10.
	public static string OntoTheOwls(Game game)
	{
		// Selects the home tile, then right-clicks the tile ten numbers on, where the owls stand,
		// and returns that click's output.
		ToMap(game);
		game.Run("left " + Tile(game, Glen(game)), "frames 20");
		return game.Run("right " + Tile(game, Glen(game) + 10), "frames 20");
	}

	public static int Glen(Game game) { return game.Get("WorldMapClick.theglenspot"); }
	/// <summary>
	/// Get returns the game's arrays themselves, so a test sees later changes through them.
	/// </summary>
	public static int[] Ints(Game game, string name) { return game.Get("WorldMapClick." + name); }
	public static int[,] Table(Game game, string name) { return game.Get("WorldMapClick." + name); }
}

public class MapTests
{
	[Fact]
	public void HomeTileShowsItsArmyAndTheArmyMovesOnlyWithinRange()
	{
		using Game game = Map.Campaign();
		Map.ToMap(game);
		int glen = Map.Glen(game);
		string shown = game.Run("left " + Map.Tile(game, glen), "frames 20");
		Assert.Contains("Button \"Valbjorn\"", shown);
		Assert.Contains("Button \"Lvl 3   Peasant\"", shown);
		// Selecting the home tile sets selectedtile and a_sel 1 and lists Valbjorn and his
		// Peasant.
		Assert.Equal(glen, game.Get("WorldMapClick.selectedtile"));
		Assert.Equal(1, game.Get("WorldMapClick.a_sel"));

		// A tile thirty numbers away is too far, so the army stays put.
		Assert.Contains("\"Your troops cannot move that far...\"", game.Run("right " + Map.Tile(game, glen + 30)));
		Assert.Equal(glen, Map.Ints(game, "ArmyPos")[1]);

		game.Run("right " + Map.Tile(game, glen + 1));
		Assert.Equal(glen + 1, Map.Ints(game, "ArmyPos")[1]);
		Assert.Equal(glen + 1, game.Get("WorldMapClick.selectedtile"));
		// A move of one tile is allowed; the selection follows the army, and the tile gets
		// Purifying 2.
		Assert.Equal(2, Map.Ints(game, "Purifying")[glen + 1]);
	}

	[Fact]
	public void FightArmiesZoomsInAndLoadsBattlefieldWithBothArmies()
	{
		using Game game = Map.Campaign();
		string shown = Map.OntoTheOwls(game);
		Assert.Contains("Button \"Horde 20\"", shown);
		Assert.Contains("[Automatically resolve combat between selected armies.] (AutoFight)", shown);

		shown = game.Run("click Enter battle with selected armies.", "press space", "frames 200");
		Assert.Contains("scene Battlefield", shown);
		// EngagedArmy1 and EngagedArmy2 name the two fighting armies, 1 and 20, and the
		// battleground is their tile.
		Assert.Equal(1, game.Get("WorldMapClick.EngagedArmy1"));
		Assert.Equal(20, game.Get("WorldMapClick.EngagedArmy2"));
		Assert.Equal(Map.Glen(game) + 10, game.Get("BattleScript.Battleground"));
		// Each side's first unit in ArmyList becomes the first entry of BattleScript.Army1 or
		// Army2.
		Assert.Equal(Map.Table(game, "ArmyList")[1, 1], game.Get("BattleScript.Army1")[1]);
		Assert.Equal(Map.Table(game, "ArmyList")[20, 1], game.Get("BattleScript.Army2")[1]);
	}

	[Fact]
	public void AutoFightResolvesAtOnceWithItsResult()
	{
		using Game game = Map.Campaign();
		Map.OntoTheOwls(game);
		string shown = game.Run("click Automatically resolve");
		Assert.Contains("scene World_Map", shown);
		Assert.Contains("log: Owls win Round #1.", shown); // the owls dealt the most
		Assert.Contains("log: Owls win!", shown);
		Assert.Contains("Box \"Your forces have been defeated!\"", shown);
		Assert.True(game.Get("WorldMapClick.AutoDefeat"));
		// After the defeat, every one of army 1's twelve slots is empty.
		Assert.DoesNotContain(Enumerable.Range(1, 12), i => Map.Table(game, "ArmyList")[1, i] != 0);
		game.Run("click Alas!");
		Assert.False(game.Get("WorldMapClick.AutoDefeat"));
	}

	[Fact]
	public void AutoFightIsRefusedAtTheCapital()
	{
		using Game game = Map.Campaign();
		int capital = game.Get("WorldMapClick.enemyCapital");
		Map.Ints(game, "ArmyPos")[1] = capital; // Valbjorn's warband has marched to the owls' capital
		Map.ToMap(game);
		string shown = game.Run("left " + Map.Tile(game, capital), "frames 20");
		Assert.Contains("[Seriously? You want to take the easy way out of the Boss fight?] (AutoFightGrey)", shown);
		Assert.Contains("\"Not a chance. You have to fight this battle...\"", game.Run("click Seriously?"));
		// The refusal keeps the scene on World_Map.
		Assert.Equal("World_Map", game.Get("UnityEngine.PlayerLoop.scene"));
	}

	[Fact]
	public void ArmiesSplitSwapUnitsDefendDisbandAndTakeRations()
	{
		using Game game = Map.Campaign();
		game.Get("WorldStats.StructureStat")[20] = 18; // a Tomato grown in the Granary's first plot
		Map.ToMap(game);
		int glen = Map.Glen(game);
		// army is fetched once and read after each click, since it is the live table.
		int[,] army = Map.Table(game, "ArmyList");
		game.Run("left " + Map.Tile(game, glen), "frames 20", "click Lvl 3   Peasant");
		string shown = game.Run("click +Split", "frames 20");
		Assert.Contains("Button \"Warband 33\"", shown);
		// +Split moves unit 1 into the new Warband 33 and empties army 1's first slot.
		Assert.Equal(1, army[33, 1]);
		Assert.Equal(0, army[1, 1]);

		shown = game.Run("click Warband 33", "hold left shift", "click Valbjorn", "release left shift", "frames 20");
		// With both armies selected, Nth picks the first and then, with shift held, the second
		// "Lvl 3   Peasant" control, one from each army.
		shown = game.Run("click " + Map.Nth(shown, "Lvl 3   Peasant", 0), "hold left shift");
		game.Run("click " + Map.Nth(shown, "Lvl 3   Peasant", 1), "release left shift");
		game.Run("click Exchange selected units between selected armies.");
		Assert.Equal(2, army[33, 1]);
		// After the exchange, army 33's first slot holds unit 2 and unit 1 sits somewhere in army
		// 1.
		Assert.Contains(1, Enumerable.Range(1, 12).Select(i => army[1, i]));

		game.Run("click Valbjorn", "frames 20", "click This button will designate");
		// Designating the army as defender writes its number into TileDefender for the home tile.
		Assert.Equal(1, Map.Ints(game, "TileDefender")[glen]);

		shown = game.Run("click Rations", "frames 20");
		Assert.Contains("Button \"Tomato\"", shown);
		game.Run("click Tomato");
		// The Tomato is assigned to army 1, written to RList[0].
		Assert.Equal(1, Map.Ints(game, "RList")[0]);

		game.Run("click Lvl 3   Peasant", "click -Disband");
		// Disbanding the Peasant leaves four of twelve slots filled.
		Assert.Equal(4, Enumerable.Range(1, 12).Count(i => army[1, i] != 0));
	}

	[Fact]
	public void ARationOnItsWayToAnotherArmyCannotBeReassigned()
	{
		using Game game = Map.Campaign();
		game.Get("WorldStats.StructureStat")[20] = 18; // a Tomato grown in the Granary's first plot
		Map.ToMap(game);
		int glen = Map.Glen(game);
		game.Run("left " + Map.Tile(game, glen), "frames 20", "click Lvl 3   Peasant", "click +Split", "frames 20");
		game.Run("click Warband 33", "right " + Map.Tile(game, glen + 1), "frames 20", "click Rations", "frames 20", "click Tomato");
		// A ration sent to an army on another tile gets a travel time in RTime[0], here 2.
		Assert.Equal(2, Map.Ints(game, "RTime")[0]);

		game.Run("left " + Map.Tile(game, glen + 1), "left " + Map.Tile(game, glen), "frames 20", "click Rations", "frames 20");
		Assert.Contains("\"That ration cannot be re-assigned until it arrives at it's destination...\"", game.Run("click Tomato"));
		// Reassigning it before it arrives is refused, and RList[0] stays 33.
		Assert.Equal(33, Map.Ints(game, "RList")[0]);
	}

	[Fact]
	public void HealingTakesItsCostAndOnlyWhereTheArmyCanRest()
	{
		using Game game = Map.Campaign();
		int[,] units = Map.Table(game, "UnitList");
		// u_hp and u_mhp are column numbers read from the game and used to index UnitList.
		int hp = game.Get("WorldMapClick.u_hp"), mhp = game.Get("WorldMapClick.u_mhp");
		units[1, hp] = 45; // wounded, as a fight would leave it
		units[2, hp] = 45;
		Map.ToMap(game);
		int glen = Map.Glen(game);
		string shown = game.Run("left " + Map.Tile(game, glen), "frames 20");
		Assert.Contains("Button \"Heal All\" [Heals all units in all selected armies and deducts resources for healing them.\\n \\n Total Cost:\\nFood: ", shown);
		int food = game.Get("WorldStats.RFood");
		shown = game.Run("click " + Map.Nth(shown, "Lvl 3   Peasant", 0), "click Heal Selected");
		Assert.Equal(units[1, mhp], units[1, hp]);
		Assert.Equal(45, units[2, hp]);
		// Healing the selected unit brings unit 1 to its maximum while unit 2 stays at 45, and
		// costs food.
		Assert.True(game.Get("WorldStats.RFood") < food);

		game.Run("right " + Map.Tile(game, glen + 1), "frames 20");
		shown = game.Run("click Heal All");
		Assert.Contains("\"To replenish Unit HP the Army must be stationed within the Enclave, a friendly Citadel, or a tile containing a Road.\"", shown);
		// On glen + 1, with no road or citadel, healing is refused and HP stays 45.
		Assert.Equal(45, units[2, hp]);
	}

	[Fact]
	public void TilesAreHarvestedAndBuiltOnAndToEnclaveGoesHome()
	{
		using Game game = Map.Campaign("click Advanced Start", "click Resources");
		game.Get("WorldStats.MyTechs")[2].isResearched = true; // roads researched in the Library
		Map.SorcerersTower(game);
		Map.ToMap(game);
		int glen = Map.Glen(game);
		// AP is traced from 240: lumber costs 10 (230), the road 60 (170), the first building step
		// 10 (160) and the beacon 100 (60).
		Assert.Equal(240, game.Get("WorldStats.AP"));

		game.Run("left " + Map.Tile(game, glen - 1), "frames 20", "click Lumber");
		Assert.Equal(2, Map.Ints(game, "TileHarvested")[glen - 1]);
		Assert.Equal(230, game.Get("WorldStats.AP"));
		// Harvesting lumber marks the tile 2 and sets IncLumber to 100.
		Assert.Equal(100, game.Get("WorldStats.IncLumber"));

		game.Run("left " + Map.Tile(game, glen + 1), "frames 20", "hold left shift", "click Food", "release left shift");
		// Shift toggles AutoHarvest instead of harvesting at once.
		Assert.Equal(1, Map.Ints(game, "AutoHarvest")[glen + 1]);
		game.Run("hold left shift", "click Food", "release left shift"); // off again, though harvested today
		Assert.Equal(0, Map.Ints(game, "AutoHarvest")[glen + 1]);
		game.Run("click Road");
		Assert.True(game.Get("WorldMapClick.RoadBuilt")[glen + 1]);
		// The road, allowed by the researched tech, leaves 400 stone.
		Assert.Equal(400, game.Get("WorldStats.RStone"));
		Assert.Equal(170, game.Get("WorldStats.AP"));

		int far = glen + 2;
		string shown = game.Run("left " + Map.Tile(game, far), "frames 20", "click Citadel");
		// A new citadel starts at -50 and takes stone from 400 to 200. Its "300 Hours." button
		// then shows 290.
		Assert.Equal(-50, Map.Ints(game, "CitadelStat")[far]);
		Assert.Equal(200, game.Get("WorldStats.RStone"));
		Assert.Equal(300, game.Get("WorldStats.RLumber"));
		Assert.Contains("Button \"290 Hours.\" [Continue Building]", game.Run("click 300 Hours."));
		Assert.Equal(160, game.Get("WorldStats.AP"));

		game.Run("click Beacon");
		// The beacon sets BeaconStat 1 and leaves RMagic at 100.
		Assert.Equal(1, Map.Ints(game, "BeaconStat")[far]);
		Assert.Equal(100, game.Get("WorldStats.RMagic"));
		Assert.Equal(60, game.Get("WorldStats.AP"));

		game.Run("left " + Map.Tile(game, glen), "frames 20", "click To Enclave");
		// To Enclave loads The Town within 120 frames.
		Assert.Contains("scene The Town", game.Run("frames 120"));
	}

	[Fact]
	public void AnArmyPurifiesAnOwlTileOverTwoNightsAndTheGoodieHutGivesItsHero()
	{
		using Game game = Map.Campaign("click Advanced Start");
		Map.ToMap(game);
		int[] purifying = Map.Ints(game, "Purifying"), terrain = Map.Ints(game, "TerrainStat");
		// With Advanced Start, army 2 stands on tile 33 and goodie hut 6 on tile 44, ten numbers
		// on from 34.
		Assert.Equal(33, Map.Ints(game, "ArmyPos")[2]);
		Assert.Equal(6, Map.Ints(game, "GoodieHut")[44]); // Ulfvaldr's hut, two steps away
		game.Run("left " + Map.Tile(game, 33), "frames 20", "right " + Map.Tile(game, 34));
		Assert.Equal(2, purifying[34]);
		Map.Night(game);
		// Moving onto the owl tile starts Purifying at 2; after the first night it is 1.
		Assert.Equal(1, purifying[34]);

		Map.ToMap(game);
		game.Run("left " + Map.Tile(game, 34), "frames 20", "right " + Map.Tile(game, 44));
		Assert.Equal(44, Map.Ints(game, "ArmyPos")[2]);
		Map.Night(game);
		Assert.Equal(2, terrain[34]);
		// After the second night tile 34's TerrainStat is 2, and tile 44, where the army now
		// stands, is still 1.
		Assert.Equal(1, terrain[44]);

		Map.ToMap(game);
		Map.Night(game);
		Assert.Equal(2, terrain[44]);
		Assert.True(game.Get("WorldMapClick.HasGoodie")[6]);
		// A third night turns tile 44 and finds the hut, setting HasGoodie[6] and the Ulfvaldr
		// flag.
		Assert.True(game.Get("WorldStats.UlfvaldrStat") >= 1);
	}

	[Fact]
	public void GrandSpellIsCastOnATileInRangeRefusedOutOfRangeAndCancelledByTheLeftButton()
	{
		using Game game = Map.Campaign();
		Map.SorcerersTower(game);
		game.Set("WorldStats.Mana", 100);             // channelled there
		Map.ToMap(game);
		int glen = Map.Glen(game), near = glen + 10;
		Assert.Equal(1, game.Get("WorldStats.SorcererLevel"));

		game.Run("click Opens up spell book", "frames 40");
		Assert.Contains("\"Cast with right mouse button\"", game.Run("click Purge"));
		Assert.Contains("\"There are no nearby Towers with enough power to cast that spell.\"", game.Run("right " + Map.Tile(game, 100)));
		// Out of range, the cast is refused: Mana and tile 100 stay unchanged.
		Assert.Equal(100, game.Get("WorldStats.Mana"));
		Assert.Equal(1, Map.Ints(game, "TerrainStat")[100]);

		game.Run("click Opens up spell book", "frames 40", "click Purge", "left " + Map.Tile(game, near));
		// A left click while Purge is chosen cancels it.
		Assert.Equal(0, game.Get("WorldMapClick.SpellSelected"));

		game.Run("click Opens up spell book", "frames 40", "click Purge", "right " + Map.Tile(game, near));
		Assert.Equal(2, Map.Ints(game, "TerrainStat")[near]);
		// In range, Purge turns the tile and spends 80 of the 100 Mana.
		Assert.Equal(20, game.Get("WorldStats.Mana"));
	}

	[Fact]
	public void CheatKeysOnATileConvertItBuildARoadRaiseOwlsLayASiegeScoutItAndSetTheVillainThere()
	{
		using Game game = Map.Campaign("click Cheats");
		Map.ToMap(game);
		int tile = Map.Glen(game) + 11;
		Assert.Equal(1, Map.Ints(game, "TerrainStat")[tile]);

		// The cheat keys act on the tile last pointed at.
		game.Run("point " + Map.Tile(game, tile), "press return");
		Assert.Equal(2, Map.Ints(game, "TerrainStat")[tile]);
		Assert.Equal(1, game.Get("WorldMapClick.TurtleTiles"));
		// Tile glen + 11 stands at (3, 4), so the home tile is 13 on this seed.
		Assert.Contains("GrassTile(Clone) (3.0, 0.0, 4.0) [MapTileScript]", game.Run("objects"));

		game.Run("point " + Map.Tile(game, tile), "press r");
		Assert.True(game.Get("WorldMapClick.RoadBuilt")[tile]);

		// With no new point, "i" held with 3 acts on the same tile, setting presence 5 and
		// strength 6.
		game.Run("hold i", "press 3", "release i");
		Assert.Equal(5, Map.Ints(game, "TerrainPresence")[tile]);
		Assert.Equal(6, Map.Ints(game, "TerrainStrength")[tile]);
		// Its owls, but the support unit, are shared out of 2 to 3.5 for each point of presence, not counted twice.
		int[] garrison = game.Get("WorldMapClick.TroopTile")[tile].garrison, melee = Map.Ints(game, "MeleeUnits"), ranged = Map.Ints(game, "RangedUnits");
		Assert.InRange(melee.Concat(ranged).Distinct().Sum(u => garrison[u]), 8, 17);

		game.Run("press z");
		// "z" lays a siege, setting Sieged to 3.
		Assert.Equal(3, Map.Ints(game, "Sieged")[tile]);

		game.Run("point " + Map.Tile(game, 100), "press x");
		Assert.Contains("Label \"Craggy Peak\"", game.Run("left " + Map.Tile(game, 100), "frames 20"));
		// "x" on tile 100 makes it Craggy Peak, and "v" then sets villain 1's Tower there without
		// an exception.
		Assert.DoesNotContain("Exception", game.Run("press v"));
		Assert.Equal(100, game.Get("WorldMapClick.Villain")[1].Tower);
	}
}
