/*
 * Drives the game by text commands ("frames", "click", "press", "left", "right", "objects") and
 * checks both the text each call returns and the fields read back with game.Get. The Battle
 * helpers take a new game from the title screen to the battlefield, find a control's "#N" in a
 * printed listing, and poll frames until a message appears. The tests cover status popups,
 * deployment, slot and stance controls, hero and food abilities, round ends, victory write-back,
 * unit and owl abilities, and campaign retreats. Each test builds its own Game in a using, so no
 * state passes from one test to the next.
 */
using System;
using System.Linq;
using Xunit;

// Helpers: a skirmish set up from the title screen, and the number of a control in what the player printed.
public static class Battle
{
	// From the start to the Battlefield, with these clicks on the skirmish screen before "Fight!" ("hero": the next hero).
	public static string Skirmish(Game game, params string[] clicks)
	{
		// Eight hundred frames pass before the first click, and the menu path is Start New Game,
		// then Skirmish Mode.
		game.Run("frames 800", "click Start New Game", "click Skirmish Mode");
		// "hero" becomes the "(TNext)" control below the last line holding Label "No Hero", read
		// from game.Shown at that moment. For example, ".: Peasant", "hero" runs "click .:
		// Peasant" and then "click #N".
		foreach (string c in clicks) game.Run("click " + (c == "hero" ? After(game.Shown, "Label \"No Hero\"", "(TNext)") : c));
		// This click leaves the skirmish screen for the battlefield's deployment phase. Tests
		// click "Fight!" once more to start the fight itself.
		return game.Run("click Fight!");
	}

	// "#N" of the control whose line holds the text, in the last listing printed.
	public static string Ctl(string shown, string text)
	{
		// Only listing lines, which start with "#", are searched, and the last match wins. Last
		// throws if no line matches.
		string line = shown.Split('\n').Last(l => l.StartsWith("#") && l.Contains(text));
		// Keeps everything before the first space, so "#12 Button ..." gives "#12".
		return line.Substring(0, line.IndexOf(' '));
	}

	// "#N" of the first control with that text after the line that holds the marker.
	public static string After(string shown, string marker, string text)
	{
		string[] lines = shown.Split('\n');
		// If the marker is missing, FindLastIndex gives -1 and the search below starts from the
		// first line.
		int from = Array.FindLastIndex(lines, l => l.Contains(marker));
		string line = lines.Skip(from + 1).First(l => l.StartsWith("#") && l.Contains(text));
		return line.Substring(0, line.IndexOf(' '));
	}

	// Runs frames ten at a time until the player prints the text (at most the given frames); what was printed since.
	public static string Until(Game game, string text, int most)
	{
		// The output of every chunk is kept, so the caller also sees what was printed before the
		// text.
		string all = "";
		// With most = 1500 this runs at most 150 chunks of ten frames.
		for (int f = 0; f < most; f += 10)
		{
			string shown = game.Run("frames 10");
			all += shown;
			if (shown.Contains(text)) return all;
		}
		// Running out of frames is not an error here; the caller's assertion decides.
		return all;
	}
}

