using Xunit;

/// <summary>
/// Each test starts a new Game, so campaign flags set in one test never reach another.
/// </summary>
public class CinemaTests
{
	/// <summary>
	/// The 800 frames let the title screen settle before the first click. Each test then appends
	/// its own commands to this script.
	/// </summary>
	const string NewCampaign = "frames 800\nclick Start New Game\nclick Campaign Mode\nclick Start";

	// Job 27: the intro types its line out, a click on it finishes the line, "OK" goes on; the last act loads The Town.
	[Fact]
	public void IntroTypesItsLineAClickFinishesItAndOkGoesOnToTheTown()
	{
		using Game game = new Game();
		// Only 5 frames pass after Start, so the line is caught mid-typing ("(Ci") and "OK" is not
		// there yet.
		string typing = game.Run((NewCampaign + "\nframes 5").Split('\n'));
		Assert.Contains("scene Cinematic_Intro", typing);
		Assert.Contains("Button \"(Ci\" (CinematicText)", typing);
		Assert.Contains("Label \"Press Space To Skip...\"", typing);
		Assert.DoesNotContain("\"OK\"", typing);
		Assert.True(game.Get("WorldStats.CinematicPlaying"));
		// Clicking the line while it types shows it whole at once and brings up "OK".
		string line = game.Run("click CinematicText");
		Assert.Contains("Button \"(Cinematic_Intro: the cinematic's text.)\" (CinematicText)", line);
		Assert.Contains("Button \"OK\"", line);
		Assert.Contains("scene The Town", game.Run("click OK"));
		Assert.False(game.Get("WorldStats.CinematicPlaying"));
	}

	// Job 27: a goodie hut found on the map sets Magnus's flag (set here as the hut does); back in the Enclave the Keep plays his
	// cinematic, and Space skips it to its last act, which returns to The Town.
	[Fact]
	public void MagnusFlagPlaysHisCinematicOnEnteringTheEnclaveAndSpaceSkipsBackToTheTown()
	{
		using Game game = new Game();
		// Space skips the intro, whose last act lands in The Town. The 200 frames give the map
		// time to load before the flag is set.
		Assert.Contains("scene World_Map", game.Run((NewCampaign + "\npress space\nframes 5\nclick World Map:\nframes 200").Split('\n')));
		game.Set("WorldStats.MagnusStat", 1);
		string cinema = game.Run("click Enclave:", "frames 200");
		Assert.Contains("scene Cinematic_Magnus --", cinema);
		Assert.Contains("Button \"(Cinematic_Magnus: the cinematic's text.)\" (CinematicText)", cinema);
		// Playing the cinematic moves the flag from 1 to 2, so it plays once.
		Assert.Equal(2, game.Get("WorldStats.MagnusStat"));
		// Skipping leaves the flag at 2.
		Assert.Contains("scene The Town", game.Run("press space", "frames 5"));
		Assert.Equal(2, game.Get("WorldStats.MagnusStat"));
		Assert.True(game.Get("WorldStats.intown"));
	}

	// The Keep's order: a later hero's pending cinematic goes first and Magnus's waits for the next entry; a second cinematic
	// (flag 3, set by the night) brings the hero into an army at the Enclave.
	[Fact]
	public void LaterHeroGoesFirstMagnusFollowsAndHisSecondCinematicBringsHim()
	{
		using Game game = new Game();
		// The intro is still playing here, and both flags are raised before it ends.
		game.Run(NewCampaign.Split('\n'));
		game.Set("WorldStats.MagnusStat", 1);
		game.Set("WorldStats.UlfvaldrStat", 1);
		// Skipping the intro enters The Town, whose Keep picks Ulfvaldr's cinematic ahead of
		// Magnus's.
		Assert.Contains("scene Cinematic_Ulfvaldr --", game.Run("press space", "frames 5"));
		Assert.Equal(1, game.Get("WorldStats.MagnusStat"));
		// Skipping Ulfvaldr's returns to The Town, and this entry plays the one that waited.
		Assert.Contains("scene Cinematic_Magnus --", game.Run("press space", "frames 5"));
		Assert.Contains("scene The Town", game.Run("press space", "frames 5"));
		// Flag 3 is what the night would leave. It is set directly so the test needs no night.
		game.Set("WorldStats.MagnusStat", 3);
		Assert.Contains("scene Cinematic_Magnus_2 --", game.Run("click World Map:", "frames 200", "click Enclave:", "frames 200"));
		Assert.Equal(4, game.Get("WorldStats.MagnusStat"));
		// Magnus is hero 2. He joins at level 1 in an army standing on the home tile.
		dynamic magnus = game.Get("WorldMapClick.Hero")[2];
		Assert.Equal(1, magnus.Level);
		Assert.Equal(game.Get("WorldMapClick.theglenspot"), game.Get("WorldMapClick.ArmyPos")[magnus.myArmy]);
	}

	// Job 28: the home tile falls at night (its corruption runs out); the night on the map
	// ends in Burned, whose "Quit" ends the player.
	[Fact]
	public void HomeTileLostAtNightEndsInBurnedAndQuitEndsThePlayer()
	{
		using Game game = new Game();
		game.Run((NewCampaign + "\npress space").Split('\n'));
		int home = game.Get("WorldMapClick.theglenspot");
		// A counter of 1 runs out at the next night, so the home tile falls on the first End Day.
		game.Get("WorldMapClick.Corrupting")[home] = 1;
		string burned = game.Run("frames 50", "click End Day:", "frames 800");
		// Terrain 1 is an owl tile, the same value the owl tiles hold in the map tests.
		Assert.Equal(1, game.Get("WorldMapClick.TerrainStat")[home]);
		Assert.Contains("scene Burned", burned);
		Assert.DoesNotContain("Exception", burned);
		Assert.Contains("Button \"Quit\"", burned);
		// The scroll is measured before and after 50 more frames to show that it moves down.
		float y = game.Get("UnityEngine.GameObject.Find", "Scroll").transform.position.y;
		game.Run("frames 50");
		Assert.True(game.Get("UnityEngine.GameObject.Find", "Scroll").transform.position.y < y); // the scroll comes down
		Assert.Contains("log: Application quit", game.Run("click Quit"));
		Assert.True(game.Get("UnityEngine.PlayerLoop.quit"));
	}
}
