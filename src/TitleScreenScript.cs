/*
 * Drives the start-up menu scene: a timed splash fade, then an immediate-mode GUI whose panel is
 * picked by the static menu integer, covering the main menu, save-slot loading, campaign options,
 * credits, mode choice and a skirmish army builder. Start restores settings from PlayerPrefs,
 * writing defaults on first run. FixedUpdate advances the splash timer and moves menu forward, and
 * OnGUI draws the selected panel and reacts to clicks. The skirmish panel keeps a unit list and a
 * level list per side, and calculateFunds recomputes each side's remaining budget from them after
 * every change. Starting a campaign, loading a slot or pressing Fight copies the chosen values
 * into static state of other scripts before a new scene loads.
 */
using UnityEngine;
using UnityScript.Lang;

public class TitleScreenScript : MonoBehaviour {

	public Texture2D	title;
	
	public GameObject	fade;
	public GameObject	Splash;
	public GameObject 	otherscript;
	
	/// <summary>
	/// Panel selector read by FixedUpdate and OnGUI: -1 splash showing, 0 splash fading out, 1 main
	/// menu, 2 load slots, 4 campaign options, 5 credits, 6 mode choice, 7 skirmish setup, 8 a
	/// one-button panel leading back to 6. It is static, so it keeps its value across scene loads
	/// until Start sets it again.
	/// </summary>
	public static int 	menu;
	/// <summary>
	/// Body text of the credits panel drawn when menu is 5; the \n sequences break lines inside the
	/// GUI.Box.
	/// </summary>
	public static string CreditString = "Music by Robin Tunesmith\n Tracks by him include: Celtic Impulse, Danse Macabre, Hero Theme, Halls of the Undead, Sky Cuillin, Virtutes Instrumenti, Willow and the Light, Gustav Sting, The Path of the Goblin King, Air Prelude, Not As It Seems, The Snow Queen, The Rule, Stoneworld Battle, Evil March.\n Check out his entire library at http://tunesmith-music.example/ \n\n\n Sound\n\nPat Soundly, 'Clicker', 'Rumbler', Lee Audio, 'Windy', 'Stepper', 'Misty'\n\n Nicknames are from http://www.freesound.org/ \n Awesome place!\n\n Check the Readme file in the install directory for more details. \n\n And a very special thanks to Casey Backer & Jordan Patron, the only two people to back the project on IndieGoGo!\n *hugz*\n\n\n And lastly but not leastly, thanks to the awesome community that has supported the project from the start, thanks alot everyone!";
	/// <summary>
	/// Splash timer moved by 0.5 per second between about -1 and 2. OnGUI copies it into the fade
	/// overlay's alpha only while it lies within 0..1, so outside that range the overlay keeps the
	/// last alpha written, and the main-menu buttons wait until it has dropped to 0 or below.
	/// </summary>
	public static float splashFade = 1;
	
	//Options!
	public static float AggroSlide = 1;
	/// <summary>
	/// Each options slider is snapped to 0, 1 or 2, and Mathf.Round of its value indexes the
	/// matching three-entry label table; Main fills the tables and OnGUI prefixes the chosen word
	/// to the slider caption.
	/// </summary>
	public static string[] AggroStrings = new string[3];
	public static float ToughSlide = 1;
	public static string[] ToughStrings = new string[3];
	public static float FerocitySlide = 1;
	public static string[] FerocityStrings = new string[3];
	public static float PaceSlide = 1;
	public static string[] PaceStrings = new string[3];
	public static float BattleSlide = 1;
	public static string[] BattleStrings = new string[3];
	
	public Texture2D OptionsWindow;
	
	//Skirmish!
	public Texture2D SkirmishWindow;
	public Texture2D myCursor;
	public GameObject Marching;
	
	public static int GrassSlide;
	/// <summary>
	/// Graphics settings Start reads from PlayerPrefs alongside the WorldStats values it sets
	/// before calling WorldStats.ApplyGraphics.
	/// </summary>
	public static float PixelSlider;
	public static bool Shadows = false;
	public static int ShadowRange;
	public static int AA = 0;
	public static bool ScreenFull = false;
	
	public static bool Skirmish = false;
	/// <summary>
	/// Index 0..11 into BGIcons, stepped by the arrow buttons of the skirmish panel and turned into
	/// a terrain code and a purity flag when Fight is pressed.
	/// </summary>
	public static int SkirmishBG = 0;
	
	/// <summary>
	/// Twelve previews, one per SkirmishBG value; the arrows in OnGUI stop at 0 and 11, so the
	/// index stays inside the array.
	/// </summary>
	public Texture2D[] BGIcons = new Texture2D[12];
	
	/// <summary>
	/// Shared layout cursor for the skirmish panel. Each block of that panel resets it to its own
	/// origin before drawing, so its value means nothing from one block to the next.
	/// </summary>
	public static int px = 0;
	public static int py = 0;
	
	/// <summary>
	/// army1/level1 (player side) and army2/level2 (enemy side) are parallel lists: entry i holds
	/// an index into WorldMapClick.Unit and that unit's level from 1 to 10. Every add, remove or
	/// clear touches both lists of a side together, otherwise calculateFunds and the tooltips would
	/// read mismatched levels.
	/// </summary>
	public static Array army1 = new Array();
	public static Array army2 = new Array();
	public static Array level1 = new Array();
	public static Array level2 = new Array();
	/// <summary>
	/// limitedResources switches between a fixed budget and the effectively unlimited one;
	/// Handicap, when true, lets the two sides' budgets be changed separately instead of in step.
	/// </summary>
	public static bool limitedResources = false;
	public static bool Handicap = false;
	/// <summary>
	/// 999999999 stands for an unlimited budget, and calculateFunds writes it back into both maxima
	/// whenever limitedResources is false. MaxDeploy is a side's total budget; Deploy is what
	/// remains after paying for its current army.
	/// </summary>
	public static int MaxDeploy1 = 999999999;
	public static int Deploy1 = 999999999;
	public static int MaxDeploy2 = 999999999;
	public static int Deploy2 = 999999999;
	/// <summary>
	/// Index 0..3 into timeString, cycled by the time-of-day button and turned into starting AP
	/// when the battle begins.
	/// </summary>
	public static int timeOfDay;
	/// <summary>
	/// Skirmish tower and siege levels, each cycled through 0..4 by clicks in the skirmish panel
	/// and converted into BattleScript power values when Fight is pressed.
	/// </summary>
	public static int skirmishGuard = 0;
	public static int skirmishTower = 0;
	public static int skirmBalista = 0;
	public static int skirmTrebuchet = 0;
	/// <summary>
	/// Tier filters 1..4 for the recruit grids: only units whose s_tier equals the side's current
	/// tier are drawn.
	/// </summary>
	public static int turtleTier = 1;
	public static int owlTier = 1;
	/// <summary>
	/// Weather index used directly into weatherIcon; the skirmish panel folds 5 into 2 and 6 into 4
	/// and wraps anything else outside 0..4 before drawing the icon.
	/// </summary>
	public static int battleWeather = 0;
	public Texture2D[] weatherIcon = new Texture2D[5];
	public static string[] timeString = new string[4];
	/// <summary>
	/// Battle pace choice 0..2 for skirmishes, shown with PaceStrings and mapped to 500, 250 or 125
	/// on Fight, the same table the campaign pace slider uses.
	/// </summary>
	public static int skirmishPace = 1;
	/// <summary>
	/// Scratch value for the per-level stat bonus computed inside the tooltip builders.
	/// </summary>
	public static int tempInt = 0;
	/// <summary>
	/// 0 means no hero or villain; 1..4 index WorldMapClick.Hero and WorldMapClick.Villain, cycled
	/// by the arrow buttons.
	/// </summary>
	public static int skirmHero = 0;
	public static int skirmVillain = 0;
	
	/// <summary>
	/// Per-tier pools of unit indices that RandomTurtles and RandomOwls clear and rebuild on every
	/// call; both methods share them, so their contents belong to whichever ran last.
	/// </summary>
	public static Array t1 = new Array();
	public static Array t2 = new Array();
	public static Array t3 = new Array();
	public static Array t4 = new Array();
	/// <summary>
	/// Buffer that TurtleTooltip, OwlTooltip and RecruitTooltip overwrite and then return.
	/// </summary>
	public static string tempString;
	
	/// <summary>
	/// Positions copied into StructureScript.BuiltBuildings[i].MyPos for i from 1 to 49 when a new
	/// campaign starts; index 0 is never read here.
	/// </summary>
	public Vector3[] PubRefPositions = new Vector3[50];

	/// <summary>
	/// Sets the cursor, chooses the first panel, then syncs settings between PlayerPrefs, this
	/// class's statics and WorldStats. Reads happen after the default block, so every GetFloat and
	/// GetInt below finds a stored key even on a first run.
	/// </summary>
	public virtual void Start () {
		Cursor.SetCursor(myCursor, new Vector2(0,0), CursorMode.Auto);
		
		//Just a way to skip to the beginning if we've just clicked exit level and load _StartupMenu.
		if(WorldStats.Skirmish==true){
			menu = 7;
			splashFade = -1;
			WorldStats.Skirmish = false;
			Color startColor = fade.guiTexture.color;
			startColor.a = 0;
			fade.guiTexture.color = startColor;
		}else
			menu = -1;
		
		// If any of these six keys is missing, the whole block of defaults is written, which also
		// overwrites keys that already existed. Sliders default to 1, the middle of their 0..2
		// range.
		if(PlayerPrefs.HasKey("Aggression") == false || PlayerPrefs.HasKey("Shadows") == false || PlayerPrefs.HasKey("Music") == false || PlayerPrefs.HasKey("AA") == false || PlayerPrefs.HasKey("PixelSlider") == false || PlayerPrefs.HasKey("BattleSlider") == false){
			PlayerPrefs.SetFloat("Aggression", 1);
			PlayerPrefs.SetFloat("Difficulty", 1);
			PlayerPrefs.SetFloat("Ferocity", 1);
			PlayerPrefs.SetInt("Cheats", 0);
			PlayerPrefs.SetFloat("BattlePace",1);
			PlayerPrefs.SetInt("TowerRate", 10);
			
			PlayerPrefs.SetInt("Shadows", 1);
			PlayerPrefs.SetInt("ShadowRange", 50);
			PlayerPrefs.SetFloat("PixelSlider", 2);
			PlayerPrefs.SetFloat("BattleSlider", 1);
			PlayerPrefs.SetInt("GrasDense", 3);
			PlayerPrefs.SetInt("AA", 0);
			
			PlayerPrefs.SetFloat("Music", 0.5f);
			PlayerPrefs.SetFloat("Sound", 0.5f);
			PlayerPrefs.SetFloat("Ambient", 0.5f);
			
			// The stored full-screen default mirrors whatever mode the window is in on first run,
			// so the assignment to Screen.fullScreen further down does not change it then.
			if(Screen.fullScreen == true)
				PlayerPrefs.SetInt("ScreenFull", 1);
			else
				PlayerPrefs.SetInt("ScreenFull", 0);
		}
		
		//Set everything based on PlayerPrefs!
		AggroSlide = PlayerPrefs.GetFloat("Aggression");
		// The sliders keep their raw stored positions; the WorldStats values they feed
		// (Aggression, Difficulty and so on) are only derived when a campaign is started from the
		// options panel.
		ToughSlide = PlayerPrefs.GetFloat("Difficulty");
		FerocitySlide = PlayerPrefs.GetFloat("Ferocity");
		PaceSlide = PlayerPrefs.GetFloat("BattlePace");
		// TowerRate is stored by the options panel as 20, 10 or 5 depending on the aggression
		// slider, and is restored directly here.
		WorldStats.TowerRate = PlayerPrefs.GetInt("TowerRate");
		if(PlayerPrefs.GetInt("Cheats") == 1)
			WorldStats.Cheats = true;
		else
			WorldStats.Cheats = false;
		
		// Note the stored key is spelled GrasDense; reading or writing it under any other spelling
		// would find no value.
		WorldStats.grassLevel = PlayerPrefs.GetInt("GrasDense");
		PixelSlider = PlayerPrefs.GetFloat("PixelSlider");
		ShadowRange = PlayerPrefs.GetInt("ShadowRange");
		AA = PlayerPrefs.GetInt("AA");
		if(PlayerPrefs.GetInt("Shadows") == 1)
			Shadows = true;
		else
			Shadows = false;
		if(PlayerPrefs.GetInt("ScreenFull") == 1)
			ScreenFull = true;
		else
			ScreenFull = false;
		// Applies the stored window mode on every start, so a full-screen change made elsewhere
		// and saved under ScreenFull comes back here.
		if(ScreenFull == true)
			Screen.fullScreen = true;
		else
			Screen.fullScreen = false;
		WorldStats.mus_vol = PlayerPrefs.GetFloat("Music");
		WorldStats.son_vol = PlayerPrefs.GetFloat("Sound");
		WorldStats.amb_vol = PlayerPrefs.GetFloat("Ambient");
		// Called last so it sees the grass, shadow, pixel and anti-aliasing values loaded just
		// above.
		WorldStats.ApplyGraphics();
	}