public class BattleTests
{
	[Fact]
	public void AFalteringUnitShowsItsStatusPopupThatRisesAndGoes()
	{
		using Game game = new Game();
		// The turtles and the owls are both random armies, and the call returns on the deployment
		// screen.
		Battle.Skirmish(game, "RandomTurtles", "RandomOwls");
		game.Run("click Fight!");
		// Waits up to 1500 frames for the first faltering unit.
		string faltered = Battle.Until(game, "is faltering", 1500);
		Assert.Contains("is faltering for", faltered);
		string shown = game.Run("frames 2");
		Assert.Contains("Box \"Faltering\" (Damage)", shown);
		// Damage numbers are digits, sometimes followed by " Critical!".
		Assert.Matches("Box \"[0-9]+( Critical!)?\" \\(Damage\\)", shown);
		// Paused, no new blows fall: the popups and the numbers rise and go.
		game.Run("press pause");
		// Seventy paused frames are enough for every Damage popup to rise and disappear.
		Assert.DoesNotContain("(Damage)", game.Run("frames 70"));

		// When its falter runs out (a little below 0), the unit swings at its full pace again.
		int slot = int.Parse(System.Text.RegularExpressions.Regex.Match(faltered, "Position ([0-9]+) is faltering").Groups[1].Value);
		// Reaches the unit's UnitScript component in that slot through dynamic, so its fields can
		// be read and set directly.
		dynamic unit = game.Get("BattleScript.PositionObject")[slot].GetComponent(game.Type("UnitScript"));
		// A falter of 0.01 runs out within the next frame.
		unit.Faltering = 0.01f;
		game.Run("press pause", "frames 1");
		// Waits, for at most 500 frames, until the swing timer is at 0.5 or more, so the frame
		// measured next starts well above zero.
		for (int i = 0; i < 500 && unit.attackTime < 0.5f; i++) game.Run("frames 1");
		// Stamina decides the pace: 5 while it lasts, 3 without it.
		float before = unit.attackTime, pace = unit.Stamina > 0 ? 5 : 3;
		game.Run("frames 1");
		// One frame is 0.02 s, so the timer should drop by 0.1 with stamina or 0.06 without,
		// checked to three decimals.
		Assert.Equal(0.02f * pace, before - unit.attackTime, 3);
	}
}

public class DeployTests
{
	[Fact]
	public void TheDefenderPicksAPositionRecallsAndRedeploysAUnitSendsInTheHeroAndStartsTheFight()
	{
		using Game game = new Game();
		// Three units and the next hero, and the call returns on the deployment screen.
		string shown = Battle.Skirmish(game, ".: Peasant", ".: Slinger", ".: Scout", "hero");
		Assert.Contains("Box \".:SELECT POSITION TO DEPLOY YOUR ARMY:.", shown);
		// Choosing position 2 shows up as BattlePosition -2.
		game.Run("click 2");
		Assert.Equal(-2, game.Get("BattleScript.BattlePosition"));

		// A left click on a position selects that slot.
		shown = game.Run("left Position 2");
		Assert.Equal(2, game.Get("BattleScript.SelectedFormation"));
		// "Act." on the Peasant recalls it, which clears its A1Deploy flag.
		shown = game.Run("click " + Battle.Ctl(shown, "Button \"Act.\" [Peasant"));
		Assert.False(game.Get("BattleScript.A1Deploy")[1]);
		// The numpad key [5] selects slot 5.
		shown = game.Run("press [5]");
		Assert.Equal(5, game.Get("BattleScript.SelectedFormation"));
		// "Res." sends the recalled Peasant back into the selected slot, 5.
		game.Run("click " + Battle.Ctl(shown, "Button \"Res.\" [Peasant"));
		Assert.True(game.Get("BattleScript.A1Deploy")[1]);
		Assert.Equal("Peasant(Clone)", game.Get("BattleScript.PositionObject")[5].name);

		// "objects" lists the scene's objects; clicking the hero spawns hero 1.
		shown = game.Run("click Valbjorn", "objects");
		Assert.Contains("Hero 1(Clone)", shown);
		Assert.Equal(1, game.Get("BattleScript.CurrentHero"));

		shown = game.Run("click Fight!");
		Assert.True(game.Get("BattleScript.startFight"));
		Assert.Equal(1, game.Get("BattleScript.currentRound"));
		Assert.DoesNotContain("Deployment Phase", shown);
		// After 300 frames of fighting, the AllPosition object's line carries -40.0.
		Assert.Contains("-40.0", game.Run("frames 300", "objects").Split('\n').First(l => l.Contains(" AllPosition ")));
	}

	[Fact]
	public void FightIsRefusedWithNothingDeployed()
	{
		using Game game = new Game();
		Battle.Skirmish(game, ".: Peasant", ".: Scout");
		// Numpad [8] selects the slot that holds the only unit.
		string shown = game.Run("press [8]");
		shown = game.Run("click " + Battle.Ctl(shown, "Button \"Act.\" [Peasant"));
		// With no unit left on the field, the Fight! button shows the greyed style and its warning
		// tooltip.
		Assert.Contains("Button \"Fight!\" [Don't press this until your troops are deployed and you are ready for battle.] (WideGreyButton)", shown);
		shown = game.Run("click Fight!");
		Assert.Contains("Box \"You can't start the battle without any troops deployed.\"", shown);
		Assert.False(game.Get("BattleScript.startFight"));
		Assert.Contains("Deployment Phase", shown);
	}

