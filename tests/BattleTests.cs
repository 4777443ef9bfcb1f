using System;
using System.Linq;
using Xunit;

// Helpers: a skirmish set up from the title screen, and the number of a control in what the player printed.
public static class Battle
{
	// From the start to the Battlefield, with these clicks on the skirmish screen before "Fight!".
	public static string Skirmish(Game game, params string[] clicks)
	{
		game.Run("frames 800", "click Start New Game", "click Skirmish Mode");
		foreach (string c in clicks) game.Run("click " + c);
		return game.Run("click Fight!");
	}

	// "#N" of the first control printed whose line holds the text.
	public static string Ctl(string shown, string text)
	{
		string line = shown.Split('\n').Last(l => l.StartsWith("#") && l.Contains(text));
		return line.Substring(0, line.IndexOf(' '));
	}

	// "#N" of the first control with that text after the line that holds the marker.
	public static string After(string shown, string marker, string text)
	{
		string[] lines = shown.Split('\n');
		int from = Array.FindLastIndex(lines, l => l.Contains(marker));
		string line = lines.Skip(from + 1).First(l => l.StartsWith("#") && l.Contains(text));
		return line.Substring(0, line.IndexOf(' '));
	}

	// Runs frames ten at a time until the player prints the text (at most the given frames); what was printed since.
	public static string Until(Game game, string text, int most)
	{
		string all = "";
		for (int f = 0; f < most; f += 10)
		{
			string shown = game.Run("frames 10");
			all += shown;
			if (shown.Contains(text)) return all;
		}
		return all;
	}
}

public class BattleTests
{
	[Fact]
	public void AFalteringUnitShowsItsStatusPopupThatRisesAndGoes()
	{
		using Game game = new Game();
		Battle.Skirmish(game, "RandomTurtles", "RandomOwls");
		game.Run("click Fight!");
		string shown = Battle.Until(game, "is faltering", 1500);
		Assert.Contains("is faltering for", shown);
		shown = game.Run("frames 2");
		Assert.Contains("Box \"Faltering\" (Damage)", shown);
		Assert.Matches("Box \"[0-9]+( Critical!)?\" \\(Damage\\)", shown);
		Assert.DoesNotContain("Box \"Faltering\" (Damage)", game.Run("frames 60"));
	}
}

public class DeployTests
{
	[Fact]
	public void TheDefenderPicksAPositionRecallsAndRedeploysAUnitSendsInTheHeroAndStartsTheFight()
	{
		using Game game = new Game();
		string shown = Battle.Skirmish(game, ".: Peasant", ".: Slinger", ".: Scout", "#44");
		Assert.Contains("Box \".:SELECT POSITION TO DEPLOY YOUR ARMY:.", shown);
		game.Run("click 2");
		Assert.Equal(-2, game.Get("BattleScript.BattlePosition"));

		shown = game.Run("left Position 2");
		Assert.Equal(2, game.Get("BattleScript.SelectedFormation"));
		shown = game.Run("click " + Battle.Ctl(shown, "Button \"Act.\" [Peasant"));
		Assert.False(game.Get("BattleScript.A1Deploy")[1]);
		shown = game.Run("press [5]");
		Assert.Equal(5, game.Get("BattleScript.SelectedFormation"));
		game.Run("click " + Battle.Ctl(shown, "Button \"Res.\" [Peasant"));
		Assert.True(game.Get("BattleScript.A1Deploy")[1]);
		Assert.Equal("Peasant(Clone)", game.Get("BattleScript.PositionObject")[5].name);

		shown = game.Run("click Valbjorn", "objects");
		Assert.Contains("Hero 1(Clone)", shown);
		Assert.Equal(1, game.Get("BattleScript.CurrentHero"));

		shown = game.Run("click Fight!");
		Assert.True(game.Get("BattleScript.startFight"));
		Assert.Equal(1, game.Get("BattleScript.currentRound"));
		Assert.DoesNotContain("Deployment Phase", shown);
		Assert.Contains("-40.0", game.Run("frames 300", "objects").Split('\n').First(l => l.Contains(" AllPosition ")));
	}

	[Fact]
	public void FightIsRefusedWithNothingDeployed()
	{
		using Game game = new Game();
		Battle.Skirmish(game, ".: Peasant", ".: Scout");
		string shown = game.Run("press [8]");
		shown = game.Run("click " + Battle.Ctl(shown, "Button \"Act.\" [Peasant"));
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
		string shown = Battle.Skirmish(game, ".: Peasant", ".: Scout", "GuardLevel", "BalistaButton", "Clear", "Clear");
		Assert.Equal(10, game.Get("BattleScript.TowerPower"));
		Assert.Equal(7, game.Get("BattleScript.GoodSiegePower"));
		Assert.Equal(2, game.Get("WorldStats.battleWeather"));
		Assert.Contains("PubRefBattleWeather2(Clone)", game.Run("objects"));
		Assert.True(game.Get("DayScript.Storm"));
		// Before any unit strikes, the towers and the ballistas hit the owls.
		shown = game.Run("click Fight!", "frames 300");
		Assert.DoesNotContain("has attacked", shown);
		Assert.Matches("log: 10 damage (is reduced by [0-9]+ and )?hits Slot 7", shown);
		Assert.Matches("log: 7 damage (is reduced by [0-9]+ and )?hits Slot 7", shown);
	}
}