	/// <summary>
	/// Space state from the previous fixed step; a release that happened between fixed steps is
	/// still caught by seeing held-then-not-held.
	/// </summary>
	private bool spaceWasHeld;

	/// <summary>
	/// Runs the splash timing at 0.5 units per second. With menu -1 splashFade falls from 1 to -1
	/// (about 4 s), then menu becomes 0 and it rises to 2 (about 6 s), then menu becomes 1 and it
	/// falls back to -1. OnGUI maps the 0..1 part of each leg to the overlay alpha, and the main
	/// buttons appear once it reaches 0, about 4 s after menu turns 1.
	/// </summary>
	public virtual void FixedUpdate () {
		if(menu == -1){
			if(splashFade >= -1)
				splashFade -= 0.5f*Time.fixedDeltaTime;
			if(splashFade <= -1)
				menu = 0;
		}
		
		if(menu == 0){
			if(splashFade <= 2)
				splashFade += 0.5f*Time.fixedDeltaTime;
			if(splashFade >= 2)
				menu = 1;
		}
		
		// Once any menu panel is active the timer only winds down, and space does nothing. While
		// the splash is still running (menu -1 or 0) releasing space jumps to menu 1, leaving
		// splashFade where it was so the overlay fades from that point.
		if(menu > 0){
			if(splashFade >= -1)
				splashFade -= 0.5f*Time.fixedDeltaTime;
		}else if(Input.GetKeyUp("space") || (spaceWasHeld && !Input.GetKey("space")))
			menu = 1;
		// Recorded after the check so the comparison above always uses the previous step's state.
		spaceWasHeld = Input.GetKey("space");
	}
	