	[Fact]
	public void TowersSiegeEnginesAndWeatherTakePartAsSet()
	{
		using Game game = new Game();
		// The last four clicks set a guard level, add a ballista, and press Clear twice, which
		// leaves weather 2.
		string shown = Battle.Skirmish(game, ".: Peasant", ".: Scout", "GuardLevel", "BalistaButton", "Clear", "Clear");
		// The tower power and the siege power should match the 10 and 7 damage lines expected at
		// slot 7 below.
		Assert.Equal(10, game.Get("BattleScript.TowerPower"));
		Assert.Equal(7, game.Get("BattleScript.GoodSiegePower"));
		Assert.Equal(2, game.Get("WorldStats.battleWeather"));
		Assert.Contains("PubRefBattleWeather2(Clone)", game.Run("objects"));
		Assert.True(game.Get("DayScript.Storm"));
		// Before any unit strikes, the towers and the ballistas hit the owls.
		shown = game.Run("click Fight!", "frames 300");
		// No unit attacks within the first 300 frames.
		Assert.DoesNotContain("has attacked", shown);
		Assert.Matches("log: 10 damage (is reduced by [0-9]+ and )?hits Slot 7", shown);
		Assert.Matches("log: 7 damage (is reduced by [0-9]+ and )?hits Slot 7", shown);
	}
}

public class FightTests
{
	/// <summary>
	/// Returns null for an empty slot; the ?. skips GetComponent when the slot holds no object.
	/// </summary>
	static dynamic Unit(Game game, int slot)
	{
		dynamic unit = game.Get("BattleScript.PositionObject")[slot];
		return unit?.GetComponent(game.Type("UnitScript"));
	}

	[Fact]
	public void SlotsAreSelectedAndSwappedByObjectNumpadAndKeysAndStancesChange()
	{
		using Game game = new Game();
		Battle.Skirmish(game, ".: Peasant", ".: Slinger", ".: Scout");
		game.Run("left Position 1");
		Assert.Equal(1, game.Get("BattleScript.SelectedFormation"));
		// "w" moves the unit in slot 1 to slot 4, and the selection moves with it.
		game.Run("press w");
		Assert.Equal("Slinger(Clone)", Unit(game, 4).gameObject.name);
		Assert.Null(Unit(game, 1));
		Assert.Equal(4, game.Get("BattleScript.SelectedFormation"));
		// [8] selects slot 8, and "c" moves that unit, the Peasant, into slot 3.
		game.Run("press [8]", "press c");
		Assert.Equal("Peasant(Clone)", Unit(game, 3).gameObject.name);
		// A right click on a position moves the selected Peasant from slot 3 into slot 6.
		game.Run("right Position 6");
		Assert.Equal("Peasant(Clone)", Unit(game, 6).gameObject.name);
		Assert.Equal(6, game.Get("BattleScript.SelectedFormation"));

		// [1] sets stance 2 and shows the unit's 67 health under AggroHealth; [3] sets stance 3
		// and shows it under DefendHealth.
		Assert.Contains("Label \"67\" (AggroHealth)", game.Run("press [1]"));
		Assert.Equal(2, Unit(game, 6).myStance);
		Assert.Contains("Label \"67\" (DefendHealth)", game.Run("press [3]"));
		Assert.Equal(3, Unit(game, 6).myStance);
		// A left click on the terrain clears the selection to 0.
		game.Run("left Terrain");
		Assert.Equal(0, game.Get("BattleScript.SelectedFormation"));
	}

