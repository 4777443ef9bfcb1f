/*
 * Holds most of the game's shared state in static fields and drives the common HUD, scene
 * transitions and day rollover for the Enclave and the world map. Awake runs Main, which copies
 * inspector references into statics and fills the spell, technology and tutorial tables; Start
 * then builds the crop table. Update reads modifier keys, FixedUpdate slides notes and counts down
 * fades before loading the next level, and OnGUI draws the panels with a black overlay on top.
 * StartNewTurn advances every daily timer and the mana channel, then loads the world map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Instance fields are inspector slots; Main copies many of them into static fields so static
/// methods and other scripts can reach them without a reference to this component.
/// </summary>
[System.Serializable]
public class WorldStats : MonoBehaviour {
	/// <summary>
	/// Set by DefineCrops and checked in Start, so the crop objects are built once per run and
	/// later Start calls only reassign their icons.
	/// </summary>
	public static bool  cropsDefined= false;
	
	public static bool  heroesDefined=false;
	
	public static bool  villainsDefined=false;
	
	public static bool  unitsDefined=false;
	
	public static float  tempfloat ;
	
	/// <summary>
	/// Inspector sound objects. Main copies each into the static field of the same name without the
	/// pub_ prefix, and most clicks play a sound by stopping and restarting the AudioSource on that
	/// static copy, so rapid clicks restart it.
	/// </summary>
	public GameObject pub_s_click;
	public GameObject pub_s_paper;

	public GameObject pub_s_thunder;

	public GameObject pub_s_road;
		/// <summary>
		/// Static copies used by all the GUI code; they stay null until Main runs in Awake.
		/// </summary>
		public static GameObject s_click;
		public static GameObject s_paper;
		public static GameObject s_thunder;
		public static GameObject s_road;
		
		public static float  grassDense= 1;
		
		/// <summary>
		/// More inspector sounds copied to statics in Main; the options panel sets all their
		/// volumes from the sound slider.
		/// </summary>
		public GameObject pub_g_harvest;
		public GameObject pub_w_harvest;
		
		public GameObject pub_s_harvest;
		
		public GameObject pub_c_harvest;
		
		public GameObject pub_f_harvest;
		
		public GameObject pub_s_march;
		
		public GameObject pub_s_build;
		
		public static GameObject  g_harvest;
		
		public static GameObject  w_harvest;
		
		public static GameObject  s_harvest;
		
		public static GameObject  c_harvest;
		
		public static GameObject  f_harvest;
		
		public static GameObject  s_march;
		
		public static GameObject  s_build;
		
		public static int  menu =0;
		
		public static object selected;

		public static int startnewgame;

		public static int loadgame;
		
		/// <summary>
		/// Which bar OnGUI draws: intown gives the Enclave bar with save, load and world buttons,
		/// inworldmap the map bar with the spell book and return button. Transitions and
		/// StartNewTurn set one true and the other false.
		/// </summary>
		public static bool  intown;
		
		public static bool  inworldmap;
		
		/// <summary>
		/// Set to 1 by StartNewTurn just before the world map loads.
		/// </summary>
		public static float  newturn =0;
		
		public static bool  Skirmish =false;
		
		public static bool  Conquest =false;
		
		public static int  battleWeather =0;
		
		public static bool  g_options =false;
		
		/// <summary>
		/// Audio levels 0..1 from the option sliders, read from PlayerPrefs in Start and saved when
		/// the sound level changes.
		/// </summary>
		public static float  mus_vol =0;
		
		public static float  son_vol =0;
		
		public static float  amb_vol =0;
		
		/// <summary>
		/// tempInt holds the research days left that calculateResearch computes and the HUD prints;
		/// tempInt2 is its running progress sum.
		/// </summary>
		public static int  tempInt =0;
		
		public static int  tempInt2 =0;
		
		public static int  sliderTest =0;
		
		public static int  SpecialState =0;
		// 0 = NOTHING, 1 = TOURNAMENT, 2 = RESEARCH, 3 =  TRADE, 4 = MESSAGE, 5 = ELF GROVES, 6 = PET DINO, 7 = DEITY SHRINE, 8 = SORCERER'S TOWER
		
		public static string  Error ="";
		
		/// <summary>
		/// Counts OnGUI passes while Error is shown at the bottom left; callers set it to 200, and
		/// OnGUI clears Error once it runs out.
		/// </summary>
		public static int  TimeError =0;
		
		/// <summary>
		/// Alpha of the full-screen black overlay drawn last in OnGUI: 0 is clear, negative values
		/// draw as 0. FadeMe moves it 0.02 per call toward a goal, and End Day sets it straight to
		/// 1.5.
		/// </summary>
		public static float  fade =0;
		
		public Texture2D blackscreen;
		
		public GameObject mainMenu_pub;
		
		/// <summary>
		/// Music object; the options panel pushes mus_vol into its volume when it is assigned.
		/// </summary>
		public static GameObject mainMenu;
		
		/// <summary>
		/// Pending transition; whichever flag is true while goingblack counts down decides what
		/// FixedUpdate does when it reaches 0.
		/// </summary>
		public static bool  goingToWorld;
		
		public static bool  goingToTown;
		
		public static bool  goingToBattle;
		
		public static bool  CinematicPlaying;
		
		/// <summary>
		/// Fixed-step countdown for a transition: 110 for the world map and 100 for the Enclave,
		/// lowered by one per FixedUpdate while deltaTime is below 1.
		/// </summary>
		public static int  goingblack;
		
		/// <summary>
		/// Grass slider value 0..4; RenderGrass turns it into detail density in steps of 0.25 and
		/// ApplyGraphics saves it as an int.
		/// </summary>
		public static float grassLevel = 4;
		
		public static bool FancyLighting = true;
		public static bool ShadowsOn = true;
		public static bool LiveFoliage = true;

		/// <summary>
		/// Labels for the five grass levels, filled in Main.
		/// </summary>
		public static string[] grassString = new string[5];
		
		/// <summary>
		/// Toggled in the options box; its tooltip says true limits battles to 5 rounds.
		/// </summary>
		public static bool  BattleTimer =true;
		
		public static bool  buildView =true;
		
		/// <summary>
		/// Day number printed in the top bar.
		/// </summary>
		public static int  CurrentTurn =1;
		
		/// <summary>
		/// Crop arrays have 25 entries, one per crop id, so they line up with Crops; Seeds[i] says
		/// the seed of crop i is owned, and Main grants crop 1.
		/// </summary>
		public static int[] PlantStores=new int[25];
		
		public static int[] ActivePlants=new int[25];
		
		public static int[] CurrentPlants=new int[25];
		
		public static bool[] Seeds=new bool[25];
		
		/// <summary>
		/// Foraging slots 1..59: Foraging counts days left, and when it reaches 0 StartNewTurn
		/// grants the seed of crop AlchemyReagent[j].
		/// </summary>
		public static int[] Foraging=new int[60];
		
		public static int[] ExtractProgress=new int[60];
		
		public static int[] AlchemyReagent=new int[60];
		
		/// <summary>
		/// Crop definitions built by DefineCrops; Start gives them icons from the inspector arrays.
		/// </summary>
		public static AllCrops[] Crops=new AllCrops[25];
		
		public static int[] StructureStat=new int[50];
		
		/// <summary>
		/// Day countdown per built structure index; StartNewTurn lowers it only for class 3
		/// buildings and posts notice 22 when it runs out.
		/// </summary>
		public static int[] StructureProgress=new int[50];
		
		public static int[] UpgradeTime=new int[50];
		
		public static string[] BuildingString=new string[50];
		
		public static int[] SpellTile=new int[300];
		
		public static int[] SpellClass=new int[300];
		
		public static int  BuildingCount =0;
		
		public static int  BarracksLevel =0;
		
		public static int  ShrineLevel =0;
		
		public static int  RangeLevel =0;
		
		/// <summary>
		/// Main sets it to 1; a level of 3 or more lets UlfvaldrStat advance at day start.
		/// </summary>
		public static int  KeepLevel =0;
		
		public static int  ForgeLevel =0;
		
		public static int  AlchemyLevel =0;
		
		public static int  SiegeLevel =0;
		
		public static int  LibraryLevel =0;
		
		/// <summary>
		/// Drives MaxMana in ManageMana (levels 1..4 give 200, 400, 600, 1000) and decides whether
		/// the spell book and mana toggles are usable.
		/// </summary>
		public static int  SorcererLevel =0;
		
		public static int  CampLevel =0;
		
		/// <summary>
		/// Spell tables indexed by spell id: 1..21 are castable spells with costs, 22..29 are enemy
		/// spells that get only a name and text. SpellDiscovered is refreshed from researched techs
		/// when the spell book opens.
		/// </summary>
		public static bool[] SpellDiscovered=new bool[40];

		public static int[] SpellCost=new int[40];

		public static string[] SpellName=new string[40];

		public static int[] SpellLevel=new int[40];

		/// <summary>
		/// True for spells 18..21, whose text says they must be cast on the Enclave or a Beacon.
		/// </summary>
		public static bool[] SpellTower=new bool[40];

		public static string[] SpellTT=new string[40];

		public static Texture2D[] SpellIcon=new Texture2D[40];

		/// <summary>
		/// Inspector icon and effect slots; Main copies entries 1..29 into SpellIcon and
		/// SpellEffect.
		/// </summary>
		public Texture2D[] RefSpellIcon=new Texture2D[40];

		public GameObject[] RefSpellEffect=new GameObject[40];
		
		public static GameObject[] SpellEffect=new GameObject[40];
		
		/// <summary>
		/// Stockpiles. The top bar shows each beside its daily income, and the mana channel at day
		/// start spends them.
		/// </summary>
		public static int  RLumber =0;
		
		public static int  RStone =0;
		
		public static int  RFood =0;
		
		public static int  RMetal =0;
		
		public static int  RMagic =0;
		
		public static int  RHousing =0;
		
		/// <summary>
		/// Selected build slot; zeroed whenever a panel or notice opens and on each scene change.
		/// </summary>
		public static int  SlotSelected =0;
		
		public static bool  OldRoot;

		/// <summary>
		/// Inspector crop icons, normal and X variants, assigned to Crops by index in Start.
		/// </summary>
		public Texture2D[] RefCropIcon=new Texture2D[25];

		public Texture2D[] RefXCropIcon=new Texture2D[25];
		
		public static GameObject  SlotObject;
		
		public static bool  keepSelected;
		
		public static int  ClassSelected =0;
		
		/// <summary>
		/// Daily income shown after each stockpile; returning to the Enclave copies it from the
		/// world map totals.
		/// </summary>
		public static int  IncLumber =0;
		
		public static int  IncStone =0;
		
		public static int  IncFood =0;
		
		public static int  IncMetal =0;
		
		public static int  IncMagic =0;
		
		/// <summary>
		/// Housing cap; the HUD shows MaxHousing - RHousing as free room, and both are zeroed on
		/// returning to the Enclave.
		/// </summary>
		public static int  MaxHousing =0;
		
		/// <summary>
		/// Extra food reported by notice 6; StartNewTurn zeroes it.
		/// </summary>
		public static int  HunterCollect =0;
		
		public static int  HuntFood =0;
		
		/// <summary>
		/// Message timers: while a counter is positive OnGUI shows its fixed text in the centre and
		/// lowers it by 2 per pass (saved by 5, NotResearched by 3), so they last a number of GUI
		/// events rather than frames.
		/// </summary>
		public static int  noRoom =0;
		
		public static int  tired =0;
		
		public static int  noUnits =0;
		
		public static int  noRoad =0;
		
		public static int  NotResearched =0;
		
		public static int  saved =0;
		
		public static int  alreadyRaided =0;
		
		/// <summary>
		/// Notice slots. Main allocates all 1000, AddNote fills them in order from currentNote,
		/// StartNewTurn clears slots 1..999, and the Enclave bar draws the revealed ones.
		/// </summary>
		public static Note[] AllNotes= new Note[1000];

		public static int  myWidth =0;
		
		public static int  NearDefense =0;
		
		public static int  LocalDefense =0;
		
		public static int  OuterDefense =0;
		
		public static int  FarDefense =0;
		
		/// <summary>
		/// isQuitting opens the quit confirmation; Escape or the options Quit button sets it.
		/// </summary>
		public static bool  isQuitting =false;
		
		public static bool  hasQuit =false;
		
		public Texture2D BigTownGUI;
		
		/// <summary>
		/// Static copy of the skin OnGUI applies on each pass.
		/// </summary>
		public static GUISkin guiskin;
		
		public GUISkin gskin;

		public GUISkin GskinB;
		
		/// <summary>
		/// Technology table indexed by id 0..47; Main fills 1..34 and 36..47, and the research
		/// panel never lists 35.
		/// </summary>
		public static Technology[] MyTechs= new Technology[48];
		
		/// <summary>
		/// Quest stages: StartNewTurn moves each from 2 to 3, Ulfvaldr only with KeepLevel 3 or
		/// more and Archimedes only with goodie 7, which also discovers tech 47.
		/// </summary>
		public static int  MagnusStat =0;
		
		public static int  UlfvaldrStat =0;
		
		public static int  ArchimedesStat =0;

		public int theSpot=0;

		//Conditions Temp Vars
		
		public static int  Difficulty =8;
		
		/// <summary>
		/// Condition defaults; Main resets Difficulty, Aggression, BattlePace, Ferocity and
		/// TowerRate to these same values on every Awake.
		/// </summary>
		public static int  Aggression =10;
		
		public static bool  Cheats =false;
		
		/// <summary>
		/// Cycled by the options button 500 -&gt; 250 -&gt; 125 -&gt; 500, labelled Leisurely, Fast
		/// and Intense; any other value shows no pace button.
		/// </summary>
		public static int  BattlePace =250;
		
		public static int  Ferocity =2;
		
		public static int  TowerRate =10;
		
		public static int  BattleDiff =0;
		
		public static bool  SureResource =false;
		
		public static bool  BreathingRoom =false;
		
		public static bool  AdvStart =false;		
		//New Minor Settings
		
		public static bool  Halloween =false;
		
		/// <summary>
		/// Decoration switches flipped in the options box; their tooltip says they take effect
		/// after a scene change.
		/// </summary>
		public static bool  Christmas =false;
		
		/// <summary>
		/// Mana channel inputs. Each enabled flag makes Channeling charge 100 of that resource (the
		/// m_ values) and raise purity: food +2, lumber +2, stone +3, iron +5.
		/// </summary>
		public static bool  useFood =false;
		
		public static bool  useLumber =false;
		
		public static bool  useStone =false;
		
		public static bool  useIron =false;
		
		public static int  m_food =0;
		
		public static int  m_lumber =0;
		
		public static int  m_stone =0;
		
		public static int  m_iron =0;
		
		/// <summary>
		/// Each crystal flag commits 100 Crystal and lowers purity by 1; allCrystals is their
		/// total.
		/// </summary>
		public static bool  Crystal1 =false;
		
		public static bool  Crystal2 =false;
		
		public static bool  Crystal3 =false;
		
		public static bool  Crystal4 =false;
		
		public static int  allCrystals =0;
		
		/// <summary>
		/// Channeling outputs: MPure is purity in percent (base 9), MRate the same as a fraction,
		/// aC the float yield and transmute its ceiling, the Mana added at day start.
		/// </summary>
		public static int  MPure =0;
		
		public static float  MRate =0;
		
		public static float  aC =0;
		
		public static int  transmute =0;
		
		/// <summary>
		/// Mana reserve, capped at MaxMana; ManaBar is its bar width in pixels out of 150, set by
		/// ManageMana.
		/// </summary>
		public static int  Mana =0;
		
		public static int  MaxMana =0;
		
		public static int  ManaBar =0;
		
		/// <summary>
		/// Float copies so ManageMana divides Mana by MaxMana in floating point instead of integer
		/// division.
		/// </summary>
		public static float  tempMana =0;
		
		public static float  tempMM =0;
		
		public static float  tempFloat =0;

		// messages

		public static int  notEnoughStuff =0;

		/// <summary>
		/// Click multiplier for the cheat buttons, set in Update: 1, 5 with Shift, 100 with Ctrl.
		/// </summary>
		public static int  multi =0;
		
		/// <summary>
		/// True while the Enclave bar is drawn, false on the world map.
		/// </summary>
		public static bool  savingloading =false;
		
		public Texture2D gScreen;

		public Texture2D myCursor;

		public static int tempy;
		
		/// <summary>
		/// Opens the small mid-game options box from the top bar.
		/// </summary>
		public static bool  showOptions =false;
		
		/// <summary>
		/// Full-size notice images; BigNotification values 1..22 pick one of these, except 6, which
		/// draws a text box instead.
		/// </summary>
		public Texture2D IconInvasion;
		
		public Texture2D IconPurify;
		
		public Texture2D IconAggro;
		
		public Texture2D IconToughness;
		
		public Texture2D IconLevelUp;
		
		public Texture2D IconHunt;
		
		public Texture2D IconResearch;
		
		public Texture2D IconTower;
		
		public Texture2D IconSiege;
		
		public Texture2D IconMagma;
		
		public Texture2D IconLegion;
		
		public Texture2D IconWitch;
		
		public Texture2D IconPureThwart;
		
		public Texture2D IconCorrupt;
		
		public Texture2D IconAlchemy;
		
		public Texture2D IconSilence;
		
		public Texture2D IconOldRoot;
		
		public Texture2D IconMacrochelys;
		
		public Texture2D IconTierUp;
		
		public Texture2D IconVictory;
		
		public Texture2D IconLunaBlossoms;
		
		public Texture2D IconShadeweed;

		public Texture2D IconHarvest;
		
		/// <summary>
		/// BigNotification is the open full-size notice (0 for none); currentNote is the next slot
		/// AddNote writes, displayNote how many slots the bar has revealed, and noteTimer the fixed
		/// ticks until the next reveal.
		/// </summary>
		public static int  BigNotification =0;
		
		public static int  currentNote =0;
		
		public static int  displayNote =0;
		
		public static int  noteTimer =0;
		
		public Texture2D TopUI;

		public Texture2D TopWorldUI;

		public Texture2D ResearchPanel;

		public Texture2D PubCropPanel;
		
		public Texture2D SorceryPanel;
		
		public Texture2D SorceryPanelX;
		
		public static Texture2D CropPanel;
		
		public Texture2D RoundHighlight;
		
		public Texture2D MB;
		
		public Texture2D MG;
		
		public Texture2D WM;

		/// <summary>
		/// Tech id being researched, 0 for none. ResearchTimeCount records that tempInt has been
		/// computed so OnGUI stops recomputing it; ResearchRate is added to the tech's C_Time each
		/// day.
		/// </summary>
		public static int CurrentResearch =0;
		
		public static bool  ResearchTimeCount =false;
		
		public static int  ResearchRate =0;

		public Texture2D TutorialButton;
		        
		/// <summary>
		/// Top-left corner of the floating tooltip, recomputed from the mouse on each OnGUI pass.
		/// </summary>
		public static int  xstart =0;
        
		public static int  ystart =0;
        
		public GameObject Music;
		
		/// <summary>
		/// Work hours: AP is what is left today and MaxAP the starting amount; StartNewTurn sets AP
		/// to 1.
		/// </summary>
		public static int  MaxAP =0;

		public static int AP =0;
        
		public GameObject PubTheWorldMap;

		/// <summary>
		/// World map object; the world transition calls BuildMap on its WorldMapClick component,
		/// and DestroyMe destroys it.
		/// </summary>
		public static GameObject TheWorldMap;
        
		public GameObject TArrow;
		
		public GameObject PubTutArrow;
		
		/// <summary>
		/// Tutorial page images indexed by TPage; a page with no image draws only its buttons.
		/// </summary>
		public Texture2D[] PubTutIm=new Texture2D[40];
		
		public static GameObject TutArrow;

		public Texture2D PubSprtHigh;
		
		public static Texture2D SpriteHighlight;
        
		public static bool  DispTutEnc =false;
        
		public static bool  DispTutWld =false;
        
		public static bool  DispTutBat =false;

		public static int[] TradeResource = new int[17];

		public static int[] TradeGoods = new int[17];

		public static int TutEncProg = 1, TutWldProg = 1, TutBatProg = 1;

		/// <summary>
		/// Per-page tutorial flags; Main marks some Enclave pages and battle page 1 true.
		/// </summary>
		public static bool[] ShowMeEnc = new bool[24], ShowMeWld = new bool[18], ShowMeBat = new bool[18];

		public static string[] TutorialEnclave = new string[24];

		public static string[] TutorialWorldMap = new string[18];
		
		public static string[] TutorialBattle = new string[18];
        
		/// <summary>
		/// Tutorial page, where 0 is the table of contents and Next stops at 28; TActive shows the
		/// panel.
		/// </summary>
		public static int  TPage =0;
		
		public static bool TActive = false, TFired = false;


		
		// Use this for initialization
		public void Awake(){
			// Main runs first so the static references, notes and techs exist before any Start,
			// including this class's own Start.
			Main();
			// Make sure we don't get destroyed between level loads
			DontDestroyOnLoad(this.transform.gameObject);
		}
		public void Start(){
			
			// DefineCrops runs once per run; the icon loop then expects RefCropIcon and
			// RefXCropIcon to hold at least as many entries as Crops (25).
			if (!cropsDefined)
				DefineCrops();
			for (int i = 0;i<Crops.Length;i++){
				Crops[i].Icon = RefCropIcon[i];
				Crops[i].XIcon = RefXCropIcon[i];
			}
			
			// options saving
			mus_vol = PlayerPrefs.GetFloat("Music");
			// GetFloat returns 0 for a missing key, so on a first run all three volumes start at 0
			// until the options panel saves them.
			son_vol = PlayerPrefs.GetFloat("Sound");
			amb_vol = PlayerPrefs.GetFloat("Ambient");
			
		}
		
		// Update is called once per frame
		public void Update () {
			
			// The cursor texture is reapplied every frame with its hotspot at the top-left corner.
			Cursor.SetCursor(myCursor,new Vector2(0,0),CursorMode.Auto);
			
			// Escape only opens the confirmation box; OnGUI quits when its Quit button is pressed.
			if (Input.GetKey("escape"))
				isQuitting = true;
			
			// Ctrl is tested after Shift, so holding both gives 100; the last test resets to 1
			// only when none of the four keys is down. Example: a Ctrl-click on the food readout
			// with Cheats calls AddFood 100 times, adding 10000 food.
			if (Input.GetKey("right shift") || Input.GetKey("left shift")){
				multi = 5;
			}
			if (Input.GetKey("right ctrl") || Input.GetKey("left ctrl")){
				multi = 100;
			}
			if (!Input.GetKey("right ctrl") && !Input.GetKey("left ctrl") && !Input.GetKey("right shift") && !Input.GetKey("left shift")){
				multi = 1;
			}
		}
		
		/// <summary>
		/// Whether P and O were down on the previous fixed tick; a key held then and up now counts
		/// as released even when GetKeyUp fired on a frame this tick did not see.
		/// </summary>
		private bool pKeyWasHeld, oKeyWasHeld;

		// Update is called once per physics tick
		public void FixedUpdate () {
			
			bool theTrue = true;
			
			// In the Enclave the note bar advances: every 50 fixed ticks one more slot is revealed
			// if it holds a message, and each revealed note gets a target x 40 pixels right of the
			// previous, starting 500 left of centre.
			if (intown){
				
				tempy = -500+Screen.width/2;
				
				// A slot with message 0 stops the reveal at that slot until a note is written
				// there.
				if (noteTimer == 0){
					if (AllNotes[displayNote].message > 0)
						displayNote++;
					noteTimer = 50;
				}
				
				if (noteTimer > 0)
					noteTimer--;
				
				if (displayNote > 0 && displayNote < 1000){
					
					for (int j=0;j<=displayNote-1;j++){
						
						if (AllNotes[j].message > 0){
							AllNotes[j].dpx = tempy;
							tempy+=40;
							
							// Notes slide left 5 pixels per tick from where AddNote placed them
							// until they reach their target. Example: with width 1000 a note
							// starts at 600 and the first target is 0, so it arrives after 120
							// ticks.
							if (AllNotes[j].px > AllNotes[j].dpx){
								AllNotes[j].px = AllNotes[j].px - 5;
							}
						}
						
					}
					
				}
			}
			
			// P darkens and O lightens the overlay by 0.1 per release, P only while fade is below
			// 1 and O only while above 0; outside a transition FadeMe(0) below pulls it back 0.02
			// per tick.
			if ((Input.GetKeyUp("p") || (pKeyWasHeld && !Input.GetKey("p"))) && fade < 1)
				fade = fade + 0.1f;
			if ((Input.GetKeyUp("o") || (oKeyWasHeld && !Input.GetKey("o"))) && fade > 0)
				fade = fade - 0.1f;
			// Stored after the tests so the next tick compares against this tick's key state.
			pKeyWasHeld = Input.GetKey("p");
			oKeyWasHeld = Input.GetKey("o");
			
			// While goingblack is positive the overlay fades toward 1.5 and the pending transition
			// completes when it reaches 0; otherwise the overlay fades back toward 0.
			if (goingblack > 0){
				
				// The int cast truncates, so each tick lowers goingblack by exactly one while
				// deltaTime is below 1: with deltaTime 0.02, 110 gives 109.98 and then 109.
				goingblack=(int)(goingblack -1 * Time.deltaTime);
				
				if (goingToWorld == theTrue){
					
					// Writes WorldMapClick layout coordinates from the screen size; they are
					// rewritten on every tick of the fade, so a resize during it is picked up.
					WorldMapClick.tix = Screen.width;
					WorldMapClick.tiy = Screen.height-256;
					WorldMapClick.tpx = -512+Screen.width/2;
					WorldMapClick.tpy = -401;
					WorldMapClick.opx = -512+Screen.width/2;
					WorldMapClick.opy = -401;
					WorldMapClick.tux = -369+Screen.width/2;
					WorldMapClick.tuy = -401;
					WorldMapClick.oux = -369+Screen.width/2;
					WorldMapClick.ouy = -401;
					WorldMapClick.tux2 = -226+Screen.width/2;
					WorldMapClick.tuy2 = -401;
					
					// At 0.02 per tick the overlay passes 1 after 50 of the 110 ticks when
					// starting from 0 and keeps rising until the load.
					FadeMe(1.5f);
					
					if (goingblack <= 0){
						
						// UnderAttack is rebuilt from tiles 1..100 before the map loads: true if
						// any TileAttacked entry is nonzero.
						WorldMapClick.UnderAttack = false;
						for (int i=1;i<=100;i++){
							if (WorldMapClick.TileAttacked[i] != 0)
								WorldMapClick.UnderAttack = true;
						}
						
						// After the level is requested, battle outcome flags, tile selections, the
						// current hero and the sally and relief flags are cleared, so the map
						// starts without leftovers from the Enclave or the last battle.
						Application.LoadLevel("World_Map");
						
						SlotSelected = 0;
						
						intown = false;
						BattleScript.win = false;
						BattleScript.lose = false;
						BattleScript.draw = false;
						BattleScript.owlsGone = false;
						BattleScript.turtlesGone = false;
						
						WorldMapClick.selectedtile =0;
						WorldMapClick.targettile =0;
						
						BattleScript.CurrentHero =0;
						
						WorldMapClick.Sally = false;
						WorldMapClick.Relief = false;
						
						// Clearing goingToWorld here makes the transition run once; BuildMap is
						// then called on the WorldMapClick component of TheWorldMap and the map
						// flag is set.
						inworldmap = true;
						goingToWorld = false;
						
						((WorldMapClick)TheWorldMap.GetComponent(typeof(WorldMapClick))).BuildMap();
						
						WorldMapClick.worldmap = true;
						
					}
				}
				
				// Enclave transition: fades for 100 ticks, then loads the town scene and swaps the
				// view flags. WorldMapClick.sr is cleared on every tick of the fade.
				if (goingToTown == theTrue){
					FadeMe(1.5f);
					
					if (goingblack <= 0){
						Application.LoadLevel("The Town");
						goingToTown = false;
						intown = true;
						inworldmap = false;
					}
					
					WorldMapClick.sr = false;
					
				}
				
				// For a battle this method only fades and clears the win, lose and draw flags
				// while goingblack counts down; goingToBattle is not cleared here.
				if (goingToBattle == theTrue){
					FadeMe(1.5f);
					
					BattleScript.win = false;
					BattleScript.lose = false;
					BattleScript.draw = false;
				}
				
			} else {
				FadeMe(0);
			}
			
		}
		
		// Runs all the game GUI
		public void OnGUI(){
			
			// OnGUI runs once per GUI event, so the counters lowered below tick per event, and
			// draw order sets layering, with the fade overlay last.
			bool theTrue = true;
			
			// The skin is applied on every pass and mirrored into the static guiskin.
			GUI.skin = gskin;
			guiskin = gskin;
			
			// Day counter in both views; savingloading follows which view is active.
			if (intown){
				
				savingloading = true;
				
				GUI.Label(new Rect(-10+Screen.width/2, 26, 80, 50), "Day "+CurrentTurn,"Black Scroll");
			}
			
			if (inworldmap){
				
				savingloading = false;
				
				GUI.Label(new Rect(-10+Screen.width/2, 26, 80, 50), "Day "+CurrentTurn,"Black Scroll");
			}
			
			// Quit box: the Quit button plays the click and calls Application.Quit, which has no
			// effect when running in the editor.
			if (isQuitting){
				
				GUI.Box(new Rect(-150+Screen.width/2, -250+Screen.height/2, 300, 125), "Really quit the game? \n (Don't forget to save!)");
				if (GUI.Button(new Rect(-120+Screen.width/2, -170+Screen.height/2, 80, 35), "Quit", "Button")){
					s_click.audio.Stop();
					s_click.audio.Play();
					Application.Quit();
				}
				
				if (GUI.Button(new Rect(40+Screen.width/2, -170+Screen.height/2, 80, 35), "Ooops", "Button")){
					isQuitting = false;
					s_click.audio.Stop();
					s_click.audio.Play();
				}
				
			}
			
			// Battle help button, shown only during combat rounds when aiMood is not 100 and
			// neither view bar is active; it opens the tutorial at the table of contents.
			if (BattleScript.CombatRound > 0 && BattleScript.aiMood != 100 && !intown && !inworldmap){
				if (GUI.Button(new Rect(-70+Screen.width, 70, 60, 32), new GUIContent("Help", "Open in-game Turtorial"),"WideFinalButton")){
					s_paper.audio.Stop();
					s_paper.audio.Play();
					TActive = true;
					TPage = 0;
				}
			}
			
			// Shared top bar for both views, laid out at fixed offsets from the screen centre on a
			// 1024-pixel strip.
			if (intown == theTrue || inworldmap){
				
				myWidth = Screen.width;
				
				if (intown) {
					GUI.DrawTexture(new Rect(-512+Screen.width/2, 0, 1024, 70),TopUI);
				}

				if (inworldmap) {
					GUI.DrawTexture(new Rect(-512+Screen.width/2, 0, 1024, 70),TopWorldUI);
				}
				
				// Round button left of the options button; opens the tutorial at page 0.
				if (GUI.Button(new Rect(406+Screen.width/2, 30, 30, 30), new GUIContent(string.Empty, "Open in-game Turtorial"),"Round_Highlight")){
					s_paper.audio.Stop();
					s_paper.audio.Play();
					TActive = true;
					TPage = 0;
				}
				
				
				// Toggles the small options box.
				if (GUI.Button(new Rect(443+Screen.width/2, 28, 35, 35), new GUIContent(string.Empty, "Allows you to change a few of the settings mid-game."),"TText")){
					if (showOptions){
						showOptions = false;
						
						s_click.audio.Stop();
						s_click.audio.Play();
						
					} else {
						
						showOptions = true;
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}
				}
				
				// Enclave-only controls: mana panel, mana bar, End Day and World Map.
				if (intown == true){
					// Toggles only between states 0 and 8, so it does nothing while another panel
					// such as research (2) is open; Channeling refreshes the preview when the
					// panel opens.
					if (GUI.Button(new Rect(80+Screen.width/2, 29, 178, 22), new GUIContent(string.Empty, "Open up panel to manage Mana generation.\n Current Reserves: "+Mana+"/"+MaxMana),"Blue_Highlight")){
						s_click.audio.Stop();
						s_click.audio.Play();
						
						if (SpecialState == 0){
							SpecialState = 8;
							Channeling();
						} else if (SpecialState == 8){
							SpecialState = 0;
						}
					}
					
					// Mana bar: ManaBar pixels wide (0..150) from 102 right of centre, drawn with
					// WM instead of MB when today's transmute would push Mana past MaxMana; MG
					// marks the end of the bar.
					if (Mana > 0){
						
						if (transmute+Mana <= MaxMana)
							GUI.DrawTexture(new Rect(102+Screen.width/2, 36, ManaBar, 9),MB);
						else
							GUI.DrawTexture(new Rect(102+Screen.width/2, 36, ManaBar, 9), WM);
						
						GUI.DrawTexture(new Rect(ManaBar+97+Screen.width/2, 31, 10, 18), MG);
					}
					
					theSpot = myWidth;
					
					// End Day makes the screen black at once by setting fade to 1.5 and loads the
					// NewTurn scene directly, with no goingblack countdown.
					if (GUI.Button(new Rect(372+Screen.width/2, 30, 31, 31), new GUIContent(string.Empty, "End Day:\n Ends the current day, bringing on nightfall."),"TText")){
						SlotSelected = 0;
						fade = 1.5f;
						Application.LoadLevel("NewTurn");
					}
					
					// Starts the world map transition: 110 fixed ticks of fade before FixedUpdate
					// loads the level.
					if (!inworldmap){
						if (GUI.Button(new Rect(338+Screen.width/2, 30, 32, 31), new GUIContent(string.Empty, "World Map:\n Leaves the Enclave view and enters the World Map"),"TText")){
							goingToWorld = true;
							SlotSelected = 0;
							
							goingblack = 110;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					}
					
				} else if (inworldmap){
					// Returning to the Enclave copies the world map income into the Inc fields,
					// zeroes both housing values, clears hero selections 1..9 and movable tiles
					// 1..100, and starts a 100-tick fade.
					if (GUI.Button(new Rect(338+Screen.width/2, 30, 32, 31), new GUIContent(string.Empty, "Enclave:\n Leaves the World Map and enters the Enclave"),"TText")){
						int i;
						WorldMapClick.SelectingSpell = false;
						
						IncLumber = 0+WorldMapClick.WorldIncWood;
						IncStone = 0+WorldMapClick.WorldIncStone;
						IncFood = 0+WorldMapClick.WorldIncFood;
						IncMetal = 0+WorldMapClick.WorldIncMetal;
						IncMagic = 0+WorldMapClick.WorldIncMagic;
						
						RHousing = 0;
						MaxHousing = 0;
						for (i = 1;i<10;i++){
							WorldMapClick.SelectHeroes[i] = false;
						}
						for (i = 1;i<=100;i++){
							WorldMapClick.Movable[i] = false;
						}
						
						goingToTown = true;
						goingblack = 100;
						
						WorldMapClick.worldmap = false;
						
						s_click.audio.Stop();
						s_click.audio.Play();
						
					}
					
					// End Day from the map also clears the spell selection and the army and unit
					// selections before loading NewTurn.
					if (GUI.Button(new Rect(372+Screen.width/2, 30, 31, 31), new GUIContent(string.Empty, "End Day:\n Ends the current day, bringing on nightfall."),"TText")){
						WorldMapClick.SelectingSpell = false;
						WorldMapClick.a_sel = 0;
						WorldMapClick.u_sel = 0;
						WorldMapClick.arm_sel.Clear();
						WorldMapClick.uni_sel.Clear();
						fade = 1.5f;
						Application.LoadLevel("NewTurn");
					}
					
					// Same mana toggle as in the Enclave; here the click sound plays after the
					// state change.
					if (GUI.Button(new Rect(80+Screen.width/2, 29, 178, 22), new GUIContent(string.Empty, "Open up panel to manage Mana generation."),"Blue_Highlight")){
						if (SpecialState == 0){
							SpecialState = 8;
							Channeling();
						} else if (SpecialState == 8){
							SpecialState = 0;
						}
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}
					
					if (Mana > 0){
						
						if (transmute+Mana <= MaxMana)
							GUI.DrawTexture(new Rect(102+Screen.width/2, 36, ManaBar, 9),MB);
						else
							GUI.DrawTexture(new Rect(102+Screen.width/2, 36, ManaBar, 9), WM);
						
						GUI.DrawTexture(new Rect(ManaBar+97+Screen.width/2, 31, 10, 18), MG);
					}
					
					// The spell book button has three branches: with a Sorcerer tower and no spell
					// chosen it opens the book; without the tower it shows an error; with the
					// tower while a spell is chosen or being chosen it closes the book and clears
					// the choice.
					if (SorcererLevel > 0 && WorldMapClick.SpellSelected == 0 && !WorldMapClick.SelectingSpell){
						if (GUI.Button(new Rect(271+Screen.width/2, 31, 30, 30), new GUIContent(string.Empty, "Opens up spell book containing all of your Grand Spells."),"GrandSpell")){
							
							WorldMapClick.CheckMagic();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
							// Spells are discovered here, when the book opens, each from one
							// condition: tech 8 -> spell 2, 9 -> 3, 10 -> 4, goodie 3 -> 6, techs
							// 11..15 -> 7..11, 29 -> 12, 30 -> 13, 33 -> 14, 44..46 -> 15..17.
							WorldMapClick.SelectingSpell = true;
							
							if (MyTechs[8].isResearched)
								SpellDiscovered[2] = true;
							if (MyTechs[9].isResearched)
								SpellDiscovered[3] = true;
							if (MyTechs[10].isResearched)
								SpellDiscovered[4] = true;
							if (WorldMapClick.HasGoodie[3])
								SpellDiscovered[6] = true;
							if (MyTechs[11].isResearched)
								SpellDiscovered[7] = true;
							if (MyTechs[12].isResearched)
								SpellDiscovered[8] = true;
							if (MyTechs[13].isResearched)
								SpellDiscovered[9] = true;
							if (MyTechs[14].isResearched)
								SpellDiscovered[10] = true;
							if (MyTechs[15].isResearched)
								SpellDiscovered[11] = true;
							if (MyTechs[29].isResearched)
								SpellDiscovered[12] = true;
							if (MyTechs[30].isResearched)
								SpellDiscovered[13] = true;
							if (MyTechs[33].isResearched)
								SpellDiscovered[14] = true;
							
							if (MyTechs[44].isResearched)
								SpellDiscovered[15] = true;
							if (MyTechs[45].isResearched)
								SpellDiscovered[16] = true;
							if (MyTechs[46].isResearched)
								SpellDiscovered[17] = true;

						}
					} else if (SorcererLevel <= 0){
						if (GUI.Button(new Rect(271+Screen.width/2, 31, 30, 30), new GUIContent(string.Empty, "You need a Sorcerer's Tower to cast Grand Spells."),"GrandSpellX")){
							Error = "You can't cast any Grand Spells...";
							TimeError = 200;
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
						
						
					} else if (GUI.Button(new Rect(271+Screen.width/2, 31, 30, 30), new GUIContent(string.Empty, "You need a Sorcerer's Tower to cast Grand Spells."),"GrandSpell")){
						WorldMapClick.HideMagic();
						WorldMapClick.SelectingSpell = false;
						WorldMapClick.HideMagic();
						WorldMapClick.SpellSelected = 0;
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}
				}

				// Options box; each button toggles or cycles one setting and plays the click.
				if (showOptions){
					GUI.Box(new Rect(-80+Screen.width/2, -110+Screen.height/2, 160, 260), string.Empty);
					
					if (GUI.Button(new Rect(50+Screen.width/2, -110+Screen.height/2, 30, 30), string.Empty,"TClose")){
						showOptions = false;
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}
					
					if (GUI.Button(new Rect(-50+Screen.width/2, -85+Screen.height/2, 100, 35), new GUIContent("Settings", "Change Graphics and Audio settings."))){
						g_options = true;
						showOptions = false;
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}

					// Flips BattleTimer; the label shows its current value.
					if (GUI.Button(new Rect(-50+Screen.width/2, -50+Screen.height/2, 100, 35), new GUIContent("Timer "+BattleTimer, "If this is true battles will only last 5 rounds, otherwise they continue until one side destroys or drives away the other."))){

						if (BattleTimer)
							BattleTimer = false;
						else
							BattleTimer = true;

						s_click.audio.Stop();
						s_click.audio.Play();
					}
					
					// Only the branch matching the current BattlePace draws a button, and a click
					// advances 500 -> 250 -> 125 -> 500.
					if (BattlePace == 500){
						if (GUI.Button(new Rect(-50+Screen.width/2, -15+Screen.height/2, 100, 35), new GUIContent("Leisurely", "Current Battle Pace"))){
							BattlePace = 250;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					}
					
					if (BattlePace == 250){
						if (GUI.Button(new Rect(-50+Screen.width/2, -15+Screen.height/2, 100, 35), new GUIContent("Fast","Current Battle Pace"))){
							BattlePace = 125;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					}
					
					if (BattlePace == 125){
						if (GUI.Button(new Rect(-50+Screen.width/2, -15+Screen.height/2, 100, 35), new GUIContent("Intense", "Current Battle Pace"))){
							BattlePace = 500;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					}
					
					// The label shows the current state, and a click flips it.
					if (Halloween == false){
						if (GUI.Button(new Rect(-50+Screen.width/2, 20+Screen.height/2, 100, 35), new GUIContent("Halloween OFF", "Decorates the Enclave! Requires scene change to take effect (Go to the World Map and come back)"))){
							Halloween = true;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					} else {
						if (GUI.Button(new Rect(-50+Screen.width/2, 20+Screen.height/2, 100, 35), new GUIContent("Halloween ON", "Decorates the Enclave! Requires scene change to take effect (Go to the World Map and come back)"))){
							Halloween = false;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					}
					
					if (Christmas == false){
						if (GUI.Button(new Rect(-50+Screen.width/2, 55+Screen.height/2, 100, 35), new GUIContent("Christmas OFF", "Decorates the Enclave! Requires scene change to take effect (Go to the World Map and come back)"))){
							Christmas = true;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					} else {
						if (GUI.Button(new Rect(-50+Screen.width/2, 55+Screen.height/2, 100, 35), new GUIContent("Christmas ON", "Decorates the Enclave! Requires scene change to take effect (Go to the World Map and come back)"))){
							Christmas = false;
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					}
					
					// Quit Game closes this box and opens the quit confirmation rather than
					// quitting at once.
					if (GUI.Button(new Rect(-50+Screen.width/2, 95+Screen.height/2, 100, 35), "Quit Game")){
						
						isQuitting = true;
						showOptions = false;

					}
					
				}
				
				// OnGUI also fades toward 0 when no transition is pending, on top of FixedUpdate,
				// so the overlay clears faster while a view bar is shown.
				if (goingblack <= 0)
					FadeMe(0);

				if (intown == true){
					// Save and Load open their dialog only when neither is open; otherwise a click
					// sets that dialog's flag to 0, which closes it if it is the one showing.
					if (GUI.Button(new Rect(269+Screen.width/2, 31, 31, 29), new GUIContent(string.Empty, "Save:\n Opens dialogue allowing you to save your\n current game"),"TText")){
						if (SaveLoadScript.SavingGame ==0 && SaveLoadScript.LoadingGame == 0)
							SaveLoadScript.SavingGame = 1;
						else
							SaveLoadScript.SavingGame = 0;
						
						if (inworldmap){
							Error = "You cannot Save while in the World Map, return to the Enclave first.";
							TimeError = 200;
						}
						
						s_click.audio.Stop();
						s_click.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(304+Screen.width/2, 31, 31, 29), new GUIContent(string.Empty, "Load:\n Opens dialogue allowing you to load a\n previous game"),"TText")){
						if (SaveLoadScript.LoadingGame ==0 && SaveLoadScript.SavingGame == 0)
							SaveLoadScript.LoadingGame = 1;
						else
							SaveLoadScript.LoadingGame = 0;
						
						if (inworldmap){
							Error = "You cannot Load while in the World Map, return to the Enclave first.";
							TimeError = 200;
						}
						
						s_click.audio.Stop();
						s_click.audio.Play();
						
					}
				}
				
				int j;
				
				// The readouts always draw, because GUI.Button is evaluated before the Cheats
				// test; only with Cheats does a click add 100 per multi, e.g. Shift-click adds
				// 500.
				if (GUI.Button(new Rect(-467+Screen.width/2, 5, 79, 16), new GUIContent(RFood+"/"+IncFood, "Current Food Stockpile: \n"+RFood+"\nToday's Income:\n"+IncFood),"Resource_Text") && Cheats == theTrue) {

					for (j=1;j<=multi;j++)
						AddFood();

				}
				
				if (GUI.Button(new Rect(-362+Screen.width/2, 5, 79, 16), new GUIContent(RLumber+"/"+IncLumber, "Current Lumber Stockpile: \n"+RLumber+"\nToday's Income:\n"+IncLumber),"Resource_Text") && Cheats == theTrue) {

					for (j=1;j<=multi;j++)
						AddLumber();

				}
				
				if (GUI.Button(new Rect(-257+Screen.width/2, 5, 79, 16), new GUIContent(RStone+"/"+IncStone, "Current Stone Stockpile: \n"+RStone+"\nToday's Income:\n"+IncStone),"Resource_Text") && Cheats == theTrue) {

					for (j=1;j<=multi;j++)
						AddStone();

				}
				
				if (GUI.Button(new Rect(-47+Screen.width/2, 5, 79, 16), new GUIContent(RMagic+"/"+IncMagic, "Current Crystal Stockpile: \n"+RMagic+"\nToday's Income:\n"+IncMagic),"Resource_Text") && Cheats == theTrue) {

					for (j=1;j<=multi;j++)
						AddMagic();

				}
				
				if (GUI.Button(new Rect(-152+Screen.width/2, 5, 79, 16), new GUIContent(RMetal+"/"+IncMetal, "Current Iron Stockpile: \n"+RMetal+"\nToday's Income:\n"+IncMetal),"Resource_Text") && Cheats == theTrue) {

					for (j=1;j<=multi;j++)
						AddMetal();

				}
				
				// Free housing, e.g. MaxHousing 30 and RHousing 12 shows 18.
				GUI.Box(new Rect(178+Screen.width/2, 5, 60, 16), new GUIContent((MaxHousing - RHousing)+"", "Available housing you have remaining, out of a maximum of "+MaxHousing),"Resource_Text");

				// Hours readout; with Cheats a click adds 50 to both AP and MaxAP per multi.
				if (GUI.Button(new Rect(68+Screen.width/2, 5, 60, 16), new GUIContent(AP+"", "Hours of work you have remaining until nightfall, out of an initial "+MaxAP),"Resource_Text") && Cheats == theTrue) {
					for (int i=1;i<=multi;i++){

						AP = AP + 50;
						MaxAP = MaxAP + 50;

					}
				}
				
				// Research readout: when idle it opens the research panel; while researching it
				// shows the tech and days left and toggles the panel between 0 and 2.
				// calculateResearch runs here only until ResearchTimeCount is set.
				if (CurrentResearch == 0){
					if (GUI.Button(new Rect(305+Screen.width/2, 5, 186, 16),"(Not Researching)","Small_White")){
						SpecialState = 2;
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}
				} else {
					if (!ResearchTimeCount)
						calculateResearch();
					if (GUI.Button(new Rect(305+Screen.width/2, 5, 186, 16),MyTechs[CurrentResearch].Name+" ("+tempInt+" Days)","Small_White")){
						if (SpecialState == 0)
							SpecialState = 2;
						else if (SpecialState == 2)
							SpecialState = 0;
						
						s_click.audio.Stop();
						s_click.audio.Play();
					}
				}
			}
				
			// Research panel (state 2): with no current research it lays out tech icons in a grid;
			// otherwise it shows the current tech with Cancel and, with Cheats, Rush.
			if (SpecialState == 2){
				
				SlotSelected = 0;
				
				int i, xPos, yPos;
				
				GUI.DrawTexture(new Rect(-300+Screen.width/2, -200+Screen.height/2, 600, 400),ResearchPanel);
				
				if (GUI.Button(new Rect(260+Screen.width/2, -200+Screen.height/2, 40, 40), string.Empty,"TClose")){
					SpecialState = 0;
					
					s_click.audio.Stop();
					s_click.audio.Play();
				}
				
				// The grid starts 230 left of and 180 above centre; each icon is 40 wide and a row
				// wraps once x reaches 200 right of centre, giving 11 icons per row (x offsets
				// -230 to 170).
				xPos = Screen.width/2 - 230;
				yPos = Screen.height/2 - 180;
				
				if (CurrentResearch == 0){
					for (i=1;i<MyTechs.Length;i++){
						// Tech 35 is skipped. Other techs take a slot as a button if discovered
						// and unresearched, as a grey label if undiscovered (except 34, which then
						// takes no slot), and as a researched label once done.
						if (i != 35){
							if (MyTechs[i].isDiscovered == theTrue && MyTechs[i].isResearched == false){
								if (GUI.Button(new Rect(xPos, yPos, 40, 40), new GUIContent(string.Empty, ""+MyTechs[i].Description),MyTechs[i].TechClass)){
									// Choosing a tech starts it and computes the days left at
									// once.
									CurrentResearch = i;
									
									calculateResearch();
									
									s_click.audio.Stop();
									s_click.audio.Play();
								}
								xPos+= 40;
								
								if (xPos >= Screen.width/2 + 200){
									xPos = Screen.width/2 - 230;
									yPos = yPos + 40;
								}
							}
							
							if (!MyTechs[i].isDiscovered && i != 34)
							{
								GUI.Label(new Rect(xPos, yPos, 40, 40), new GUIContent(string.Empty, "You have not discovered this tome yet..."),"UndiscTech");
								xPos+= 40;
								
								if (xPos >= Screen.width/2 + 200){
									xPos = Screen.width/2 - 230;
									yPos = yPos + 40;
								}
							}
							
							if (MyTechs[i].isResearched == theTrue){
								GUI.Label(new Rect(xPos, yPos, 40, 40), new GUIContent(string.Empty, ""+MyTechs[i].Description+"\n ~:Researched:~"),"ResearchedTech");
								xPos+= 40;
								
								if (xPos >= Screen.width/2 + 200){
									xPos = Screen.width/2 - 230;
									yPos = yPos + 40;
								}
							}
						}
					}
				} else {
					GUI.Label(new Rect(-281+Screen.width/2, 62+Screen.height/2, 275, 130), MyTechs[CurrentResearch].Description,"Small_White");
					
					GUI.Label(new Rect(-20+Screen.width/2, -20+Screen.height/2, 40, 40), string.Empty,MyTechs[CurrentResearch].TechClass);
					
					// Cancel clears CurrentResearch but leaves the tech's C_Time, so choosing it
					// again continues from the same progress.
					if (GUI.Button(new Rect(50+Screen.width/2, 90+Screen.height/2, 120, 40), "Cancel Research")) {
						CurrentResearch = 0;
						
						s_click.audio.Stop();
						s_click.audio.Play();
						
					}
					
					// Rush marks the tech researched, clears the current research and posts
					// research notice 7.
					if (Cheats == theTrue && GUI.Button(new Rect(-50+Screen.width/2, -80+Screen.height/2, 100, 40), "Rush")) {
						MyTechs[CurrentResearch].isResearched = true;
						CurrentResearch = 0;
						AddNote(7);
						s_click.audio.Stop();
						s_click.audio.Play();
						
					}
					
				}
			}
			
			// Mana panel (state 8): tooltip labels and amounts always show; toggles appear only
			// with a Sorcerer tower, and SorceryPanelX is drawn without one.
			if (SpecialState == 8){
				SlotSelected = 0;
				
				if (SorcererLevel > 0){
					GUI.DrawTexture(new Rect(-300+Screen.width/2, -200+Screen.height/2, 600, 400),SorceryPanel);
				} else
					GUI.DrawTexture(new Rect(-300+Screen.width/2, -200+Screen.height/2, 600, 400),SorceryPanelX);
				
				if (GUI.Button(new Rect(260+Screen.width/2, -200+Screen.height/2, 40, 40), string.Empty,"TClose")){
					SpecialState = 0;
					
					s_click.audio.Stop();
					s_click.audio.Play();
				}
				
				int xPos, yPos;
				
				// Panel origin is its top-left corner, 300 left of and 200 above centre; every
				// label and toggle below is an offset from it.
				xPos = Screen.width/2 - 300;
				yPos = Screen.height/2 - 200;
				
				GUI.Label(new Rect(94+xPos, 19+yPos, 117, 40), new GUIContent(string.Empty, "Adding natural resources to the process stabilizes the reaction, increasing efficiency."),"Blue_Highlight");
				
				GUI.Label(new Rect(258+xPos, 87+yPos, 85, 40), new GUIContent(string.Empty, "The rate at which Crystal is transmuted into Mana. Greater Crystal volume decreases Purity."),"Blue_Highlight");
				
				GUI.Label(new Rect(220+xPos, 356+yPos, 159, 31), new GUIContent(string.Empty, "How much Crystal is being used each day to generate Mana. The greater volume the more unstable the process, causing mana to be lost to the ether."),"Blue_Highlight");
				
				GUI.Label(new Rect(464+xPos, 155+yPos, 116, 40), new GUIContent(string.Empty, "The amount of Mana channeled into our reserves at the end of the day.\n\n Current Reserves: "+Mana+"/"+MaxMana),"Blue_Highlight");
				
				// Resource costs show only for enabled inputs.
				if (useFood)
					GUI.Label(new Rect(50+xPos, 75+yPos, 66, 20), new GUIContent(m_food+"", "The amount of Food used to increase Mana Purity, deducted at the end of the day."),"ToggleB");
				
				if (useLumber)
					GUI.Label(new Rect(50+xPos, 135+yPos, 66, 20), new GUIContent(m_lumber+"", "The amount of Lumber used to increase Mana Purity, deducted at the end of the day."),"ToggleB");
				
				if (useStone)
					GUI.Label(new Rect(50+xPos, 195+yPos, 66, 20), new GUIContent(m_stone+"", "The amount of Stone used to increase Mana Purity, deducted at the end of the day."),"ToggleB");
				
				if (useIron)
					GUI.Label(new Rect(50+xPos, 255+yPos, 66, 20), new GUIContent(m_iron+"", "The amount of Iron used to increase Mana Purity, deducted at the end of the day."),"ToggleB");
				
				GUI.Label(new Rect(426+xPos, 315+yPos, 66, 20), new GUIContent(allCrystals+"", "The amount of Crystal to be transmuted into Mana, deducted at the end of the day."),"ToggleB");
				
				// Purity and yield show only while at least one crystal is committed.
				if (allCrystals > 0){
					GUI.Label(new Rect(275+xPos, 138+yPos, 50, 75), new GUIContent(MPure+"","Percent of Crystals to be transmuted into Mana."),"Crop_Highlight");
					
					GUI.Label(new Rect(396+xPos, 130+yPos, 60, 91), new GUIContent(transmute+"","Mana to be channeled into our reserves at the end of the day."),"Crop_Highlight");
				}
				
				if (SorcererLevel > 0){
					
					// Turning a resource on recomputes the preview; if Mana plus the new transmute
					// would exceed MaxMana the toggle is set back, the preview recomputed and an
					// error shown, so a click never enables an input that overfills the reserve.
					// Turning one off is always allowed.
					if (!useFood){
						if (GUI.Button(new Rect(125+xPos, 60+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useFood = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								useFood = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
								Channeling();
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						// An enabled toggle gets the RoundHighlight ring under its button.
						GUI.DrawTexture(new Rect(125+xPos, 60+yPos, 50, 50), RoundHighlight);
						if (GUI.Button(new Rect(125+xPos, 60+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useFood = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
					if (!useLumber){
						if (GUI.Button(new Rect(125+xPos, 120+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useLumber = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								useLumber = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
								Channeling();
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						
						GUI.DrawTexture(new Rect(125+xPos, 120+yPos, 50, 50), RoundHighlight);
						if (GUI.Button(new Rect(125+xPos, 120+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useLumber = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
					if (!useStone){
						if (GUI.Button(new Rect(125+xPos, 180+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useStone = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								useStone = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
								Channeling();
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						
						GUI.DrawTexture(new Rect(125+xPos, 180+yPos, 50, 50), RoundHighlight);
						if (GUI.Button(new Rect(125+xPos, 180+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useStone = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
					if (!useIron){
						if (GUI.Button(new Rect(125+xPos, 240+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useIron = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								useIron = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
								Channeling();
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
						}
					} else {
						
						GUI.DrawTexture(new Rect(125+xPos, 240+yPos, 50, 50), RoundHighlight);
						if (GUI.Button(new Rect(125+xPos, 240+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							useIron = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}									
					
					// Crystal toggles follow the same rule. Example: Mana 190 of 200 with no
					// resources: one crystal gives purity 8 and 100 * 0.08 = 8, 198 in all, so it
					// stays; a second gives purity 7 and about 14, 204 in all, so it is set back.
					if (!Crystal1){
						if (GUI.Button(new Rect(185+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal1 = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								Crystal1 = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						GUI.DrawTexture(new Rect(185+xPos, 300+yPos, 50, 50), RoundHighlight);
						
						if (GUI.Button(new Rect(185+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal1 = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
					if (!Crystal2){
						if (GUI.Button(new Rect(245+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal2 = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								Crystal2 = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						GUI.DrawTexture(new Rect(245+xPos, 300+yPos, 50, 50), RoundHighlight);
						
						if (GUI.Button(new Rect(245+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal2 = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
					if (!Crystal3){
						if (GUI.Button(new Rect(305+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal3 = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								Crystal3 = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						GUI.DrawTexture(new Rect(305+xPos, 300+yPos, 50, 50), RoundHighlight);
						
						if (GUI.Button(new Rect(305+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal3 = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
					if (!Crystal4){
						if (GUI.Button(new Rect(365+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal4 = true;
							
							Channeling();
							if (transmute+Mana > MaxMana){
								Crystal4 = false;
								
								Channeling();
								Error = "That would be a waste of Mana and resources...";
								TimeError = 200;
							}
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					} else {
						GUI.DrawTexture(new Rect(365+xPos, 300+yPos, 50, 50), RoundHighlight);
						
						if (GUI.Button(new Rect(365+xPos, 300+yPos, 50, 50), string.Empty, "Crop_Highlight")){
							Crystal4 = false;
							
							Channeling();
							
							s_click.audio.Stop();
							s_click.audio.Play();
							
						}
					}
					
				}
				
			}

			// These centred messages share one spot; each shows while its counter is positive.
			if (notEnoughStuff > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "Not Enough Resources");
				
				notEnoughStuff = notEnoughStuff - 2;
			}
			
			if (noRoom > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "No Housing Available");
				
				noRoom = noRoom - 2;
			}
			
			if (tired > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "Your turtles are too tired...");
				
				tired = tired - 2;
			}
			
			if (noUnits > 0){
				
				GUI.Label(new Rect(-150+Screen.width/2, -75+Screen.height/2, 300, 150), "You can't attack without troops selected!");
				
				noUnits = noUnits - 2;
			}
			
			if (saved > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "Game Saved Successfully");
				
				saved-=5;
			}
			
			if (alreadyRaided > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "This area is already being raided");
				
				alreadyRaided = alreadyRaided - 2;
			}
			
			if (NotResearched > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "You don't possess the knowledge to use that");
				
				NotResearched = NotResearched - 3;
			}
			
			// Enclave only: each revealed note with a message is a 40-pixel icon at its sliding x;
			// a click opens its full-size notice, clears the message so the icon goes away, and
			// closes any panel.
			if (intown == theTrue){
				
				if (displayNote > 0){
					for (int i=0;i<=displayNote-1;i++){
						
						if (AllNotes[i].message > 0)
						{
							
							if (GUI.Button(new Rect(AllNotes[i].px, 35, 40, 40), string.Empty, "NoteIcon")){
								
								s_paper.audio.Stop();
								s_paper.audio.Play();
								
								BigNotification = AllNotes[i].message;
								AllNotes[i].message = 0;
								SlotSelected = 0;
								SpecialState = 0;
							}
							
						}
						
					}
				}
				
				GUI.depth = -5;
				
				// Notice ids 1..22 each draw one image, 324 wide or 700 wide for 15 and 17..22; id
				// 6 draws a text box with HunterCollect instead.
				if (BigNotification == 1)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconInvasion, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 2)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474), IconPurify, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 3)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconAggro, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 4)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconToughness, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 5)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconLevelUp, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 6)
					GUI.Box(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474), "\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n Your Hunters have collected "+HunterCollect+" extra food yesterday.","FatOfLand");
				if (BigNotification == 7)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconResearch, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 8)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconTower, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 9)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconSiege, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 10)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconMagma, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 11)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconLegion, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 12)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconWitch, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 13)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconPureThwart, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 14)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconCorrupt, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 15)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474),IconAlchemy, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 16)
					GUI.DrawTexture(new Rect(-162+Screen.width/2, -287+Screen.height/2, 324, 474),IconSilence, ScaleMode.StretchToFill, false, 1f);
				if (BigNotification == 17)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474), IconOldRoot);
				if (BigNotification == 18)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474),IconMacrochelys);
				if (BigNotification == 19)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474),IconTierUp);
				if (BigNotification == 20)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474),IconLunaBlossoms);
				if (BigNotification == 21)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474),IconShadeweed);
				if (BigNotification == 22)
					GUI.DrawTexture(new Rect(-350+Screen.width/2, -287+Screen.height/2, 700, 474), IconHarvest);
				
				// Any open notice gets an Ok button that sets BigNotification back to 0.
				if (BigNotification > 0){
					if (GUI.Button(new Rect(-50+Screen.width/2, 227+Screen.height/2, 100, 40), "Ok")){
						BigNotification = 0;
						
						s_click.audio.Stop();
						s_click.audio.Play();
						
					}
				}
				
			}
			
			if (noRoad > 0){
				
				GUI.Label(new Rect(-100+Screen.width/2, -50+Screen.height/2, 200, 100), "All Roads must be connected to the Enclave");
				noRoad = noRoad - 2;
				
			}
			
			// Error shows until TimeError runs out and is then cleared, so a later TimeError
			// without new text shows nothing.
			if (TimeError > 0 && Error != string.Empty){
				GUI.Box(new Rect(0, Screen.height-265, 500, 50), Error);
				TimeError--;
			}
			
			if (TimeError <= 0)
				Error = string.Empty;
			
			// Tutorial panel on the right edge, hidden while a cinematic plays. Page 0 is a
			// contents list that jumps to fixed start pages; other pages show their image with a
			// Previous button, and Home, Close and Next show on every page.
			if (TActive && !CinematicPlaying){
				
				if (TPage > 0){
					// An unassigned Texture2D tests as false, so a page without an image draws
					// none.
					if (PubTutIm[TPage])
						GUI.DrawTexture(new Rect(-410+Screen.width, -250+Screen.height/2, 400, 500), PubTutIm[TPage]);
					if (GUI.Button(new Rect(-410+Screen.width, 210+Screen.height/2, 40, 40), string.Empty,"TPrev")){
						TPage--;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
				} else {
					GUI.Box(new Rect(-410+Screen.width, -250+Screen.height/2, 400, 500),"");
					GUI.Box(new Rect(-410+Screen.width, -250+Screen.height/2, 400, 40), "Tutorial Table of Contents");
					
					if (GUI.Button(new Rect(-290+Screen.width, -200+Screen.height/2, 160, 34), "Enclave Overview")){
						TPage = 2;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, -164+Screen.height/2, 160, 34), "Recruiting")){
						TPage = 4;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, -128+Screen.height/2, 160, 34), "Heroes")){
						TPage = 5;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, -92+Screen.height/2, 160, 34), "Structures")){
						TPage = 6;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, -56+Screen.height/2, 160, 34), "Research")){
						TPage = 8;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, -20+Screen.height/2, 160, 34), "Agriculture")){
						TPage = 9;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, 16+Screen.height/2, 160, 34), "Resources")){
						TPage = 11;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, 52+Screen.height/2, 160, 34), "Commanding Armies")){

						TPage = 13;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, 88+Screen.height/2, 160, 34), "Conquering Tiles")){
						TPage = 17;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, 124+Screen.height/2, 160, 34), "Grand Spells")){
						TPage = 19;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, 160+Screen.height/2, 160, 34), "Battles")){
						TPage = 22;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					
					if (GUI.Button(new Rect(-290+Screen.width, 200+Screen.height/2, 160, 34), new GUIContent("Support", "Click to go to the developer's website, where you can report problems, complaints, or bugs.\n (Or even compliments!)"))){
						
						Application.OpenURL("https://studio.example/support");
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
					}
					
				}
				
				if (GUI.Button(new Rect(-410+Screen.width, -250+Screen.height/2, 40, 40), string.Empty,"THome")){
					TPage = 0;
					
					s_paper.audio.Stop();
					s_paper.audio.Play();
					
				}
				
				if (GUI.Button(new Rect(-50+Screen.width, -250+Screen.height/2, 40, 40), string.Empty,"TClose")){
					TPage = 0;
					TActive = false;
					
					s_click.audio.Stop();
					s_click.audio.Play();
				}
				
				// Next stops at page 28.
				if (TPage < 28 && GUI.Button(new Rect(-50+Screen.width, 210+Screen.height/2, 40, 40), string.Empty,"TNext")){
					TPage++;
					
					s_paper.audio.Stop();
					s_paper.audio.Play();
				}
				
				// Page 1 adds List (back to contents), Standard (jump to page 2) and a Support
				// link.
				if (TPage == 1){
					if (GUI.Button(new Rect(-375+Screen.width, 142+Screen.height/2, 125, 34), "List")){
						TPage = 0;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					if (GUI.Button(new Rect(-170+Screen.width, 142+Screen.height/2, 125, 34), "Standard")){
						TPage = 2;
						
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
					if (GUI.Button(new Rect(-274+Screen.width, 198+Screen.height/2, 125, 34), new GUIContent("Support", "Click to go to the developer's website, where you can contact them (me) with problems or bugs."))){
						
						Application.OpenURL("https://studio.example/support");
						s_paper.audio.Stop();
						s_paper.audio.Play();
						
					}
				}
			}
			
			int tempWidth, tempHeight;
			
			// Graphics and audio panel. The three graphics sliders move freely while a mouse
			// button is held and snap to whole numbers once both are released.
			if (g_options){
				
				tempWidth = -304+Screen.width/2;
				tempHeight = -219+Screen.height/2;
				
				GUI.DrawTexture(new Rect(-304+Screen.width/2, -219+Screen.height/2, 608, 439),gScreen);

				TitleScreenScript.PixelSlider=GUI.HorizontalSlider(new Rect(tempWidth+100, tempHeight+92, 171, 31), TitleScreenScript.PixelSlider, 0.0f, 4.0f);

				// Rounding only while no button is down keeps the drag smooth; e.g. PixelSlider
				// 2.6 snaps to 3 on release.
				if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1))
					TitleScreenScript.PixelSlider = Mathf.Round(TitleScreenScript.PixelSlider);

				TitleScreenScript.ShadowRange=(int)GUI.HorizontalSlider(new Rect(tempWidth+100, tempHeight+172, 171, 31), TitleScreenScript.ShadowRange, 0.0f, 100.0f);

				if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1))
					TitleScreenScript.ShadowRange = (int)Mathf.Round(TitleScreenScript.ShadowRange);
				

				grassLevel=GUI.HorizontalSlider(new Rect(tempWidth+100, tempHeight+250, 171, 31), grassLevel, 0.0f, 4.0f);

				if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1))
					grassLevel = Mathf.Round(grassLevel);


				TitleScreenScript.ScreenFull=GUI.Toggle(new Rect(tempWidth+52, tempHeight+325, 150, 20), TitleScreenScript.ScreenFull,"Fullscreen","ToggleB");
				
				TitleScreenScript.Shadows=GUI.Toggle(new Rect(tempWidth+230, tempHeight+325, 150, 20), TitleScreenScript.Shadows,"Shadows "+TitleScreenScript.Shadows,"ToggleB");


				// Anti-aliasing cycles 0 -> 2 -> 4 -> 8 -> 0 on left click. The checks run in
				// sequence, so -1 marks a value already changed this click: 8 becomes -1 and the
				// last check makes it 0, while 4 becomes 8 and no later check matches 8.
				if (GUI.Button(new Rect(tempWidth+410, tempHeight+325, 150, 20), TitleScreenScript.AA+"x Anti Aliasing","ToggleB")){
					if (Input.GetMouseButtonUp(0)){
						if (TitleScreenScript.AA == 8)
							TitleScreenScript.AA = -1;
						if (TitleScreenScript.AA == 4)
							TitleScreenScript.AA = 8;
						if (TitleScreenScript.AA == 2)
							TitleScreenScript.AA = 4;
						if (TitleScreenScript.AA == 0)
							TitleScreenScript.AA = 2;
						if (TitleScreenScript.AA == -1)
							TitleScreenScript.AA = 0;
					}
					// Right click runs the reverse: 0 becomes -1 and the last check makes it 8,
					// while 2 becomes 0 and no later check matches 0.
					if (Input.GetMouseButtonUp(1)){
						if (TitleScreenScript.AA == 0)
							TitleScreenScript.AA = -1;
						if (TitleScreenScript.AA == 2)
							TitleScreenScript.AA = 0;
						if (TitleScreenScript.AA == 4)
							TitleScreenScript.AA = 2;
						if (TitleScreenScript.AA == 8)
							TitleScreenScript.AA = 4;
						if (TitleScreenScript.AA == -1)
							TitleScreenScript.AA = 8;
					}

					s_click.audio.Stop();
					s_click.audio.Play();
				}
				
				// AUDIO OPTION BOX
				
				mus_vol=GUI.HorizontalSlider(new Rect(tempWidth+333, tempHeight+92, 179, 31), mus_vol, 0.0f, 1.0f);

				son_vol=GUI.HorizontalSlider(new Rect(tempWidth+333, tempHeight+172, 179, 31), son_vol, 0.0f, 1.0f);

				amb_vol=GUI.HorizontalSlider(new Rect(tempWidth+333, tempHeight+250, 179, 31), amb_vol, 0.0f, 1.0f);

				// Volumes apply on mouse release: when s_click's volume differs from son_vol,
				// every sound object gets son_vol (the click half of it), the click plays as a
				// sample and all three levels are saved. Music is pushed to mainMenu separately.
				if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)){
					if (s_click.audio.volume != son_vol){
						s_click.audio.volume = (son_vol/2);
						s_paper.audio.volume = son_vol;
						
						s_thunder.audio.volume = son_vol;

						g_harvest.audio.volume = son_vol;
						w_harvest.audio.volume = son_vol;
						s_harvest.audio.volume = son_vol;
						c_harvest.audio.volume = son_vol;
						f_harvest.audio.volume = son_vol;
						s_march.audio.volume = son_vol;
						s_build.audio.volume = son_vol;
						s_road.audio.volume = son_vol;
						
						s_click.audio.Play();
						
						// saving option shit
						
						PlayerPrefs.SetFloat("Music", mus_vol);
						PlayerPrefs.SetFloat("Sound", son_vol);
						PlayerPrefs.SetFloat("Ambient", amb_vol);
						
					}

					if (mainMenu != null){
						if (mainMenu.audio.volume != mus_vol){
							mainMenu.audio.volume = mus_vol;
							s_click.audio.Play();
						}
					}

				}

				// Close hides the panel without applying graphics; Apply calls ApplyGraphics,
				// which also saves them.
				if (GUI.Button(new Rect(tempWidth+415, tempHeight+368, 145, 31), "Close")){
					g_options = false;
					s_click.audio.Stop();
					s_click.audio.Play();
				}

				if (GUI.Button(new Rect(tempWidth+48, tempHeight+368, 145, 31), "Apply")){
					ApplyGraphics();
					s_click.audio.Stop();
					s_click.audio.Play();
				}

				// A button with no action over the whole panel, drawn after the other controls;
				// clicks on blank parts of the panel land on it.
				if (GUI.Button(new Rect(-304+Screen.width/2, -219+Screen.height/2, 608, 439), string.Empty,"Clear")){}
				
			}

			// Tooltip placement. Outside the research panel, or with the mouse outside its 600 by
			// 400 area, the tooltip sits 290 left of and 150 above the cursor, clamped at 0; mouse
			// y counts from the bottom. Example: mouse (800, 600) on a 1080-high screen puts it at
			// (510, 330).
			if (intown || inworldmap) {
				if (SpecialState != 2 || (Input.mousePosition.x <= -300+Screen.width/2 || Input.mousePosition.x >= 300+Screen.width/2 || Input.mousePosition.y >= 200+Screen.height/2 || Input.mousePosition.y <= -200+Screen.height/2)){
					
					if (Input.mousePosition.x-290 > 0)
						xstart = (int)(Input.mousePosition.x -290);
					else
						xstart = 0;
					
					if (Screen.height-Input.mousePosition.y-150 > 0)
						ystart = (int)(Screen.height-Input.mousePosition.y-150);
					else
						ystart = 0;

					if (GUI.tooltip != string.Empty){
						GUI.Label(new Rect(xstart, ystart, 250, 150), GUI.tooltip,"BlackTooltip");
					}

				} else if (SpecialState == 2){
					// Inside the research panel the tooltip text goes into the panel's description
					// area instead of following the mouse.
					if (Input.mousePosition.x - 300 + Screen.width/2 != 0){
						if (Input.mousePosition.x < 300+Screen.width/2){
							if (Input.mousePosition.y < 200+Screen.height/2){
								if (Input.mousePosition.y > -200+Screen.height/2){
									
									if (Input.mousePosition.x -450 > 0)
										xstart = (int)(Input.mousePosition.x - 350);
									else
										xstart = 0;
									
									if (Screen.height-Input.mousePosition.y-250 > 0)
										ystart = (int)(Screen.height-Input.mousePosition.y-250);
									else
										ystart = 0;

									if (GUI.tooltip != string.Empty){
										GUI.Label(new Rect(-281+Screen.width/2, 62+Screen.height/2, 275, 130), GUI.tooltip,"Small_White");
									}
								}
							}
						}
					}
				}
			}
			
			// The overlay is drawn last with GUI.color alpha set to fade (negative drawn as 0),
			// over everything this script drew.
			Color fadeColor = GUI.color;
			if (!(fade < 0))
				fadeColor.a = fade;
			else
				fadeColor.a = 0f;
			GUI.color = fadeColor;
			
			GUI.depth = 0;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackscreen, ScaleMode.StretchToFill, false, 1f);
			
		}
		
		/// <summary>
		/// msg goes through Convert.ToInt32, so any boxed number works. The note starts 100 right
		/// of centre with a target 40 pixels per slot from 500 left of centre, e.g. slot 3 at width
		/// 1000 targets 120; the ring wraps from 1000 back to 1.
		/// </summary>
		public static void AddNote(object msg){
			
			int i = 0;
			
			i = currentNote;
			
			AllNotes[i].message = Convert.ToInt32(msg);
			AllNotes[i].px = 100 + Screen.width/2;
			AllNotes[i].dpx = -500 + Screen.width/2 + i*40;
			AllNotes[i].icon = "NoteIcon";
			
			currentNote += 1;
			
			if (currentNote==1000)
				currentNote = 1;
		}

		/// <summary>
		/// Cheat helpers: each call adds a flat 100 to one stockpile, and the HUD calls them multi
		/// times per click.
		/// </summary>
		public void AddLumber(){
			RLumber = RLumber + 100;
		}

		public void AddStone(){
			RStone = RStone + 100;
		}

		public void AddFood(){
			RFood = RFood + 100;
		}

		public void AddMetal(){
			RMetal = RMetal + 100;
		}

		public void AddMagic(){
			RMagic = RMagic + 100;
		}
		
		public static void StartNewTurn(){
			
			// Day rollover, in order: notes are cleared so every notice posted during the rollover
			// starts at slot 1, then buildings and income are checked, followed by tiles,
			// structures, foraging, research, villains, quests and mana, before the world map
			// loads.
			bool theTrue = true;

			// Resets the note ring so new notices are written from slot 1; the clearing loop does
			// not touch slot 0.
			displayNote = 1;
			currentNote = 1;
			
			for (int i=1;i<1000;i++){
				AllNotes[i].message = 0;
				AllNotes[i].dpx = -500 + Screen.width/2;
				AllNotes[i].px = 0;
			}
			
			StructureScript.CheckBuildings();
			
			StructureScript.CheckIncome();
			
			HunterCollect = 0;

			// Per tile 1..100: scouting resets, and corruption timers count down. On reaching 0
			// the tile turns to terrain 1, loses its goodie and citadel, lowers TurtleTiles and
			// posts notice 14; -1 marks finished corruption so it is not counted again.
			for (int j=1;j<=100;j++){
				WorldMapClick.HasBeenScouted[j] = false;
				if (WorldMapClick.Corrupting[j] > 0){
					WorldMapClick.Corrupting[j] = (WorldMapClick.Corrupting[j] -1);
					
					if (WorldMapClick.Corrupting[j] == 0){
						WorldMapClick.TerrainStat[j] = 1;
						if (WorldMapClick.GoodieHut[j] > 0)
							WorldMapClick.HasGoodie[WorldMapClick.GoodieHut[j]] = false;
						
						if (WorldMapClick.CitadelStat[j] > 0)
							WorldMapClick.CitadelStat[j] = 0;
						
						WorldMapClick.TurtleTiles--;
						
						WorldMapClick.Corrupting[j] = -1;
						WorldMapClick.AutoHarvest[j] = 0;
						
						AddNote(14);
						
						// When tile j is WorldMapClick.theglenspot, the Burned level is requested.
						if (j == WorldMapClick.theglenspot)
							Application.LoadLevel("Burned");
					}
				}
				// Enemy spell effects last one day and are cleared on every tile.
				WorldMapClick.Shroud_Of_Darkness[j] = false;
				WorldMapClick.Curse_Of_Malignancy[j] = false;
				WorldMapClick.Rain_Of_Suffering[j] = false;
				WorldMapClick.Torturous_Wrath[j] = false;
				WorldMapClick.Briar_Blight[j] = false;
				WorldMapClick.Smoldering_Blades[j] = false;
				
				// Siege of a terrain 2 tile: each day friendly garrisons lose a quarter of their
				// count, rounded down (10 becomes 8, 3 stays 3); when the counter hits 0 the tile
				// turns to terrain 1 and friendly garrisons there are removed.
				if (WorldMapClick.Sieged[j] > 0 && WorldMapClick.TerrainStat[j] == 2){
					WorldMapClick.Sieged[j] = WorldMapClick.Sieged[j] - 1;
					if (WorldMapClick.Sieged[j] == 0){
						WorldMapClick.TerrainStat[j] = 1;
						for (int i=1;i<=100;i++){
							if (WorldMapClick.TroopTile[j].garrison[i] > 0 && WorldMapClick.Unit[i].friendly == theTrue){
								WorldMapClick.TroopTile[j].garrison[i] = 0;
							}
						}
					} else {
						for (int i=1;i<=100;i++){
							if (WorldMapClick.TroopTile[j].garrison[i] > 0 && WorldMapClick.Unit[i].friendly == theTrue){
								WorldMapClick.TroopTile[j].garrison[i] = WorldMapClick.TroopTile[j].garrison[i] - WorldMapClick.TroopTile[j].garrison[i]/4;
							}
						}
					}
				}
			}
			
			// Countdown for class 3 buildings only; notice 22 is posted on the day it reaches 0.
			for (int j=1;j<StructureScript.BuiltBuildings.Length;j++){
				if (StructureScript.BuiltBuildings[j].MyClass == 3 && StructureProgress[j] > 0){
					StructureProgress[j] = (StructureProgress[j]-1);
					if (StructureProgress[j] <= 0)
						AddNote(22);
				}
			}
			
			// Example: Foraging[4] at 1 with AlchemyReagent[4] = 5 grants seed 5 today and posts
			// notice 15.
			for (int j=1;j<60;j++){
				if (Foraging[j]>0){
					Foraging[j]--;
					if (Foraging[j]==0){
						Seeds[AlchemyReagent[j]] = true;
						AddNote(15);
					}
				}
			}
			
			// Timers RTime 0..19 drop by one per day and stop at 0.
			for (int j=0;j<20;j++){
				if (WorldMapClick.RTime[j] > 0)
					WorldMapClick.RTime[j] = WorldMapClick.RTime[j] - 1;
			}
			
			// Research gains ResearchRate; once C_Time reaches R_Time the tech completes and
			// notice 7 is posted, after which calculateResearch has nothing to count.
			if (CurrentResearch > 0){
				MyTechs[CurrentResearch].C_Time = MyTechs[CurrentResearch].C_Time + ResearchRate;
				
				if (MyTechs[CurrentResearch].C_Time >= MyTechs[CurrentResearch].R_Time){
					MyTechs[CurrentResearch].isResearched = true;
					
					CurrentResearch = 0;
					AddNote(7);
				}
				
				calculateResearch();
			}
			
			// Villains 1..8 whose tower has a positive TowerStat gain one Status point per day
			// while Status is below 1.
			for (int i=1;i<=8;i++){
				if (WorldMapClick.Villain[i].Tower > 0 && WorldMapClick.TowerStat[WorldMapClick.Villain[i].Tower] > 0 && WorldMapClick.Villain[i].Status < 1)
					WorldMapClick.Villain[i].Status = WorldMapClick.Villain[i].Status + 1;
			}
			
			if (MagnusStat == 2)
				MagnusStat = 3;
			
			if (UlfvaldrStat == 2 && KeepLevel >= 3)
				UlfvaldrStat = 3;
			
			if (ArchimedesStat ==2 && WorldMapClick.HasGoodie[7]){
				ArchimedesStat = 3;
				MyTechs[47].isDiscovered = true;
			}
			
			// Mana channel: Channeling rebuilds the plan from the toggles. If enough Crystal is
			// stocked, it and each affordable resource are paid, then the plan is rebuilt and the
			// yield added, capped at MaxMana.
			Channeling();
			if (transmute > 0 && allCrystals > 0){
				if (RMagic >= allCrystals){
					
					RMagic = RMagic - allCrystals;
					
					// A resource is paid only if fully stocked; otherwise its toggle is turned off
					// and nothing is taken, e.g. 60 food against a cost of 100 disables food.
					if (RFood >= m_food)
						RFood = RFood - m_food;
					else
						useFood = false;
					
					if (RLumber >= m_lumber)
						RLumber = RLumber - m_lumber;
					else
						useLumber = false;
					
					if (RStone >= m_stone)
						RStone = RStone - m_stone;
					else
						useStone = false;
					
					if (RMetal >= m_iron)
						RMetal = RMetal - m_iron;
					else
						useIron = false;
					
					// Rebuilt after toggles may have been dropped, so the Mana added uses the
					// lower purity.
					Channeling();
					Mana = Mana + transmute;
					if (Mana > MaxMana) Mana = MaxMana;
				} else {
					
					// Not enough Crystal: the commitment drops to the largest of 300, 200 or 100
					// that RMagic covers (Crystal4 is never chosen here), e.g. RMagic 250 keeps
					// Crystal1 and Crystal2 for 200. Below 100 nothing is spent.
					if (RMagic >= 300){
						Crystal1 = true;
						Crystal2 = true;
						Crystal3 = true;
						Crystal4 = false;
						allCrystals = 300;
					} else if (RMagic >= 200){
						Crystal1 = true;
						Crystal2 = true;
						Crystal3 = false;
						Crystal4 = false;
						allCrystals = 200;
					} else if (RMagic >= 100){
						Crystal1 = true;
						Crystal2 = false;
						Crystal3 = false;
						Crystal4 = false;
						allCrystals = 100;
					} else {
						Crystal1 = false;
						Crystal2 = false;
						Crystal3 = false;
						Crystal4 = false;
						allCrystals = 0;
					}
					
					if (allCrystals > 0){
						if (RFood >= m_food)
							RFood = RFood - m_food;
						else
							useFood = false;
						
						if (RLumber >= m_lumber)
							RLumber = RLumber - m_lumber;
						else
							useLumber = false;
						
						if (RStone >= m_stone)
							RStone = RStone - m_stone;
						else
							useStone = false;
						
						if (RMetal >= m_iron)
							RMetal = RMetal - m_iron;
						else
							useIron = false;
						
						RMagic = RMagic - allCrystals;
						
						Channeling();
						Mana = Mana + transmute;
						
						// If the reserve is full, every toggle is turned off so the next day
						// starts with nothing committed.
						if (Mana >= MaxMana){
							useFood = false;
							useLumber = false;
							useStone = false;
							useIron = false;
							Crystal1 = false;
							Crystal2 = false;
							Crystal3 = false;
							Crystal4 = false;
							Mana = MaxMana;
						}
					}
				}
				
			}
			
			// ManageMana updates MaxMana and the bar, AP is set to 1, and the world map loads with
			// the owl redeploy flag set.
			ManageMana();
			
			AP = 1;
			
			newturn = 1;
			
			WorldMapClick.redeployowls = true;
			
			intown = false;
			inworldmap = true;
			
			Application.LoadLevel("World_Map");
		}

		public static void RenderGrass(){
			
			// Density is 0.25 per level: level 4 gives 1.0, level 2 gives 0.5 and 0 hides detail;
			// draw distance is fixed at 250. Requires an active terrain in the loaded scene.
			Terrain.activeTerrain.detailObjectDensity = grassLevel * 0.25f;
			Terrain.activeTerrain.detailObjectDistance = 250;
		}

		public static void FadeMe(float goal){
			// Steps fade 0.02 toward goal. Both tests are inclusive, so at the goal it drops and
			// rises back, and a value near the goal moves back and forth across it. Example: fade
			// 0.5 with goal 0 gives 0.48; fade 1.0 with goal 1.5 gives 1.02.
			if (fade >= goal)
				fade = fade - 0.02f;
			if (fade <= goal)
				fade = fade + 0.02f;
		}

		public static void DestroyMe(){
			// Destroys the object referenced by TheWorldMap.
			Destroy(TheWorldMap);
		}

		public static void calculateResearch(){
			
			// Counts days by adding ResearchRate to C_Time until the next day would finish it,
			// starting at 1. Example: C_Time 0, R_Time 10, rate 3: sums 3, 6, 9 stay below 10, so
			// tempInt is 4. The loop runs 200 times, so the result is at most 201, which is also
			// what a rate of 0 gives.
			if (CurrentResearch > 0 && MyTechs[CurrentResearch].C_Time < MyTechs[CurrentResearch].R_Time){
				tempInt = 1;
				tempInt2 = MyTechs[CurrentResearch].C_Time;
				
				for (int i=1;i<=200;i++){
					if (tempInt2 + ResearchRate < MyTechs[CurrentResearch].R_Time){
						tempInt++;
						tempInt2 = tempInt2 + ResearchRate;
					}
				}
				
				ResearchTimeCount = true;
			}
		}

		public static void DefineCrops() {
			
			// Allocates all 25 crops, then fills ids 1..17; 0 and 18..24 keep default values. Crop
			// 11 gets only a name and text, and 12, 13, 16 and 17 leave useBattle at its default.
			cropsDefined = true;
			
			for (int i=0;i<Crops.Length;i++)
				Crops[i] = new AllCrops();
			
			Crops[1].TT = "Provides 20 Food each day.";
			Crops[1].myName = "Cucumber";
			Crops[1].myForage = 3;
			Crops[1].myExtract = 2;
			Crops[1].useBattle = false;
			Crops[1].tier = 1;
			Crops[1].isRation = false;
			
			Crops[2].TT = "Used in battle to Heal all unit by 25%";
			Crops[2].myName = "Tomato";
			Crops[2].myForage = 3;
			Crops[2].myExtract = 2;
			Crops[2].useBattle = true;
			Crops[2].tier = 1;
			Crops[2].isRation = true;
			
			Crops[3].TT = "Increases Unit Attack by 20% during battle.";
			Crops[3].myName = "Watermelon";
			Crops[3].myForage = 5;
			Crops[3].myExtract = 2;
			Crops[3].useBattle = true;
			Crops[3].tier = 1;
			Crops[3].isRation = true;
			
			Crops[7].TT = "Provides 50 Lumber each turn";
			Crops[7].myName = "Lumber Plot";
			Crops[7].myForage = 2;
			Crops[7].myExtract = 1;
			Crops[7].useBattle = false;
			Crops[7].tier = 1;
			
			Crops[4].TT = "Adds slow health regen to all units during battle.";
			Crops[4].myName = "Corn";
			Crops[4].myForage = 4;
			Crops[4].myExtract = 2;
			Crops[4].useBattle = true;
			Crops[4].tier = 2;
			Crops[4].isRation = true;
			
			Crops[5].TT = "Increases Unit Defense by 33% during battle.";
			Crops[5].myName = "Cabbage";
			Crops[5].myForage = 7;
			Crops[5].myExtract = 3;
			Crops[5].useBattle = true;
			Crops[5].tier = 2;
			Crops[5].isRation = true;
			
			Crops[6].TT = "Increases Unit HP by 10% during battle.";
			Crops[6].myName = "Spinach";
			Crops[6].myForage = 5;
			Crops[6].myExtract = 2;
			Crops[6].useBattle = true;
			Crops[6].tier = 2;
			Crops[6].isRation = true;
			
			Crops[8].TT = "Increases crop output and effectiveness.";
			Crops[8].myName = "Beehive";
			Crops[8].myForage = 0;
			Crops[8].myExtract = 0;
			Crops[8].useBattle = false;
			Crops[8].tier = 1;

			Crops[9].TT = "Lowers enemy Attack by 25%.";
			Crops[9].myName = "Garlic";
			Crops[9].myForage = 4;
			Crops[9].myExtract = 2;
			Crops[9].useBattle = true;
			Crops[9].tier = 2;
			Crops[9].isRation = true;
			
			Crops[10].TT = "Used in battle to cause 30 Damage and Stun all enemies.";
			Crops[10].myName = "Pumpkins";
			Crops[10].myForage = 6;
			Crops[10].myExtract = 3;
			Crops[10].useBattle = true;
			Crops[10].tier = 3;
			Crops[10].isRation = true;
			
			Crops[11].TT = "Passive +10% Max HP for all units in all armies while mature.";
			Crops[11].myName = "Spawn of Old Root";
			
			Crops[12].TT = "Provides +20% Defense for all units in all armies while mature.";
			Crops[12].myName = "Dandelions";
			Crops[12].myForage = 3;
			Crops[12].myExtract = 2;
			Crops[12].tier = 3;
			
			Crops[13].TT = "+50 daily Crystal income";
			Crops[13].myName = "Runebloom";
			Crops[13].myForage = 6;
			Crops[13].myExtract = 3;
			Crops[13].tier = 4;
			
			Crops[14].TT = "Used to remove damage-over-time effects in battle.";
			Crops[14].myName = "Eggplant";
			Crops[14].myForage = 6;
			Crops[14].myExtract = 3;
			Crops[14].useBattle = true;
			Crops[14].tier = 4;
			Crops[14].isRation = true;
			
			Crops[15].TT = "Units get increased attack speed in battle.";
			Crops[15].myName = "Hot Peppers";
			Crops[15].myForage = 6;
			Crops[15].myExtract = 3;
			Crops[15].useBattle = true;
			Crops[15].tier = 4;
			Crops[15].isRation = true;
			
			Crops[16].TT = "Enemy Dark units get slow DoT and random stars dealing 15 Damage (plus combined level of deployed enemy Dark units) will fall on enemy positions.";
			Crops[16].myName = "Luna Blossoms";
			Crops[16].tier = 1;
			Crops[16].isRation = true;
			
			Crops[17].TT = "Normal attacks by your units will inflict DoT (Weapon Damage divided by 3 for 4 ticks). But friendly units will have 33% less defense.";
			Crops[17].myName = "Shadeweed";
			Crops[17].tier = 1;
			Crops[17].isRation = true;
			
		}

		public static void Channeling() {
			
			// Purity starts at 9 percent; resources add 2, 2, 3 and 5 and each crystal removes 1,
			// so it ranges 5..21. Yield is allCrystals times purity, rounded up. Example: all four
			// resources and two crystals give 9 + 12 - 2 = 19 and 200 * 0.19, about 38 Mana.
			MPure = 9;
			allCrystals = 0;
			
			if (useFood) {
				MPure = MPure + 2;
				m_food = 100;
			} else
				m_food = 0;
			
			if (useLumber) {
				MPure = MPure + 2;
				m_lumber = 100;
			} else
				m_lumber = 0;
			
			if (useStone) {
				MPure = MPure + 3;
				m_stone = 100;
			} else
				m_stone = 0;
			
			if (useIron) {
				MPure = MPure + 5;
				m_iron = 100;
			} else
				m_iron = 0;
			
			if (Crystal1) {
				MPure = MPure - 1;
				allCrystals = allCrystals + 100;
			}
			
			if (Crystal2) {
				MPure = MPure - 1;
				allCrystals = allCrystals + 100;
			}
			
			if (Crystal3) {
				MPure = MPure - 1;
				allCrystals = allCrystals + 100;
			}
			
			if (Crystal4) {
				MPure = MPure - 1;
				allCrystals = allCrystals + 100;
			}
			
			if (allCrystals > 0) {
				MRate = MPure;
				MRate = MRate * 0.01f;
				aC = allCrystals;
				aC = aC * MRate;
			} else
				MRate = 0;
			
			if (aC > 0)
				transmute = (int)Mathf.CeilToInt(aC);

			Debug.Log(aC+" aC.");

		}

		public static void ManageMana() {
			
			// MaxMana by SorcererLevel; any other level leaves it unchanged. Bar width is 150 *
			// Mana / MaxMana in float, truncated: Mana 100 of 400 gives 37.
			if (SorcererLevel==1) MaxMana = 200;
			if (SorcererLevel==2) MaxMana = 400;
			if (SorcererLevel==3) MaxMana = 600;
			if (SorcererLevel==4) MaxMana = 1000;
			
			tempMana = Mana;
			tempMM = MaxMana;
			
			tempFloat = tempMana/tempMM;
			
			ManaBar = (int)(150*tempFloat);
		}

		public static void ApplyGraphics(){
			
			bool theTrue = true;
			
			// Pushes the TitleScreenScript settings into QualitySettings, Screen and the terrain,
			// then saves each to PlayerPrefs. The GrasDense key stores grassLevel truncated to an
			// int, and turning shadows off sets the shadow distance to 0.
			QualitySettings.pixelLightCount = (int)Mathf.Round(TitleScreenScript.PixelSlider);
			QualitySettings.antiAliasing = TitleScreenScript.AA;
			RenderGrass();

			if (TitleScreenScript.Shadows)
				QualitySettings.shadowDistance = TitleScreenScript.ShadowRange;
			else
				QualitySettings.shadowDistance = 0;

			if (TitleScreenScript.ScreenFull)
				Screen.fullScreen = true;
			else
				Screen.fullScreen = false;
			
			PlayerPrefs.SetInt("GrasDense", (int) grassLevel);
			
			PlayerPrefs.SetFloat("PixelSlider", TitleScreenScript.PixelSlider);
			PlayerPrefs.SetInt("ShadowRange", TitleScreenScript.ShadowRange);
			PlayerPrefs.SetInt("AA",TitleScreenScript.AA);


			if (TitleScreenScript.Shadows == theTrue)
				PlayerPrefs.SetInt("Shadows", 1);

			else
				PlayerPrefs.SetInt("Shadows", 0);
			
			if (TitleScreenScript.ScreenFull)
				PlayerPrefs.SetInt("ScreenFull", 1);
			
			else
				PlayerPrefs.SetInt("ScreenFull", 0);
			
			// Save writes PlayerPrefs to disk now instead of waiting for the application to quit.
			PlayerPrefs.Save();
			
		}

		// Sets up sounds, spells, techs and tutorial text
		public void Main(){
			
			// Copies inspector references into statics and resets defaults; since it runs in every
			// Awake, each new instance resets these tables and conditions again.
			s_click = pub_s_click;
			s_paper = pub_s_paper;
			s_thunder = pub_s_thunder;
			g_harvest = pub_g_harvest;
			w_harvest = pub_w_harvest;
			s_harvest = pub_s_harvest;
			c_harvest = pub_c_harvest;
			f_harvest = pub_f_harvest;
			s_march = pub_s_march;
			s_build = pub_s_build;
			s_road = pub_s_road;
			
			mainMenu = mainMenu_pub;
			
			grassDense = 1;
			
			grassString[0] = "No Grass";
			grassString[1] = "Some Grass";
			grassString[2] = "Medium Grass";
			grassString[3] = "Lots of Grass";
			grassString[4] = "All Grass";
			
			// Condition defaults are reset here, overriding any values set before this Awake.
			Difficulty = 8;
			Aggression = 10;
			BattlePace = 250;
			Ferocity = 2;
			TowerRate = 10;
			
			CropPanel = PubCropPanel;
			
			// Starting Enclave: keep level 1, the seed of crop 1 and the first three building
			// names.
			KeepLevel = 1;
			
			Seeds[1] = true;
			
			BuildingString[1] = "Wooden Tower";
			BuildingString[2] = "Wooden Longhouse";
			BuildingString[3] = "Wooden Barracks";
			
			// Spells 1 and 5 start discovered; the others are unlocked from researched techs when
			// the spell book opens.
			SpellCost[1] = 20;
			SpellName[1] = "Eye of Elements";
			SpellLevel[1] = 1;
			SpellDiscovered[1] = true;
			SpellTT[1] = "Costs: 20 Mana \n Reveals the targeted tile and 4 adjacent tiles.";
			
			SpellCost[2] = 30;
			SpellName[2] = "Firestorm";
			SpellLevel[2] = 1;
			SpellTT[2] = "Costs: 30 Mana \n During battle in effected tiles, all enemy units will be burned for 15 damage at regular intervals.";
			
			SpellCost[3] = 20;
			SpellName[3] = "Gale of Striking";
			SpellLevel[3] = 1;
			SpellTT[3] = "Costs: 20 Mana \n During battle in effected tiles, friendly ranged/non-magic damage is increased by 25% and enemy ranged/non-magic damage decreased by 25%.";
			
			SpellCost[4] = 35;
			SpellName[4] = "Arcane Shield";
			SpellLevel[4] = 1;
			SpellTT[4] = "Costs: 35 Mana \n Cancels ALL spells (yours too) currently effecting targeted tile, and prevents spells from being cast on it until the beginning of your next turn.";
			
			SpellCost[5] = 80;
			SpellName[5] = "Purge";
			SpellLevel[5] = 1;
			SpellDiscovered[5] = true;
			SpellTT[5] = "Costs: 80 Mana \n Instantly purifies targeted tile. (Note, enemies present on targeted tile will begin to corrupt it after casting.)";
			
			SpellLevel[6] = 1;
			SpellCost[6] = 45;
			SpellName[6] = "Withering Plague";
			SpellTT[6] = "Costs: 45 Mana \n During battle in effected tiles, enemy units will recieve a -33% penalty to their Attack and Defense values.";
			
			SpellCost[7] = 25;
			SpellName[7] = "Heaven's Kiss";
			SpellLevel[7] = 2;
			SpellTT[7] = "Costs: 25 Mana \n Causes it to begin raining on targeted tile. Owls suffer a -25% penalty to their Defense in rain. Bow wielding units also suffer a -25% penalty on their Attack.";
			
			SpellCost[8] = 30;
			SpellName[8] = "Flight Foot";
			SpellLevel[8] = 2;
			SpellTT[8] = "Costs: 30 Mana \n Casting this on a tile will allow friendly armies present in it to move up to 3 tiles instead of only 2.";
			
			SpellCost[9] = 40;
			SpellName[9] = "Cyclone";
			SpellLevel[9] = 2;
			SpellTT[9] = "Costs: 40 Mana \n Casting this on a tile will prevent armies in it from leaving, it will also keep other armies from entering. Keeps armies defeated in battle from leaving the tile as well.";
			
			SpellCost[10] = 25;
			SpellName[10] = "Light of Purity";
			SpellLevel[10] = 2;
			SpellTT[10] = "Costs: 25 Mana \n This spell makes enemy units more likely to falter during battle in affected tiles.";
			
			SpellCost[11] = 75;
			SpellName[11] = "Joyous Aura";
			SpellLevel[11] = 2;
			SpellTT[11] = "Costs: 75 Mana \n This spell provides +25% more hours of work today, must be cast on the Enclave. Effect is retroactive, so casting it at the end of the day still gives the same bonus.";
			
			SpellCost[12] = 60;
			SpellName[12] = "Hand of Winter";
			SpellLevel[12] = 3;
			SpellTT[12] = "Costs: 60 Mana \n During battle in effected tiles, all enemies will recieve a slow DoT (15d) and 2 random enemies will be frozen (stunned) at regular intervals.";
			
			SpellCost[13] = 50;
			SpellName[13] = "Font of Power";
			SpellLevel[13] = 3;
			SpellTT[13] = "Costs: 50 Mana \n During battle in effected tiles, all friendly units will have twice as much stamina as usual.";
			
			SpellCost[14] = 40;
			SpellName[14] = "Enlightenment";
			SpellLevel[14] = 1;
			SpellTT[14] = "Costs: 40 Mana \n Casting this spell on the Enclave will provide a slight boost to your research rate for one day.";
			
			SpellCost[15] = 80;
			SpellName[15] = "Cleansing Inferno";
			SpellLevel[15] = 4;
			SpellTT[15] = "Costs: 80 Mana \n During battle in effected tiles, all enemy units will be burned for 30 damage.";
			
			SpellCost[16] = 75;
			SpellName[16] = "Celestial Tears";
			SpellLevel[16] = 4;
			SpellTT[16] = "Costs: 75 Mana \n During battle in selected tiles, friendly units will be healed 15 HP at regular intervals.";
			
			SpellCost[17] = 100;
			SpellName[17] = "Reaper's Blade";
			SpellLevel[17] = 4;
			SpellTT[17] = "Costs: 100 Mana \n During battle in seleceted tiles, the Grim Reaper will at regular intervals strike a random enemy unit reducing their HP to 1. Rarely, he might choose to strike one of your units, so be careful...";
			
			SpellCost[18] = 65;
			SpellName[18] = "Tempest";
			SpellLevel[18] = 2;
			SpellTower[18] = true;
			SpellTT[18] = "Costs: 65 Mana \n Causes heavy rain in all tiles within a range of 2 from the casting point, must be cast on the Enclave or a Beacon. This rain reduces Owl Defense by 33% (also stacks with normal rain).";
			
			SpellCost[19] = 50;
			SpellName[19] = "Arcane Arrows";
			SpellLevel[19] = 3;
			SpellTower[19] = true;
			SpellTT[19] = "Costs: 50 Mana \n Causes magical points of energy to rain on enemies in battles within 2 tiles of the casting point, must be cast on the Enclave or a Beacon. Arrows deal 15 damage and strike a random enemy at varied intervals.";
			
			SpellCost[20] = 35;
			SpellName[20] = "Fizzle";
			SpellLevel[20] = 2;
			SpellTower[20] = true;
			SpellTT[20] = "Costs: 35 Mana \n Alters magic frequencies in battles within 2 tiles of the casting point, must be cast on the Enclave or a Beacon. Enemy Magic damage (but not abilities) is reduced by 25%.";
			
			SpellCost[21] = 100;
			SpellName[21] = "Shadow's Bane";
			SpellLevel[21] = 4;
			SpellTower[21] = true;
			SpellTT[21] = "Costs: 100 Mana \n Enemy armies in effected tiles can only move 1 tile instead of 2, also powerful attacks land on random enemies at varied intervals during battle in effected tiles. Effect reaches 2 tiles of the casting point, must be cast on the Enclave or a Beacon.";
			
			// Enemy spells 22, 24, 25 and 27..29 get only a name and text; 23 and 26 stay empty.
			SpellName[29] = "Shroud of Darkness";
			SpellTT[29] = "Friendly units suffer a -25% attack debuff and are more likely to falter.";
			
			SpellName[28] = "Curse of Malignancy";
			SpellTT[28] = "Enemies have a +100% attack buff.";
			
			SpellName[27] = "Rain of Suffering";
			SpellTT[27] = "Fireballs rain down on random friendly positions, causing 25 damage each.";
			
			SpellName[22] = "Torturous Wrath";
			SpellTT[22] = "Enemies are much less likely to falter, and are more likely to become Zealous.";
			
			SpellName[24] = "Briar Blight";
			SpellTT[24] = "Friendly armies can only move 1 Tile if they are caught in this spell. During battle your units also attack a little slower.";
			
			SpellName[25] = "Smoldering Weapons";
			SpellTT[25] = "Enemy units cause burn DoT with normal attacks.";
			
			// Copies icons and effects 1..29, so RefSpellIcon and RefSpellEffect need at least 30
			// entries.
			for (int i=1;i<=29;i++){
				SpellIcon[i] = RefSpellIcon[i];
				SpellEffect[i] = RefSpellEffect[i];
			}
			
			// Every note slot and tech object is allocated here; AddNote, StartNewTurn and the
			// research panel index them without null checks.
			for (int i=0;i<1000;i++)
				AllNotes[i] = new Note();
			
			for (int i=0;i<=47;i++)
				MyTechs[i] = new Technology();
			
			// Techs 1, 2 and 3 start discovered; 47 is discovered by the Archimedes step in
			// StartNewTurn.
			MyTechs[1].Name = "Advanced Tactics";
			MyTechs[1].R_Time = 7;
			MyTechs[1].Description = "The Testudinate Republic excelled it's neighbors in many ways, not the least of which was the discipline and training methods for it's troops. Studying this volume will allow many of your units to use their special abilities with relative ease, conserving their Stamina.";
			MyTechs[1].TechClass = "MilitaryTech";
			MyTechs[1].isDiscovered = true;
			
			MyTechs[2].Name = "Arteria Res Publica";
			MyTechs[2].R_Time = 12;
			MyTechs[2].Description = "Written by a historian during the rise of the Republic, the author writes in great detail on how the former Terrapinopolis Sovereignty grew so rapidly thanks to it's extensive 'Highways', studying this volume will aid us in replicating this technique and strengthening our territory.";
			MyTechs[2].TechClass = "EconomyTech";
			MyTechs[2].isDiscovered = true;
			
			MyTechs[3].Name = "The Arcane Apprentice, Vol. I-III";
			MyTechs[3].R_Time = 15;
			MyTechs[3].Description = "Standard textbooks common in universities throughout the Republic, though not so common this far from civilization...Studying these books will allow you to begin training turtles to wield magic, an invaluable skill that was previously only thought to be a rare gift from the gods...";
			MyTechs[3].TechClass = "MagicTech";
			MyTechs[3].isDiscovered = true;
			
			MyTechs[4].Name = "Treatise on Charcoal";
			MyTechs[4].R_Time = 13;
			MyTechs[4].Description = "This book will help metalsmiths perfect the science of refining charcoal from wood, allowing them to utilize hotter and more reliable fires in their crafts, increasing the effectiveness of all armor they make by +10%.";
			MyTechs[4].TechClass = "MilitaryTech";
			
			MyTechs[5].Name = "Metal Hardening Techniques";
			MyTechs[5].R_Time = 13;
			MyTechs[5].Description = "Metalergy is a rewarding enterprise, but seeking to perfect ones art is even more satisfying. This tome will aid weaponsmiths in such a task, increasing the damage of all weapons by +10%";
			MyTechs[5].TechClass = "MilitaryTech";
			
			MyTechs[6].Name = "The Practical Archer";
			MyTechs[6].R_Time = 12;
			MyTechs[6].Description = "The true goal of an archer is to kill it's target. This volume contains various new arrow head designs, fletching techniques, and ideal wood varieties for use in archery help to better facilitate such a goal, causing ranged non-magic units to deal up to +15% extra damage.";
			MyTechs[6].TechClass = "MilitaryTech";
			
			MyTechs[7].Name = "Preserving Meat";
			MyTechs[7].R_Time = 10;
			MyTechs[7].Description = "As discovered in a series of... unfortunate incidents; meat does not store very well...At least, not without proper care. This volume teaches your turtles how to store meat and enables your ranged non-magic units stationed in the Enclave to grant a passive +10 food each day.";
			MyTechs[7].TechClass = "EconomyTech";
			
			MyTechs[8].Name = "Flames of Justice";
			MyTechs[8].R_Time = 8;
			MyTechs[8].Description = "The most terrifying sorcerers were those who mastered the art of bending fire to their will, as there is no known force that is as devastating. This tome will teach you a Grand Spell that will set battlefields aflame, damaging enemy units throughout the battle.";
			MyTechs[8].TechClass = "MagicTech";
			
			MyTechs[9].Name = "Windy Ways";
			MyTechs[9].R_Time = 8;
			MyTechs[9].Description = "Power over the elements is a rare talent, and most guard such a secrets jealously. However one sorcerer, in return for great wealth, published this work teaching those with arcane skills to control the wind. This tome will teach you a Grand Spell that will aid troops equipped with ranged weapons and thwarting the ranged weapons of the enemy.";
			MyTechs[9].TechClass = "MagicTech";
			
			MyTechs[10].Name = "Defense Theories: Arcane War";
			MyTechs[10].R_Time = 10;
			MyTechs[10].Description = "During the early wars to solidify the borders of the Republic, it became obvious that a means to protect key points from the ravages of barbaric enemy sorcerers must be devised. A council of Arch-Wizards were tasked with committing their knowledge in such matters to this volume. This Grand Spell will negate all magic being cast on a tile, and prevent any magic from being cast for 1 turn.";
			MyTechs[10].TechClass = "MagicTech";
			
			MyTechs[11].Name = "The Magefarmer's Boon";
			MyTechs[11].R_Time = 8;
			MyTechs[11].Description = "Many powerful wizards grow weary in their quest for magical knowledge, and long for the simple life of a country farmer, the life becomes simpler still when you have power over the elements...like rain for example. This Grand Spell brings rain to tiles it is cast on. Strigidae suffer a defense penalty in rain.";
			MyTechs[11].TechClass = "MagicTech";
			
			MyTechs[12].Name = "Flight Foot";
			MyTechs[12].R_Time = 14;
			MyTechs[12].Description = "Where the spirit leads, the body follows! And through magical trickery, the spirit can be made deaf to the protests of the body until the journey is finished... This Grand Spell will enable Armies will be able to march longer when under the influence of the spell contained in this book.";
			MyTechs[12].TechClass = "MagicTech";
			
			MyTechs[13].Name = "Shield of the Heavens";
			MyTechs[13].R_Time = 12;
			MyTechs[13].Description = "During the First Strigiae War, a powerful archmage once held an entire army of Strigidae at bay for 3 days and nights, waiting for the Emperor's forces to arrive. He trapped them in a powerful vortex that none could enter or leave. In secret, his apprentice wrote the complex enchantments required to cast such a mighty spell and handed it down to his family when he died. This volume contains that secret spell.";
			MyTechs[13].TechClass = "MagicTech";
			
			MyTechs[14].Name = "Light of Purity";
			MyTechs[14].R_Time = 16;
			MyTechs[14].Description = "Before righteousness, no evil can stand! This spell calls upon the divine powers of the world, and conjures terror & shame in the hearts of those who would do evil. During battle enemies will falter more when fighting in tiles affected by this spell....";
			MyTechs[14].TechClass = "MagicTech";
			
			MyTechs[15].Name = "Visions of Joy";
			MyTechs[15].R_Time = 20;
			MyTechs[15].Description = "The lot of the peasant is a sad one, and in their misery they wonder what is the purpose of work, when each task must only be repeated again tomorrow? Consequently much work remains undone while they ponder this...But wizards have found ways of filling the hearts of the downtrodden with a joyous contentedness, lightening their burdens through the day and giving them a fresh outlook on life! All the while increasing their productivity as well... When cast upon the enclave, more hours of work are available for a day.";
			MyTechs[15].TechClass = "MagicTech";
			
			MyTechs[16].Name = "The Art's of Subterfuge";
			MyTechs[16].R_Time = 20;
			MyTechs[16].Description = "This volume describes in detail the many exploits of Icarus the Unseen, the great assasin who slew Olgoddon, Lord of Decay, the mightiest of Strigidae generals during the First Strigidae War. Skill at not being seen whilst observing the enemy could be put to good use by our scouts in their attempts to bring news of the enemy to our ears...We can expect to see further into the blackness with this knowledge.";
			MyTechs[16].TechClass = "MilitaryTech";
			
			MyTechs[17].Name = "Harsh Discipline";
			MyTechs[17].R_Time = 14;
			MyTechs[17].Description = "Soldiers are alot less likely to fall back if they fear their commanders more than their enemies, and this tome outlines many of the 'techniques' used by the legions during the early republic to bolster the 'morale' of their troops and prevent their lines from faltering.";
			MyTechs[17].TechClass = "MilitaryTech";
			
			MyTechs[18].Name = "Arcane Attunement";
			MyTechs[18].R_Time = 28;
			MyTechs[18].Description = "Special talismans; as well as changing one's frame of mind while meditating, helps aid spellcasters in their quest for gaining more control over the arcane energies that surround them. For the more practically minded casters, this means that their enemies will suffer more thouroughly... +20% more damage worth of thouroughness to be exact...";
			MyTechs[18].TechClass = "MilitaryTech";
			
			MyTechs[19].Name = "Fertilizer";
			MyTechs[19].R_Time = 18;
			MyTechs[19].Description = "Who would have thought that dumping the most vile and disgusting refuse into the fields as they lay fallow would cause crops that are planted there to grow with a vigour that is unmatched? This research will make your crops grow faster and be fully mature 2 days faster than they used to.";
			MyTechs[19].TechClass = "EconomyTech";
			
			MyTechs[20].Name = "Forgemaster's Journal";
			MyTechs[20].R_Time = 20;
			MyTechs[20].Description = "Penned by the greatest weaponsmith in the Republic before the rise of the Emperor, in it he describes the many skills and techniques of his fine art. All metal weapons will casue +15% more damage if this knowledge is put to good use. ";
			MyTechs[20].TechClass = "MilitaryTech";
			
			MyTechs[21].Name = "Diary of Brutus 'The Fearless'";
			MyTechs[21].R_Time = 24;
			MyTechs[21].Description = "Before being killed as he fled from Strigidae scouting forces, Brutus spent his many years in the Senate researching armor and the skills that are required to make it. The great public expense to clad himself in the finest armor that could be made garnered him the mock title 'Fearless' & his paranoid concern of his own safety became quite a joke throughout the Republic... The knowledge did little for him in the end but our armorsmith's would do well to learn from his endeavours, and we could expect metal armor to provide +15% Defense with these skills.";
			MyTechs[21].TechClass = "MilitaryTech";
			
			MyTechs[22].Name = "Moving Targets";
			MyTechs[22].R_Time = 18;
			MyTechs[22].Description = "Shortly before the death of the last Emperor, an eager young 'mechanic' designed and built a machine that could be opperated by hand to 'animate' a series of targets for troops to practice shooting at. During the chaotic events that followed his device recieved little attention, but during it's short use by a few private indeviduals it proved it could enhance the marksman's aim quite a bit. If our troops made use of such a thing, they would surely do +15% more Damage...At least...";
			MyTechs[22].TechClass = "MilitaryTech";
			
			MyTechs[23].Name = "Centurion's Fieldguide";
			MyTechs[23].R_Time = 24;
			MyTechs[23].Description = "A minor publication common in military universities throughout the Republic, used mainly as an aid for fresh officers out of training to recognize battle patterns and common pitfalls to be avoided when in command of troops. Researching this will cause your Heroes to gain 40% more Experience from battles. ";
			MyTechs[23].TechClass = "MilitaryTech";
			
			MyTechs[24].Name = "Crystal Infusion";
			MyTechs[24].R_Time = 30;
			MyTechs[24].Description = "Experiments adding a caster's innate magical energies to naturally receptive crystals has proven to increase their potency substantially. Researching this will take this practice to the next level, and cut costs of Crystal for your recruits by 25%.";
			MyTechs[24].TechClass = "EconomyTech";
			
			MyTechs[25].Name = "Enchanted Furnaces";
			MyTechs[25].R_Time = 35;
			MyTechs[25].Description = "The use of the arcane arts is swiftly becoming commonplace throughout what remains of the Republic, and it's finding it's way into every industry we pursue. Researching this will provide our smithies to utilize such powers in a more practical application; increasing Metal Weapon Damage by up to +20%.";
			MyTechs[25].TechClass = "MilitaryTech";
			
			MyTechs[26].Name = "Runed Alloys";
			MyTechs[26].R_Time = 40;
			MyTechs[26].Description = "It has been discovered that certain metals are receptive to being imbued by mages and shamans with added powers of strength and weightlessness. Unfortunately, even when imbued these metals are not combat ready materials. However, researching this line of study will attempt to determine what metals can be 'combined' to provide the best characteristics of metal and magic, boosting the Defense of Armor by up to +20%.";
			MyTechs[26].TechClass = "MilitaryTech";
			
			MyTechs[27].Name = "Strigidae Anatomy";
			MyTechs[27].R_Time = 55;
			MyTechs[27].Description = "Fighting against such bizzare creatures as the Strigidae has proven quite difficult, as they do not function as we do, nor are their physiques at all similar to ours (or even too each other!), and so studies into how their bodies work will aid us in learning how to make them stop working... Researching this will cause Piercing Units to deal up to +25% extra Damage.";
			MyTechs[27].TechClass = "MilitaryTech";
			
			MyTechs[28].Name = "Pendants of Attunement";
			MyTechs[28].R_Time = 40;
			MyTechs[28].Description = "Studies in Crystal carving, or removing minor impurities to enhance the arcane conductivity of the whole, as well as enhancing the innate energies present within the crystals through a series of rituals, has enabled our scholars to craft small but powerful charms that can be carried by casters to increase their spell's potency by a significant margin. Researching this will increase Magic Units Damage by up to +25%.";
			MyTechs[28].TechClass = "MilitaryTech";
			
			MyTechs[29].Name = "Hand of Winter";
			MyTechs[29].R_Time = 28;
			MyTechs[29].Description = "Though perhaps not as terrifying as the prospect of being burned alive, the threat of limbs going numb, blood freezing in the veins, and extremeties simply breaking and falling off as the cold bite of winters chill surrounds you still inspires a sufficient amount of dread to be worthy of note. Rearching this unlocks the Grand Spell: Hand of Winter, which causes 15 DoT and 2 random Stuns to enemies during battle.";
			MyTechs[29].TechClass = "MagicTech";
			
			MyTechs[30].Name = "Font of Power";
			MyTechs[30].R_Time = 35;
			MyTechs[30].Description = "Through magical means, endurance and stamina drain away slower, and permit troops' to fight longer and use special abilities more frequently before tiring out.";
			MyTechs[30].TechClass = "MagicTech";
			
			MyTechs[31].Name = "Medicine";
			MyTechs[31].R_Time = 50;
			MyTechs[31].Description = "Long thought lost, the secrets laying within the ruined Library of Macrochelys are once again to take their rightful place in a sanctuary of knowledge. Researching this will increase the vitality of your troops, and grant them an additional +15% HP.";
			MyTechs[31].TechClass = "MilitaryTech";
			
			MyTechs[32].Name = "Siege Towers";
			MyTechs[32].R_Time = 48;
			MyTechs[32].Description = "Long thought lost, the secrets laying within the ruined Library of Macrochelys are once again to take their rightful place in a sanctuary of knowledge. Researching this grants your Towers extra range, allowing Enclave Towers to effect adjacent tiles and Citadels to do as much damage in surrounding tiles as it does within it's walls.";
			MyTechs[32].TechClass = "MilitaryTech";
			
			MyTechs[33].Name = "Arcane Enlightenment";
			MyTechs[33].R_Time = 40;
			MyTechs[33].Description = "Long thought lost, the secrets laying within the ruined Library of Macrochelys are once again to take their rightful place in a sanctuary of knowledge. Researching this spell will allow you to cast it upon your scholars in the Enclave, adding +10 Research for the day that it is cast.";
			MyTechs[33].TechClass = "MagicTech";
			
			MyTechs[34].Name = "Intensive Training";
			MyTechs[34].R_Time = 60;
			MyTechs[34].Description = "Rigorous training exercises and exhaustive drilling destroys the will of a soldier, snuffs out his conscience, and steels his heart, transforming him to a mighty killing machine; living only for the orders of his commander to bring swift and merciliess death to whomever should incur the wrath of his Enclave. These techniques will reduce falter rate and increase zeal rate during battle.";
			MyTechs[34].TechClass = "MilitaryTech";
			
			MyTechs[36].Name = "Blast Furnaces";
			MyTechs[36].R_Time = 75;
			MyTechs[36].Description = "Though current metallurgy practices are sufficient for our military needs, our scholars insist that through refining our furnaces we can produce better iron in greater quantities, and if this is true we can expect our metal weapons to deal +25% damage and our iron mines to produce +25% more iron.";
			MyTechs[36].TechClass = "MilitaryTech";
			
			MyTechs[37].Name = "Plate Layering";
			MyTechs[37].R_Time = 75;
			MyTechs[37].Description = "It has been determined that wrapping our troops in thicker and thicker metal casings protect them in battle, but the thicker the metal gets the harder it is for them to move and fight effectivly... Our defense experts propose that thinner plates; structured and layered strategically, curved with the intent of deflecting or absorbing the shock of impact, will produce stronger & lighter armor. We can expect +25% defense for our troops in the event their theories are correct.";
			MyTechs[37].TechClass = "MilitaryTech";
			
			MyTechs[38].Name = "Mage's Guild Labor Force";
			MyTechs[38].R_Time = 90;
			MyTechs[38].Description = "While the task of collecting vital resources for the Enclave has been previously reserved for the peasant class and other, shall we say; 'less than astute' members of our fair community, it is believed by our arcane instructors that assigning some talented mage-students to aid the peasants in their efforts should see significantly enhanced production rates and give our aspiring casters real-world experience in perfecting their art. +15% more Damage for magic units and +20% more resources to be precise.";
			MyTechs[38].TechClass = "EconomyTech";
			
			MyTechs[39].Name = "Spy Network";
			MyTechs[39].R_Time = 120;
			MyTechs[39].Description = "Attempts have been made by some of our more adventurous scouts to disguise themselves as Strigidae to infiltrate their camps to retrive vital intelligence, thus far no such agent has produced any meaningfull results (or even returned...actually...). Our Druids however have been able to communicate with the woodland creatures through some natural affinity they possess, if such practices could be perfected no enemy would move near our borders without our full knoledge of their exact strength. The very trees would be our eyes and ears. This technology reveals the entire map.";
			MyTechs[39].TechClass = "MilitaryTech";
			
			MyTechs[40].Name = "Rationing";
			MyTechs[40].R_Time = 65;
			MyTechs[40].Description = "More careful control over food stores and refining the supply chain of our armies will lead to minimizing waste, and lessen the food cost of recruiting new units by 20%";
			MyTechs[40].TechClass = "EconomyTech";
			
			MyTechs[41].Name = "Arcane Bowstrings";
			MyTechs[41].R_Time = 75;
			MyTechs[41].Description = "It seems everything can be improved by magic; and some hobby-mages have begun enchanting their hunting bows to resist the debilitating effects of wet weather, utilizing this technique on a broader scale for our troops should provide similar benefits for them, eliminating the damage penalty in Rain and Storms as well as increasing their base damage by +10%.";
			MyTechs[41].TechClass = "MilitaryTech";
			
			MyTechs[42].Name = "Fortification Experts";
			MyTechs[42].R_Time = 80;
			MyTechs[42].Description = "Jack-of-all-trades engineers have proved invaluable to us in the construction of fortifications in a wide variety of locations utilizing whatever happens to be on hand at the time, but training experts to eat, drink, and sleep battlements and defenses will certainly provide a more efficient and consistent result, and we can expect to build Citadels in half the time.";
			MyTechs[42].TechClass = "EconomyTech";
			
			MyTechs[43].Name = "Gifted Channelers";
			MyTechs[43].R_Time = 85;
			MyTechs[43].Description = "It has always been known that the arcane comes more naturally to some, and to these some even fewer posses a natural gift that superseeds even the most experienced mages of the highest order, identifying and utilizing these gifts to cast the most powerful and exhausting spells would reduce the Crystal costs of Grand Spells by half.";
			MyTechs[43].TechClass = "MagicTech";
			
			MyTechs[44].Name = "Cleansing Inferno";
			MyTechs[44].R_Time = 110;
			MyTechs[44].Description = "Since the earliest recorded histories, few blights great or small can withstand the ravenous appetite of purging flames, this spell will consume the flesh of the unclean during battle in lands under the influence of the spell, dealing 25 Damage each tick.";
			MyTechs[44].TechClass = "MagicTech";
			
			MyTechs[45].Name = "Celestial Tears";
			MyTechs[45].R_Time = 100;
			MyTechs[45].Description = "Mages conjure a light rain of healing water, units fighting within it's protective embrace can expect to heal 15HP each tick.";
			MyTechs[45].TechClass = "MagicTech";
			
			MyTechs[46].Name = "Reaper's Blade";
			MyTechs[46].R_Time = 125;
			MyTechs[46].Description = "The Strigidae; a corrupt and vile race, have used dark magic for as long as history is recorded. But, have we been wrong to fear using this power? In the hands of the righteous, surely it would be a tool to do good works? Is it not the nature of the Strigidae that is evil, rather than the nature of their magics? This spell will conjure the darker forces to take all but a thread of life from 1 random enemy every 2 ticks, but they say that there is also a small chance the Reaper will claim one of our own as his due, so take care when invoking the forces of evil...";
			MyTechs[46].TechClass = "MagicTech";
			
			MyTechs[47].Name = "Gift of Life";
			MyTechs[47].R_Time = 150;
			MyTechs[47].Description = "Exploring the vast library of the Truthseek; Archimedes, has been awe inspiring. With his help we shall soon be able to put this knowledge to good use strengthing our soldiers, once the research of the proper cermonies & enchantments is complete, all our troops shall have 20% more HP than they had previously!";
			MyTechs[47].TechClass = "MilitaryTech";
			
			// Remaining inspector references copied to statics.
			TheWorldMap = PubTheWorldMap;
			TutArrow = PubTutArrow;
			SpriteHighlight = PubSprtHigh;
			
			// Tutorial tables are filled from index 1; index 0 is left empty.
			TutorialEnclave[1] = "Welcome to Siege of Turtle Enclave! Click continue for a brief tutorial on the workings of the Enclave.";
			TutorialEnclave[2] = "At the start of a new day, you have only so many hours before nightfall comes and your turtles must sleep. Performing tasks (building, harvesting, farming) during the day subtract from this amount. This is displayed near the center of the HUD (beside the Hourglass Icon) at the top of the screen...";
			TutorialEnclave[3] = "When you hit End Turn; (the moon icon on the right of the HUD), this amount is restored based on how many Peasant units you have garrisoned in the Enclave itself. 20 hours of work for each Peasant at the start of the day. But don't hit that button yet, bad things can happen...";
			TutorialEnclave[4] = "To recruit more Peasants, or any units for that matter, you must select the Keep, and then click on the unit icon you wish to recruit, if you have enough resources the unit will be added to the Enclave's Garrison and becomes active immediately. You can get rid of unwanted units on the World Map by selecting them and clicking Disband in the Army Interface on the left side of the screen.";
			TutorialEnclave[5] = "All units recruitable by your current Keep are displayed, with more becoming available as you upgrade the Keep, note that building a unit's cooresponding structure (listed in the tooltip) decreases it's recruitment cost and increases it's strength. NOTE: The numbers on the unit cards represent how many units are present in the Enclave & how many exist across the map.";
			TutorialEnclave[6] = "With a build point selected, you may select a structure to begin building on it. If you have enough resources to begin building, scaffolds will apear and the resources will be spent.\n NOTE: Press SPACE to toggle the visibility of these points, or mouse over them individually";
			TutorialEnclave[7] = "With a building under construction selected, you will have the option to 'Continue' work on it, spending batches of 10 hours, until it is complete, different buildings vary in the time it takes to finish them.";
			TutorialEnclave[8] = "Buildings can also be demolished refunding half of the initial resource cost to the player.";
			TutorialEnclave[9] = "Next we'll take a look at agriculture, though most of this feature requires the presence of an Alchemy Lab to fully utilize.";
			TutorialEnclave[10] = "Agricultural plots are selected and cultivated in the same way structures are built, clicking on a 'mature' crop allows the player to 'harvest' or 'uproot' it.";
			TutorialEnclave[11] = "Harvesting a crop adds it to your granery and allows your Alchemy Lab to 'extract' a seed from it, mature crops always produce more than one vegetable so it can become a self-sustaining industry.";
			TutorialEnclave[12] = "Stored vegetables also can be used in battle to aid your troops or hinder the enemy, depending on the vegetable. To view your stockpile of Seeds and Crops, click on your granery.";
			TutorialEnclave[13] = "If you have a Seed of the crop you wish to plant in your granery, you may plant it in any of the plots designated for planting, these have wooden fences and furrowed soil inside them.";
			TutorialEnclave[14] = "NOTE: Cucumbers provide no benefit when harvested, and you can never run out of seeds to plant them, they are a 'staple' of your settlement. So don't worry about extracting from them or uprooting them.";
			TutorialEnclave[15] = "Once a crop has been planted, selecting it will display the type of crop that is growing as well as how many days(turns) it will be before it is mature. At which point selecting it will display the benefits the crop provides.";
			TutorialEnclave[16] = "Next we'll go over Housing, a concept you are probably already familiar with. Your currently occupied housing and maximum housing are displayed in the upper right, beside the Longhouse icon on the HUD.";
			TutorialEnclave[17] = "As you recruit units your current housing fills up, and when you reach your maximum housing limit you will be unable to recruit more units, to raise this limit, you must build more Longhouses or upgrade current ones.";
			TutorialEnclave[18] = "Upgrading the Keep will also give a slight increase in max housing.";
			TutorialEnclave[19] = "And last but not least, we'll touch on defensive buildings, built on little designations like these...";
			TutorialEnclave[20] = "Building these will provide a 'Tower Attack' to battles fought within the Enclave, dealing damage to the enemy each round. This damage is increased by building more towers.";
			TutorialEnclave[21] = "The Enclave is the most important tile in the game, as losing it means game over. Protect it well!";
			TutorialEnclave[22] = "Thats about it for the Enclave View Tutorial, entering a battle or visiting the World Map will bring up new tutorial for their respective areas. Visit the World Map by clicking the gold medallion next to the End Turn button in the upper left. Be sure and poke around in the Enclave and read the tooltips, they should help out too.";
			TutorialEnclave[23] = "Don't forget that you can post any questions, confusions, suggestions, or opinions about the game in the forums at http://www.desura.com/games/siege-of-turtle-enclave/forum";
			
			// Pages flagged here: Enclave pages 2, 3, 4, 6, 10, 12, 16, 19 and 22, and battle page
			// 1 below.
			ShowMeEnc[2] = true;
			ShowMeEnc[3] = true;
			ShowMeEnc[4] = true;
			ShowMeEnc[6] = true;
			ShowMeEnc[10] = true;
			ShowMeEnc[12] = true;
			ShowMeEnc[16] = true;
			ShowMeEnc[19] = true;
			ShowMeEnc[22] = true;
			
			TutorialWorldMap[1] = "Welcome to the World Map! Lots of exciting things happen here, so this tutorial will help put your best claw forward!";
			TutorialWorldMap[2] = "The first thing to cover is if you hate it here and want to go back to the Enclave; left click the Enclave tile and an icon should appear over it that says Return to  the Enclave when moused over, click that button and you'll return to 'Enclave View'.";
			TutorialWorldMap[3] = "Next we'll move on to more urgent matters, like finding out where the enemy is and exactly what kind of troops they have brought with them. This is done within the bounds of another familiar system; Fog of War...";
			TutorialWorldMap[4] = "Any tile that is 'Purified' (more on this later) is visible to you, as well as any tile 'adjacent' to a Purified tile, so you can always see your lands and their borders. Tile adjacent to a friendly army are also visible, so you can send out scouting armies into the dark to reveal the map.";
			TutorialWorldMap[5] = "Enemy armies are plainly visible on any revealed tiles by the destinct graphic of enemy troops flying around them. Similarly, your own armies are represented by turtles marching around their tile as well, so you'll always know where armies are located at a glance.";
			TutorialWorldMap[6] = "NOTE: Currently the army graphics are not indicative of the troops contained in the army, though this is a planned feature for a future update, the graphics only represent the presence of a friendly or enemy army in the tile for player convenience.";
			TutorialWorldMap[7] = "Left clicking tiles brings up the Army Interface, which allows you to select armies, with an army selected you can then select the units within it to check them out, heal them, split them into a separate army, or even disband them if you have no further need of. NOTE: Hold SHIFT while clicking to select multiple armies/units!";
			TutorialWorldMap[8] = "With two (and only two) armies selected, you can 'swap' units between them, combined with 'splitting' individual units from another army these two mechanics are invaluable to building and maintaining ideal armies for any purpose you may have need of.";
			TutorialWorldMap[9] = "Both enemy and friendly armies may move 2 tiles (or 1 diagonally). Knowing this is important when keeping an eye on enemies and deploying your own armies. With an army selected, right click on any blue-highlighted tile to move the army to it. NOTE: Player armies may not move directly into an unrevealed tile, reveal the tile first and then move to it.";
			TutorialWorldMap[10] = "NOTE: Once troops have been ordered to move to a tile they will be unable to recieve any more move orders until the next turn, so don't commit troops to a move unless you're sure they aren't needed where they are. (Like to protect the Enclave...)";
			TutorialWorldMap[11] = "If a friendly army occupies the same tile as an enemy army, you may attack them by selecting the army you want to attack with and the clicking on the enemy army you want to attack. Note that during the enemies' turn they may also attack one of your armies if they share the same tile. Armies may only attack once per turn, so you can't plow one super army through multiple enemy armies in one turn.";
			TutorialWorldMap[12] = "Resources are harvested in the World Map, with a tile 'Selected' an icon will appear displaying the available resource that a tile provides, and clicking on it will set your turtle collecting them. Hours will be deducted from the day based on the resource type.";
			TutorialWorldMap[13] = "IMPORTANT NOTE: You can only collect resources from tiles you are 'purifying' or have finished 'purifying', to purify tiles you must move friendly troops onto them and keep enemy units out for 2 days. Purified tiles grant more resources than corrupt tiles.";
			TutorialWorldMap[14] = "Lumber is collected from Forests,  Bread from Fields, and Fish from Water tiles, these take 10 hours to collect. Stone & Iron, collected from Mountain tiles, costs 20 and 30 hours respectively. Crystal, collected from Crystal grove tiles, take 40 hours to harvest.";
			TutorialWorldMap[15] = "There are also structures that you can build on the world map; roads and citadels. Roads can be built anywhere as long as they are connected to the Enclave. Citadels must be built with at least 1 tile between them and the Enclave or another citadel.";
			TutorialWorldMap[16] = "NOTE: Roads require a technology to be researched at the Enclave before you can build them, but since they enhance tile income and hasten army movement it would be a good idea to learn how to build them as soon as possible...";
			TutorialWorldMap[17] = "The should be enough to get you started! When you enter a battle another tutorial will pop up to annoy you so never fear; you won't be left to muddle through on your own for long...";
			
			TutorialBattle[1] = "Now you've gone and done it... You've gotten into a fight and you're going to die, but this tutorial will attempt to save you! DO NOT click 'Start' (displayed in the upper center of the screen) until all your forces are deployed and your ready to grapple with your mighty foe.";
			TutorialBattle[2] = "Ok first thing to do, identify your enemies! Each should have little icons over them indicating their 'Alignment' and their 'Damage Type', these two factors determine how effectively they damage and are damaged by other units of different types.";
			TutorialBattle[3] = "There are four Damage Types; Piercing (Spear Icon), Slashing (Axe Icon), Blunt (Mace Icon), and Magic (Energy Icon). Piercing counters Slashing, Slashing counters Blunt, Blunt counters Piercing. Magic has no counter. A unit will deal twice as much damage to it's counter.";
			TutorialBattle[4] = "There are three Alignments; Divine (Gold), Arcane (Blue), and Dark (Red). Divine resists Dark, Dark resists Arcane, and Arcane resists Divine. Alignment reduces incoming damage from it's counter by half.";
			TutorialBattle[5] = "Clicking on the Green banners in the lower left selects it's respective position on the battlefield, with a position selected you may deploy one of your reserves to it.";
			TutorialBattle[6] = "In the deployment phase, and in between combat rounds, you may replace deployed units with your reserves, but in battle a unit can't leave the field once it's entered it. Deploy what units you think are best to as many positions as you can, then we'll talk about Stances.";
			TutorialBattle[7] = "Ok, Battle Stances come in three flavors; Standard, Charge, and Hold. Unit's in Standard stance retain their base damage and base defense. Charging units have +50% Attack and -50% Defense while spending more Stamina with each attack. Holding units have just the opposite; -50% Attack and +50% Defense and spend less stamina with each attack.";
			TutorialBattle[8] = "Each time a unit attacks, is attacked, or uses a special ability it uses up some of the unt's stamina, when the stamina has been exhausted the unit will attack half as quickly, and it's attack and defense ratings are also reduce by half. Bring reserves to replace tired units!";
			TutorialBattle[9] = "Swapping formations is a simple and vital part of battle, it allows you to re-arrange the units that are depoyed to make allowances for the changing conditions of the field. There are three swap buttons in the lower left; Swap Forward/Backward, Swap Left, & Swap Right. Try them out!";
			TutorialBattle[10] = "As units are slain in battle it is essential to replace them, as fast as they fall if possible. Simply select the empty formation and deploy a unit from your reserves, unit formations may be swapped before the new unit is in position if the situation demands it.";
			TutorialBattle[11] = "Often enough, there will be times when things get overwhelming and victory hangs by a thread, in these situations it can help to 'Pause' the action and consider your choices. Press the pause key on the keyboard to do this. You can still cast abilities, swap formations, and deploy new units while the battle is paused.";
			TutorialBattle[12] = "After units have been battling for a little while, the round will end and the player will be presented with a brief intermission and a choice of how to proceed with the current battle. If the player has dealt more damage than the enemy, they will have the option to push them back, conversely if the enemy has dealt the harder blow, they may in turn push the player back.";
			TutorialBattle[13] = "If either side is pushed back far enough, they may be driven from the field and the remaining side will claim victory wihtout actually having to kill all the opposing units. On the world map the routed army will move to another tile, usually in the direction of a 'point of refuge'; citadels or the Enclave for turtles, barracks or towers for owls.";
			TutorialBattle[14] = "When the player drives the enemy back their troops gain a slight boost in attack power, as will the enemy if the player is driven back. In the event of a draw (neither side deals more damage than the other) you may decide to fall back on prepared defenses, giving a slight boost to your units defense rating, the enemy may likwise choose this option.";
			TutorialBattle[15] = "Also, during some of these conditions, you may be given the option to make camp, and the battle will result in a draw; both armies remain in the tile at the end of the turn. When night falls the enemy may make a counter-attack, so be careful!";
			TutorialBattle[16] = "IMPORTANT NOTE: Turtle stamina is replenished at the start of a new turn, but the enemy acts at the end of a turn, so stamina expended will not be replenished before the enemy has a chance to counter-attack, keep this in mind or you will find yourself facing a powerfull enemy with no strength left to fight it!";
			TutorialBattle[17] = "Ok thats about it, you should know enough now to get started, so close out the tutorial and hit Start Battle... I'll inform your next of kin...";
			
			ShowMeBat[1] = true;
		}
		
}