	/// <summary>
	/// Immediate-mode drawing, run by Unity for each GUI event. Every panel is a plain if on menu,
	/// so a button that changes menu can let a later block draw in the same pass, and button
	/// results are handled right where each button is drawn.
	/// </summary>
	public virtual void OnGUI () {
		GUI.skin = WorldStats.guiskin;
		
		// During the splash the overlay alpha follows splashFade from 1 down to 0, revealing the
		// splash image, which is re-centred each pass so it follows window size changes.
		if(menu == -1){
			if(splashFade <= 1 && splashFade >= 0){
				Color fadeColor = fade.guiTexture.color;
				fadeColor.a = splashFade;
				fade.guiTexture.color = fadeColor;
			}
			Rect splashInset = Splash.guiTexture.pixelInset;
			splashInset.x = Screen.width/2;
			splashInset.y = Screen.height/2;
			Splash.guiTexture.pixelInset = splashInset;
		}if(menu == 0){
			if(splashFade <= 1 && splashFade >= 0){
				Color fadeColor = fade.guiTexture.color;
				fadeColor.a = splashFade;
				fade.guiTexture.color = fadeColor;
			}
		}
		
		// From menu 1 on, the splash image is hidden and the overlay fades out again as splashFade
		// drops from 1 to 0. The version label is hidden while P is held, as are the main-menu
		// buttons below.
		if(menu >= 1){
			Color splashColor = Splash.guiTexture.color;
			splashColor.a = 0;
			Splash.guiTexture.color = splashColor;
			if(splashFade <= 1 && splashFade >= 0){
				Color fadeColor = fade.guiTexture.color;
				fadeColor.a = splashFade;
				fade.guiTexture.color = fadeColor;
			}
			Color backColor = GUI.backgroundColor;
			backColor.a = 1;
			GUI.backgroundColor = backColor;
			if(!Input.GetKey("p"))
				GUI.Label(new Rect(-400 + Screen.width,15, 370,50),"Version 1.0.0a\n Copyright 2011-2014 Sam Maker, All Rights Reserved.", "Build_Version");
			// Starts the marching object's rotation once the overlay has cleared; the check on
			// zero means it is set once and a speed set elsewhere is not overwritten.
			if(Marching && splashFade <= 0){
				if(Marching.GetComponent<BetterRotate>().mySpeed == 0)
					Marching.GetComponent<BetterRotate>().mySpeed = 0.2f;
			}
		}
		
		// The main menu is only drawn after the fade has finished and while P is not held. Each
		// click first stops then replays the click sound so rapid clicks restart it instead of
		// overlapping.
		if(menu == 1 && splashFade <=0 && !Input.GetKey("p")){
			// Starts this object's music the first time the main menu is drawn and restarts it if
			// it ever stops while the menu shows.
			if(!audio.isPlaying)
				audio.Play();
			GUI.Box( new Rect(-95 + Screen.width / 2,-20 + Screen.height / 2,190,254), "");
			// New Game goes to the mode choice panel (6); the options panel (4) is reached from
			// there through Campaign Mode.
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2,150,34), "Start New Game", "WideFinalButton")){
				menu = 6;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2 + 35,150,34), "Load Game", "WideFinalButton")){
				menu = 2;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			// Options does not change menu; it raises the WorldStats.g_options flag, which is
			// handled outside this class.
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2 + 70,150,34), "Options", "WideFinalButton")){
				WorldStats.g_options = true;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2 + 150,150,34), "Quit", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.Quit();
			}
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2 + 105,150,34), "Credits", "WideFinalButton")){
				menu = 5;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			// The web-link buttons each pass a fixed address to Application.OpenURL, which hands
			// it to the system's default handler; none of them changes menu.
			GUI.Box( new Rect(25, Screen.height - 363,150,50), "Web Links");
			GUI.Box( new Rect(25, Screen.height - 333,150,302), "");
			if(GUI.Button(new Rect(40, Screen.height - 284,120,34), "Official Website", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("https://www.turtlegame.example/home");
			}
			if(GUI.Button(new Rect(40, Screen.height - 250,120,34), "Desura", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("http://store.turtlegame.example/games/siege-of-turtle-enclave");
			}
			if(GUI.Button(new Rect(40, Screen.height - 216,120,34), "Forums", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("http://store.turtlegame.example/games/siege-of-turtle-enclave/forum");
			}
			if(GUI.Button(new Rect(40, Screen.height - 182,120,34), "Facebook", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("http://social.turtlegame.example/pages/siege-of-turtle-enclave");
			}
			if(GUI.Button(new Rect(40, Screen.height - 148,120,34), "Twitter", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("https://social.turtlegame.example/studio");
			}
			if(GUI.Button(new Rect(40, Screen.height - 114,120,34), "YouTube", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("http://video.turtlegame.example/studio");
			}
			if(GUI.Button(new Rect(40, Screen.height - 80,120,34), "Tumblr", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("http://blog.turtlegame.example/");
			}
			if(GUI.Button(new Rect(40, Screen.height - 318,120,34), "Greenlight", "WideFinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				Application.OpenURL("http://greenlight.turtlegame.example/filedetails/?id=0");
			}
		}if(menu == 2){
			// Nine load buttons sit 31 pixels apart starting 62 pixels above the screen centre,
			// inside a box tall enough for them plus Back.
			GUI.Box( new Rect(-80 + Screen.width / 2,-120 + Screen.height / 2,160,382), "");
			GUI.Box( new Rect(-80 + Screen.width / 2,-120 + Screen.height / 2,160,50), "Select File");
			
			// A load sets SaveLoadScript.SaveSlot before calling LoadStuff, so the slot number
			// must be in place first. The world-map income values are then copied into WorldStats,
			// loadgame and intown mark the session as a resumed game in town, and The Town scene
			// is requested.
			if(GUI.Button(new Rect(-62 + Screen.width / 2, -62 + Screen.height / 2,125,30), "Load Slot 1", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 1;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			// Slots 2 to 9 repeat the slot 1 sequence exactly; only the slot number and the
			// button's vertical offset differ.
			if(GUI.Button(new Rect(-62 + Screen.width / 2, -31 + Screen.height / 2,125,30), "Load Slot 2", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 2;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(-62 + Screen.width / 2, Screen.height / 2,125,30), "Load Slot 3", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 3;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(-62 + Screen.width / 2, 31 + Screen.height / 2,125,30), "Load Slot 4", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 4;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			
			if(GUI.Button(new Rect(-62 + Screen.width / 2, 62 + Screen.height / 2,125,30), "Load Slot 5", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 5;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(-62 + Screen.width / 2, 93 + Screen.height / 2,125,30), "Load Slot 6", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 6;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(-62 + Screen.width / 2, 124 + Screen.height / 2,125,30), "Load Slot 7", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 7;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(-62 + Screen.width / 2, 155 + Screen.height / 2,125,30), "Load Slot 8", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 8;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(-62 + Screen.width / 2, 186 + Screen.height / 2,125,30), "Load Slot 9", "FinalButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				SaveLoadScript.SaveSlot = 9;
				otherscript.GetComponent<SaveLoadScript>().LoadStuff();
				WorldStats.IncLumber = WorldMapClick.WorldIncWood;
				WorldStats.IncStone = WorldMapClick.WorldIncStone;
				WorldStats.IncFood = WorldMapClick.WorldIncFood;
				WorldStats.IncMetal = WorldMapClick.WorldIncMetal;
				WorldStats.IncMagic = WorldMapClick.WorldIncMagic;
				WorldStats.loadgame = 1;
				WorldStats.intown = true;
				Application.LoadLevel("The Town");
				StructureScript.CheckBuildings();
			}
			if(GUI.Button(new Rect(- 62 + Screen.width / 2, 217 + Screen.height / 2,125,30), "Back", "EnemyButton")){
				menu = 1;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
		}if(menu == 4){
			
			//Show window!
			int posx = (-304 + Screen.width / 2);
			// The options window is 608 by 439 pixels, so offsets of -304 and -220 centre it;
			// every control below is placed relative to posx and posy.
			int posy = (-220 + Screen.height / 2);
			int inttemp = 0;
			// inttemp is rebuilt from the aggression slider on every pass and both saved as
			// TowerRate and used when Start is pressed.
			GUI.DrawTexture(new Rect(posx,posy,608,439), OptionsWindow );
			
			GUI.Box( new Rect(-150 + Screen.width / 2,30,300,100), "Review game options before starting");
			
			//Create a toggle button for Halloween
			GUI.Box( new Rect(posx + 339,posy + 308,109,20), new GUIContent("","Spooky decorations will appear around the Enclave and the buildings within it."), "Main Menu Headers");
			// Each toggle is drawn over an empty box whose only job is to carry the tooltip text;
			// the toggles write straight into WorldStats on every pass, so the choice takes effect
			// without pressing Start.
			WorldStats.Halloween = GUI.Toggle(new Rect(posx + 339,posy + 308,109,20), WorldStats.Halloween, "Halloween","ToggleB");
			//Create a Toggle button for Christmas
			GUI.Box( new Rect(posx + 454,posy + 308,109,20), new GUIContent("","Glimmering lights and gift boxes adorn the Enclave."), "Main Menu Headers");
			WorldStats.Christmas = GUI.Toggle(new Rect(posx + 454,posy + 308,109,20), WorldStats.Christmas, "Christmas","ToggleB");
			
			
			GUI.Box( new Rect(posx + 340,posy + 115,109,20), new GUIContent("","Permits cheating, allowing you many more gameplay strategies..."), "Main Menu Headers");
			WorldStats.Cheats = GUI.Toggle(new Rect(posx + 340,posy + 115,109,20), WorldStats.Cheats, "Cheats","ToggleB");
			
			//Battle Limit
			GUI.Box( new Rect(posx + 455,posy + 115,109,20), new GUIContent("","With this enabled battles will never last more than 5 rounds, otherwise they will go on until there is a winner."), "Main Menu Headers");
			WorldStats.BattleTimer = GUI.Toggle(new Rect(posx + 455,posy + 115,109,20), WorldStats.BattleTimer, "Round Limit","ToggleB");
			
			//Allow for a break
			GUI.Box( new Rect(posx + 340,posy + 158,109,20), new GUIContent("","Ensures that enemy barracks will not appear adjacent to the Enclave at the start of the game."), "Main Menu Headers");
			WorldStats.BreathingRoom = GUI.Toggle(new Rect(posx + 340,posy + 158,109,20), WorldStats.BreathingRoom, "Safe Start","ToggleB");
			
			//Always have sure resources
			GUI.Box( new Rect(posx + 455,posy + 158,109,20), new GUIContent("","Ensures that the game will always begin with 2 Food, 2 Forest, 3 Mountain, and 1 Crystal tile adjacent to the Enclave."), "Main Menu Headers");
			WorldStats.SureResource = GUI.Toggle(new Rect(posx + 455,posy + 158,109,20), WorldStats.SureResource, "Resources","ToggleB");

			//Advanced Start - start everything out a little more developed.
			GUI.Box( new Rect(posx + 381,posy + 203,142,20), new GUIContent("","Your game begins with several purified tiles and some Stoneborne structures & units. Enemy is also more developed."), "Main Menu Headers");
			WorldStats.AdvStart = GUI.Toggle(new Rect(posx + 381,posy + 203,142,20), WorldStats.AdvStart, "Advanced Start","ToggleB");

			//Aggression Slide
			GUI.Box( new Rect(posx + 55,posy + 95,202,22), new GUIContent(AggroStrings[(int)Mathf.Round(AggroSlide)] + "Aggresion","Determines how quickly the enemy will start attaking you regularly."), "Main Menu Headers");
			// Sliders move freely while a mouse button is held; on the first pass with both
			// buttons up they snap to the nearest of 0, 1, 2, with 0.5 going down and 1.5 going
			// up. The equality tests below only match after snapping.
			AggroSlide = GUI.HorizontalSlider(new Rect(posx + 69,posy + 110, 174, 31), AggroSlide, 0, 2); 
			if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1)){
				if(AggroSlide <= 0.5f)
				AggroSlide = 0;
				if(AggroSlide > 0.5f && AggroSlide < 1.5f)
				AggroSlide = 1;
				if(AggroSlide >= 1.5f)
				AggroSlide = 2;
			}
			// Maps aggression 0, 1, 2 to 20, 10, 5; a slider value left between stops (mid-drag)
			// keeps inttemp at 0 for that pass.
			if(AggroSlide == 0)
			inttemp = 20;
			if(AggroSlide == 1)
			inttemp = 10;
			if(AggroSlide == 2)
			inttemp = 5;

			//Toughness Slide
			GUI.Box( new Rect(posx + 55,posy + 142,202,22), new GUIContent(ToughStrings[(int)Mathf.Round(ToughSlide)] + "Force","Determines how quickly enemy armies will become larger and more powerful."), "Main Menu Headers");
			ToughSlide = GUI.HorizontalSlider(new Rect(posx + 69,posy + 157, 174, 31), ToughSlide, 0, 2); 
			// Same snapping rule as the aggression slider.
			if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1)){
				if(ToughSlide <= 0.5f)
				ToughSlide = 0;
				if(ToughSlide > 0.5f && ToughSlide < 1.5f)
				ToughSlide = 1;
				if(ToughSlide >= 1.5f)
				ToughSlide = 2;
			}
			
			//Ferocity Slide - limits number of ravager and hunter armies.
			GUI.Box( new Rect(posx + 55,posy + 189,202,22), new GUIContent(FerocityStrings[(int)Mathf.Round(FerocitySlide)] + "Ferocity","Limits the number of 'hunter' and 'ravager' armies the AI will field. Hunter armies wander the map seeking player armies, Ravager armies seek pure tiles to corrupt."), "Main Menu Headers");
			FerocitySlide = GUI.HorizontalSlider(new Rect(posx + 69,posy + 204, 174, 31), FerocitySlide, 0, 2); 
			// Same snapping rule as the aggression slider.
			if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1)){
				if(FerocitySlide <= 0.5f)
				FerocitySlide = 0;
				if(FerocitySlide > 0.5f && FerocitySlide < 1.5f)
				FerocitySlide = 1;
				if(FerocitySlide >= 1.5f)
				FerocitySlide = 2;
			}
			
			//Battle Pace - controls speed of combat.
			GUI.Box( new Rect(posx + 55,posy + 236,202,22), new GUIContent(PaceStrings[(int)Mathf.Round(PaceSlide)] + "Battles","Sets the speed of the real-time battles. Can be adjusted mid-game if you find it too fast or too slow. "), "Main Menu Headers");
			// Pace uses the same 0..2 range and the same snapping rule.
			PaceSlide = GUI.HorizontalSlider(new Rect(posx + 69,posy + 251, 174, 31), PaceSlide, 0, 2); 
			if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1)){
				if(PaceSlide <= 0.5f) PaceSlide = 0;
				if(PaceSlide > 0.5f && PaceSlide < 1.5f) PaceSlide = 1;
				if(PaceSlide >= 1.5f) PaceSlide = 2;
			}
			//Battle Difficulty - controls AI styles and algothrithms.
			GUI.Box( new Rect(posx + 55,posy + 283,202,22), new GUIContent(BattleStrings[(int)Mathf.Round(BattleSlide)] + "Battles","Sets the difficulty of the real-time battles. How enemies react to your forces and how aggressively they use abilities. "), "Main Menu Headers");
			// The battle difficulty slider is not written to PlayerPrefs below, so it starts from
			// its field value on each run unless the skirmish panel changes it.
			BattleSlide = GUI.HorizontalSlider(new Rect(posx + 69,posy + 298, 174, 31), BattleSlide, 0, 2); 
			if(!Input.GetMouseButton(0) && !Input.GetMouseButton(1)){
				if(BattleSlide <= 0.5f) BattleSlide = 0;
				if(BattleSlide > 0.5f && BattleSlide < 1.5f) BattleSlide = 1;
				if(BattleSlide >= 1.5f) BattleSlide = 2;
			}
			//Back Button
			if(GUI.Button(new Rect(posx + 33,posy + 384,125,30), "Back", "FinalButton")){
				menu = 1;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			//Start Button
			if(GUI.Button(new Rect(posx + 450,posy + 384,125,30), "Start", "FinalButton")){
				// Start copies the snapped sliders into WorldStats, resets campaign state and
				// loads the intro scene. Slider values between stops would match none of the
				// equality tests and leave the old WorldStats values in place.
				WorldStats.s_thunder.audio.Stop();
				WorldStats.s_thunder.audio.Play();
				WorldStats.Skirmish = false;
				WorldStats.Conquest = false;
				
				//First set up difficulty.
				if(AggroSlide == 0)
					WorldStats.Aggression = 20;
				// Higher slider positions give smaller numbers: aggression 20, 10, 5; difficulty
				// 16, 8, 4; pace 500, 250, 125. Ferocity and battle difficulty instead rise 1, 2,
				// 3.
				if(AggroSlide == 1)
					WorldStats.Aggression = 10;
				if(AggroSlide == 2)
					WorldStats.Aggression = 5;
				// Same 20/10/5 mapping as Aggression, via the inttemp value computed earlier in
				// this pass.
				WorldStats.TowerRate = inttemp;
				if(ToughSlide == 0)
					WorldStats.Difficulty = 16;
				if(ToughSlide == 1)
					WorldStats.Difficulty = 8;
				if(ToughSlide == 2)
					WorldStats.Difficulty = 4;
				if(FerocitySlide == 0)
					WorldStats.Ferocity = 1;
				if(FerocitySlide == 1)
					WorldStats.Ferocity = 2;
				if(FerocitySlide == 2)
					WorldStats.Ferocity = 3;
				if(BattleSlide == 0)
					WorldStats.BattleDiff = 1;
				if(BattleSlide == 1)
					WorldStats.BattleDiff = 2;
				if(BattleSlide == 2)
					WorldStats.BattleDiff = 3;
				if(PaceSlide == 0)
					WorldStats.BattlePace = 500;
				if(PaceSlide == 1)
					WorldStats.BattlePace = 250;
				if(PaceSlide == 2)
					WorldStats.BattlePace = 125;
				
				//Wipe save data...
				for(int i = 1; i < 50; i ++){
					// Marks structures 1..49 as not started and resets their stat and position
					// from PubRefPositions; slot 0 is left alone.
					WorldStats.StructureProgress[i] = -1;
					WorldStats.StructureStat[i] = 0;
					StructureScript.BuiltBuildings[i].MyPos = PubRefPositions[i];
				}
				// Tutorial prompts for the enclave, world map and battles are switched back on for
				// the new campaign.
				WorldStats.DispTutEnc = true;
				WorldStats.DispTutWld = true;
				WorldStats.DispTutBat = true;
				
				// Clears battle weather, battle background and three named stat values left over
				// from earlier play, such as a finished skirmish.
				WorldStats.battleWeather = 0;
				ArmySpawnScript.BG = 0;
				WorldStats.MagnusStat = 0;
				WorldStats.UlfvaldrStat = 0;
				WorldStats.ArchimedesStat = 0;
				
				//Set up spawn stats...
				for (int i = 20; i <= 29; i ++){
					// After the wipe above, slots 20..29 are set again as built (progress 0) with
					// stat 17 and class 3, and flagged in BuildChanged so the structure code
					// rebuilds them.
					WorldStats.StructureProgress[i] = 0;
					WorldStats.StructureStat[i] = 17;
					StructureScript.BuiltBuildings[i].MyClass = 3;
					StructureScript.BuildChanged[i] = true;
				}

				// Tells the next scene that a fresh game is starting rather than a loaded one.
				WorldStats.startnewgame = 1;
				//Clear out extra notes.
				for(int i = 0; i < 50; i++)
				WorldStats.AllNotes[i].message = 0;
				// All 50 note slots are cleared before the counters reset to 1, then note 16 is
				// queued as the first message of the new game.
				WorldStats.currentNote = 1;
				WorldStats.displayNote = 1;
				WorldStats.AddNote(16);
				// The intro scene is requested before CheckBuildings runs on the freshly reset
				// structure arrays.
				Application.LoadLevel("Cinematic_Intro");
				StructureScript.CheckBuildings();
				
			}
						
			
			//Save settings for next time!
			PlayerPrefs.SetFloat("Aggression", AggroSlide);
			// Runs on every pass while the options panel is open, not only on Start, so the last
			// slider positions are kept even if the player backs out.
			PlayerPrefs.SetFloat("Difficulty", ToughSlide);
			PlayerPrefs.SetFloat("Ferocity", FerocitySlide);
			PlayerPrefs.SetFloat("BattlePace", PaceSlide);
			PlayerPrefs.SetInt("TowerRate", inttemp);
			
			if(WorldStats.Cheats)
			PlayerPrefs.SetInt("Cheats", 1);
			else
			PlayerPrefs.SetInt("Cheats", 0);
			
		}if(menu == 5){
			//Show text box
			GUI.Box( new Rect(-400 + Screen.width / 2,-200 + Screen.height / 2,800,400),CreditString);
			// The credits button sits near the bottom-right corner of the 800 by 400 box and
			// returns to the main menu.
			if(GUI.Button(new Rect(264 + Screen.width / 2 , 210 + Screen.height / 2,125,30), "Thanks Folks!", "FinalButton")){
				menu = 1;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
		}
		
		// Shows the tooltip of the hovered control next to the mouse. Input.mousePosition counts y
		// from the bottom while GUI rectangles count from the top, hence Screen.height minus the
		// mouse y.
		if(GUI.tooltip != "")
			GUI.Label(new Rect(Input.mousePosition.x + 10, 10 + (Screen.height - (Input.mousePosition.y)), 200, 150), GUI.tooltip,"BlackTooltip");
		
		// Mode choice: Campaign Mode opens the options panel (4), Skirmish Mode opens the army
		// builder (7), Back returns to the main menu.
		if(menu == 6){
			GUI.Box( new Rect(-95 + Screen.width / 2,-20 + Screen.height / 2,190,254), "");
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2,150,34),new GUIContent("Campaign Mode", "Primary game mode, featuring turn based territory expansion, management, research, and real time battles."), "WideFinalButton")){
				menu = 4;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2 + 60,150,34),new GUIContent("Skirmish Mode", "Player sets up a single real time battle against the AI."), "WideFinalButton")){
				//goto skirmish menu
				menu = 7;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
				
			}
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2 + 180,150,34), "Back", "WideFinalButton")){
				menu = 1;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			// This panel draws its own tooltip label with a wider 250-pixel box than the shared
			// one above.
			if(GUI.tooltip != "")
				GUI.Label(new Rect(Input.mousePosition.x + 10, 10 + (Screen.height - (Input.mousePosition.y)), 250, 150), GUI.tooltip,"BlackTooltip");
			
		}if(menu == 7){
			//Show Skirmish Window
			int posx = -304 + Screen.width / 2;
			// The skirmish window uses the same 608 by 439 centring as the options window; the two
			// army columns sit outside it, 200 pixels to the left and to the right.
			int posy = -220 + Screen.height / 2;
			// The skirmish panel is drawn top to bottom: background picker, player column, enemy
			// column, then the central battle settings. Every change calls calculateFunds or reads
			// state it keeps, so Deploy1 and Deploy2 always reflect the current lists.
			GUI.DrawTexture(new Rect(posx,posy,608,439), SkirmishWindow);
			
			//Landscape
			GUI.DrawTexture(new Rect(posx + 194,posy + 36,220,142),BGIcons[SkirmishBG]);
			// Prev is only drawn above 0 and Next only below 11, which keeps SkirmishBG within the
			// twelve BGIcons entries.
			if(SkirmishBG > 0){
				if(GUI.Button(new Rect(posx + 178,posy + 85,40,40),"","TPrev")){
					SkirmishBG -=1;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			if(SkirmishBG < 11){
				if(GUI.Button(new Rect(posx + 390,posy + 85,40,40),"","TNext")){
					SkirmishBG += 1;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			
			
			
			
			/////////////////////TURTLES!/////////////////
			
			//First Do Turtles
			GUI.Box(new Rect(posx - 200, posy , 200,450),"");
			
			//Here is the heading for the player's turtles. This will fit right above the first row of troop buttons.
			px = posx - 180;
			// Player column origin: 180 pixels in from the column's right side at posx and 20
			// below the top; the tier heading, budget and recruit grid are all placed from here.
			py = posy + 20;
			GUI.Label(new Rect(px + 20, py, 120,40),"Tier " + turtleTier);
			
			//Guard Towers
			if(GUI.Button(new Rect(posx + 176,posy + 182,50,50), new GUIContent(skirmishGuard.ToString(),"Click to adjust the level of Guard Towers that will assist your troops in battle."),"GuardLevel")){
				// Inside the click the code reads Input.GetMouseButtonUp to tell a left release
				// (0, step up) from a right release (1, step down), then wraps the level around
				// 0..4 in both directions.
				if(Input.GetMouseButtonUp(0))
					skirmishGuard += 1;
				if(Input.GetMouseButtonUp(1))
					skirmishGuard -= 1;
				if(skirmishGuard < 0)
					skirmishGuard = 4;
				if(skirmishGuard > 4)
					skirmishGuard = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			//Siege Engines
			if(GUI.Button(new Rect(posx + 176,posy + 232,50,50), new GUIContent(skirmBalista.ToString(),"Click to adjust the power of your siege engines that will attack enemy troops in battle."),"BalistaButton")){
				if(Input.GetMouseButtonUp(0))
					skirmBalista += 1;
				if(Input.GetMouseButtonUp(1))
					skirmBalista -= 1;
				if(skirmBalista < 0)
					skirmBalista = 4;
				if(skirmBalista > 4)
					skirmBalista = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			//Randomize
			if(GUI.Button(new Rect(posx + 176, posy + 282,50,50), new GUIContent("","Allow the computer to randomly select an army based on available resources."),"RandomTurtles")){
				// Replaces the whole player army with a random one fitted to MaxDeploy1.
				RandomTurtles();
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			//Battle Weather
			if(battleWeather == 5)
				battleWeather = 2;
			// Folds out-of-range weather values back into 0..4 before the icon lookup, so
			// weatherIcon is never read past its five entries.
			if(battleWeather == 6)
				battleWeather = 4;
			if(battleWeather < 0)
				battleWeather = 4;
			if(battleWeather > 4)
				battleWeather = 0;
			// The icon is drawn first and the button on top uses the Clear style, so the button
			// only adds the click area and tooltip.
			GUI.DrawTexture(new Rect(posx + 176,posy + 332,50,50), weatherIcon[battleWeather]);
			if(GUI.Button(new Rect(posx + 176,posy + 332,50,50), new GUIContent("","Change the weather conditions of the battlefield. Weather effects unit stats.\n\n *NOTE: Rain and Storms will be Snow and Blizzards (respectively) on Mountains!*"), "Clear")){
				// Left release steps forward, right release back, with the same wrap to 0..4.
				if(Input.GetMouseButtonUp(0))
					battleWeather += 1;
				if(Input.GetMouseButtonUp(1))
					battleWeather -= 1;
				if(battleWeather < 0)
					battleWeather = 4;
				if(battleWeather > 4)
					battleWeather = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			
			// Budget controls only exist with limited resources; unlimited budgets are fixed at
			// 999999999 by calculateFunds.
			if(limitedResources == true){
				
				//Now List The Deployment Funds
				GUI.Label(new Rect(px, py - 40, 160,40),Deploy1.ToString());
				// Lowering the budget is refused once MaxDeploy1 is 0 or less, but a step can
				// still take it below zero (for example 50 minus 100 gives -50).
				if(GUI.Button(new Rect(px, py - 30, 20,20),"","Decrease")){
					if(MaxDeploy1 > 0){
						
						
						// Shift makes the step 1000 instead of 100. Without a handicap the enemy
						// budget moves by the same step so both sides stay equal.
						if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)){
							MaxDeploy1 -= 1000;
							Deploy1 -= 1000;
							if(Handicap == false){
								MaxDeploy2 -= 1000;
								Deploy2 -= 1000;
							}
						}else{
							MaxDeploy1 -= 100;
							Deploy1 -= 100;
							if(Handicap == false){
								MaxDeploy2 -= 100;
								Deploy2 -= 100;
							}
						}
						// If a side can no longer pay for its army after the cut, its whole army
						// is cleared rather than trimmed, and calculateFunds then recomputes the
						// budgets.
						if(Deploy1 < 0){
							army1.Clear();
							level1.Clear();
						}
						if(Deploy2 < 0){
							army2.Clear();
							level2.Clear();
						}
						calculateFunds();
						}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}if(GUI.Button(new Rect(px + 130, py - 30, 20,20),"","Increase")){
					if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)){
						MaxDeploy1 += 1000;
						Deploy1 += 1000;
						if(Handicap == false){
							MaxDeploy2 += 1000;
							Deploy2 += 1000;
						}
					}else{
						MaxDeploy1 += 200;
						Deploy1 += 200;
						if(Handicap == false){
							MaxDeploy2 += 200;
							Deploy2 += 200;
						}
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
	
				}
			}
			
			// The recruit grid starts 60 pixels below the heading to leave room for the tier label
			// and arrows.
			py += 60;
			
			//List Available Turtles
			for(int i = 1; i < 100; i ++){
				// Scans unit slots 1..99 and shows only friendly units of the current tier that
				// have a button image; slot 0 is never offered.
				if(WorldMapClick.Unit[i].friendly == true && WorldMapClick.Unit[i].myButton != null &&  WorldMapClick.Unit[i].s_tier == turtleTier){
					GUI.DrawTexture(new Rect(px, py, 40, 60), WorldMapClick.Unit[i].myButton);
					// Recruiting needs fewer than 12 units and Deploy1 of at least 100 + 50 ×
					// tier, so a tier 3 unit needs 250. The new unit starts at level 1 and
					// calculateFunds then charges both its base cost and its level cost.
					if(GUI.Button(new Rect(px, py, 40, 60), new GUIContent("", RecruitTooltip(i)), "Blue_Highlight")){
						if(army1.length < 12){
							if(Deploy1 >= 100 + (50*WorldMapClick.Unit[i].s_tier)){
								army1.Add(i);
								level1.Add(1);
								calculateFunds();
							}else{
								WorldStats.Error = "You can't afford that...";
								WorldStats.TimeError = 300;
							}
						}else{
							WorldStats.Error = "Armies can only contain up to 12 units...";
							WorldStats.TimeError = 300;
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					// Tiles are 40 wide and wrap when the next one would reach posx - 10. From
					// posx - 180 the fourth tile leaves px at posx - 20, and -20 + 40 ≥ -10, so
					// each row holds four units.
					px += 40;
					if(px + 40 >= (posx - 10)){
						py += 60;
						px = posx - 180;
					}
				}
			}
			
			//Now list army left, and tier adjusts
			px = posx - 180;
			// The cursor returns to the column origin so the tier arrows line up with the Tier
			// label drawn before the grid.
			py = posy + 20;
			
			// Tier arrows wrap 1..4 in both directions.
			if(GUI.Button(new Rect(px + 140, py + 5,30,30),"","TNext")){
				turtleTier += 1;
				if(turtleTier > 4)
					turtleTier = 1;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}if(GUI.Button(new Rect(px - 10, py + 5,30,30),"","TPrev")){
				turtleTier -= 1;
				if(turtleTier < 1)
					turtleTier = 4;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			
			
			
			
			
			//run throug complete army, listing name with level.
			if(army1.length > 0){
				// The player's army list is drawn inside the window's left half, one 30-pixel row
				// per unit.
				px = posx + 43;
				py = posy + 25;
				for(int i = 0; i < army1.length; i++){
					// The label shows level and unit name; the tooltip comes from TurtleTooltip
					// using the list position i, not the unit index.
					if(GUI.Button(new Rect(px, py, 125,30), new GUIContent("Lvl. " + level1[i] + " " + WorldMapClick.Unit[(int)army1[i]].myName, TurtleTooltip(i)),"NarrowButton")){
						// Left release raises the level up to 10 if Deploy1 still covers 20 ×
						// tier; right release lowers it to a minimum of 1. Both recompute the
						// budget afterwards.
						if(Input.GetMouseButtonUp(0) && (int)level1[i] < 10  && Deploy1 >= 20*WorldMapClick.Unit[(int)army1[i]].s_tier){
							level1[i] = (int)level1[i] + 1;
							calculateFunds();
						}
						if(Input.GetMouseButtonUp(1) && (int)level1[i] > 1){
							level1[i] = (int)level1[i] - 1;
							calculateFunds();
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					// The narrow button just left of each row removes that unit and its level
					// together, keeping the two lists aligned.
					if(GUI.Button(new Rect(px-15, py + 1, 14,28), new GUIContent("", "Click to remove this unit from the army."),"RemoveUnit")){
						army1.RemoveAt(i);
						level1.RemoveAt(i);
						calculateFunds();
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					py += 30;
				}
				
			}
			
			
			//Now list available hero
			if(skirmHero == 0){
				// With no hero only a grey label shows; otherwise the hero name appears as a
				// button whose click does nothing here but whose tooltip shows the description.
				GUI.Label(new Rect(posx + 68, posy - 17 , 75,34),new GUIContent("No Hero", "No hero will join the battle."),"WideGreyButton");
			}else{
				GUI.Button(new Rect(posx + 68, posy - 17 , 75,34),new GUIContent(WorldMapClick.Hero[skirmHero].myName, WorldMapClick.Hero[skirmHero].Description),"WideFinalButton");
			}if(GUI.Button(new Rect(posx + 145, posy - 10, 20,20),"","TNext")){
				// Hero choice wraps through 0..4, with 0 meaning no hero.
				skirmHero+= 1;
				if(skirmHero > 4)
					skirmHero = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}if(GUI.Button(new Rect(posx + 46, posy - 10, 20,20),"","TPrev")){
				skirmHero-= 1;
				if(skirmHero < 0)
					skirmHero = 4;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			
			
			//////////////////OWLS!/////////////////
			
			//Now Do Owls
			px = posx + 628;
			// Enemy column origin, mirroring the player's: its box starts at the window's right
			// edge (posx + 608) and is 200 wide.
			py = posy + 20;
			GUI.Box(new Rect(posx + 608, posy , 200,450),"");
			
			//Here is the heading for the enemy's turtles. This will fit right above the first row of troop buttons.
			GUI.Label(new Rect(px + 20, py, 120,40),"Tier " + owlTier);
			
			
			
			//List enemy turtle building level
			if(GUI.Button(new Rect(posx + 382,posy + 182,50,50),new GUIContent(skirmishTower.ToString(), "Click to adjust the level of enemy towers that will attack your troops in battle."),"TowerLevel")){
				// Same left/right stepping and 0..4 wrap as the player's guard level.
				if(Input.GetMouseButtonUp(0))
					skirmishTower += 1;
				if(Input.GetMouseButtonUp(1))
					skirmishTower -= 1;
				if(skirmishTower < 0)
					skirmishTower = 4;
				if(skirmishTower > 4)
					skirmishTower = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			//Siege Engines
			if(GUI.Button(new Rect(posx + 382,posy + 232,50,50),new GUIContent(skirmTrebuchet.ToString(), "Click to adjust the power of enemy siege engines that will attack your troops in battle."),"TrebuchetButton")){
				if(Input.GetMouseButtonUp(0))
					skirmTrebuchet += 1;
				if(Input.GetMouseButtonUp(1))
					skirmTrebuchet -= 1;
				if(skirmTrebuchet < 0)
					skirmTrebuchet = 4;
				if(skirmTrebuchet > 4)
					skirmTrebuchet = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			if(GUI.Button(new Rect(posx + 382,posy + 282,50,50),new GUIContent("", "Allow the computer to randomly select an army based on available resources."),"RandomOwls")){
				RandomOwls();
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			
			// The enemy's budget buttons only appear with Handicap on; without it the enemy budget
			// simply follows the player's changes.
			if(limitedResources == true){
				//List the deployment funds
				GUI.Label(new Rect(px, py - 40, 160,40),Deploy2.ToString());
				if(Handicap == true){
				// Lowering is refused once MaxDeploy2 is 0 or less; an enemy army that goes over
				// budget is cleared whole, as on the player side.
				if(GUI.Button(new Rect(px, py - 30, 20,20),"","Decrease")){
					if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)){
						if(MaxDeploy2 > 0){
							MaxDeploy2 -= 1000;
							Deploy2 -= 1000;
						if(Deploy2 < 0){
							army2.Clear();
							level2.Clear();
						}
						calculateFunds();
						}
					}else{
						if(MaxDeploy2 > 0){
							MaxDeploy2 -= 100;
							Deploy2 -= 100;
						if(Deploy2 < 0){
							army2.Clear();
							level2.Clear();
						}
						calculateFunds();
						}
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}if(GUI.Button(new Rect(px + 130, py - 30, 20,20),"","Increase")){
					// The enemy's normal step up is 100, against 200 on the player side; shift
					// gives 1000 on both.
					if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)){
						MaxDeploy2 += 1000;
						Deploy2 += 1000;
					}else{
						MaxDeploy2 += 100;
						Deploy2 += 100;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				}
			}
			// Same 60-pixel gap below the heading as the player column.
			py += 60;
			//List Available Owls
			for(int i = 1; i < 100; i ++){
				// Same scan as the player grid but for units not marked friendly.
				if(WorldMapClick.Unit[i].friendly == false && WorldMapClick.Unit[i].myButton != null && WorldMapClick.Unit[i].s_tier == owlTier){
					GUI.DrawTexture(new Rect(px, py, 40, 60), WorldMapClick.Unit[i].myButton);
					if(GUI.Button(new Rect(px, py, 40, 60), new GUIContent("", RecruitTooltip(i)), "Blue_Highlight")){
						if(army2.length < 12){
							// Enemy recruiting needs Deploy2 of at least tier × 50 + 120, so a
							// tier 3 unit needs 270, and the same 12-unit cap applies.
							if(Deploy2 >= (WorldMapClick.Unit[i].s_tier*50) + 120){
								army2.Add(i);
								level2.Add(1);
								calculateFunds();
							}else{
								WorldStats.Error = "You can't afford that...";
								WorldStats.TimeError = 300;
							}
						}else{
							WorldStats.Error = "Armies can only contain up to 12 units...";
							WorldStats.TimeError = 300;
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					px += 40;
					// Wraps when the next tile would reach posx + 800, so from posx + 628 a row
					// again holds four 40-pixel tiles.
					if(px + 40 >= (posx + 800)){
						py += 60;
						px = posx + 628;
					}
				}
			}
			
			//Owl buttons
			px = posx + 628;
			// Reset to the enemy column origin for its tier arrows, which wrap 1..4 like the
			// player's.
			py = posy + 20;
			
			if(GUI.Button(new Rect(px + 140, py + 5,30,30),"","TNext")){
				owlTier += 1;
				if(owlTier > 4)
					owlTier = 1;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}if(GUI.Button(new Rect(px - 10, py + 5,30,30),"","TPrev")){
				owlTier -= 1;
				if(owlTier < 1)
					owlTier = 4;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			
			
			
			
			//List Owls below
			//run throug complete army, listing name with level.
			px = posx + 440;
			// The enemy army list starts at posx + 440, in the window's right half; its remove
			// buttons sit to the right of each row instead of the left.
			py = posy + 25;
			
			// Villain choice follows the hero rules: 0 shows a grey label, 1..4 show the villain's
			// name with its description as tooltip.
			if(skirmVillain == 0){
				GUI.Label(new Rect(posx + 465, posy - 17 , 75,34),"No Villain","WideGreyButton");
			}else{
				GUI.Label(new Rect(posx + 465, posy - 17 , 75,34),new GUIContent(WorldMapClick.Villain[skirmVillain].myName, WorldMapClick.Villain[skirmVillain].Description),"WideFinalButton");
			}
			//Villain switchers
			if(GUI.Button(new Rect(posx + 542, posy - 10, 20,20),"","TNext")){
				skirmVillain+= 1;
				if(skirmVillain > 4)
					skirmVillain = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}if(GUI.Button(new Rect(posx + 443, posy - 10, 20,20),"","TPrev")){
				skirmVillain-= 1;
				if(skirmVillain < 0)
					skirmVillain = 4;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			
			//Now list owls
			if(army2.length > 0){
				for(int i = 0; i < army2.length; i++){
					if(GUI.Button(new Rect(px, py, 125,30),new GUIContent("Lvl. " + level2[i] + " " + WorldMapClick.Unit[(int)army2[i]].myName, OwlTooltip(i)),"NarrowButton")){
						// Same level rules as the player list: up to 10 while Deploy2 covers 20 ×
						// tier, down to 1 on right release.
						if(Input.GetMouseButtonUp(0) && (int)level2[i] < 10  && Deploy2 >= 20*WorldMapClick.Unit[(int)army2[i]].s_tier){
							level2[i] = (int)level2[i] + 1;
							calculateFunds();
						}
						if(Input.GetMouseButtonUp(1) && (int)level2[i] > 1){
							level2[i] = (int)level2[i] - 1;
							calculateFunds();
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					// Removes the enemy unit and its level together.
					if(GUI.Button(new Rect(px + 126, py + 1, 14,28), new GUIContent("", "Click to remove this unit from the army."),"RemoveUnit")){
						army2.RemoveAt(i);
						level2.RemoveAt(i);
						calculateFunds();
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					py += 30;
				}
				
			}
			
			//Battle Button
			px = -75 + Screen.width / 2;
			// The central settings column starts 34 pixels above screen centre; each following
			// button moves py down by its 34-pixel height.
			py = -34 + Screen.height / 2;
			// Fight is only live when both sides have at least one unit; otherwise a grey button
			// with an explaining tooltip is drawn, whose click only plays the sound.
			if(army1.length > 0 && army2.length > 0){
			if(GUI.Button(new Rect(px, py, 150,34),new GUIContent("Fight!", "Enter battle between current armies."), "WideFinalButton")){
				WorldStats.Skirmish = true;
				BattleScript.NoRetreat = true;
				for(int i = 0; i < army1.length; i++){
					// ArmySpawnScript's troop and level arrays are filled from index 1, so list
					// entry i goes to slot i + 1; with at most 12 units that reaches slot 12.
					ArmySpawnScript.Troops1[i+1] = (int)army1[i];
					ArmySpawnScript.Level1[i+1] = (int)level1[i];
				}for(int i = 0; i < army2.length; i++){
					ArmySpawnScript.Troops2[i+1] = (int)army2[i];
					ArmySpawnScript.Level2[i+1] = (int)level2[i];
				}
				
				//GRASSLANDS = 0
				//FOREST = 1
				//DESERT = 2
				//LAKE = 3
				//SINKHOLE = 4
				//SHADOW = 5
				//MOUNTAIN = 6
				
				
				
				if(SkirmishBG == 2 || SkirmishBG == 4 || SkirmishBG == 6 || SkirmishBG == 8 || SkirmishBG == 10)
					ArmySpawnScript.Pure = false;
				else
					ArmySpawnScript.Pure = true;
				
				// The battle difficulty slider, which the skirmish difficulty button keeps in
				// step, is turned into BattleDiff 1, 2 or 3.
				if(BattleSlide == 0)
					WorldStats.BattleDiff = 1;
				if(BattleSlide == 1)
					WorldStats.BattleDiff = 2;
				if(BattleSlide == 2)
					WorldStats.BattleDiff = 3;
				// The twelve backgrounds pair up on six terrain codes listed in the comments
				// above, with background 0 on its own as mountain: 1 and 2 grasslands, 3 and 4
				// forest, 5 and 6 desert, 7 and 8 lake, 9 and 10 sinkhole, 11 shadow. In each pair
				// the even index is the one set to Pure false above.
				if(SkirmishBG == 0) //1
					ArmySpawnScript.BG = 6;
				if(SkirmishBG == 1) //2
					ArmySpawnScript.BG = 0;
				if(SkirmishBG == 2) //3
					ArmySpawnScript.BG = 0;
				if(SkirmishBG == 3) //4
					ArmySpawnScript.BG = 1;
				if(SkirmishBG == 4) //5
					ArmySpawnScript.BG = 1;
				if(SkirmishBG == 5) //6
					ArmySpawnScript.BG = 2;
				if(SkirmishBG == 6) //7
					ArmySpawnScript.BG = 2;
				if(SkirmishBG == 7) //8
					ArmySpawnScript.BG = 3;
				if(SkirmishBG == 8) //9
					ArmySpawnScript.BG = 3;
				if(SkirmishBG == 9) //10
					ArmySpawnScript.BG = 4;
				if(SkirmishBG == 10) 
					ArmySpawnScript.BG = 4;
				if(SkirmishBG == 11) 
					ArmySpawnScript.BG = 5;
				
				
				// Copies the panel's weather choice into WorldStats for the battle scene; the log
				// line prints both values so they can be compared.
				WorldStats.battleWeather = battleWeather;
				Debug.Log("BattleWeather = " + battleWeather + " SpawnWeather = " + WorldStats.battleWeather);
				
				// Time of day sets starting AP against a maximum of 100: morning 100, noon 50,
				// evening 30, night 0.
				if(timeOfDay == 0){
					WorldStats.AP = 100;
					WorldStats.MaxAP = 100;
				}
				if(timeOfDay == 1){
					WorldStats.AP = 50;
					WorldStats.MaxAP = 100;
				}
				if(timeOfDay == 2){
					WorldStats.AP = 30;
					WorldStats.MaxAP = 100;
				}
				if(timeOfDay == 3){
					WorldStats.AP = 0;
					WorldStats.MaxAP = 100;
				}
				// Level 1..4 map to tower power 10, 18, 26, 34 and ballista power 7, 14, 21, 28;
				// trebuchet uses 10, 15, 20, 30. Level 0 writes nothing, so BattleScript keeps
				// whatever value it already held.
				if(skirmishGuard == 1)
					BattleScript.TowerPower = 10;
				if(skirmishGuard == 2)
					BattleScript.TowerPower = 18;
				if(skirmishGuard == 3)
					BattleScript.TowerPower = 26;
				if(skirmishGuard == 4)
					BattleScript.TowerPower = 34;
				if(skirmishTower == 1)
					BattleScript.EnemyPower = 10;
				if(skirmishTower == 2)
					BattleScript.EnemyPower = 18;
				if(skirmishTower == 3)
					BattleScript.EnemyPower = 26;
				if(skirmishTower == 4)
					BattleScript.EnemyPower = 34;
				if(skirmBalista == 1)
					BattleScript.GoodSiegePower = 7;
				if(skirmBalista == 2)
					BattleScript.GoodSiegePower = 14;
				if(skirmBalista == 3)
					BattleScript.GoodSiegePower = 21;
				if(skirmBalista == 4)
					BattleScript.GoodSiegePower = 28;
				if(skirmTrebuchet == 1)
					BattleScript.EvilSiegePower = 10;
				if(skirmTrebuchet == 2)
					BattleScript.EvilSiegePower = 15;
				if(skirmTrebuchet == 3)
					BattleScript.EvilSiegePower = 20;
				if(skirmTrebuchet == 4)
					BattleScript.EvilSiegePower = 30;
				
				
				
				// Same pace table as the campaign options: 0 gives 500, 1 gives 250, 2 gives 125.
				if(skirmishPace == 0)
					WorldStats.BattlePace = 500;
				if(skirmishPace == 1)
					WorldStats.BattlePace = 250;
				if(skirmishPace == 2)
					WorldStats.BattlePace = 125;
				
				// The spawner gets only the chosen indices; 0 means the side fights without a hero
				// or villain.
				ArmySpawnScript.Villain = skirmVillain;
				ArmySpawnScript.Hero = skirmHero;
				
				//Default Heroes
				WorldMapClick.Villain[1].Tower = 0;
				// Villains 1..3 are detached from any tower or army, have status cleared and are
				// healed to MaxHP, so state left from a campaign does not carry into the skirmish.
				WorldMapClick.Villain[1].Status = 0;
				WorldMapClick.Villain[1].myArmy = 0;
				WorldMapClick.Villain[1].HP = WorldMapClick.Villain[1].MaxHP;
				WorldMapClick.Villain[2].Tower = 0;
				WorldMapClick.Villain[2].Status = 0;
				WorldMapClick.Villain[2].myArmy = 0;
				WorldMapClick.Villain[2].HP = WorldMapClick.Villain[2].MaxHP;
				WorldMapClick.Villain[3].Tower = 0;
				WorldMapClick.Villain[3].Status = 0;
				WorldMapClick.Villain[3].myArmy = 0;
				WorldMapClick.Villain[3].HP = WorldMapClick.Villain[3].MaxHP;
				// Heroes 1..4 get fixed starting stats, abilities and zero experience; only hero 1
				// is given level 1 and myArmy 1, the others level 0.
				WorldMapClick.Hero[1].HP = 100;
				WorldMapClick.Hero[1].MaxHP = 100;
				WorldMapClick.Hero[1].Damage = 12;
				WorldMapClick.Hero[1].Defense = 8;
				WorldMapClick.Hero[1].Ability1 = 1;
				WorldMapClick.Hero[1].Ability2 = 3;
				WorldMapClick.Hero[1].EXP = 0;
				WorldMapClick.Hero[1].NextEXP = 100;
				WorldMapClick.Hero[1].Level = 1;
				WorldMapClick.Hero[1].Points = 0;
				WorldMapClick.Hero[1].myArmy = 1;
				//Walter
				WorldMapClick.Hero[2].HP = 125;
				WorldMapClick.Hero[2].MaxHP = 125;
				WorldMapClick.Hero[2].Damage = 18;
				WorldMapClick.Hero[2].Defense = 5;
				WorldMapClick.Hero[2].Ability1 = 1;
				WorldMapClick.Hero[2].Ability2 = 2;
				WorldMapClick.Hero[2].EXP = 0;
				WorldMapClick.Hero[2].NextEXP = 100;
				WorldMapClick.Hero[2].Level = 0;
				WorldMapClick.Hero[2].Points = 0;
				//Enslaver
				WorldMapClick.Hero[3].HP = 175;
				WorldMapClick.Hero[3].MaxHP = 175;
				WorldMapClick.Hero[3].Damage = 30;
				WorldMapClick.Hero[3].Defense = 15;
				WorldMapClick.Hero[3].Ability1 = 5;
				WorldMapClick.Hero[3].Ability2 = 2;
				WorldMapClick.Hero[3].EXP = 0;
				WorldMapClick.Hero[3].NextEXP = 100;
				WorldMapClick.Hero[3].Level = 0;
				WorldMapClick.Hero[3].Points = 0;
				//Zellad
				WorldMapClick.Hero[4].HP = 120;
				WorldMapClick.Hero[4].MaxHP = 120;
				WorldMapClick.Hero[4].Damage = 35;
				WorldMapClick.Hero[4].Defense = 6;
				WorldMapClick.Hero[4].Ability1 = 5;
				WorldMapClick.Hero[4].Ability2 = 5;
				WorldMapClick.Hero[4].EXP = 0;
				WorldMapClick.Hero[4].NextEXP = 100;
				WorldMapClick.Hero[4].Level = 0;
				WorldMapClick.Hero[4].Points = 0;
				
				WorldStats.s_thunder.audio.Stop();
				WorldStats.s_thunder.audio.Play();
				
				// The battle scene is requested after all static values above are in place, since
				// ArmySpawnScript and BattleScript read them there.
				Application.LoadLevel("Battlefield");
				
				
			}
			}else{//end if troops in both armies.
			// Placeholder Fight button shown while either army is empty.
			if(GUI.Button(new Rect(px, py, 150,34),new GUIContent("Fight!", "Each army must contain units before entering battle."), "WideGreyButton")){
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			}
			py += 34;
			
			
			// The label shows the current mode and clicking switches to the other. Going to
			// limited sets both budgets to 2000, clears any army that then costs more than its
			// side's budget, and recomputes again so Deploy reflects the cleared lists.
			if(limitedResources == false){
				if(GUI.Button(new Rect(px, py, 150,34), "Unlimited Resources")){
					limitedResources = true;
					
					MaxDeploy1 = 2000;
					MaxDeploy2 = 2000;
					
					calculateFunds();
					if(Deploy1 < 0){
						army1.Clear();
						level1.Clear();
					}
					if(Deploy2 < 0){
						army2.Clear();
						level2.Clear();
					}
					
					calculateFunds();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}else{
				// Going back to unlimited only flips the flag; the next calculateFunds call resets
				// the maxima to 999999999.
				if(GUI.Button(new Rect(px, py, 150,34), "Limited Resources")){
					limitedResources = false;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			py += 34;
			
			if(limitedResources == true){
			// The handicap button only exists with limited budgets; its label shows the current
			// state and a click flips it.
			if(Handicap == false){
				if(GUI.Button(new Rect(px, py, 150,34),new GUIContent("No Handicap", "No Handicap means each army will have equal resources."))){
					Handicap = true;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}else{
				if(GUI.Button(new Rect(px, py, 150,34),new GUIContent("Handicap", "Handicap enables one army to be given more resources that the other."))){
					Handicap = false;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			}
			py += 34;
			
			// Left release steps forward through Morning, Noon, Evening, Night and right release
			// steps back, wrapping in both directions.
			if(GUI.Button(new Rect(px, py, 150,34), new GUIContent("Time of Day: "+ timeString[timeOfDay], "Click to change time of day."))){
				if(Input.GetMouseButtonUp(0))
					timeOfDay += 1;
				if(Input.GetMouseButtonUp(1))
					timeOfDay -= 1;
				if(timeOfDay > 3)
					timeOfDay = 0;
				if(timeOfDay < 0)
					timeOfDay = 3;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			py += 34;
			
			// Pace wraps through 0..2 with the same left/right rule; the label reuses the campaign
			// PaceStrings.
			if(GUI.Button(new Rect(px,py,150,34), new GUIContent("Battle Pace: " + PaceStrings[skirmishPace],"Click to change the speed of the battle."))){
				if(Input.GetMouseButtonUp(0))
					skirmishPace += 1;
				if(Input.GetMouseButtonUp(1))
					skirmishPace -= 1;
				if(skirmishPace == 3)
					skirmishPace = 0;
				if(skirmishPace == -1)
					skirmishPace = 2;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			py += 34;
			
			// Shares WorldStats.BattleTimer with the campaign Round Limit toggle, so flipping it
			// here also changes that option.
			if(WorldStats.BattleTimer){
				if(GUI.Button(new Rect(px,py,150,34),new GUIContent("Battle Timer","Battles will be over after 5 rounds."))){
					WorldStats.BattleTimer = false;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}else{
				if(GUI.Button(new Rect(px,py,150,34),new GUIContent("No Battle Timer","Battles will last until one side is destroyed."))){
					WorldStats.BattleTimer = true;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			py += 34;
			
			
			
			// A BattleDiff of 0 is treated as not yet chosen and shown as normal (2).
			if(WorldStats.BattleDiff == 0)
				WorldStats.BattleDiff = 2;

				
			// Exactly one difficulty button shows, picked by BattleDiff. A left release steps
			// forward (1 to 2 to 3 to 1), any other click steps back, and BattleSlide is set to
			// match so the Fight mapping produces the same value.
			if(WorldStats.BattleDiff == 1){
				if(GUI.Button(new Rect(px,py,150,34),new GUIContent("Easy Battles","Owls will use fewer abilities and change stance less."))){
					if(Input.GetMouseButtonUp(0)){
						WorldStats.BattleDiff = 2;
						BattleSlide = 1;
					}else{
						WorldStats.BattleDiff = 3;
						BattleSlide = 2;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			
			if(WorldStats.BattleDiff == 2){
				if(GUI.Button(new Rect(px,py,150,34),new GUIContent("Normal Battles","Owls will use some abilities and change stance to adapt to the battle conditions."))){
					if(Input.GetMouseButtonUp(0)){
						WorldStats.BattleDiff = 3;
						BattleSlide = 2;
					}else{
						WorldStats.BattleDiff = 1;
						BattleSlide = 0;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
			
			if(WorldStats.BattleDiff == 3){
				if(GUI.Button(new Rect(px,py,150,34),new GUIContent("Hard Battles","Owls will use many abilities and change stance to adapt to the battle conditions."))){
					if(Input.GetMouseButtonUp(0)){
						WorldStats.BattleDiff = 1;
						BattleSlide = 0;
					}else{
						WorldStats.BattleDiff = 2;
						BattleSlide = 1;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}		
			}
			
			
			
			
			// Back sits near the bottom edge at the central column's x and returns to the mode
			// choice panel; the tooltip label below is placed 150 pixels higher than the shared
			// one so tall skirmish tooltips fit on screen.
			if(GUI.Button(new Rect(px, Screen.height - 68, 150,34), "Back", "WideFinalButton")){
				menu = 6;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}if(GUI.tooltip != "")
				GUI.Label(new Rect(Input.mousePosition.x+10, -150 + (Screen.height - (Input.mousePosition.y)), 200, 300), GUI.tooltip,"BlackTooltip");
		}if(menu == 8){
			// A single Oops button that returns to the mode choice panel.
			GUI.Box( new Rect(-95 + Screen.width / 2,-20 + Screen.height / 2,190,254), "");
			if(GUI.Button(new Rect(-75 + Screen.width / 2, Screen.height / 2,150,34), "Oops...", "WideFinalButton")){
				menu = 6;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
		}
	}
	
	/// <summary>
	/// Rebuilds both remaining budgets from scratch: start from the side's maximum and subtract,
	/// per unit, a base cost of 100 + 50 × tier plus 20 × tier for every level. For example one
	/// tier 2 unit at level 3 out of 2000 leaves 2000 - 200 - 120 = 1680. The result can go
	/// negative; callers clear armies in that case.
	/// </summary>
	public virtual void calculateFunds (){
		// With unlimited resources the maxima are forced back to 999999999 on every call, undoing
		// any budget set while limited.
		if(limitedResources == false){
			MaxDeploy1 = 999999999;
			MaxDeploy2 = 999999999;
		}
		
		Deploy1 = MaxDeploy1;
		Deploy2 = MaxDeploy2; 
		
		if(army1.length>0){
			for(int i = 0; i < army1.length; i++){
				// The level charge covers level 1 too, so even a fresh level 1 unit of tier t
				// costs 100 + 70t in total.
				Deploy1 -= (100 + (50*WorldMapClick.Unit[(int)army1[i]].s_tier));
				Deploy1 -= ((int)level1[i]*20)*WorldMapClick.Unit[(int)army1[i]].s_tier;
			}
		}
		if(army2.length>0){
			for(int i = 0; i < army2.length; i++){
				Deploy2 -= (100 + (50*WorldMapClick.Unit[(int)army2[i]].s_tier));
				Deploy2 -= ((int)level2[i]*20)*WorldMapClick.Unit[(int)army2[i]].s_tier;
			}
		}
	}
	
	/// <summary>
	/// Builds a random player army of up to 12 units from MaxDeploy1. It sorts the friendly units
	/// of slots 1..99 into per-tier pools, picks a spending band from the budget, buys units from
	/// one or two tiers, spends what is left on levels, and finally recomputes the budget with
	/// calculateFunds.
	/// </summary>
	public virtual void RandomTurtles (){
		t1.Clear();
		t2.Clear();
		t3.Clear();
		t4.Clear();
		army1.Clear();
		level1.Clear();
		// Spending starts from the full budget because the previous army was just cleared.
		Deploy1 = MaxDeploy1;
		
		// Unlike the recruit grid, the pools do not check myButton, so units without a button
		// image can be picked here.
		for(int i = 1; i < 100; i++){
			if(WorldMapClick.Unit[i].s_tier == 1 && WorldMapClick.Unit[i].friendly == true)
				t1.Add(i);
			if(WorldMapClick.Unit[i].s_tier == 2 && WorldMapClick.Unit[i].friendly == true)
				t2.Add(i);
			if(WorldMapClick.Unit[i].s_tier == 3 && WorldMapClick.Unit[i].friendly == true)
				t3.Add(i);
			if(WorldMapClick.Unit[i].s_tier == 4 && WorldMapClick.Unit[i].friendly == true)
				t4.Add(i);
		}
		
		// Bands are tested in rising order and buying only lowers Deploy1, so exactly one band
		// runs per call. Each purchase test includes the first level's cost: 170 for tier 1, 240
		// for tier 2, 310 for tier 3, 380 for tier 4.
		if(Deploy1 < 2000){
			for(int i = 0; i < 12;i ++){
				// Random.Range with integer bounds excludes the upper one, so the pick is any
				// index from 0 to the pool size minus 1.
				if(Deploy1 >= 170){
					army1.Add(t1[Random.Range(0,t1.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*1));
				}
			}
			// Nine passes over the army, each raising every unit one level if 20 × tier is still
			// left, so a unit can reach at most level 10. With an unlimited budget every unit ends
			// at level 10.
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		
		// From 2000 up to 2600: up to three tier 2 units, then tier 1 for the remaining places.
		// With exactly 2000, three tier 2 units leave 1400, nine tier 1 units leave 50, and the
		// level passes give one tier 2 unit level 2, leaving 10.
		if(Deploy1 < 2600 && Deploy1 >= 2000){
			for(int i = 0; i < 3;i ++){
				if(Deploy1 >= 240){
					army1.Add(t2[Random.Range(0,t2.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*2));
				}
			}for(int i = 3; i < 12;i ++){
				if(Deploy1 >= 170){
					army1.Add(t1[Random.Range(0,t1.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*1));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		// From 2600 up to 3000: up to eight tier 2 units, then up to four tier 1.
		if(Deploy1 < 3000 && Deploy1 >= 2600){
			for(int i = 0; i < 8;i ++){
				if(Deploy1 >= 240){
					army1.Add(t2[Random.Range(0,t2.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*2));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy1 >= 170){
					army1.Add(t1[Random.Range(0,t1.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*1));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		
		
		// From 3000 up to 3600: up to five tier 3 units, then the second loop runs from 8 to 11,
		// so at most four tier 2 units follow.
		if(Deploy1 < 3600 && Deploy1 >= 3000){
			for(int i = 0; i < 5;i ++){
				if(Deploy1 >= 310){
					army1.Add(t3[Random.Range(0,t3.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*3));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy1 >= 240){
					army1.Add(t2[Random.Range(0,t2.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*2));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}if(Deploy1 < 4000 && Deploy1 >= 3600){
	
			// From 3600 up to 4000: up to eight tier 3 units, then up to four tier 2.
			for(int i = 0; i < 8;i ++){
				if(Deploy1 >= 310){
					army1.Add(t3[Random.Range(0,t3.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*3));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy1 >= 240){
					army1.Add(t2[Random.Range(0,t2.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*2));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		
		// From 4000 up to 4600: up to four tier 4 units, then tier 3 for the remaining places.
		if(Deploy1 < 4600 && Deploy1 >= 4000){
			for(int i = 0; i < 4;i ++){
				if(Deploy1 >= 380){
					army1.Add(t4[Random.Range(0,t4.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*4));
				}
			}for(int i = 4; i < 12;i ++){
				if(Deploy1 >= 310){
					army1.Add(t3[Random.Range(0,t3.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*3));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		// From 4600 up to 5000: up to eight tier 4 units, then up to four tier 3.
		if(Deploy1 < 5000 && Deploy1 >= 4600){
			for(int i = 0; i < 8;i ++){
				if(Deploy1 >= 380){
					army1.Add(t4[Random.Range(0,t4.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*4));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy1 >= 310){
					army1.Add(t3[Random.Range(0,t3.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*3));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		
		// From 5000 upwards, including the unlimited 999999999: twelve tier 4 units, then the
		// level passes.
		if(Deploy1 >= 5000){
			for(int i = 0; i < 12;i ++){
				if(Deploy1 >= 380){
					army1.Add(t4[Random.Range(0,t4.length)]);
					level1.Add(1);
					Deploy1 -= (100 + (50*4));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army1.length; l++){
					if(Deploy1 >= 20*WorldMapClick.Unit[(int)army1[l]].s_tier){
					level1[l] = (int)level1[l] + 1;
					Deploy1 -= (20*WorldMapClick.Unit[(int)army1[l]].s_tier);
					}
				}
			}
		}
		
		
		
		
		// Replaces the running total with the exact cost from calculateFunds, which also charges
		// the level 1 fee that the purchase steps above did not subtract.
		calculateFunds();
	}
	
	/// <summary>
	/// Same bands, pools and level passes as RandomTurtles, but for units not marked friendly and
	/// using MaxDeploy2, army2 and level2. It rebuilds the shared t1..t4 pools, so they end up
	/// holding enemy units.
	/// </summary>
	public virtual void RandomOwls (){
		t1.Clear();
		t2.Clear();
		t3.Clear();
		t4.Clear();
		army2.Clear();
		level2.Clear();
		Deploy2 = MaxDeploy2;
		
		for(int i = 1; i < 100; i++){
			if(WorldMapClick.Unit[i].s_tier == 1 && WorldMapClick.Unit[i].friendly == false)
				t1.Add(i);
			if(WorldMapClick.Unit[i].s_tier == 2 && WorldMapClick.Unit[i].friendly == false)
				t2.Add(i);
			if(WorldMapClick.Unit[i].s_tier == 3 && WorldMapClick.Unit[i].friendly == false)
				t3.Add(i);
			if(WorldMapClick.Unit[i].s_tier == 4 && WorldMapClick.Unit[i].friendly == false)
				t4.Add(i);
		}
		
		if(Deploy2 < 2000){
			for(int i = 0; i < 12;i ++){
				if(Deploy2 >= 170){
					army2.Add(t1[Random.Range(0,t1.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*1));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
		
		if(Deploy2 < 2600 && Deploy2 >= 2000){
			for(int i = 0; i < 3;i ++){
				if(Deploy2 >= 240){
					army2.Add(t2[Random.Range(0,t2.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*2));
				}
			}for(int i = 3; i < 12;i ++){
				if(Deploy2 >= 170){
					army2.Add(t1[Random.Range(0,t1.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*1));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
		if(Deploy2 < 3000 && Deploy2 >= 2600){
			for(int i = 0; i < 8;i ++){
				if(Deploy2 >= 240){
					army2.Add(t2[Random.Range(0,t2.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*2));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy2 >= 170){
					army2.Add(t1[Random.Range(0,t1.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*1));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
		
		
		if(Deploy2 < 3600 && Deploy2 >= 3000){
			for(int i = 0; i < 5;i ++){
				if(Deploy2 >= 310){
					army2.Add(t3[Random.Range(0,t3.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*3));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy2 >= 240){
					army2.Add(t2[Random.Range(0,t2.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*2));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}if(Deploy2 < 4000 && Deploy2 >= 3600){
	
			for(int i = 0; i < 8;i ++){
				if(Deploy2 >= 310){
					army2.Add(t3[Random.Range(0,t3.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*3));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy2 >= 240){
					army2.Add(t2[Random.Range(0,t2.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*2));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
		
		if(Deploy2 < 4600 && Deploy2 >= 4000){
			for(int i = 0; i < 4;i ++){
				if(Deploy2 >= 380){
					army2.Add(t4[Random.Range(0,t4.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*4));
				}
			}for(int i = 4; i < 12;i ++){
				if(Deploy2 >= 310){
					army2.Add(t3[Random.Range(0,t3.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*3));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
		if(Deploy2 < 5000 && Deploy2 >= 4600){
			for(int i = 0; i < 8;i ++){
				if(Deploy2 >= 380){
					army2.Add(t4[Random.Range(0,t4.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*4));
				}
			}for(int i = 8; i < 12;i ++){
				if(Deploy2 >= 310){
					army2.Add(t3[Random.Range(0,t3.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*3));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
		
		// Top band as for the player: twelve tier 4 units with up to nine level passes.
		if(Deploy2 >= 5000){
			for(int i = 0; i < 12;i ++){
				if(Deploy2 >= 380){
					army2.Add(t4[Random.Range(0,t4.length)]);
					level2.Add(1);
					Deploy2 -= (100 + (50*4));
				}
			}
			for(int i = 1; i < 10; i ++){//calculate level
				for(int l = 0; l < army2.length; l++){
					if(Deploy2 >= 20*WorldMapClick.Unit[(int)army2[l]].s_tier){
					level2[l] = (int)level2[l] + 1;
					Deploy2 -= (20*WorldMapClick.Unit[(int)army2[l]].s_tier);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Tooltip for the player army row at list position unit (an int passed as object): name, stats
	/// scaled by level, attack style, damage type and alignment, then the click hint.
	/// </summary>
	public virtual string TurtleTooltip (object unit){
		tempString = ".: " + WorldMapClick.Unit[(int)army1[(int)unit]].myName + " :.\n";
		
		// Above level 1 every stat but speed gets ceil(20% of base) per extra level. For base HP
		// 42 at level 3 that is ceil(8.4) = 9, times 2 levels, so 42 + 18 = 60 HP.
		if((int)level1[(int)unit] > 1){
			int tempx = WorldMapClick.Unit[(int)army1[(int)unit]].s_hp;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level1[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army1[(int)unit]].s_hp + tempInt) + " HP, ~ ";
			
			tempx = WorldMapClick.Unit[(int)army1[(int)unit]].s_atk;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level1[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army1[(int)unit]].s_atk + tempInt) + " Attack,\n";
			
			tempx = WorldMapClick.Unit[(int)army1[(int)unit]].s_def;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level1[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army1[(int)unit]].s_def + tempInt) + " Defense, ~ ";
			// Speed is printed as the base value at every level.
			tempString += WorldMapClick.Unit[(int)army1[(int)unit]].s_spd + " Speed,\n";
			
			tempx = WorldMapClick.Unit[(int)army1[(int)unit]].s_sta;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level1[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army1[(int)unit]].s_sta + tempInt) + " Stamina\n";
			
		}else{
			tempString += WorldMapClick.Unit[(int)army1[(int)unit]].s_hp + " HP, ~ ";
			tempString += WorldMapClick.Unit[(int)army1[(int)unit]].s_atk + " Attack,\n";
			tempString += WorldMapClick.Unit[(int)army1[(int)unit]].s_def + " Defense, ~ ";
			tempString += WorldMapClick.Unit[(int)army1[(int)unit]].s_spd + " Speed,\n";
			tempString += WorldMapClick.Unit[(int)army1[(int)unit]].s_sta + " Stamina\n";
		}
		// Damage type 0..3 adds a word followed by a slash, and alignment 1..3 completes it, for
		// example Piercing/Dark. Values outside those ranges add nothing.
		if(WorldMapClick.Unit[(int)army1[(int)unit]].ranged == true)
			tempString += "Ranged\n";
		else
			tempString += "Melee\n";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].damageType == 0)
			tempString += "Magic/";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].damageType == 1)
			tempString += "Piercing/";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].damageType == 2)
			tempString += "Slashing/";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].damageType == 3)
			tempString += "Blunt/";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].alignmentType == 1)
			tempString += "Divine\n\n";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].alignmentType == 2)
			tempString += "Dark\n\n";
		if(WorldMapClick.Unit[(int)army1[(int)unit]].alignmentType == 3)
			tempString += "Arcane\n\n";
		
		tempString += "*Left click to level up, right click to level down.*\n";
		// The cost line shows 50 × tier, while the level-up check and calculateFunds use 20 ×
		// tier.
		tempString += "(Levels cost " + (50 * WorldMapClick.Unit[(int)army1[(int)unit]].s_tier)+")";
		return tempString;
	}
	
	/// <summary>
	/// Mirror of TurtleTooltip for the enemy army, reading army2 and level2 with the same scaling
	/// and text.
	/// </summary>
	public virtual string OwlTooltip (object unit){
		tempString = ".: " + WorldMapClick.Unit[(int)army2[(int)unit]].myName + " :.\n";
		
		if((int)level2[(int)unit] > 1){
			int tempx = WorldMapClick.Unit[(int)army2[(int)unit]].s_hp;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level2[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army2[(int)unit]].s_hp + tempInt) + " HP, ~ ";
			
			tempx = WorldMapClick.Unit[(int)army2[(int)unit]].s_atk;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level2[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army2[(int)unit]].s_atk + tempInt) + " Attack,\n";
			
			tempx = WorldMapClick.Unit[(int)army2[(int)unit]].s_def;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level2[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army2[(int)unit]].s_def + tempInt) + " Defense, ~ ";
			tempString += WorldMapClick.Unit[(int)army2[(int)unit]].s_spd + " Speed,\n";
			
			tempx = WorldMapClick.Unit[(int)army2[(int)unit]].s_sta;
			tempInt = Mathf.CeilToInt(tempx * 0.2f) * ((int)level2[(int)unit]-1);
			tempString += (WorldMapClick.Unit[(int)army2[(int)unit]].s_sta + tempInt) + " Stamina\n";
			
		}else{
			tempString += WorldMapClick.Unit[(int)army2[(int)unit]].s_hp + " HP, ~ ";
			tempString += WorldMapClick.Unit[(int)army2[(int)unit]].s_atk + " Attack,\n";
			tempString += WorldMapClick.Unit[(int)army2[(int)unit]].s_def + " Defense, ~ ";
			tempString += WorldMapClick.Unit[(int)army2[(int)unit]].s_spd + " Speed,\n";
			tempString += WorldMapClick.Unit[(int)army2[(int)unit]].s_sta + " Stamina\n";
		}
		if(WorldMapClick.Unit[(int)army2[(int)unit]].ranged == true)
			tempString += "Ranged\n";
		else
			tempString += "Melee\n";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].damageType == 0)
			tempString += "Magic/";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].damageType == 1)
			tempString += "Piercing/";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].damageType == 2)
			tempString += "Slashing/";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].damageType == 3)
			tempString += "Blunt/";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].alignmentType == 1)
			tempString += "Divine\n\n";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].alignmentType == 2)
			tempString += "Dark\n\n";
		if(WorldMapClick.Unit[(int)army2[(int)unit]].alignmentType == 3)
			tempString += "Arcane\n\n";
		
		tempString += "*Left click to level up, right click to level down.*\n";
		tempString += "(Levels cost " + (50 * WorldMapClick.Unit[(int)army2[(int)unit]].s_tier)+")";
		return tempString;
	}
	
	/// <summary>
	/// Tooltip for a recruit tile: takes the unit slot itself rather than a list position and shows
	/// base stats only, with no level scaling or click hint.
	/// </summary>
	public virtual string RecruitTooltip (object unit){
		tempString = ".: " + WorldMapClick.Unit[(int)unit].myName + " :.\n";
		
		tempString += WorldMapClick.Unit[(int)unit].s_hp + " HP, ~ ";
		tempString += WorldMapClick.Unit[(int)unit].s_atk + " Attack,\n";
		tempString += WorldMapClick.Unit[(int)unit].s_def + " Defense, ~ ";
		tempString += WorldMapClick.Unit[(int)unit].s_spd + " Speed,\n";
		tempString += WorldMapClick.Unit[(int)unit].s_sta + " Stamina\n";
		if(WorldMapClick.Unit[(int)unit].ranged == true)
			tempString += "Ranged\n";
		else
			tempString += "Melee\n";
		
		if(WorldMapClick.Unit[(int)unit].damageType == 0)
			tempString += "Magic/";
		if(WorldMapClick.Unit[(int)unit].damageType == 1)
			tempString += "Piercing/";
		if(WorldMapClick.Unit[(int)unit].damageType == 2)
			tempString += "Slashing/";
		if(WorldMapClick.Unit[(int)unit].damageType == 3)
			tempString += "Blunt/";
		
		if(WorldMapClick.Unit[(int)unit].alignmentType == 1)
			tempString += "Divine\n\n";
		if(WorldMapClick.Unit[(int)unit].alignmentType == 2)
			tempString += "Dark\n\n";
		if(WorldMapClick.Unit[(int)unit].alignmentType == 3)
			tempString += "Arcane\n\n";
		return tempString;
	}
	
	/// <summary>
	/// Fills the label tables that OnGUI indexes by slider position and timeOfDay; until it runs
	/// those entries are null and the captions show only the fixed words. Each slider word carries
	/// a trailing space so it joins the caption text.
	/// </summary>
	public virtual void Main () {
		AggroStrings[0] = "Light ";
		AggroStrings[1] = "Standard ";
		AggroStrings[2] = "Relentless ";
		
		ToughStrings[0] = "Weak ";
		ToughStrings[1] = "Average ";
		ToughStrings[2] = "Strong ";
		
		FerocityStrings[0] = "Passive ";
		FerocityStrings[1] = "Nasty ";
		FerocityStrings[2] = "Ruthless ";
		
		PaceStrings[0] = "Leisurely ";
		PaceStrings[1] = "Fast ";
		PaceStrings[2] = "Intense ";
		
		BattleStrings[0] = "Easy ";
		BattleStrings[1] = "Normal ";
		BattleStrings[2] = "Hard ";
		
		// Four entries to match timeOfDay's 0..3 range in the skirmish panel.
		timeString[0] = "Morning";
		timeString[1] = "Noon";
		timeString[2] = "Evening";
		timeString[3] = "Night";
	}
}