	[Fact]
	public void HeroAbilityRationsAndPauseDuringTheFight()
	{
		using Game game = new Game();
		// Tomatoes and Pumpkins packed for the army (on the world map: the army's rations).
		game.Get("WorldMapClick.RID")[0] = 2;
		// The counts of 2 asserted after each food ability follow from these packed amounts.
		game.Get("WorldMapClick.RID")[1] = 10;
		string shown = Battle.Skirmish(game, ".: Peasant", ".: Slinger", ".: Scout", "hero", "TrebuchetButton");
		// Starts the fight with the hero on the field, then switches the hero to passive.
		game.Run("click Valbjorn", "click Fight!", "click Change Hero stance to Passive.");
		Assert.False(game.Get("BattleScript.HeroActive"));
		shown = game.Run("click Ambuscade:");
		// Ambuscade leaves g_valAmbush at 4 and its button shows 8.
		Assert.Equal(4, game.Get("BattleScript.g_valAmbush"));
		Assert.Contains("Button \"8\" [Ambuscade:", shown);

		shown = game.Run("click 30 Damage & Stun for all enemies.");
		// The stun hits slot 7 for 30 or 45 and sets the scout's status entry 8 to 1; its button
		// then shows a cooldown of 10.
		Assert.Matches("log: (30|45) damage (is reduced by [0-9]+ and )?hits Slot 7", shown);
		Assert.Equal(1, Unit(game, 7).myStatus[8]);
		Assert.Equal(2, game.Get("BattleScript.Pumpkins"));
		Assert.Contains("Button \"10\" [Cooldown not expired.]", shown);

		// The owls' trebuchets hurt a turtle; Tomatoes heal a quarter of its health.
		shown = Battle.Until(game, "log: 10 damage", 400);
		// Only turtle slots, 1 to 6, are matched, so the healed unit is one the trebuchets hurt.
		int slot = int.Parse(System.Text.RegularExpressions.Regex.Match(shown, "log: 10 damage.* hits Slot ([1-6]) ").Groups[1].Value);
		int hp = Unit(game, slot).HP, max = Unit(game, slot).MaxHP;
		game.Run("click Restore 25% of all units HP.");
		// Integer quarter, capped at the maximum: HP 20 of 67 becomes 20 + 16 = 36.
		Assert.Equal(Math.Min(max, hp + max / 4), Unit(game, slot).HP);
		Assert.Equal(2, game.Get("BattleScript.Tomatoes"));

		shown = game.Run("press pause");
		Assert.Contains("Box \"Game Paused\" (Tooltip)", shown);
		// While paused, CurrentTime must stay fixed across 50 frames and must move on once
		// unpaused.
		float time = game.Get("BattleScript.CurrentTime");
		game.Run("frames 50");
		Assert.Equal(time, game.Get("BattleScript.CurrentTime"));
		Assert.DoesNotContain("Game Paused", game.Run("press pause"));
		Assert.True(game.Get("BattleScript.CurrentTime") > time);
	}
}

public class RoundTests
{
	/// <summary>
	/// UnitList rows are the army's units; the constants below name the columns the tests read.
	/// </summary>
	static int[,] Units(Game game) { return game.Get("WorldMapClick.UnitList"); }
	const int Class = 0, Hp = 1, Exp = 6, Level = 7;

	[Fact]
	public void BetweenRoundsStuckRestartsTheFightAndChargeGainsGround()
	{
		using Game game = new Game();
		// "Battle Pace" shortens rounds, so 760 frames bring this fight to a round's end.
		Battle.Skirmish(game, ".: Mauler", ".: Mauler", ".: Scout", "Battle Pace");
		// The round ends undecided: the fight stops and BattlePosition reads -1.
		string shown = game.Run("click Fight!", "frames 760");
		Assert.False(game.Get("BattleScript.startFight"));
		Assert.Contains("Box \".:YOUR ARMY AWAITS ORDERS:.", shown);
		Assert.Equal(-1, game.Get("BattleScript.BattlePosition"));
		// The button is found below the orders box, because other buttons may also read "Charge!".
		game.Run("click " + Battle.After(shown, "YOUR ARMY AWAITS ORDERS", "Button \"Charge!\""));
		Assert.Equal(0, game.Get("BattleScript.BattlePosition"));
		// Charging scores a point for the player, sets turtleZeal and opens round 2.
		Assert.Equal(1, game.Get("BattleScript.PlayerScore"));
		Assert.True(game.Get("BattleScript.turtleZeal"));
		Assert.Equal(2, game.Get("BattleScript.currentRound"));

		game.Run("frames 760");
		Assert.False(game.Get("BattleScript.startFight"));
		// "Stuck" restarts the fight at once and opens round 3.
		game.Run("click Stuck");
		Assert.True(game.Get("BattleScript.startFight"));
		Assert.Equal(3, game.Get("BattleScript.currentRound"));
	}

