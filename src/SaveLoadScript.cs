/*
 * Gives the game nine save slots, stored as XML files in the folder Application.dataPath points
 * to. OnGUI draws a save or load panel while WorldStats.savingloading is true and the matching
 * static flag is 1. A slot click stores its number in SaveSlot and calls SaveStuff or LoadStuff.
 * SaveStuff copies static fields of WorldMapClick, WorldStats, StructureScript, KeepScript and
 * BossVortexScript into myData._Player, serializes myData into _data, and has CreateXML write
 * _data to the slot file. LoadStuff runs the reverse path through LoadXML and DeserializeObject,
 * and then copies every value back. SaveSlot and _data are the state linking these steps, so
 * SaveSlot must be set before either call.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// MonoBehaviour that owns both the slot panels and the file round trip. One instance holds the
/// reused UserData buffer. The slot number and panel flags are public static, so they are shared by
/// every instance and any script can read or set them.
/// </summary>
[Serializable]
public class SaveLoadScript : MonoBehaviour
{
	/// <summary>
	/// Assigned to GUI.skin at the start of every OnGUI pass. The "TClose", "FinalButton" and
	/// "Tooltip" styles used below are looked up by name in whichever skin is active, so they come
	/// from this skin.
	/// </summary>
	public GUISkin defaultTurtleSkin;

	public GameObject @ref;

	/// <summary>
	/// _Save1 to _Save9 and _Load1 to _Load9 are computed once in Awake. Slot N gets the same
	/// rectangle in both sets, so the save and load panels place each slot at the same spot.
	/// </summary>
	private Rect _Save1;
	private Rect _Save2;
	private Rect _Save3;
	private Rect _Save4;
	private Rect _Save5;
	private Rect _Save6;
	private Rect _Save7;
	private Rect _Save8;
	private Rect _Save9;
	private Rect _Load1;
	private Rect _Load2;
	private Rect _Load3;
	private Rect _Load4;
	private Rect _Load5;
	private Rect _Load6;
	private Rect _Load7;
	private Rect _Load8;
	private Rect _Load9;
	/// <summary>
	/// Background box behind the nine slot buttons, drawn first so the buttons render on top of it.
	/// </summary>
	private Rect _Box;
	
	private Rect _SaveMSG;
	private Rect _LoadMSG;
	/// <summary>
	/// Panel flags. OnGUI draws the save panel while SavingGame is 1 and the load panel while
	/// LoadingGame is 1. Each slot click and each close button sets its flag back to 0, so the
	/// panel disappears on the next pass.
	/// </summary>
	[NonSerialized]
	public static int SavingGame = 0;
	[NonSerialized]
	public static int LoadingGame = 0;
	/// <summary>
	/// Folder for all slot files. It is set from Application.dataPath in Awake and again in
	/// LoadStuff. Paths are built as _FileLocation + "/" + file name, so slot 4 becomes the data
	/// path followed by /SaveSlot4.xml.
	/// </summary>
	private string _FileLocation;
	/// <summary>
	/// One file name per slot. CreateXML and LoadXML pick among them by SaveSlot, so slot N always
	/// maps to _FileNameN.
	/// </summary>
	private string _FileName1 = "SaveSlot1.xml";
	private string _FileName2 = "SaveSlot2.xml";
	private string _FileName3 = "SaveSlot3.xml";
	private string _FileName4 = "SaveSlot4.xml";
	private string _FileName5 = "SaveSlot5.xml";
	private string _FileName6 = "SaveSlot6.xml";
	private string _FileName7 = "SaveSlot7.xml";
	private string _FileName8 = "SaveSlot8.xml";
	private string _FileName9 = "SaveSlot9.xml";
	/// <summary>
	/// A single UserData instance that is reused. SaveStuff overwrites its _Player arrays in place,
	/// while LoadStuff replaces it with the freshly deserialized object. As a result, a save made
	/// after a load writes into the loaded instance.
	/// </summary>
	private UserData myData;
	/// <summary>
	/// XML text passed between steps. SaveStuff fills it from SerializeObject before CreateXML
	/// writes it, and LoadXML fills it before LoadStuff deserializes it. It keeps its previous
	/// value whenever LoadXML matches no slot.
	/// </summary>
	private string _data;
	/// <summary>
	/// Slot selector read by CreateXML and LoadXML. The values 1 to 9 each pick one file. The value
	/// -5 makes CreateXML fill every slot file not yet on disk. Any other value makes both methods
	/// leave the slot files alone.
	/// </summary>
	[NonSerialized]
	public static int SaveSlot = 0;

	/// <summary>
	/// Computes the panel layout once, so a later change in screen width does not move the slot
	/// buttons or the box; OnGUI recomputes the title and close button per pass instead. Buttons
	/// are 125 wide at x = Screen.width / 2 - 62, which centers them. Rows start at y 100 and step
	/// by 31 (30 high plus a 1 pixel gap), so slot 9 sits at 100 + 8 × 31 = 348. On a 1024 wide
	/// screen, buttons start at x 450 and the 190 wide box at x 417, spanning y 85 to 395 around
	/// rows that end at 378.
	/// </summary>
	public virtual void Awake()
	{
		_Save1 = new Rect(Screen.width / 2 - 62, 100, 125, 30);
		_Save2 = new Rect(Screen.width / 2 - 62, 131, 125, 30);
		_Save3 = new Rect(Screen.width / 2 - 62, 162, 125, 30);
		_Save4 = new Rect(Screen.width / 2 - 62, 193, 125, 30);
		_Save5 = new Rect(Screen.width / 2 - 62, 224, 125, 30);
		_Save6 = new Rect(Screen.width / 2 - 62, 255, 125, 30);
		_Save7 = new Rect(Screen.width / 2 - 62, 286, 125, 30);
		_Save8 = new Rect(Screen.width / 2 - 62, 317, 125, 30);
		_Save9 = new Rect(Screen.width / 2 - 62, 348, 125, 30);
		_Load1 = new Rect(Screen.width / 2 - 62, 100, 125, 30);
		_Load2 = new Rect(Screen.width / 2 - 62, 131, 125, 30);
		_Load3 = new Rect(Screen.width / 2 - 62, 162, 125, 30);
		_Load4 = new Rect(Screen.width / 2 - 62, 193, 125, 30);
		_Load5 = new Rect(Screen.width / 2 - 62, 224, 125, 30);
		_Load6 = new Rect(Screen.width / 2 - 62, 255, 125, 30);
		_Load7 = new Rect(Screen.width / 2 - 62, 286, 125, 30);
		_Load8 = new Rect(Screen.width / 2 - 62, 317, 125, 30);
		_Load9 = new Rect(Screen.width / 2 - 62, 348, 125, 30);
		_Box = new Rect(Screen.width / 2 - 95, 85, 190, 310);
		_SaveMSG = new Rect(10, 120, 200, 40);
		_LoadMSG = new Rect(10, 140, 200, 40);
		// The folder must be known before any save or load builds a path. myData must exist before
		// SaveStuff writes into its _Player arrays.
		_FileLocation = Application.dataPath;
		myData = new UserData();
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Unity calls this for each IMGUI event. Each GUI.Button both draws and returns true on the
	/// pass where it is clicked, so every handler below runs inside that event. The slot panels
	/// appear only while WorldStats.savingloading is true, but the tooltip label at the end is
	/// drawn on every pass.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = defaultTurtleSkin;
		if (WorldStats.savingloading)
		{
			// The load and save blocks are separate ifs rather than an else chain. If both flags
			// are 1, both panels draw over each other in the same box area.
			if (LoadingGame == 1)
			{
				GUI.Box(_Box, string.Empty);
				// Title box, 100 wide and centered at width / 2 - 50, with the close button at
				// width / 2 + 70. Both are computed on every pass from the current width, so on a
				// 1024 wide screen they start at x 462 and x 582.
				GUI.Box(new Rect(-50 + Screen.width / 2, 60, 100, 40), "Loading");
				if (GUI.Button(new Rect(70 + Screen.width / 2, 80, 30, 30), string.Empty, "TClose"))
				{
					LoadingGame = 0;
				}
				
				
				// Every load handler keeps the same order. It shows "Loading..." through
				// WorldStats.Error with TimeError 10 and sets SaveSlot so LoadXML opens the right
				// file. LoadStuff then restores the state, the panel closes,
				// StructureScript.CheckBuildings and CheckIncome rerun on the restored values, and
				// the "LoadGame" scene is loaded. The restored values live in static fields, so
				// they outlast that scene change. Slot 1 restarts the click sound before loading;
				// the other slots restart it after.
				if (GUI.Button(_Load1, "Slot 1", "FinalButton"))
				{
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 1;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load2, "Slot 2", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 2;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load3, "Slot 3", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 3;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load4, "Slot 4", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 4;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load5, "Slot 5", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 5;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load6, "Slot 6", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 6;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load7, "Slot 7", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 7;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load8, "Slot 8", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 8;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
				if (GUI.Button(_Load9, "Slot 9", "FinalButton"))
				{
					WorldStats.Error = "Loading...";
					WorldStats.TimeError = 10;
					SaveSlot = 9;
					LoadStuff();
					LoadingGame = 0;
					StructureScript.CheckBuildings();
					StructureScript.CheckIncome();
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
					Application.LoadLevel("LoadGame");
				}
			}
			// Save panel, laid out like the load panel above. Its slot buttons use the skin's
			// default button style instead of "FinalButton".
			if (SavingGame == 1)
			{
				GUI.Box(_Box, string.Empty);
				GUI.Box(new Rect(-50 + Screen.width / 2, 60, 100, 40), "Saving");
				if (GUI.Button(new Rect(70 + Screen.width / 2, 80, 30, 30), string.Empty, "TClose"))
				{
					SavingGame = 0;
				}
				// Every save handler sets SaveSlot before calling SaveStuff, because CreateXML
				// reads it to choose the file. The panel then closes and the click sound is
				// stopped and played again. Nothing here reloads a scene, so play continues in the
				// current one.
				if (GUI.Button(_Save1, "Slot 1"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 1;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save2, "Slot 2"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 2;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save3, "Slot 3"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 3;
					SaveStuff();
					SavingGame= 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save4, "Slot 4"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 4;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save5, "Slot 5"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 5;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save6, "Slot 6"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 6;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save7, "Slot 7"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 7;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save8, "Slot 8"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 8;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (GUI.Button(_Save9, "Slot 9"))
				{
					WorldStats.Error = "Saving...";
					WorldStats.TimeError = 10;
					SaveSlot = 9;
					SaveStuff();
					SavingGame = 0;
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
			}
		}
		// Draws GUI.tooltip at a fixed x of 830, 115 pixels above the bottom edge, on every pass.
		// The slot buttons here use plain string content, so the text shown comes only from
		// controls drawn elsewhere with tooltips.
		GUI.Label(new Rect(830, Screen.height - 115, 110, 100), GUI.tooltip, "Tooltip");
	}

	/// <summary>
	/// Mirror of SaveStuff: each line copies a _Player field back into the same static slot
	/// SaveStuff read it from, over the same index range. Any field added to one method needs its
	/// mirror in the other. SaveSlot must already hold 1 to 9. A missing slot file makes LoadXML
	/// throw before any static field has been touched.
	/// </summary>
	public virtual void LoadStuff()
	{
		_FileLocation = Application.dataPath;
		LoadXML();
		// An empty slot file skips all restoring and leaves the game state as it was. The calling
		// handler still closes the panel and loads the LoadGame scene.
		if (_data.ToString() != string.Empty)
		{
			// The XmlSerializer is built for UserData, so the result is normally already that
			// type. Anything else is passed through Boo's RuntimeServices.Coerce before the cast.
			object loaded = DeserializeObject(_data);
			if (!(loaded is UserData))
				loaded = RuntimeServices.Coerce(loaded, typeof(UserData));
			myData = (UserData)loaded;
			// Tiles run from 1 to 100 inclusive, so each tile array needs at least 101 elements.
			// Index 0 is neither restored here nor saved in SaveStuff.
			for (int tile = 1; tile <= 100; tile++)
			{
				WorldMapClick.Firestorm[tile] = myData._Player.s_firestorm[tile];
				WorldMapClick.Gale_Of_Striking[tile] = myData._Player.s_gale[tile];
				WorldMapClick.Arcane_Shield[tile] = myData._Player.s_arc_shield[tile];
				WorldMapClick.Plagued[tile] = myData._Player.s_plague[tile];
				WorldMapClick.Shroud_Of_Darkness[tile] = myData._Player.s_shroud[tile];
				WorldMapClick.Curse_Of_Malignancy[tile] = myData._Player.s_curse[tile];
				WorldMapClick.Rain_Of_Suffering[tile] = myData._Player.s_suffering[tile];
				WorldMapClick.Flight_Foot[tile] = myData._Player.s_flightfoot[tile];
				WorldMapClick.Cycloned[tile] = myData._Player.s_cycloned[tile];
				WorldMapClick.Light_Of_Purity[tile] = myData._Player.s_lightpure[tile];
				WorldMapClick.Hand_Of_Winter[tile] = myData._Player.s_how[tile];
				WorldMapClick.Font_Of_Power[tile] = myData._Player.s_fop[tile];
				WorldMapClick.Cleansing_Inferno[tile] = myData._Player.s_inferno[tile];
				WorldMapClick.Celestial_Tears[tile] = myData._Player.s_CTears[tile];
				WorldMapClick.Blade_Of_The_Reaper[tile] = myData._Player.s_BoTR[tile];
				WorldMapClick.Eye_Of_Elements[tile] = myData._Player.s_eyeOelements[tile];
				WorldMapClick.Tempest[tile] = myData._Player.s_tempest[tile];
				WorldMapClick.Fizzle[tile] = myData._Player.s_fizzle[tile];
				WorldMapClick.Arcane_Arrows[tile] = myData._Player.s_arrows[tile];
				WorldMapClick.Shadows_Bane[tile] = myData._Player.s_shadowbane[tile];
				WorldMapClick.GoodieHut[tile] = myData._Player.huts[tile];
				WorldMapClick.HasGoodie[tile] = myData._Player.ownhut[tile];
				WorldMapClick.TerrainDef[tile] = myData._Player.mapdef[tile];
				WorldMapClick.TerrainStat[tile] = myData._Player.mapstat[tile];
				WorldMapClick.TerrainPresence[tile] = myData._Player.mappresence[tile];
				WorldMapClick.TerrainStrength[tile] = myData._Player.mapstrength[tile];
				WorldMapClick.TerrainInvader[tile] = myData._Player.invaded[tile];
				WorldMapClick.TowerStat[tile] = myData._Player.stattower[tile];
				WorldMapClick.Scouted[tile] = myData._Player.scout[tile];
				WorldMapClick.HasBeenScouted[tile] = myData._Player.beenScout[tile];
				WorldMapClick.Purifying[tile] = myData._Player.pure[tile];
				WorldMapClick.Corrupting[tile] = myData._Player.corrupt[tile];
				WorldMapClick.TileRotation[tile] = myData._Player.tileRot[tile];
				WorldMapClick.TileHarvested[tile] = myData._Player.tileHarvest[tile];
				WorldMapClick.AutoHarvest[tile] = myData._Player.autoHarvest[tile];
				WorldMapClick.RoadBuilt[tile] = myData._Player.road[tile];
				WorldMapClick.Weather[tile] = myData._Player.thisweather[tile];
				WorldMapClick.CitadelStat[tile] = myData._Player.citaStat[tile];
				WorldMapClick.CitadelBuild[tile] = myData._Player.citaBuild[tile];
				WorldMapClick.BeaconStat[tile] = myData._Player.beacon[tile];
				WorldMapClick.Sieged[tile] = myData._Player.siege[tile];
				WorldMapClick.TileRaided[tile] = myData._Player.wasRaided[tile];
				// Rebuilds UnitList row by row from fourteen parallel arrays, one per column: 0
				// class, 1 hp, 2 atk, 3 def, 4 spd, 5 stm, 6 exp, 7 lvl, 8 army, 9 tile, 10 moved,
				// 11 max hp, 12 max stm and 13 fought. Units run from 1 to 1999, so row 0 keeps
				// whatever it held.
				for (int unit = 1; unit < 2000; unit++)
				{
					WorldMapClick.UnitList[unit, 0] = (myData._Player.u_class[unit]);
					WorldMapClick.UnitList[unit, 1] = (myData._Player.u_hp[unit]);
					WorldMapClick.UnitList[unit, 2] = (myData._Player.u_atk[unit]);
					WorldMapClick.UnitList[unit, 3] = (myData._Player.u_def[unit]);
					WorldMapClick.UnitList[unit, 4] = (myData._Player.u_spd[unit]);
					WorldMapClick.UnitList[unit, 5] = (myData._Player.u_stm[unit]);
					WorldMapClick.UnitList[unit, 6] = (myData._Player.u_exp[unit]);
					WorldMapClick.UnitList[unit, 7] = (myData._Player.u_lvl[unit]);
					WorldMapClick.UnitList[unit, 8] = (myData._Player.u_army[unit]);
					WorldMapClick.UnitList[unit, 9] = (myData._Player.u_tile[unit]);
					WorldMapClick.UnitList[unit, 10] = (myData._Player.u_moved[unit]);
					WorldMapClick.UnitList[unit, 11] = (myData._Player.u_mhp[unit]);
					WorldMapClick.UnitList[unit, 12] = (myData._Player.u_mstm[unit]);
					WorldMapClick.UnitList[unit, 13] = (myData._Player.u_fought[unit]);
				}
				// Army counts are single values; only their place between the unit and army copies
				// puts them inside the tile loop.
				WorldMapClick.OwlCountArmy = (myData._Player.owlCount);
				WorldMapClick.TurtleCountArmy = (myData._Player.turtleCount);
				// Armies run from 1 to 999. ArmyList columns 1 to 12 come from ap1 to ap12, and
				// column 0 is never stored. ArmyOP column 0 comes from minArmy and column 1 from
				// maxArmy.
				for (int army = 1; army < 1000; army++)
				{
					WorldMapClick.ArmyList[army, 1] = (myData._Player.ap1[army]);
					WorldMapClick.ArmyList[army, 2] = (myData._Player.ap2[army]);
					WorldMapClick.ArmyList[army, 3] = (myData._Player.ap3[army]);
					WorldMapClick.ArmyList[army, 4] = (myData._Player.ap4[army]);
					WorldMapClick.ArmyList[army, 5] = (myData._Player.ap5[army]);
					WorldMapClick.ArmyList[army, 6] = (myData._Player.ap6[army]);
					WorldMapClick.ArmyList[army, 7] = (myData._Player.ap7[army]);
					WorldMapClick.ArmyList[army, 8] = (myData._Player.ap8[army]);
					WorldMapClick.ArmyList[army, 9] = (myData._Player.ap9[army]);
					WorldMapClick.ArmyList[army, 10] = (myData._Player.ap10[army]);
					WorldMapClick.ArmyList[army, 11] = (myData._Player.ap11[army]);
					WorldMapClick.ArmyList[army, 12] = (myData._Player.ap12[army]);
					WorldMapClick.ArmyPos[army] = (myData._Player.posArmy[army]);
					WorldMapClick.ArmyFaction[army] = (myData._Player.facArmy[army]);
					WorldMapClick.ArmyAI[army] = (myData._Player.aiArmy[army]);
					WorldMapClick.ArmyGoal[army] = (myData._Player.goalArmy[army]);
					WorldMapClick.ArmyName[army] = (myData._Player.nameArmy[army]);
					WorldMapClick.ArmyOP[army, 0] = (myData._Player.minArmy[army]);
					WorldMapClick.ArmyOP[army, 1] = (myData._Player.maxArmy[army]);
				}
			}
			// Ten villain and barracks entries, 0 to 9 inclusive. The Villain elements must
			// already exist, because fields are assigned on them rather than replaced.
			for (int villain = 0; villain <= 9; villain++)
			{
				WorldMapClick.BarracksLoc[villain] = (myData._Player.barloc[villain]);
				WorldMapClick.BarracksStat[villain] = (myData._Player.barstat[villain]);
				WorldMapClick.Villain[villain].myArmy = (myData._Player.vilLoc[villain]);
				WorldMapClick.Villain[villain].Status = (myData._Player.vilStat[villain]);
				WorldMapClick.Villain[villain].HP = (myData._Player.vilHealth[villain]);
				WorldMapClick.Villain[villain].Tower = (myData._Player.vilTower[villain]);
			}
			// Owl and tile counters restored one for one from the names SaveStuff writes them
			// under. For example, WorldMapClick.OwlToughness comes back from _Player.OwlLevel.
			WorldMapClick.TurtleTiles = myData._Player.power;
			WorldMapClick.OwlAggro = myData._Player.OwlAgg;
			WorldMapClick.OwlToughness = myData._Player.OwlLevel;
			WorldMapClick.AggroCounter = myData._Player.AggroCount;
			WorldMapClick.ToughnessCounter = myData._Player.ToughCount;
			WorldMapClick.redeployowls = myData._Player.OwlRedeploy;
			WorldMapClick.owlmin = myData._Player.MinOwl;
			WorldMapClick.owlmax = myData._Player.MaxOwl;
			WorldMapClick.OwlTier = myData._Player.OTier;
			WorldMapClick.TierCounter = myData._Player.OTCount;
			// Goals use indices 0 to 99, unlike tiles, which start at 1.
			for (int goal = 0; goal < 100; goal++)
			{
				WorldMapClick.Goal[goal] = (myData._Player.OwlGoal[goal]);
				WorldMapClick.GoalPower[goal] = (myData._Player.goalPower[goal]);
				WorldMapClick.GoalType[goal] = (myData._Player.OwlGStat[goal]);
			}
			// Buildings run from 1 to 49. Position, rotation and class are written into the
			// existing BuiltBuildings entries, which must not be null. CheckBuildings and
			// CheckIncome run in the caller after this method returns.
			for (int building = 1; building < 50; building++)
			{
				WorldStats.StructureStat[building] = (myData._Player.builtdef[building]);
				WorldStats.StructureProgress[building] = (myData._Player.builtprogress[building]);
				WorldStats.UpgradeTime[building] = (myData._Player.builtUpgrade[building]);
				StructureScript.BuiltBuildings[building].MyPos = (myData._Player.builtPos[building]);
				StructureScript.BuiltBuildings[building].MyRot = (myData._Player.builtRot[building]);
				StructureScript.BuiltBuildings[building].MyClass = (myData._Player.builtClass[building]);
				WorldStats.Foraging[building] = (myData._Player.findSeeds[building]);
				WorldStats.ExtractProgress[building] = (myData._Player.makeSeeds[building]);
				WorldStats.AlchemyReagent[building] = (myData._Player.reagent[building]);
			}
			// Seventeen trade entries, 0 to 16 inclusive, each split into a resource type and an
			// amount.
			for (int trade = 0; trade <= 16; trade++)
			{
				WorldStats.TradeResource[trade] = (myData._Player.goodsType[trade]);
				WorldStats.TradeGoods[trade] = (myData._Player.goodsAmount[trade]);
			}
			WorldStats.KeepLevel = (myData._Player.keepStat);
			KeepScript.KeepUpgrade = (myData._Player.keepUp);
			KeepScript.advFired = (myData._Player.advanced);
			WorldStats.Mana = (myData._Player.mana);
			WorldStats.useFood = (myData._Player.reg1);
			WorldStats.useLumber = (myData._Player.reg2);
			WorldStats.useStone = (myData._Player.reg3);
			WorldStats.useIron = (myData._Player.reg4);
			WorldStats.Crystal1 = (myData._Player.c1);
			WorldStats.Crystal2 = (myData._Player.c2);
			WorldStats.Crystal3 = (myData._Player.c3);
			WorldStats.Crystal4 = (myData._Player.c4);
			BossVortexScript.hasWon = (myData._Player.win);
			WorldStats.DispTutEnc = (myData._Player.tutEnc);
			WorldStats.DispTutWld = (myData._Player.tutWld);
			WorldStats.DispTutBat = (myData._Player.tutBat);
			WorldStats.TFired = (myData._Player.tFire);
			WorldStats.Halloween = (myData._Player.halloweenStuff);
			WorldStats.Christmas = (myData._Player.christmasStuff);
			// Techs run from 1 to 47 inclusive. CurrentResearch receives the same value on each of
			// the 47 passes.
			for (int tech = 1; tech <= 47; tech++)
			{
				WorldStats.MyTechs[tech].C_Time = (myData._Player.R_progress[tech]);
				WorldStats.MyTechs[tech].isResearched = (myData._Player.Researched[tech]);
				WorldStats.CurrentResearch = myData._Player.Current_Tech;
			}
			// Plants use indices 0 to 24 and rations 0 to 19, both zero based, matching the loops
			// in SaveStuff.
			for (int plant = 0; plant < 25; plant++)
			{
				WorldStats.PlantStores[plant] = myData._Player.plants[plant];
				WorldStats.ActivePlants[plant] = myData._Player.usedPlants[plant];
				WorldStats.Seeds[plant] = myData._Player.seedStore[plant];
			}
			for (int ration = 0; ration < 20; ration++)
			{
				WorldMapClick.RList[ration] = myData._Player.rations[ration];
				WorldMapClick.RTime[ration] = myData._Player.ratime[ration];
			}
			WorldStats.RLumber = (myData._Player.lumber);
			WorldStats.RStone = (myData._Player.stone);
			WorldStats.RFood = (myData._Player.food);
			WorldStats.RMagic = (myData._Player.magic);
			WorldStats.RMetal = (myData._Player.iron);
			WorldMapClick.WorldIncWood = (myData._Player.sincLumber);
			WorldMapClick.WorldIncStone = (myData._Player.sincStone);
			WorldMapClick.WorldIncFood = (myData._Player.sincFood);
			WorldMapClick.WorldIncMetal = (myData._Player.sincIron);
			WorldMapClick.WorldIncMagic = (myData._Player.sincMagic);
			// Maximum and current AP come from MaxHours and CurHours, the names SaveStuff stores
			// them under.
			WorldStats.MaxAP = (myData._Player.MaxHours);
			WorldStats.AP = (myData._Player.CurHours);
			WorldMapClick.theglenspot = (myData._Player.glen);
			WorldMapClick.enemyCapital = (myData._Player.capital);
			WorldStats.Difficulty = (myData._Player.Diffy);
			WorldStats.Aggression = (myData._Player.Aggro);
			WorldStats.Cheats = (myData._Player.canCheat);
			WorldStats.BattlePace = (myData._Player.Pace);
			WorldStats.Ferocity = (myData._Player.Fero);
			WorldStats.BattleDiff = (myData._Player.battleLevel);
			WorldStats.TowerRate = (myData._Player.towerSpawn);
			WorldStats.grassLevel = (myData._Player.denseGrass);
			WorldStats.FancyLighting = (myData._Player.goodLight);
			WorldStats.LiveFoliage = (myData._Player.livePlants);
			WorldStats.CurrentTurn = (myData._Player.turnCount);
			WorldStats.BattleTimer = myData._Player.battleTime;
			WorldStats.MagnusStat = (myData._Player.MagStat);
			WorldStats.UlfvaldrStat = (myData._Player.MundStat);
			WorldStats.ArchimedesStat = (myData._Player.ArchStat);
			// Heroes run from 1 to 9, so Hero[0] is left as it was. Every stat, including HasActed
			// and myArmy, is overwritten.
			for (int hero = 1; hero < 10; hero++)
			{
				WorldMapClick.Hero[hero].Damage = (myData._Player.HeroDamage[hero]);
				WorldMapClick.Hero[hero].Defense = (myData._Player.HeroDefense[hero]);
				WorldMapClick.Hero[hero].Ability1 = (myData._Player.HeroAbility1[hero]);
				WorldMapClick.Hero[hero].Ability2 = (myData._Player.HeroAbility2[hero]);
				WorldMapClick.Hero[hero].MaxHP = (myData._Player.HeroMaxHP[hero]);
				WorldMapClick.Hero[hero].HP = (myData._Player.HeroHP[hero]);
				WorldMapClick.Hero[hero].EXP = (myData._Player.HeroEXP[hero]);
				WorldMapClick.Hero[hero].NextEXP = (myData._Player.HeroNextEXP[hero]);
				WorldMapClick.Hero[hero].HasActed = (myData._Player.HeroHasActed[hero]);
				WorldMapClick.Hero[hero].Level = (myData._Player.HeroLevel[hero]);
				WorldMapClick.Hero[hero].Points = (myData._Player.HeroPoints[hero]);
				WorldMapClick.Hero[hero].myArmy = (myData._Player.HeroArmy[hero]);
			}
		}
	}

	/// <summary>
	/// Copies the live game state into myData._Player, then serializes it and writes the file. The
	/// caller must set SaveSlot first. The _Player arrays must already be allocated at least as
	/// large as the highest index each loop reaches, or the copy throws partway and nothing is
	/// written.
	/// </summary>
	public virtual void SaveStuff()
	{
		// Uses the same 1 to 100 tile range as LoadStuff, so both methods touch the same elements.
		for (int tile = 1; tile <= 100; tile++)
		{
			myData._Player.s_firestorm[tile] = WorldMapClick.Firestorm[tile];
			myData._Player.s_gale[tile] = WorldMapClick.Gale_Of_Striking[tile];
			myData._Player.s_arc_shield[tile] = WorldMapClick.Arcane_Shield[tile];
			myData._Player.s_plague[tile] = WorldMapClick.Plagued[tile];
			myData._Player.s_shroud[tile] = WorldMapClick.Shroud_Of_Darkness[tile];
			myData._Player.s_curse[tile] = WorldMapClick.Curse_Of_Malignancy[tile];
			myData._Player.s_suffering[tile] = WorldMapClick.Rain_Of_Suffering[tile];
			myData._Player.s_flightfoot[tile] = WorldMapClick.Flight_Foot[tile];
			myData._Player.s_cycloned[tile] = WorldMapClick.Cycloned[tile];
			myData._Player.s_lightpure[tile] = WorldMapClick.Light_Of_Purity[tile];
			myData._Player.s_how[tile] = WorldMapClick.Hand_Of_Winter[tile];
			myData._Player.s_fop[tile] = WorldMapClick.Font_Of_Power[tile];
			myData._Player.s_inferno[tile] = WorldMapClick.Cleansing_Inferno[tile];
			myData._Player.s_CTears[tile] = WorldMapClick.Celestial_Tears[tile];
			myData._Player.s_BoTR[tile] = WorldMapClick.Blade_Of_The_Reaper[tile];
			myData._Player.s_eyeOelements[tile] = WorldMapClick.Eye_Of_Elements[tile];
			myData._Player.s_tempest[tile] = WorldMapClick.Tempest[tile];
			myData._Player.s_fizzle[tile] = WorldMapClick.Fizzle[tile];
			myData._Player.s_arrows[tile] = WorldMapClick.Arcane_Arrows[tile];
			myData._Player.s_shadowbane[tile] = WorldMapClick.Shadows_Bane[tile];
			myData._Player.huts[tile] = (WorldMapClick.GoodieHut[tile]);
			myData._Player.ownhut[tile] = WorldMapClick.HasGoodie[tile];
			myData._Player.mapdef[tile] = (WorldMapClick.TerrainDef[tile]);
			myData._Player.mapstat[tile] = (WorldMapClick.TerrainStat[tile]);
			myData._Player.scout[tile] = WorldMapClick.Scouted[tile];
			myData._Player.beenScout[tile] = WorldMapClick.HasBeenScouted[tile];
			myData._Player.pure[tile] = (WorldMapClick.Purifying[tile]);
			myData._Player.corrupt[tile] = (WorldMapClick.Corrupting[tile]);
			myData._Player.mappresence[tile] = (WorldMapClick.TerrainPresence[tile]);
			myData._Player.mapstrength[tile] = (WorldMapClick.TerrainStrength[tile]);
			myData._Player.invaded[tile] = WorldMapClick.TerrainInvader[tile];
			myData._Player.tileHarvest[tile] = (WorldMapClick.TileHarvested[tile]);
			myData._Player.autoHarvest[tile] = (WorldMapClick.AutoHarvest[tile]);
			myData._Player.wasRaided[tile] = WorldMapClick.TileRaided[tile];
			myData._Player.tileRot[tile] = (WorldMapClick.TileRotation[tile]);
			myData._Player.thisweather[tile] = (WorldMapClick.Weather[tile]);
			myData._Player.road[tile] = WorldMapClick.RoadBuilt[tile];
			myData._Player.citaStat[tile] = (WorldMapClick.CitadelStat[tile]);
			myData._Player.citaBuild[tile] = (WorldMapClick.CitadelBuild[tile]);
			myData._Player.beacon[tile] = (WorldMapClick.BeaconStat[tile]);
			myData._Player.stattower[tile] = (WorldMapClick.TowerStat[tile]);
			myData._Player.siege[tile] = (WorldMapClick.Sieged[tile]);
			// Column order matches LoadStuff exactly. Swapping one column here would store, for
			// example, attack as hp on the next load.
			for (int unit = 1; unit < 2000; unit++)
			{
				myData._Player.u_class[unit] = (WorldMapClick.UnitList[unit, 0]);
				myData._Player.u_hp[unit] = (WorldMapClick.UnitList[unit, 1]);
				myData._Player.u_atk[unit] = (WorldMapClick.UnitList[unit, 2]);
				myData._Player.u_def[unit] = (WorldMapClick.UnitList[unit, 3]);
				myData._Player.u_spd[unit] = (WorldMapClick.UnitList[unit, 4]);
				myData._Player.u_stm[unit] = (WorldMapClick.UnitList[unit, 5]);
				myData._Player.u_exp[unit] = (WorldMapClick.UnitList[unit, 6]);
				myData._Player.u_lvl[unit] = (WorldMapClick.UnitList[unit, 7]);
				myData._Player.u_army[unit] = (WorldMapClick.UnitList[unit, 8]);
				myData._Player.u_tile[unit] = (WorldMapClick.UnitList[unit, 9]);
				myData._Player.u_moved[unit] = (WorldMapClick.UnitList[unit, 10]);
				myData._Player.u_mhp[unit] = (WorldMapClick.UnitList[unit, 11]);
				myData._Player.u_mstm[unit] = (WorldMapClick.UnitList[unit, 12]);
				myData._Player.u_fought[unit] = (WorldMapClick.UnitList[unit, 13]);
			}
			myData._Player.owlCount = (WorldMapClick.OwlCountArmy);
			myData._Player.turtleCount = (WorldMapClick.TurtleCountArmy);
			// ArmyList column 0 is skipped here as in LoadStuff, so it is never persisted.
			for (int army = 1; army < 1000; army++)
			{
				myData._Player.ap1[army] = (WorldMapClick.ArmyList[army, 1]);
				myData._Player.ap2[army] = (WorldMapClick.ArmyList[army, 2]);
				myData._Player.ap3[army] = (WorldMapClick.ArmyList[army, 3]);
				myData._Player.ap4[army] = (WorldMapClick.ArmyList[army, 4]);
				myData._Player.ap5[army] = (WorldMapClick.ArmyList[army, 5]);
				myData._Player.ap6[army] = (WorldMapClick.ArmyList[army, 6]);
				myData._Player.ap7[army] = (WorldMapClick.ArmyList[army, 7]);
				myData._Player.ap8[army] = (WorldMapClick.ArmyList[army, 8]);
				myData._Player.ap9[army] = (WorldMapClick.ArmyList[army, 9]);
				myData._Player.ap10[army] = (WorldMapClick.ArmyList[army, 10]);
				myData._Player.ap11[army] = (WorldMapClick.ArmyList[army, 11]);
				myData._Player.ap12[army] = (WorldMapClick.ArmyList[army, 12]);
				myData._Player.posArmy[army] = (WorldMapClick.ArmyPos[army]);
				myData._Player.facArmy[army] = (WorldMapClick.ArmyFaction[army]);
				myData._Player.aiArmy[army] = (WorldMapClick.ArmyAI[army]);
				myData._Player.nameArmy[army] = (WorldMapClick.ArmyName[army]);
				myData._Player.goalArmy[army] = (WorldMapClick.ArmyGoal[army]);
				myData._Player.minArmy[army] = (WorldMapClick.ArmyOP[army, 0]);
				myData._Player.maxArmy[army] = (WorldMapClick.ArmyOP[army, 1]);
			}
		}
		// Ten villain entries, 0 to 9, read from the Villain objects, which must not be null.
		for (int villain = 0; villain <= 9; villain++)
		{
			myData._Player.barloc[villain] = (WorldMapClick.BarracksLoc[villain]);
			myData._Player.barstat[villain] = (WorldMapClick.BarracksStat[villain]);
			myData._Player.vilLoc[villain] = (WorldMapClick.Villain[villain].myArmy);
			myData._Player.vilStat[villain] = (WorldMapClick.Villain[villain].Status);
			myData._Player.vilHealth[villain] = (WorldMapClick.Villain[villain].HP);
			myData._Player.vilTower[villain] = (WorldMapClick.Villain[villain].Tower);
		}
		myData._Player.power = WorldMapClick.TurtleTiles;
		myData._Player.OwlAgg = WorldMapClick.OwlAggro;
		myData._Player.OwlLevel = WorldMapClick.OwlToughness;
		myData._Player.OwlRedeploy = WorldMapClick.redeployowls;
		myData._Player.MinOwl = WorldMapClick.owlmin;
		myData._Player.MaxOwl = WorldMapClick.owlmax;
		myData._Player.OTier = WorldMapClick.OwlTier;
		myData._Player.OTCount = WorldMapClick.TierCounter;
		myData._Player.AggroCount = WorldMapClick.AggroCounter;
		myData._Player.ToughCount = WorldMapClick.ToughnessCounter;
		for (int goal = 0; goal < 100; goal++)
		{
			myData._Player.OwlGoal[goal] = WorldMapClick.Goal[goal];
			myData._Player.goalPower[goal] = WorldMapClick.GoalPower[goal];
			myData._Player.OwlGStat[goal] = WorldMapClick.GoalType[goal];
		}
		// Buildings 1 to 49, including their position, rotation and class taken from
		// StructureScript.BuiltBuildings.
		for (int building = 1; building < 50; building++)
		{
			myData._Player.builtdef[building] = (WorldStats.StructureStat[building]);
			myData._Player.builtprogress[building] = (WorldStats.StructureProgress[building]);
			myData._Player.builtUpgrade[building] = (WorldStats.UpgradeTime[building]);
			myData._Player.builtPos[building] = StructureScript.BuiltBuildings[building].MyPos;
			myData._Player.builtRot[building] = StructureScript.BuiltBuildings[building].MyRot;
			myData._Player.builtClass[building] = StructureScript.BuiltBuildings[building].MyClass;
			myData._Player.findSeeds[building] = (WorldStats.Foraging[building]);
			myData._Player.makeSeeds[building] = (WorldStats.ExtractProgress[building]);
			myData._Player.reagent[building] = (WorldStats.AlchemyReagent[building]);
		}
		myData._Player.keepStat = WorldStats.KeepLevel;
		myData._Player.keepUp = KeepScript.KeepUpgrade;
		myData._Player.advanced = KeepScript.advFired;
		myData._Player.mana = WorldStats.Mana;
		myData._Player.reg1 = WorldStats.useFood;
		myData._Player.reg2 = WorldStats.useLumber;
		myData._Player.reg3 = WorldStats.useStone;
		myData._Player.reg4 = WorldStats.useIron;
		myData._Player.c1 = WorldStats.Crystal1;
		myData._Player.c2 = WorldStats.Crystal2;
		myData._Player.c3 = WorldStats.Crystal3;
		myData._Player.c4 = WorldStats.Crystal4;
		myData._Player.win = BossVortexScript.hasWon;
		myData._Player.tutEnc = WorldStats.DispTutEnc;
		myData._Player.tutWld = WorldStats.DispTutWld;
		myData._Player.tutBat = WorldStats.DispTutBat;
		myData._Player.tFire = WorldStats.TFired;
		myData._Player.halloweenStuff = WorldStats.Halloween;
		myData._Player.christmasStuff = WorldStats.Christmas;
		for (int trade = 0; trade <= 16; trade++)
		{
			myData._Player.goodsType[trade] = (WorldStats.TradeResource[trade]);
			myData._Player.goodsAmount[trade] = (WorldStats.TradeGoods[trade]);
		}
		// CurrentResearch is written on each of the 47 passes with the same value.
		for (int tech = 1; tech <= 47; tech++)
		{
			myData._Player.R_progress[tech] = (WorldStats.MyTechs[tech].C_Time);
			myData._Player.Researched[tech] = WorldStats.MyTechs[tech].isResearched;
			myData._Player.Current_Tech = WorldStats.CurrentResearch;
		}
		for (int plant = 0; plant < 25; plant++)
		{
			myData._Player.plants[plant] = WorldStats.PlantStores[plant];
			myData._Player.usedPlants[plant] = WorldStats.ActivePlants[plant];
			myData._Player.seedStore[plant] = WorldStats.Seeds[plant];
		}
		for (int ration = 0; ration < 20; ration++)
		{
			myData._Player.rations[ration] = WorldMapClick.RList[ration];
			myData._Player.ratime[ration] = WorldMapClick.RTime[ration];
		}
		myData._Player.lumber = (WorldStats.RLumber);
		myData._Player.stone = (WorldStats.RStone);
		myData._Player.food = (WorldStats.RFood);
		myData._Player.magic = (WorldStats.RMagic);
		myData._Player.iron = (WorldStats.RMetal);
		myData._Player.MaxHours = (WorldStats.MaxAP);
		myData._Player.CurHours = (WorldStats.AP);
		myData._Player.sincLumber = (WorldMapClick.WorldIncWood);
		myData._Player.sincStone = (WorldMapClick.WorldIncStone);
		myData._Player.sincFood = (WorldMapClick.WorldIncFood);
		myData._Player.sincMagic = (WorldMapClick.WorldIncMagic);
		myData._Player.sincIron = (WorldMapClick.WorldIncMetal);
		myData._Player.glen = (WorldMapClick.theglenspot);
		myData._Player.capital = (WorldMapClick.enemyCapital);
		myData._Player.Diffy = (WorldStats.Difficulty);
		myData._Player.Aggro = (WorldStats.Aggression);
		myData._Player.canCheat = WorldStats.Cheats;
		myData._Player.Pace = (WorldStats.BattlePace);
		myData._Player.Fero = (WorldStats.Ferocity);
		myData._Player.battleLevel = (WorldStats.BattleDiff);
		myData._Player.towerSpawn = (WorldStats.TowerRate);
		myData._Player.denseGrass = (WorldStats.grassLevel);
		myData._Player.goodLight = (WorldStats.FancyLighting);
		myData._Player.livePlants = (WorldStats.LiveFoliage);
		myData._Player.turnCount = (WorldStats.CurrentTurn);
		myData._Player.battleTime = WorldStats.BattleTimer;
		myData._Player.MagStat = (WorldStats.MagnusStat);
		myData._Player.MundStat = (WorldStats.UlfvaldrStat);
		myData._Player.ArchStat = (WorldStats.ArchimedesStat);
		// Heroes 1 to 9, mirroring the hero loop in LoadStuff.
		for (int hero = 1; hero < 10; hero++)
		{
			myData._Player.HeroDamage[hero] = (WorldMapClick.Hero[hero].Damage);
			myData._Player.HeroDefense[hero] = (WorldMapClick.Hero[hero].Defense);
			myData._Player.HeroAbility1[hero] = (WorldMapClick.Hero[hero].Ability1);
			myData._Player.HeroAbility2[hero] = (WorldMapClick.Hero[hero].Ability2);
			myData._Player.HeroMaxHP[hero] = (WorldMapClick.Hero[hero].MaxHP);
			myData._Player.HeroHP[hero] = (WorldMapClick.Hero[hero].HP);
			myData._Player.HeroEXP[hero] = (WorldMapClick.Hero[hero].EXP);
			myData._Player.HeroNextEXP[hero] = (WorldMapClick.Hero[hero].NextEXP);
			myData._Player.HeroHasActed[hero] = WorldMapClick.Hero[hero].HasActed;
			myData._Player.HeroLevel[hero] = (WorldMapClick.Hero[hero].Level);
			myData._Player.HeroPoints[hero] = (WorldMapClick.Hero[hero].Points);
			myData._Player.HeroArmy[hero] = (WorldMapClick.Hero[hero].myArmy);
		}
		// Serialization comes after every copy, so _data holds the complete state. CreateXML then
		// writes that string to the file SaveSlot selects, and the log line follows only if no
		// step threw.
		_data = SerializeObject((object)myData);
		CreateXML();
		Debug.Log("Save Ok");
	}

	/// <summary>
	/// Decodes bytes as UTF-8. It is paired with StringToUTF8ByteArray, so the saved text and the
	/// bytes given to the reader use the same encoding.
	/// </summary>
	public virtual string UTF8ByteArrayToString(byte[] characters)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return (encoding.GetString(characters));
	}

	/// <summary>
	/// Encodes text as UTF-8 for DeserializeObject's memory stream, the inverse of
	/// UTF8ByteArrayToString.
	/// </summary>
	public virtual System.Byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return (encoding.GetBytes(pXmlString));
	}

	/// <summary>
	/// Serializes into memory rather than straight to disk. XmlSerializer writes UTF-8 XML through
	/// the XmlTextWriter, the MemoryStream is taken back from the writer's BaseStream, and its
	/// bytes are decoded into the returned string. The serializer is always built for UserData, so
	/// pObject must be a UserData.
	/// </summary>
	public virtual string SerializeObject(object pObject)
	{
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return (XmlizedString);
	}

	/// <summary>
	/// Inverse of SerializeObject. It re-encodes the text as UTF-8, wraps it in a MemoryStream and
	/// reads it with an XmlTextReader. Setting XmlResolver to null stops the reader from fetching
	/// external DTDs or entities named in the file. Malformed XML makes Deserialize throw
	/// InvalidOperationException, which propagates out through LoadStuff into the OnGUI handler.
	/// </summary>
	[Boo.Lang.DuckTyped]
	public virtual object DeserializeObject(string pXmlizedString)
	{
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
		xmlTextReader.XmlResolver = null;
		return (xs.Deserialize(xmlTextReader));
	}

	/// <summary>
	/// Writes _data to the file SaveSlot chooses. For slots 1 to 9 the existing file is deleted and
	/// a new one created, so a slot only ever holds the latest save; SaveSlot 7 replaces
	/// SaveSlot7.xml in the data folder. Each branch closes its own writer.
	/// </summary>
	public virtual void CreateXML()
	{
		StreamWriter writer = null;
		FileInfo slot1 = new FileInfo(_FileLocation + "/" + _FileName1);
		FileInfo slot2 = new FileInfo(_FileLocation + "/" + _FileName2);
		FileInfo slot3 = new FileInfo(_FileLocation + "/" + _FileName3);
		FileInfo slot4 = new FileInfo(_FileLocation + "/" + _FileName4);
		FileInfo slot5 = new FileInfo(_FileLocation + "/" + _FileName5);
		FileInfo slot6 = new FileInfo(_FileLocation + "/" + _FileName6);
		FileInfo slot7 = new FileInfo(_FileLocation + "/" + _FileName7);
		FileInfo slot8 = new FileInfo(_FileLocation + "/" + _FileName8);
		FileInfo slot9 = new FileInfo(_FileLocation + "/" + _FileName9);
		if (SaveSlot == 1)
		{
			if (!slot1.Exists)
			{
				writer = slot1.CreateText();
			}
			else
			{
				slot1.Delete();
				writer = slot1.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 2)
		{
			if (!slot2.Exists)
			{
				writer = slot2.CreateText();
			}
			else
			{
				slot2.Delete();
				writer = slot2.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 3)
		{
			if (!slot3.Exists)
			{
				writer = slot3.CreateText();
			}
			else
			{
				slot3.Delete();
				writer = slot3.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 4)
		{
			if (!slot4.Exists)
			{
				writer = slot4.CreateText();
			}
			else
			{
				slot4.Delete();
				writer = slot4.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 5)
		{
			if (!slot5.Exists)
			{
				writer = slot5.CreateText();
			}
			else
			{
				slot5.Delete();
				writer = slot5.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 6)
		{
			if (!slot6.Exists)
			{
				writer = slot6.CreateText();
			}
			else
			{
				slot6.Delete();
				writer = slot6.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 7)
		{
			if (!slot7.Exists)
			{
				writer = slot7.CreateText();
			}
			else
			{
				slot7.Delete();
				writer = slot7.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 8)
		{
			if (!slot8.Exists)
			{
				writer = slot8.CreateText();
			}
			else
			{
				slot8.Delete();
				writer = slot8.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		if (SaveSlot == 9)
		{
			if (!slot9.Exists)
			{
				writer = slot9.CreateText();
			}
			else
			{
				slot9.Delete();
				writer = slot9.CreateText();
			}
			writer.Write(_data);
			writer.Close();
		}
		// Writes the same data into every slot file that does not exist yet and leaves existing
		// files untouched. With only SaveSlot2.xml present, eight files are created.
		if (SaveSlot == -5)
		{
			if (!slot1.Exists)
			{
				writer = slot1.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot2.Exists)
			{
				writer = slot2.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot3.Exists)
			{
				writer = slot3.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot4.Exists)
			{
				writer = slot4.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot5.Exists)
			{
				writer = slot5.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot6.Exists)
			{
				writer = slot6.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot7.Exists)
			{
				writer = slot7.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot8.Exists)
			{
				writer = slot8.CreateText();
				writer.Write(_data);
				writer.Close();
			}
			if (!slot9.Exists)
			{
				writer = slot9.CreateText();
				writer.Write(_data);
				writer.Close();
			}
		}
		// Set after any slot value, including one that matched no branch, as long as no write
		// threw first.
		WorldStats.saved = 300;
	}

	/// <summary>
	/// Reads the whole slot file into _data using File.OpenText, which decodes UTF-8. A SaveSlot
	/// outside 1 to 9 reads nothing and leaves _data as it was. A missing file throws
	/// FileNotFoundException before _data changes. The log line runs whenever no exception
	/// occurred, whether or not a slot matched.
	/// </summary>
	public virtual void LoadXML()
	{
		if (SaveSlot == 1)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName1);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 2)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName2);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 3)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName3);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 4)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName4);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 5)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName5);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 6)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName6);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 7)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName7);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 8)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName8);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		if (SaveSlot == 9)
		{
			StreamReader reader = File.OpenText(_FileLocation + "/" + _FileName9);
			string Infotext = reader.ReadToEnd();
			reader.Close();
			_data = Infotext;
		}
		Debug.Log("File Read");
	}

	public virtual void Main()
	{
	}
}
