/*
 * Drives the town screen of a fresh campaign. It covers building, upgrading and demolishing in
 * slots, planting crops, recruiting at the keep, hero points, trade, research, agriculture, the
 * sorcerer's mana panel, the tutorial and notes, the map icon and the cheat counters. Campaign
 * puts each test in the town and is shared with the save tests; Nth finds a button by style in the
 * last printed frame, and UnitsAt counts units on a tile. Most tests click TClose first because
 * the tutorial opens on the first visit. Holding shift or ctrl during a click changes how much it
 * does, which the assertions measure.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class TownTests
{
	// A new campaign from the title, through the intro, into The Town; options are toggles of the options screen.
	internal static Game Campaign(params string[] options)
	{
		// Each option becomes a click between Campaign Mode and Start, so toggles are set before
		// the world is generated; pressing space leaves the intro, and 50 frames let the town come
		// up.
		Game game = new Game();
		game.Run(new[] { "frames 800", "click Start New Game", "click Campaign Mode" }.Concat(options.Select(o => "click " + o))
			.Concat(new[] { "click Start", "press space", "frames 50" }).ToArray());
		// Fails at once if the campaign did not reach the town, so every caller starts from the
		// same screen.
		Assert.Contains("scene The Town", game.Shown);
		return game;
	}

	// "click #N" for the n-th (from 0) button of that style in what the player printed last.
	static string Nth(Game game, string style, int n)
	{
		// Searches only from the last "-- frame" header, so buttons from earlier frames are
		// ignored. Each match must be a whole line such as "#12 Button (Crop_Highlight)", which
		// gives "#12" to click. An n past the last match throws.
		return "click " + Regex.Matches(game.Shown.Substring(game.Shown.LastIndexOf("-- frame")), @"^(#\d+) Button \(" + style + @"\)$", RegexOptions.Multiline)[n].Groups[1].Value;
	}

	static int UnitsAt(Game game, int tile)
	{
		// The column indexes for tile and class are read from the game rather than fixed in the
		// test.
		int[,] units = game.Get("WorldMapClick.UnitList");
		int uTile = game.Get("WorldMapClick.u_tile"), uClass = game.Get("WorldMapClick.u_class");
		// Row 0 is skipped; a row counts only when its class column is non-zero and its tile
		// column equals the tile.
		return Enumerable.Range(1, units.GetLength(0) - 1).Count(u => units[u, uClass] != 0 && units[u, uTile] == tile);
	}

	[Fact]
	public void AnEmptySlotTakesABuildingThatContinueRaisesAndDemolishRefundsHalf()
	{
		using Game game = Campaign();
		game.Run("click TClose", "left Slot 30"); // a tower slot offers tier 1 only, as the building slots do
		Assert.Contains("[~Guard Tower~", game.Shown);
		Assert.DoesNotContain("~Upgrade~", game.Shown);
		game.Run("left Slot 1");
		Assert.Contains("[~Longhouse~\\n Costs:\\n 150 Lumber\\n 100 Hours] (Blue_Highlight)", game.Shown);
		// The Siegeworks is refused for lack of stone, and lumber and slot progress stay at 500
		// and -1.
		Assert.Contains("Box \"Need 300 Stone. \"", game.Run("click ~Siegeworks"));
		Assert.Equal(500, game.Get("WorldStats.RLumber"));
		Assert.Equal(-1, game.Get("WorldStats.StructureProgress")[1]);

		// Placing the Longhouse takes 150 lumber (500 to 350), and the slot reports 100 hours
		// needed with progress 10; each Continue then works down the hours still needed.
		Assert.Contains("requires 100 more hours of work", game.Run("click ~Longhouse"));
		Assert.Equal(350, game.Get("WorldStats.RLumber"));
		Assert.Equal(1, game.Get("WorldStats.StructureStat")[1]);
		Assert.Equal(10, game.Get("WorldStats.StructureProgress")[1]);
		Assert.Contains("requires 90 more hours", game.Run("click Continue"));
		// With shift held, two Continue clicks finish the rest. AP falls from 120 to 20 for the
		// 100 hours, and housing rises by 5 to 25.
		game.Run("hold left shift", "click Continue", "click Continue", "release left shift");
		Assert.Contains("Label \"Provides housing for 5 more Turtles.\"", game.Shown);
		Assert.Equal(0, game.Get("WorldStats.StructureProgress")[1]);
		Assert.Equal(20, game.Get("WorldStats.AP"));
		Assert.Equal(25, game.Get("WorldStats.MaxHousing"));
		Assert.Equal(1, game.Get("WorldStats.BuildingCount"));

		// Demolishing refunds half the 150 lumber (350 + 75 = 425) and takes housing back to 20.
		game.Run("click Demolish", "click Do It");
		Assert.Equal(425, game.Get("WorldStats.RLumber"));
		Assert.Equal(0, game.Get("WorldStats.StructureStat")[1]);
		Assert.Equal(20, game.Get("WorldStats.MaxHousing"));
		Assert.Equal(0, game.Get("WorldStats.AP"));
	}

	[Fact]
	public void ACropSlotTakesOnlyTheCropsWhoseSeedIsKnown()
	{
		using Game game = Campaign();
		Assert.Equal(200, game.Get("WorldStats.IncFood"));
		// Uprooting slot 21's crop lowers daily food income by 20, from 200 to 180.
		game.Run("click TClose", "left Slot 21", "click Uproot", "click Do It");
		Assert.Equal(180, game.Get("WorldStats.IncFood"));
		Assert.Contains("Button [? ? ?] (Crop_Highlight)", game.Shown);
		// The unknown seed is refused, while the known 20-food crop is planted and matures in 3
		// days.
		Assert.Contains("This crop must be cultivated at an Alchemist's Lab", game.Run("click ? ? ?"));
		Assert.Equal(0, game.Get("WorldStats.StructureStat")[21]);
		Assert.Contains("will be fully matured in 3 Days", game.Run("click Provides 20 Food each day."));
		Assert.Equal(17, game.Get("WorldStats.StructureStat")[21]);
		Assert.Equal(3, game.Get("WorldStats.StructureProgress")[21]);
	}

	[Fact]
	public void AStandingBuildingUpgradesOnceTheKeepIsStoneborne()
	{
		using Game game = Campaign("Cheats");
		// Ctrl-clicking each counter with cheats on tops up lumber, stone, iron and hours, so six
		// Longhouses can be finished in turn.
		game.Run("click TClose", "hold left ctrl", "click Current Lumber", "click Current Stone", "click Current Iron", "click Hours of work", "release left ctrl");
		for (int slot = 1; slot <= 6; slot++)
			game.Run("left Slot " + slot, "click ~Longhouse", "hold left ctrl", "click Continue", "release left ctrl");
		Assert.Equal(6, game.Get("WorldStats.BuildingCount"));
		game.Run("left Slot 1");
		// The slot upgrade is refused until the keep is Stoneborne, and no upgrade time is
		// started.
		Assert.Contains("Requires Stoneborne Keep", game.Run("click Cost:"));
		Assert.Equal(0, game.Get("WorldStats.UpgradeTime")[1]);

		// 6 finished buildings are enough, counted again after a trip to the map
		game.Run("click World Map:", "frames 120", "click Enclave:", "frames 120", "left Keep", "click DarkBlue_Highlight");
		// KeepUpgrade at 300 shows that the keep upgrade has begun; ctrl-clicking Spend 10 Hours
		// completes it and brings the keep to level 2.
		Assert.Equal(300, game.Get("KeepScript.KeepUpgrade"));
		game.Run("hold left ctrl", "click Spend 10 Hours", "release left ctrl");
		Assert.Equal(2, game.Get("WorldStats.KeepLevel"));

		int stone = game.Get("WorldStats.RStone");
		// With the keep at level 2 the slot upgrade takes 200 stone and 100 hours; finishing it
		// makes slot 1 a Stoneborne Longhouse with StructureStat 20.
		game.Run("left Slot 1", "click Cost:");
		Assert.Equal(stone - 200, game.Get("WorldStats.RStone"));
		Assert.Contains("Button \"100 Hours Remain\"", game.Shown);
		Assert.Contains("Label \"Stoneborne Longhouse\"", game.Run("hold left ctrl", "click 100 Hours Remain", "release left ctrl"));
		Assert.Equal(20, game.Get("WorldStats.StructureStat")[1]);
	}

	[Fact]
	public void TheKeepRecruitsIntoTheHomeGarrisonAndHeroesSpendTheirPoints()
	{
		using Game game = Campaign("Cheats");
		// Counts the units already on the home tile, so recruits are measured as a difference.
		int home = game.Get("WorldMapClick.theglenspot"), garrison = UnitsAt(game, home);
		game.Run("click TClose", "left Keep");
		Assert.Contains("Label \"Settlement Keep\"", game.Shown);
		// With no finished structures the keep upgrade is refused and KeepUpgrade stays 0.
		Assert.Contains("You need at least 6 completed structures", game.Run("click DarkBlue_Highlight"));
		Assert.Equal(0, game.Get("KeepScript.KeepUpgrade"));

		Assert.Contains("Box \"Need 50 Crystal. \"", game.Run("click Mystic"));
		Assert.Equal(200, game.Get("WorldStats.RFood"));
		// One Peasant costs 10 food (200 to 190) and joins the home garrison.
		Assert.Contains("Button \"7/7\" [Peasant", game.Run("click Peasant"));
		Assert.Equal(190, game.Get("WorldStats.RFood"));
		Assert.Equal(garrison + 1, UnitsAt(game, home));
		// Ctrl-clicking recruits until housing runs out: 13 more Peasants cost 130 food (190 to
		// 60), making 14 in all, and then the no-housing box appears.
		Assert.Contains("Box \"No housing available.\"", game.Run("hold left ctrl", "click Peasant", "release left ctrl"));
		Assert.Equal(20, game.Get("WorldStats.RHousing"));
		Assert.Equal(60, game.Get("WorldStats.RFood"));
		Assert.Equal(garrison + 14, UnitsAt(game, home));

		game.Run("click Heroes", "click Valbjorn Button");
		Assert.Contains("Label \"1   (0)pts.\"", game.Shown);
		// Ctrl-clicking the experience bar fills it, and the new points show up after a trip to
		// the map and back.
		game.Run("hold left ctrl", "click 0/100 Experience", "release left ctrl", "click World Map:", "frames 120", "click Enclave:", "frames 120");
		Assert.Contains("scene The Town", game.Shown);
		int points = game.Get("WorldMapClick.Hero")[1].Points, hp = game.Get("WorldMapClick.Hero")[1].MaxHP;
		Assert.True(points > 0);
		// Spending one point on HP lowers Points by 1 and raises MaxHP by 10.
		game.Run("left Keep", "click Heroes", "click Valbjorn Button", "click Increase Hero's HP by 10");
		Assert.Equal(points - 1, game.Get("WorldMapClick.Hero")[1].Points);
		Assert.Equal(hp + 10, game.Get("WorldMapClick.Hero")[1].MaxHP);
	}

	[Fact]
	public void TradeResearchAgricultureGranaryAndManaWorkAndTheNightAdvancesThem()
	{
		using Game game = Campaign("Cheats");
		game.Run("click TClose", "hold left ctrl", "click Current Food", "click Current Lumber", "click Current Stone", "click Current Crystal", "click Hours of work", "release left ctrl");
		game.Run("left Slot 1", "click ~Uspakr", "hold left ctrl", "click Continue", "release left ctrl", "click Trade");
		// The offered goods vary from run to run, so the regex captures the button id, the amount
		// and the resource name.
		Match offer = Regex.Match(game.Shown, @"(#\d+) Button ""(\d+) (\w+)"" \[Trade 100 Food");
		Assert.True(offer.Success);
		// The dictionary maps displayed names onto the stock fields, Iron to RMetal and Crystal to
		// RMagic.
		string stock = "WorldStats.R" + new System.Collections.Generic.Dictionary<string, string> { ["Lumber"] = "Lumber", ["Stone"] = "Stone", ["Iron"] = "Metal", ["Crystal"] = "Magic" }[offer.Groups[3].Value];
		int food = game.Get("WorldStats.RFood"), goods = game.Get(stock);
		game.Run("click " + offer.Groups[1].Value, "click TClose");
		Assert.Equal(food - 100, game.Get("WorldStats.RFood"));
		Assert.Equal(goods + int.Parse(offer.Groups[2].Value), game.Get(stock));

		game.Run("left Slot 2", "click ~Alchemist", "hold left ctrl", "click Continue", "release left ctrl", "click Agriculture");
		Assert.Contains("Label \"Cultivate New Seeds...\"", game.Shown);
		Assert.Contains("cultivating Tomato seeds, they should have enough prepared in 3 more days", game.Run("click Tomato Seed"));
		game.Run("left Granary");
		// Opening the granary sets SpecialState to 4 and lists the cultivated crops.
		Assert.Equal(4, game.Get("WorldStats.SpecialState"));
		Assert.Contains("Label \"Cultivated Crops\"", game.Shown);
		game.Run("click TClose");

		game.Run("left Slot 3", "click ~Sorcerer", "hold left ctrl", "click Continue", "release left ctrl", "click Open up panel");
		// Picks the fifth and then the first crop button in the mana panel; the transmute choice
		// becomes 8 and then 10.
		game.Run(Nth(game, "Crop_Highlight", 4));
		Assert.Equal(8, game.Get("WorldStats.transmute"));
		game.Run(Nth(game, "Crop_Highlight", 0));
		Assert.Equal(10, game.Get("WorldStats.transmute"));
		game.Run("click TClose");

		// Starting, cancelling and restarting EconomyTech checks that the research button returns
		// to Not Researching; the tech index and crystal stock are kept for after the night.
		game.Run("click (Not Researching)", "click EconomyTech");
		Assert.Contains("Button \"Arteria Res Publica (6 Days)\"", game.Shown);
		Assert.Contains("Button \"(Not Researching)\"", game.Run("click Cancel Research"));
		game.Run("click EconomyTech", "click TClose");
		int tech = game.Get("WorldStats.CurrentResearch"), crystal = game.Get("WorldStats.RMagic");

		// After one night the tech's C_Time equals one day's research rate, Foraging[2] is 2, mana
		// is 10 and crystal has dropped by 100.
		game.Run("click End Day:", "frames 800"); // the night
		Assert.Equal((int)game.Get("WorldStats.ResearchRate"), game.Get("WorldStats.MyTechs")[tech].C_Time);
		Assert.Equal(2, game.Get("WorldStats.Foraging")[2]);
		Assert.Equal(10, game.Get("WorldStats.Mana"));
		Assert.Equal(crystal - 100, game.Get("WorldStats.RMagic"));
	}

	[Fact]
	public void TheTutorialOpensOnTheFirstVisitAndANoteOpensItsMessage()
	{
		using Game game = Campaign();
		// The tutorial opens at page 1; its table of contents sends Recruiting to page 4, and
		// TClose deactivates the tutorial.
		Assert.True(game.Get("WorldStats.TActive"));
		Assert.Equal(1, game.Get("WorldStats.TPage"));
		Assert.Contains("Box \"Tutorial Table of Contents\"", game.Run("click List"));
		game.Run("click Recruiting");
		Assert.Equal(4, game.Get("WorldStats.TPage"));
		game.Run("click TClose");
		Assert.False(game.Get("WorldStats.TActive"));

		// The note icon opens big notification 16; Ok clears it to 0, and the icon is no longer
		// printed.
		Assert.Contains("Button \"Ok\"", game.Run("click NoteIcon"));
		Assert.Equal(16, game.Get("WorldStats.BigNotification"));
		Assert.DoesNotContain("\"Ok\"", game.Run("click Ok"));
		Assert.Equal(0, game.Get("WorldStats.BigNotification"));
		Assert.DoesNotContain("(NoteIcon)", game.Shown);
	}

	[Fact]
	public void TheWorldMapIconFadesToTheMapAndTheEnclaveIconBack()
	{
		using Game game = Campaign();
		// Fifty frames after the click the town is still shown; 70 more reach the map, which holds
		// 100 tile objects.
		game.Run("click TClose", "click World Map:", "frames 50");
		Assert.Contains("scene The Town", game.Shown);
		game.Run("frames 70");
		Assert.Contains("scene World_Map", game.Shown);
		Assert.True(game.Get("WorldStats.inworldmap"));
		Assert.False(game.Get("WorldStats.intown"));
		Assert.Equal(100, game.Run("objects").Split('\n').Count(l => l.Contains("[MapTileScript")));
		game.Run("click Enclave:", "frames 120");
		Assert.Contains("scene The Town", game.Shown);
		Assert.True(game.Get("WorldStats.intown"));
		Assert.Contains("Button [World Map:", game.Shown);
	}

	[Fact]
	public void WithCheatsTheCountersAddResourcesAndHours()
	{
		using Game game = Campaign("Cheats");
		// With cheats, a plain click on food adds 100 (200 to 300) and one on hours adds 50 to
		// both AP and MaxAP (120 to 170), while the shift and ctrl clicks leave stone at 500 and
		// iron at 10000.
		game.Run("click TClose", "click Current Food");
		Assert.Equal(300, game.Get("WorldStats.RFood"));
		game.Run("hold left shift", "click Current Stone", "release left shift", "hold left ctrl", "click Current Iron", "release left ctrl", "click Hours of work");
		Assert.Equal(500, game.Get("WorldStats.RStone"));
		Assert.Equal(10000, game.Get("WorldStats.RMetal"));
		Assert.Equal(170, game.Get("WorldStats.AP"));
		Assert.Equal(170, game.Get("WorldStats.MaxAP"));
	}

	[Fact]
	public void WithoutCheatsTheCountersOnlyShowTheirTooltip()
	{
		using Game game = Campaign();
		// Without cheats the same clicks change nothing: food stays at 200 and hours at 120.
		game.Run("click TClose", "click Current Food", "click Hours of work");
		Assert.Equal(200, game.Get("WorldStats.RFood"));
		Assert.Equal(120, game.Get("WorldStats.AP"));
	}
}