	[Fact]
	public void WithdrawLosesTheBattleAndTheWounded()
	{
		using Game game = new Game();
		// Three owl trebuchets make sure a turtle falls in round one.
		Battle.Skirmish(game, ".: Peasant", ".: Hastati", ".: Hastati", ".: Apprentice", ".: Scout", "TrebuchetButton", "TrebuchetButton", "TrebuchetButton", "Battle Pace");
		string shown = game.Run("click Fight!", "frames 760");
		// Army1 entries are row numbers in UnitList.
		int peasant = game.Get("BattleScript.Army1")[1], hastati = game.Get("BattleScript.Army1")[2];
		// The fallen Peasant's health in UnitList is already 0 when the round ends.
		Assert.Equal(0, Units(game)[peasant, Hp]);
		Assert.Contains("Button \"Wounded\"", game.Run("press [7]"));
		Assert.Contains("Box \"You have been defeated...\"", game.Run("click Withdraw"));
		Assert.True(game.Get("BattleScript.lose"));
		// Withdrawing sets the AI mood to 13.
		Assert.Equal(13, game.Get("BattleScript.aiMood"));
		shown = game.Run("click Continue");
		Assert.Contains("log: Owls victorious, destroying turtle wounded.", shown);
		// Losing destroys the wounded: the Peasant's class is cleared to 0, while the Hastati
		// keeps class 15.
		Assert.Equal(0, Units(game)[peasant, Class]);
		Assert.Equal(15, Units(game)[hastati, Class]);
		Assert.Contains("Button \"Lvl. 1 Peasant\"", shown);
	}

	[Fact]
	public void WithTheRoundLimitTheBattleClosesAfterFiveRounds()
	{
		using Game game = new Game();
		Battle.Skirmish(game, ".: Peasant", ".: Scout", "Battle Pace");
		Assert.True(game.Get("WorldStats.BattleTimer"));
		game.Run("click Fight!");
		// Four round ends, each followed by Stuck, move the count from round 1 to round 5.
		for (int round = 1; round < 5; round++) game.Run("frames 760", "click Stuck");
		string shown = game.Run("frames 760");
		Assert.Equal(5, game.Get("BattleScript.currentRound"));
		// At the end of round 5 the limit closes the battle instead of offering another round.
		Assert.Contains("Box \".:THE BATTLE DRAWS TO A CLOSE...:.", shown);
		Assert.Contains("Box \"The battle has ended in stalemate...\"", game.Run("click Draw..."));
		shown = game.Run("click Continue");
		Assert.Contains("log: Draw, restoring wounded.", shown);
		Assert.Contains("scene Main Menu", shown);
	}

