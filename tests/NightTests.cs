using System;
using System.Linq;
using Xunit;

public class NightTests
{
	[Fact]
	public void EndDayRunsTheNightOnTheMapAndBringsANewDayBackToTheTown()
	{
		using Game game = Map.Campaign();
		// The night runs over frames: 100 show the map and its opening box, 300 more move the
		// armies and dawn, and 400 more return to the town.
		string night = game.Run("click End Day:", "frames 100");
		Assert.Contains("scene World_Map", night);
		Assert.Contains("Box \"The suns light wanes, and the forces of the enemy are on the move...\"", night);
		Assert.Equal(1, game.Get("WorldStats.AP"));
		night += game.Run("frames 300");
		Assert.Contains("log: 0 Army is taking it's turn", night);
		Assert.Contains("A new day dawns...", night);
		string day = game.Run("frames 400");
		Assert.Contains("scene The Town", day);
		Assert.Contains("Label \"Day 2\"", day);
		// The food button reads stock/income; 400 is the 200 start plus one night's 200 income.
		Assert.Contains("Button \"400/200\" [Current Food Stockpile", day);
		// Hours of work are back to the full 120 for the new day.
		Assert.Contains("Button \"120\" [Hours of work you have remaining", day);

		// A second whole night is added to the text, so the last check covers both nights.
		night += Map.Night(game);
		Assert.Contains("Label \"Day 3\"", game.Run("frames 1"));
		// Another night's income: 400 + 200 = 600.
		Assert.Equal(600, game.Get("WorldStats.RFood"));
		Assert.DoesNotContain("Exception", night);
	}

	[Fact]
	public void TowerSpellsFallOnlyOnTilesThatQualifyTonight()
	{
		// Advanced Start: a villain tower rises after the first night and casts from the second.
		using Game game = Map.Campaign("click Advanced Start");
		Map.Night(game);
		Map.Night(game);
		// Our land reaches the side of an owl garrison in the tower's range: the owls there are in sight.
		int seen = Enumerable.Range(1, 100).First(t => game.Get("WorldMapClick.inRange")[t] && game.Get("WorldMapClick.OwlGarrison")[t]);
		// The neighbour stays on the same row of ten: to the right of a tile ending in 1,
		// otherwise to the left.
		Map.Ints(game, "TerrainStat")[seen % 10 == 1 ? seen + 1 : seen - 1] = 2;
		Map.Night(game);
		int[] cursed = Enumerable.Range(1, 100).Where(Cursed(game)).ToArray();
		Assert.NotEmpty(cursed);
		// Spells may fall only on tiles in the tower's range.
		Assert.All(cursed, tile => Assert.True(game.Get("WorldMapClick.inRange")[tile]));
		int struck = cursed[0];

		game.Get("WorldMapClick.Arcane_Shield")[struck] = true; // our Arcane Shield on it (cast as job 21 does)
		// The night with the shield must still end in the town.
		Assert.Contains("scene The Town", Map.Night(game));
		Assert.False(Cursed(game)(struck));
	}

	[Fact]
	public void AHunterArmyGoesAfterATurtleArmyNearIt()
	{
		using Game game = Map.Campaign();
		Map.Night(game);
		int[] ai = Map.Ints(game, "ArmyAI"), pos = Map.Ints(game, "ArmyPos");
		// The hunter is the first army whose AI equals killGoal; beside is the next tile number.
		int hunter = Enumerable.Range(1, 100).First(a => ai[a] == game.Get("WorldMapClick.killGoal")), beside = pos[hunter] + 1;
		pos[1] = beside; // Valbjorn's warband has marched beside it
		string night = Map.Night(game);
		// The log line is matched character for character as the game writes it.
		Assert.Contains("log: Killer Army " + hunter + " has discovered friednly forces at tile " + beside + " and is engaging them", night);
		Assert.Contains("Button [Automatically resolve combat between selected armies.] (AutoFight)", night);
	}

	[Fact]
	public void TheNightsManaStopsAtItsMaximumAndTheMapsSunShinesAsTheTowns()
	{
		using Game game = Map.Campaign();
		Map.SorcerersTower(game);
		game.Set("WorldStats.RMagic", 100);
		game.Set("WorldStats.Crystal1", true); // a hundred Crystal to channel, set in the mana panel
		// 195 Mana plus a night's channelling would pass 200, so the check shows the cap.
		game.Set("WorldStats.Mana", 195);
		// The Sun is read in the town before End Day, so the map must keep that intensity.
		float town = game.Get("UnityEngine.GameObject.Find", "Sun").light.intensity;
		Assert.Contains("scene World_Map", game.Run("click End Day:", "frames 100"));
		Assert.Equal(200, game.Get("WorldStats.Mana"));
		Assert.Equal(town, game.Get("UnityEngine.GameObject.Find", "Sun").light.intensity);
	}

	// A tile under one of the villain towers' spells.
	static Func<int, bool> Cursed(Game game)
	{
		string[] spells = { "Shroud_Of_Darkness", "Curse_Of_Malignancy", "Rain_Of_Suffering", "Torturous_Wrath", "Briar_Blight", "Smoldering_Blades" };
		bool[][] flags = spells.Select(s => (bool[])game.Get("WorldMapClick." + s)).ToArray();
		// A tile counts as cursed when any of the six spell arrays is set at its index.
		return tile => flags.Any(f => f[tile]);
	}
}