	[Fact]
	public void VictoryWritesBackHealthRollsForTheFallenAndLevelsTheVeterans()
	{
		using Game game = new Game();
		Battle.Skirmish(game, ".: Peasant", ".: Hastati", ".: Hastati", ".: Apprentice", ".: Scout", "TrebuchetButton", "TrebuchetButton", "TrebuchetButton", "Battle Pace");
		// The Charge! button ends round one and starts round two.
		game.Run("click Fight!", "frames 760", "click Charge!");
		int[] army = game.Get("BattleScript.Army1");
		int scout = game.Get("BattleScript.Army2")[1], veteran = army[2], other = army[3];
		// Exp 90 puts the veteran within one victory's gain of the next 100-point level.
		Units(game)[veteran, Exp] = 90; // a veteran, near its next level
		string shown = game.Run("frames 760");
		Assert.Contains("Box \".:THE ENEMY IS VANQUISHED!:.", shown);
		Assert.Contains("Box \"Your forces have triumphed!\"", game.Run("click Victory!"));
		// Experience is read after Victory! and before the write-back on "press space", so it
		// already includes what the battle earned.
		int veteranExp = Units(game)[veteran, Exp], otherExp = Units(game)[other, Exp], otherHp = 0;
		foreach (dynamic unit in game.Get("BattleScript.PositionObject"))
			if (unit != null && unit.GetComponent(game.Type("UnitScript")).myEntry == other) otherHp = unit.GetComponent(game.Type("UnitScript")).HP;

		// Both fallen units, the Peasant and the Apprentice, have 0 HP in UnitList at this point.
		Assert.Equal(0, Units(game)[army[1], Hp] + Units(game)[army[4], Hp]);
		Assert.True(otherHp > 0);
		shown = game.Run("press space");
		Assert.Contains("log: Turtles victorious, restoring turtle wounded.", shown);
		Assert.Contains("scene Main Menu", shown);
		Assert.Contains("Button \"Lvl. 1 Hastati\"", shown);
		Assert.Equal(otherHp, Units(game)[other, Hp]);
		Assert.Equal(1, Units(game)[other, Level]);
		Assert.Equal(otherExp, Units(game)[other, Exp]);
		Assert.True(otherExp > 0);
		Assert.Equal(2, Units(game)[veteran, Level]);
		// Levelling costs 100: for example, 115 experience becomes 15 at level 2.
		Assert.Equal(veteranExp - 100, Units(game)[veteran, Exp]);
		// The defeated owl scout's row is cleared.
		Assert.Equal(0, Units(game)[scout, Class]);
		foreach (int fallen in new[] { army[1], army[4] })
			Assert.True(Units(game)[fallen, Class] == 0 || Units(game)[fallen, Hp] == 5);
	}
}


public class AbilityTests
{
	[Fact]
	public void ALevelThreeUnitCastsForageOnTheFrontlineAndSpendsItsAmmo()
	{
		using Game game = new Game();
		// The three Peasant clicks leave a single Peasant at level 3, as asserted below.
		Battle.Skirmish(game, ".: Peasant", "Lvl. 1 Peasant", "Lvl. 2 Peasant", ".: Grunt", ".: Scout");
		// "click 2" picks a deployment position before the fight starts.
		game.Run("click 2", "click Fight!", "frames 400");
		dynamic[] slots = game.Get("BattleScript.PositionObject");
		int caster = Array.FindIndex(slots, o => o != null && o.name == "Peasant(Clone)");
		int other = Array.FindIndex(slots, o => o != null && o.name == "Grunt(Clone)");
		dynamic peasant = slots[caster].GetComponent(game.Type("UnitScript")), grunt = slots[other].GetComponent(game.Type("UnitScript"));
		Assert.Equal(3, peasant.myLevel);
		grunt.HP = 40;
		Assert.Contains("[Forage\\n Restores 10hp + caster level to Frontline.] (Red_Highlight)", game.Run("left Position " + caster));
		game.Run("press a");
		// Forage heals 10 plus the caster's level: 40 + 10 + 3 = 53.
		Assert.Equal(40 + 10 + 3, grunt.HP);
		Assert.Equal(1, peasant.Ammo1);
		Assert.True(peasant.Cooldown1 > 0);
		game.Run("frames 50"); // a second: the cooldown of 250 wears off at 5 a second
		// Fifty frames are one second, so 250 falls to about 245.
		Assert.InRange((float)peasant.Cooldown1, 244f, 246f);
	}

	[Fact]
	public void PikeWallStandsOnItsCasterAndCleaveWearsOffAfterThreeHits()
	{
		using Game game = new Game();
		// A Grunt and a Hoggva, each raised to level 3, against two scouts.
		Battle.Skirmish(game, ".: Grunt", "Lvl. 1 Grunt", "Lvl. 2 Grunt", ".: Hoggva", "Lvl. 1 Hoggva", "Lvl. 2 Hoggva", ".: Scout", ".: Scout");
		game.Run("click 2", "click Fight!", "frames 500");
		dynamic[] slots = game.Get("BattleScript.PositionObject");
		int grunt = Array.FindIndex(slots, o => o != null && o.name == "Grunt(Clone)"), hoggva = Array.FindIndex(slots, o => o != null && o.name == "Hoggva(Clone)");
		string shown = game.Run("left Position " + grunt, "click Pike Wall:", "frames 2", "objects");
		Assert.Contains("Pike Wall(Clone)", shown);
		Assert.DoesNotContain("Exception", shown);
		// Pike Wall puts 3 in the caster's status entry at index a_pikewall.
		Assert.Equal(3, slots[grunt].GetComponent(game.Type("UnitScript")).myStatus[game.Get("BattleScript.a_pikewall")]);

		game.Run("left Position " + hoggva, "click Cleave:");
		// The owl facing a slot sits six slots above it.
		int[] foe = slots[hoggva + 6].GetComponent(game.Type("UnitScript")).myStatus;
		int cleaved = game.Get("BattleScript.a_cleaved");
		Assert.Equal(3, foe[cleaved]);
		// Paused, four blows on the cleaved owl: the first three meet no defense.
		shown += game.Run("press pause");
		// game.Get with a method name and arguments calls DamageUnit(slot, 20) on the paused
		// battle.
		for (int hit = 0; hit < 4; hit++) game.Get("BattleScript.DamageUnit", hoggva + 6, 20);
		// The four hits are printed together on the next frame.
		string[] hits = game.Run("frames 1").Split('\n').Where(l => l.Contains("hits Slot " + (hoggva + 6))).ToArray();
		Assert.Equal(4, hits.Length);
		Assert.All(hits.Take(3), l => Assert.Contains("is not reduced", l));
		Assert.Contains("is reduced by", hits[3]);
		// The third hit uses up the last of the cleave count, so the fourth hit is reduced.
		Assert.Equal(0, foe[cleaved]);
		Assert.DoesNotContain("Exception", shown);
	}
}

public class OwlAbilityTests
{
	[Fact]
	public void TheOwlsUnitsUseTheirAbilitiesByThemselves()
	{
		using Game game = new Game();
		// A scout at level 3 is the owl side's caster.
		Battle.Skirmish(game, ".: Peasant", ".: Scout", "Lvl. 1 Scout", "Lvl. 2 Scout");
		game.Run("click 2", "click Fight!");
		// Waits up to 2000 frames for an owl cast, which spends one of the scout's Ammo1.
		Assert.Contains("casts ability 1 Slot.", Battle.Until(game, "casts ability 1 Slot.", 2000));
		dynamic scout = Array.Find((dynamic[])game.Get("BattleScript.PositionObject"), o => o != null && o.name == "Scout(Clone)").GetComponent(game.Type("UnitScript"));
		Assert.Equal(1, scout.Ammo1);
	}

	[Fact]
	public void AtIntensePaceAPumpkinStunEndsAndTheOwlsStillCast()
	{
		using Game game = new Game();
		game.Get("WorldMapClick.RID")[0] = 10; // Pumpkins packed for the army
		Battle.Skirmish(game, ".: Peasant", ".: Scout", "Lvl. 1 Scout", "Lvl. 2 Scout", "Battle Pace");
		// The "Battle Pace" click turns the pace to 125, the intense setting.
		Assert.Equal(125, game.Get("WorldStats.BattlePace"));
		game.Run("click 2", "click Fight!", "click 30 Damage & Stun for all enemies.");
		int[] status = Array.Find((dynamic[])game.Get("BattleScript.PositionObject"), o => o != null && o.name == "Scout(Clone)").GetComponent(game.Type("UnitScript")).myStatus;
		int stun = game.Get("BattleScript.a_stun");
		// The Pumpkin ability stuns the scout, setting its a_stun entry to 1.
		Assert.Equal(1, status[stun]);
		string shown = "";
		// Steps ten frames at a time, for at most 1000 frames, until the stun clears, keeping the
		// output.
		for (int f = 0; f < 1000 && status[stun] > 0; f += 10) shown += game.Run("frames 10");
		Assert.Equal(0, status[stun]);
		// The cast may already be in the output gathered while stunned, so both parts are
		// searched.
		Assert.Contains("casts ability 1 Slot.", shown + Battle.Until(game, "casts ability 1 Slot.", 2000));
	}
}

public class CampaignBattleTests
{
	[Fact]
	public void ACampaignBattleLostByWithdrawingSendsTheArmyHomeAndGoesBackToTheMap()
	{
		using Game game = Map.Campaign();
		Map.OntoTheOwls(game);
		int glen = Map.Glen(game);
		// Entering the battle puts army 1 on the tile glen + 10, one row below glen.
		Assert.Contains("scene Battlefield", game.Run("click Enter battle with selected armies.", "press space", "frames 200"));
		Assert.Equal(glen + 10, Map.Ints(game, "ArmyPos")[1]);
		game.Run("click Fight!");
		Assert.Contains("Button \"Withdraw\"", Battle.Until(game, "Withdraw", 4000));
		Assert.Contains("Box \"You have been defeated...\"", game.Run("click Withdraw"));
		// After withdrawing, army 1 moves back from the battle tile to glen.
		Assert.Contains("log: Army #1 has moved from Tile #" + (glen + 10) + " to Tile #" + glen, game.Run("click Continue"));
		Assert.Equal(glen, Map.Ints(game, "ArmyPos")[1]);
		Assert.Contains("scene World_Map", game.Run("frames 150"));
	}

	// With no haven free (the owls hold the Enclave), a beaten army falls back once, to a tile at most two away.
	[Fact]
	public void WithNoHavenFreeABeatenArmyFallsBackOnceNearby()
	{
		using Game game = Map.Campaign();
		Map.OntoTheOwls(game);
		int glen = Map.Glen(game);
		game.Run("click Enter battle with selected armies.", "press space", "frames 200", "click Fight!");
		Battle.Until(game, "Withdraw", 4000);
		game.Run("click Withdraw");
		int[] pos = Map.Ints(game, "ArmyPos"), faction = Map.Ints(game, "ArmyFaction");
		// Moves another owl army that is on the map and away from the battle tile onto glen, so
		// that tile is taken.
		pos[Enumerable.Range(1, pos.Length - 1).First(a => faction[a] == 2 && pos[a] > 0 && pos[a] != glen + 10)] = glen;
		string shown = game.Run("click Continue");
		// Exactly one move is logged for army 1.
		Assert.Single(shown.Split('\n'), l => l.Contains("log: Army #1 has moved"));
		// Squared distance 2 to 4 means a diagonal step (1 + 1) or two straight steps (4 + 0),
		// never a single straight step.
		Assert.InRange(Away(pos[1], glen + 10), 2, 4);
		Assert.Equal("", game.Get("WorldStats.Error"));

		// So does the owls' Horde, with no tower, barracks or capital of theirs free.
		int horde = Enumerable.Range(1, pos.Length - 1).First(a => faction[a] == 2 && pos[a] == glen + 10);
		// With no tower, no barracks and no capital, the Horde has nowhere of its own to fall back
		// to.
		Array.Clear(Map.Ints(game, "TowerStat"));
		Array.Clear(Map.Ints(game, "BarracksStat"));
		game.Set("WorldMapClick.enemyCapital", 0);
		// Calls RetreatArmy(horde, battle tile) directly, the same way DamageUnit is called above.
		game.Get("WorldMapClick.RetreatArmy", horde, glen + 10);
		Assert.InRange(Away(pos[horde], glen + 10), 2, 4);
		Assert.Equal("", game.Get("WorldStats.Error"));
	}

	// The squared distance between two tiles.
	static int Away(int a, int b) { int dx = (a - 1) / 10 - (b - 1) / 10, dy = (a - 1) % 10 - (b - 1) % 10; return dx * dx + dy * dy; }
}
