/*
 * Runs the in-town building interface and the building rules behind it. Each OnGUI pass reads the
 * selected slot from WorldStats and picks a panel by that slot's StructureProgress: -1 shows a
 * build menu, a value above 0 shows a construction or growth panel, and 0 shows a
 * finished-building panel. Any window chosen through WorldStats.SpecialState is drawn after that.
 * Player actions spend resources and AP, store the building id in WorldStats.StructureStat, and
 * spawn or replace the scene objects held in BuiltBuildings. After a completion, demolition or
 * uproot, CheckBuildings recomputes levels, housing, research, defense and visuals, and
 * CheckIncome recomputes daily income. Main must run first: it fills BuildingDef and copies the
 * prefabs into the static fields these static methods use.
 */
using UnityEngine;

[System.Serializable] 

public class StructureScript : MonoBehaviour
{
	/// <summary>
	/// Skin applied at the start of every OnGUI pass so that the named styles used below, such as
	/// "Blue_Highlight", "Black Text", "Crop_Highlight" and "BlackTooltip", resolve against it.
	/// </summary>
	public GUISkin MyGUI;
	/// <summary>
	/// Icons drawn under the upgrade button according to the current definition's tier: Stone for
	/// tier 1, Iron for tier 2 and Arcane for tier 3. While an upgrade is running, the countdown
	/// button is drawn over Upgrade_Stone whatever the tier.
	/// </summary>
	public Texture2D Upgrade_Stone;
	public Texture2D Upgrade_Iron;
	public Texture2D Upgrade_Arcane;
	/// <summary>
	/// Caches the selected slot's building id for the finished-building panel. The upgrade
	/// countdown replaces StructureStat, so it needs this cached id to keep reading the definition
	/// that was on screen when the panel began.
	/// </summary>
	int tempInt1;
	int tempInt2;
	/// <summary>
	/// Affordability flag. A build or upgrade click sets it to true, and any failing cost or keep
	/// check clears it. Every check runs before the flag is read, so all shortfalls are reported
	/// together.
	/// </summary>
	bool tempBool;
	/// <summary>
	/// Moving cell rectangle for the icon grids. It keeps its value between passes, so each grid
	/// sets its start position before laying out icons.
	/// </summary>
	Rect tempRect;
	public static float tempFloat;
	public static float tempMana;
	public static float tempMM;
	/// <summary>
	/// Confirmation flag for the Demolish and Uproot dialogs. An IMGUI button returns true on one
	/// pass only, so this static flag keeps the dialog drawn on later passes until Wait... or Do It
	/// clears it.
	/// </summary>
	public static bool demolishing;
	bool harvesting;
	
	// Main Object References
	public GameObject PubScaffolding;
	/// <summary>
	/// Each Pub prefab field is set in the inspector and copied by Main into the static field
	/// beside it. CheckBuildings is static and cannot reach instance fields, so it uses these
	/// copies. They stay null until Main has run.
	/// </summary>
	public static GameObject Scaffolding;
	public GameObject PubYoung_Sprout;
	public static GameObject Young_Sprout;
	public GameObject PubHive_Sprout;
	public static GameObject Hive_Sprout;
	public GameObject PubSapling;
	public static GameObject Sapling;
	
	// GUI Display Variables
	public static int DisplaySlot;
	/// <summary>
	/// Set by CheckIncome when at least one finished slot holds id 40 (BeeHive), 59 (OldRoot) or 60
	/// (Dandelion). Only BeeHive changes any income in this class, by doubling what crop plots
	/// yield.
	/// </summary>
	public static bool BeeHive;
	public static bool OldRoot;
	public static bool Dandelion;
	/// <summary>
	/// Tooltip text for the upgrade button. It is rebuilt on every pass from the target
	/// definition's costs, listing only those above zero.
	/// </summary>
	public static string tempString;
	
	// StructureSetup
	public static bool[] BuildChanged = new bool[50];
	/// <summary>
	/// For each tier-1 id from 1 to 16, the number of slots holding that building or one of its
	/// upgrades. CountBuildings fills it, and the class-1 build menu shows it as a small count on
	/// each icon. Index 0 is never written.
	/// </summary>
	public static int[] AllBuildings = new int[17];
	/// <summary>
	/// Scene state for each building slot, using the same index as WorldStats.StructureStat,
	/// StructureProgress and UpgradeTime. Main never allocates slot 0, and every reader either
	/// starts at 1 or requires SlotSelected &gt; 0. MyObj holds the building, scaffolding or
	/// sprout; ExtraObj holds the scaffolding laid over a building during an upgrade.
	/// </summary>
	public static ClassSlotBuildings[] BuiltBuildings = new ClassSlotBuildings[50];
	/// <summary>
	/// Building and crop definitions, indexed by the id stored in StructureStat; 0 means an empty
	/// slot. Main fills ids 1-81. Tier-1 structures are 1-16, and their upgrades are 20-35, 42-57
	/// and 61-76, linked through Upgrade_ID. Crops have MyClass 3 and sit at 17-19, 36-41, 58-60
	/// and 77-81.
	/// </summary>
	public static ClassBuildingDef[] BuildingDef = new ClassBuildingDef[100];
	/// <summary>
	/// Title words indexed by a definition's Suffix, 1 to 4. A Suffix of 0, as on the Uspakr
	/// entries, makes the panels show the bare name instead.
	/// </summary>
	public static string[] TitleBuilding = new string[5];
	
	/// <summary>
	/// Inspector arrays that Main copies into BuildingDef[i].RefObj and BuildingDef[i].Icon, index
	/// for index. Neither array may be longer than BuildingDef's 100 entries. A definition whose
	/// icon is left empty never appears in a build menu.
	/// </summary>
	public GameObject[] PubBuildingReference = new GameObject[100];
	public Texture2D[] PubIconReference = new Texture2D[100];

	/// <summary>
	/// Left empty; the per-frame interface work of this component happens in OnGUI.
	/// </summary>
	void Update () 
	{
	}
	
	/// <summary>
	/// Immediate-mode GUI pass. Every panel is redrawn on each pass, and a button reports its click
	/// on one pass only. The three slot blocks are separate if statements checked in order. A click
	/// that changes the slot's StructureProgress therefore lets the next block draw in the same
	/// pass. The tooltip label is drawn last so it lies over every control drawn before it.
	/// </summary>
	void OnGUI()
	{
		// Never reassigned, so each Cheats == safe test below simply asks whether
		// WorldStats.Cheats is true.
		bool safe = true;
		GUI.skin = MyGUI;
		int loo;
		int howdy;
		int d;
		int DisplaySlot;
		// Sets the alpha of GUI.color to 1, so everything drawn below is fully opaque whatever
		// color a previous pass left behind.
		float tempAlpha = 1.0f;
		Color myColor = GUI.color;
		myColor.a = tempAlpha;
		GUI.color = myColor;
		// A lower GUI.depth draws this script's controls above those of OnGUI scripts with a
		// higher depth.
		GUI.depth = -1;
		float barXpos;
		float barYpos;
		float tooltipX;
		float tooltipY;
		
		// Build menu, shown when a slot is selected (0 means none) and its StructureProgress of -1
		// marks it empty. WorldStats.ClassSelected picks the list: 1 lists structures, 2 lists
		// class-2 definitions (only the Guard Tower), and 3 lists crops.
		if (WorldStats.SlotSelected > 0 && WorldStats.StructureProgress[WorldStats.SlotSelected] == -1)
		{
		
			// The panel is 510 by 210 pixels, centred horizontally and resting on the bottom edge.
			// The first icon sits 23 px in from its left side and 20 px below its top.
			GUI.Box(new Rect(-255 + Screen.width/2, -210 + Screen.height, 510, 210), string.Empty);
			tempRect.x = -232 + Screen.width/2;
			tempRect.y = Screen.height-190;
			tempRect.width = 50;
			tempRect.height = 50;
			
			// Lists every class-1 definition with myTier 1 that has an icon. Upgraded definitions
			// share MyClass 1 but have a higher tier, so they are reachable only through the
			// upgrade button on a finished building.
			if (WorldStats.ClassSelected == 1)
			{
				howdy = 1;
				while (howdy < BuildingDef.Length)
				{
					// Ids whose Icon was never assigned are skipped, and the grid does not advance
					// for them, so gaps in the id ranges leave no holes in the menu.
					if (BuildingDef[howdy].Icon != null && BuildingDef[howdy].MyClass == 1 && BuildingDef[howdy].myTier == 1)
					{
						// The icon is drawn first and the transparent button second, so the
						// button's highlight style renders on top of the picture.
						GUI.DrawTexture(tempRect , BuildingDef[howdy].Icon, ScaleMode.StretchToFill, true, 0);
						// Count of this building already owned, read from AllBuildings, which
						// CountBuildings fills for ids 1-16 only. Those are exactly the tier-1 ids
						// this menu lists.
						GUI.Label(new Rect(tempRect.x, tempRect.y, 16, 16), AllBuildings[howdy].ToString(), "BuiltStructures");
						// The button has no text. Its GUIContent tooltip is what the hover label
						// at the end of OnGUI displays.
						if (GUI.Button(tempRect,new GUIContent(string.Empty, BuildingDef[howdy].ToolTip), "Blue_Highlight"))
						{
							// Clears the previous message so only this click's shortfalls are
							// shown. Each failing check appends its own sentence and sets
							// TimeError to 300.
							WorldStats.Error = string.Empty;
							tempBool = true;
							
							// Each resource is checked on its own, without else, so a player short
							// of several sees all of them at once. Example: a Shrine costs 200
							// Lumber, 50 Stone and 250 Crystal. With 100 Lumber, 50 Stone and 0
							// Crystal the message lists both Lumber and Crystal.
							if (WorldStats.RFood < BuildingDef[howdy].F_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].F_Cost.ToString() + " Food. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RLumber < BuildingDef[howdy].L_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].L_Cost.ToString() + " Lumber. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RStone < BuildingDef[howdy].S_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].S_Cost.ToString() + " Stone. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RMetal < BuildingDef[howdy].I_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].I_Cost.ToString() + " Iron. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RMagic < BuildingDef[howdy].M_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].M_Cost.ToString() + " Crystal. ";
								WorldStats.TimeError = 300;
							}
							
							// Runs only when every check passed. All five costs are then deducted
							// together, so a refused attempt never charges part of the price.
							if (tempBool == true)
							{
								WorldStats.s_build.audio.Stop();
								WorldStats.s_build.audio.Play();
								WorldStats.RFood = WorldStats.RFood - BuildingDef[howdy].F_Cost;
								WorldStats.RLumber = WorldStats.RLumber - BuildingDef[howdy].L_Cost;
								WorldStats.RStone = WorldStats.RStone - BuildingDef[howdy].S_Cost;
								WorldStats.RMetal = WorldStats.RMetal - BuildingDef[howdy].I_Cost;
								WorldStats.RMagic = WorldStats.RMagic - BuildingDef[howdy].M_Cost;
					
								// StructureProgress counts the remaining work in steps of 10
								// hours. A Longhouse with TimeBuild 10 starts at 10 and its panel
								// reads 100 hours. A value above 0 moves the slot from this menu
								// to the construction panel.
								WorldStats.StructureProgress[WorldStats.SlotSelected] =  BuildingDef[howdy].TimeBuild;
								// Records the chosen definition id for the slot. The later panels,
								// CheckBuildings, CheckIncome and CountBuildings all look the
								// building up through it.
								WorldStats.StructureStat[WorldStats.SlotSelected] = howdy;
								BuildingDef[howdy].Changed = true;
								
								// Stores class, position and rotation from the slot marker so that
								// CheckBuildings can respawn the right object on its own.
								// Scaffolding stands in MyObj until construction finishes.
								BuiltBuildings[WorldStats.SlotSelected].MyClass = BuildingDef[howdy].MyClass;
								BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
								BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
								BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(Scaffolding, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
							}
						
							// The click sound plays whether or not the purchase went through.
							WorldStats.s_click.audio.Stop();
							WorldStats.s_click.audio.Play();
						}
						
						tempRect.x = tempRect.x + 50;
						
						// Wraps after nine icons. Relative to the screen centre, x runs -232,
						// -182, ... 168; the tenth step reaches 218, past the 207 limit, so x
						// returns to -232 and the row moves 50 px down.
						if (tempRect.x >= 207 + Screen.width/2)
						{
							tempRect.x = -232 + Screen.width/2;
							tempRect.y = tempRect.y + 50;
						}
					}
					
					howdy += 1;
				}
			}
			
			// Same purchase flow as class 1, applied to class-2 definitions. The only difference
			// is that no owned-count label is drawn on the icons.
			if (WorldStats.ClassSelected == 2)
			{
				howdy = 1;
				while (howdy < BuildingDef.Length)
				{
					// Main gives MyClass 2 only to the Guard Tower ids, and of those only id 16
					// has myTier 1. This list therefore holds a single entry, provided its icon is
					// set.
					if (BuildingDef[howdy].Icon != null && BuildingDef[howdy].MyClass == 2 && BuildingDef[howdy].myTier == 1)
					{
						GUI.DrawTexture(tempRect , BuildingDef[howdy].Icon, ScaleMode.StretchToFill, true, 0);
						if (GUI.Button(tempRect, new GUIContent(string.Empty, BuildingDef[howdy].ToolTip), "Blue_Highlight"))
						{
							WorldStats.Error = string.Empty;
							tempBool = true;
							
							if (WorldStats.RFood < BuildingDef[howdy].F_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].F_Cost.ToString() + " Food. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RLumber < BuildingDef[howdy].L_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].L_Cost.ToString() + " Lumber. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RStone < BuildingDef[howdy].S_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].S_Cost.ToString() + " Stone. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RMetal < BuildingDef[howdy].I_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].I_Cost.ToString() + " Iron. ";
								WorldStats.TimeError = 300;
							}
							
							if (WorldStats.RMagic < BuildingDef[howdy].M_Cost)
							{
								tempBool = false;
								WorldStats.Error += "Need " + BuildingDef[howdy].M_Cost.ToString() + " Crystal. ";
								WorldStats.TimeError = 300;
							}
							
							if (tempBool == true)
							{
								WorldStats.s_build.audio.Stop();
								WorldStats.s_build.audio.Play();
								WorldStats.RFood = WorldStats.RFood - BuildingDef[howdy].F_Cost;
								WorldStats.RLumber = WorldStats.RLumber - BuildingDef[howdy].L_Cost;
								WorldStats.RStone = WorldStats.RStone - BuildingDef[howdy].S_Cost;
								WorldStats.RMetal = WorldStats.RMetal - BuildingDef[howdy].I_Cost;
								WorldStats.RMagic = WorldStats.RMagic - BuildingDef[howdy].M_Cost;
					
								WorldStats.StructureProgress[WorldStats.SlotSelected] =  BuildingDef[howdy].TimeBuild;
								WorldStats.StructureStat[WorldStats.SlotSelected] = howdy;
								BuildingDef[howdy].Changed = true;
								
								BuiltBuildings[WorldStats.SlotSelected].MyClass = BuildingDef[howdy].MyClass;
								BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
								BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
								BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(Scaffolding, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
							}
							
							WorldStats.s_click.audio.Stop();
							WorldStats.s_click.audio.Play();
						}
						
						tempRect.x = tempRect.x + 50;
						
						if (tempRect.x >= 207 + Screen.width/2)
						{
							tempRect.x = -232 + Screen.width/2;
							tempRect.y = tempRect.y + 50;
						}
					}
					
					howdy += 1;
				}
			}

	
			// Crop menu. The grid restarts at x = -207 and wraps once x reaches 182, which gives
			// eight icons per row. Every class-3 definition with an icon is listed regardless of
			// tier, and planting costs no resources. Id 40, the Beehive, has its own branch.
			if (WorldStats.ClassSelected == 3)
			{
				tempRect.x = -207 + Screen.width/2;
				tempRect.y = Screen.height-150;
				tempRect.width = 50;
				tempRect.height = 50;

				howdy = 1;
				while (howdy < BuildingDef.Length)
				{
					if (BuildingDef[howdy].Icon != null && BuildingDef[howdy].MyClass == 3)	
					{
						// An ordinary crop takes its art and tooltip from WorldStats.Crops at the
						// definition's PlantID. If its seed is known in Seeds, the crop's icon and
						// a working button are shown. Otherwise the locked XIcon and a hint are
						// shown.
						if (howdy != 40)
						{
							if (WorldStats.Seeds[BuildingDef[howdy].PlantID] == true)
							{
								GUI.DrawTexture(tempRect , WorldStats.Crops[BuildingDef[howdy].PlantID].Icon, ScaleMode.StretchToFill, true, 0);
								
								if (GUI.Button(tempRect, new GUIContent(string.Empty,  WorldStats.Crops[BuildingDef[howdy].PlantID].TT),"Crop_Highlight"))
								{
									WorldStats.Error = string.Empty;
									tempBool = true;
									
									if (tempBool == true)
									{
										// Growth days depend on technology 19. Without it, a crop
										// with TimeBuild of 2 or less starts at 1 and any other
										// starts at its TimeBuild. With it, two days are taken
										// off, so Cucumbers (TimeBuild 3) start at 1 instead of 3.
										if (WorldStats.MyTechs[19].isResearched == false)
										{
											if (BuildingDef[howdy].TimeBuild <= 2)
											{
												WorldStats.StructureProgress[WorldStats.SlotSelected] =  1;
											}
											else
											{
												WorldStats.StructureProgress[WorldStats.SlotSelected] =  BuildingDef[howdy].TimeBuild;
											}
										}
										else
										{
											WorldStats.StructureProgress[WorldStats.SlotSelected] =  BuildingDef[howdy].TimeBuild - 2;
										}
												
										// Stores the id and marks the definition Changed. A
										// Young_Sprout is placed, which is the same object
										// CheckBuildings respawns for any growing crop other than
										// ids 39 and 40.
										WorldStats.StructureStat[WorldStats.SlotSelected] = howdy;
										BuildingDef[howdy].Changed = true;
										
										WorldStats.s_road.audio.Stop();
										WorldStats.s_road.audio.Play();
							
										BuiltBuildings[WorldStats.SlotSelected].MyClass = BuildingDef[howdy].MyClass;
										BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
										BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
										BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(Young_Sprout, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
									}
								}
								
								tempRect.x = tempRect.x + 50;
						
								if (tempRect.x >= 182 + Screen.width/2)
								{
									tempRect.x = -207 + Screen.width/2;
									tempRect.y = tempRect.y + 50;
								}
							}
							else
							{
								// A locked crop still takes a grid cell and shows a "? ? ?"
								// tooltip. Clicking it only sets the message explaining how the
								// seed is obtained; nothing else changes.
								GUI.DrawTexture(tempRect , WorldStats.Crops[BuildingDef[howdy].PlantID].XIcon, ScaleMode.StretchToFill, true, 0);
								
								if (GUI.Button(tempRect, new GUIContent(string.Empty, "? ? ?"),"Crop_Highlight"))
								{
									WorldStats.Error = "This crop must be cultivated at an Alchemist's Lab or Discovered in a Goodie Hut.";
									WorldStats.TimeError = 300;
								}
								
								tempRect.x = tempRect.x + 50;
						
								if (tempRect.x >= 182 + Screen.width/2)
								{
									tempRect.x = -207 + Screen.width/2;
									tempRect.y = tempRect.y + 50;
								}
							}
						}
						else
						{	
							// The Beehive (id 40) appears only once WorldMapClick.HasGoodie[4] is
							// set. While it is not, nothing is drawn and the grid does not
							// advance.
							if (WorldMapClick.HasGoodie[4])
							{
								GUI.DrawTexture(tempRect , BuildingDef[howdy].Icon, ScaleMode.StretchToFill, true, 0);
								if (GUI.Button(tempRect,new GUIContent(string.Empty, BuildingDef[howdy].ToolTip), "Crop_Highlight"))
								{
									WorldStats.Error = string.Empty;
									tempBool = true;
									// Main gives id 40 the PlantID 8, so this test passes for the
									// Beehive. The hive grows for its full TimeBuild of 1, and
									// technology 19 does not shorten it. It is shown as a
									// Hive_Sprout.
									if (BuildingDef[howdy].PlantID == 8)
									{
										if (tempBool == true)
										{
											WorldStats.s_road.audio.Stop();
											WorldStats.s_road.audio.Play();
											WorldStats.StructureProgress[WorldStats.SlotSelected] =  BuildingDef[howdy].TimeBuild;
											WorldStats.StructureStat[WorldStats.SlotSelected] = howdy;
											BuildingDef[howdy].Changed = true;
			
											BuiltBuildings[WorldStats.SlotSelected].MyClass = BuildingDef[howdy].MyClass;
											BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
											BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
											BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(Hive_Sprout, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
										}
									}
								}
								tempRect.x = tempRect.x + 50;
						
								if (tempRect.x >= 182 + Screen.width/2)
								{
									tempRect.x = -207 + Screen.width/2;
									tempRect.y = tempRect.y + 50;
								}
							}
						}
					}	
					
					howdy += 1;
				}
			}
			
			
			
		}
		
		// Panel for a slot still under construction or a crop still growing. Structures show
		// remaining hours with Continue and Demolish; crops show remaining days with Uproot, plus
		// Mature when cheats are on. The variant is chosen by WorldStats.ClassSelected, not by the
		// building's own MyClass.
		if (WorldStats.SlotSelected > 0 && WorldStats.StructureProgress[WorldStats.SlotSelected] > 0)
		{
			GUI.Box(new Rect(-255 + Screen.width/2, -210 + Screen.height, 510, 210), string.Empty);
			// A positive Suffix puts the tier title in front of the name. Suffix 2 on a Barracks,
			// for example, reads "Stoneborne Barracks".
			if (BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].Suffix > 0)
			{
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 350, 50), TitleBuilding[BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].Suffix] + " " + BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].Name);
			}
			else
			{
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 350, 50), BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].Name);
			}
			if (WorldStats.ClassSelected != 3)
			{
				// Remaining steps are multiplied by 10 to show hours, so 3 steps left reads "30
				// more hours".
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-150, 450, 90), "This structure is currently being constructed and requires " + (WorldStats.StructureProgress[WorldStats.SlotSelected]*10).ToString() +  " more hours of work to complete.", "Black Text");
				// Each loop pass spends 10 AP to complete one step, up to WorldStats.multi passes
				// per click. Example: with multi at 5 and 30 AP, three steps are finished and the
				// last two passes set the weary message instead.
				if (GUI.Button(new Rect(63 + Screen.width/2, Screen.height-60, 100, 40), new GUIContent("Continue", "Continue Building\n Spends 10 hours\n \n (Hold Shift to spend 50)")))
				{
					WorldStats.s_build.audio.Play();
					loo = 1;
					while (loo <= WorldStats.multi)
					{
				
						// Checked inside the loop, so passes after the final step do nothing and
						// spend no AP.
						if (WorldStats.StructureProgress[WorldStats.SlotSelected] > 0)
						{
							if (WorldStats.AP >= 10)
							{
								WorldStats.StructureProgress[WorldStats.SlotSelected] = WorldStats.StructureProgress[WorldStats.SlotSelected]-1;
								WorldStats.AP -= 10;
							
								// Completion. The scaffolding in MyObj is destroyed and replaced
								// by the definition's RefObj, and the slot is flagged in
								// BuildChanged. CheckBuildings then updates levels, housing and
								// research before CheckIncome rebuilds income with the new
								// building counted.
								if (WorldStats.StructureProgress[WorldStats.SlotSelected] == 0)
								{
									Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
									BuildChanged[WorldStats.SlotSelected] = true;
									// Uses the position and rotation stored at purchase, so the
									// finished building appears exactly where its scaffolding
									// stood.
									BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].RefObj, BuiltBuildings[WorldStats.SlotSelected].MyPos, BuiltBuildings[WorldStats.SlotSelected].MyRot);
									CheckBuildings();
									CheckIncome();
								}
							
							}
							else
							{
								// Set on every pass that lacks AP. A multi-step click with too
								// little AP therefore rewrites the same message several times.
								WorldStats.Error = "Your peasants are too weary, they must rest...";
								WorldStats.TimeError = 300;
							}
						}
							
						loo += 1;
					}
				}
				
				
				// Demolish only opens the confirmation dialog, and only when at least 20 AP are
				// available. The AP are taken when Do It is pressed.
				if (GUI.Button(new Rect(-122 + Screen.width/2, Screen.height-60, 100, 40), "Demolish"))
				{
					if (WorldStats.AP >= 20)
					{
						demolishing = true;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					else
					{
						WorldStats.Error = "Your peasants are too weary, they must rest...";
						WorldStats.TimeError = 300;
					}
				}
				// Drawn on every pass while the flag stays set, near the top centre of the screen,
				// independent of the bottom panel.
				if (demolishing == true)
				{
					GUI.Box(new Rect(-75 + Screen.width/2, 100, 150, 100), "Are you sure? This takes 20 Hours and you will recieve half this structures resource cost back...");
					// Wait... only closes the dialog; nothing has been charged or refunded at that
					// point.
					if (GUI.Button(new Rect(-75 + Screen.width/2, 180, 50, 20), "Wait..."))
					{
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					if (GUI.Button(new Rect(25 + Screen.width/2, 180, 50, 20), "Do It"))
					{
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
						
						// Do It returns the slot to empty (-1), clears any pending upgrade time,
						// and refunds half of each cost of the current definition. A Longhouse
						// still under construction returns 75 of its 150 Lumber.
						WorldStats.StructureProgress[WorldStats.SlotSelected] = -1;
						WorldStats.UpgradeTime[WorldStats.SlotSelected] = 0;
						WorldStats.RFood += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].F_Cost/2;
						WorldStats.RLumber += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].L_Cost/2;
						WorldStats.RStone += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].S_Cost/2;
						WorldStats.RMetal += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].I_Cost/2;
						WorldStats.RMagic += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].M_Cost/2;
						
						
						WorldStats.AP -= 20;
						WorldStats.StructureStat[WorldStats.SlotSelected] = 0;
	
						// ExtraObj exists only while upgrade scaffolding is up, so it is destroyed
						// only when set. MyObj is the scaffolding or building itself.
						if (BuiltBuildings[WorldStats.SlotSelected].ExtraObj != null)
						{
							Destroy(BuiltBuildings[WorldStats.SlotSelected].ExtraObj);
						}
						Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
						
						// Both recalculations run after StructureStat has been reset to 0, so the
						// removed building no longer counts toward levels or income.
						CheckBuildings();
						CheckIncome();
						demolishing = false;
					}
				}
			}
			else
			{
				// Crops count StructureProgress in days, not 10-hour steps, and this panel offers
				// no button that advances growth; only the Mature button ends it early.
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-150, 450, 90), "This crop grows steadily and will be fully matured in " + WorldStats.StructureProgress[WorldStats.SlotSelected].ToString() +  " Days.", "Black Text");
				
				
				// With cheats on, Mature finishes the crop at once: progress becomes 0, the sprout
				// is swapped for the definition's RefObj, and both recalculations run so the
				// crop's income counts immediately.
				if (WorldStats.Cheats == safe)
				{
					if (GUI.Button(new Rect(-232 + Screen.width/2, Screen.height-60, 100, 40), "Mature"))
					{
						WorldStats.StructureProgress[WorldStats.SlotSelected] = 0;
						Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
						BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].RefObj, BuiltBuildings[WorldStats.SlotSelected].MyPos, BuiltBuildings[WorldStats.SlotSelected].MyRot);
						CheckBuildings();
						CheckIncome();
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
			
				// Uproot needs only 10 AP. Like Demolish, it opens the confirmation dialog first
				// and charges on Do It.
				if (GUI.Button(new Rect(-122 + Screen.width/2, Screen.height-60, 100, 40), "Uproot"))
				{
					if (WorldStats.AP >= 10)
					{
						demolishing = true;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					else
					{
						WorldStats.Error = "Your peasants are too weary, they must rest...";
						WorldStats.TimeError = 300;
					}
				}
				if (demolishing == true)
				{
					GUI.Box(new Rect(-75 + Screen.width/2, 100, 150, 100), "Are you sure? Uprooting the crop yields no produce/seeds and takes 10 Hours.");
					if (GUI.Button(new Rect(-75 + Screen.width/2, 180, 50, 20), "Wait..."))
					{
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					if (GUI.Button(new Rect(25 + Screen.width/2, 180, 50, 20), "Do It"))
					{
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
						// Uprooting empties the slot without any refund, charges 10 AP and removes
						// the sprout. CheckIncome then drops anything the crop contributed.
						WorldStats.StructureStat[WorldStats.SlotSelected] = 0;
						WorldStats.StructureProgress[WorldStats.SlotSelected] = -1;
						WorldStats.AP -= 10;
					
						Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
						CheckBuildings();
						CheckIncome();
						demolishing = false;
					}
				}
			}
		}
		
		// Panel for a finished building or mature crop, StructureProgress 0. The id is cached in
		// tempInt1 because the upgrade countdown further down can replace StructureStat partway
		// through the pass.
		if (WorldStats.SlotSelected > 0 && WorldStats.StructureProgress[WorldStats.SlotSelected] == 0)
		{
			GUI.Box(new Rect(-255 + Screen.width/2, -210 + Screen.height, 510, 210), string.Empty);
			tempInt1 = WorldStats.StructureStat[WorldStats.SlotSelected];
			
			if (WorldStats.ClassSelected == 1)
			{
				// Same title rule as the construction panel: Suffix 1-4 prefixes "Timberhewn",
				// "Stoneborne", "Ironwrought" or "Arcane".
				if (BuildingDef[tempInt1].Suffix > 0)
				{
					GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 350, 50), TitleBuilding[BuildingDef[tempInt1].Suffix] + " " + BuildingDef[tempInt1].Name);
				}
				else
				{
					GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 350, 50), BuildingDef[tempInt1].Name);
				}
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-150, 450, 90), BuildingDef[tempInt1].Description, "Black Text");
				
				// In this panel the click sound plays even when AP is short, and the weary message
				// is set instead of opening the dialog.
				if (GUI.Button(new Rect(122 + Screen.width/2, Screen.height-60, 100, 40), "Demolish"))
				{
					if (WorldStats.AP >= 20)
					{
						demolishing = true;
					}
					else
					{
						WorldStats.Error = "Your peasants are too weary, they must rest...";
						WorldStats.TimeError = 300;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (demolishing == true)
				{
					GUI.Box(new Rect(-75 + Screen.width/2, 100, 150, 100), "Are you sure? This takes 20 Hours and you will recieve half this structures resource cost back...");
					if (GUI.Button(new Rect(-75 + Screen.width/2, 180, 50, 20), "Wait..."))
					{
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					if (GUI.Button(new Rect(25 + Screen.width/2, 180, 50, 20), "Do It"))
					{
						
						// A finished building refunds half the cost of its current definition
						// only. A tier-2 Longhouse (200 Stone) returns 100 Stone and nothing for
						// the tier-1 Lumber spent earlier.
						WorldStats.StructureProgress[WorldStats.SlotSelected] = -1;
						WorldStats.UpgradeTime[WorldStats.SlotSelected] = 0;
						WorldStats.RFood += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].F_Cost/2;
						WorldStats.RLumber += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].L_Cost/2;
						WorldStats.RStone += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].S_Cost/2;
						WorldStats.RMetal += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].I_Cost/2;
						WorldStats.RMagic += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].M_Cost/2;
						
						
						WorldStats.AP -= 20;
						// Resetting the id to 0 makes CheckBuildings, CheckIncome and
						// CountBuildings treat the slot as empty from now on.
						WorldStats.StructureStat[WorldStats.SlotSelected] = 0;
						
						if (BuiltBuildings[WorldStats.SlotSelected].ExtraObj != null)
						{
							Destroy(BuiltBuildings[WorldStats.SlotSelected].ExtraObj);
						}
						Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
						
						CheckBuildings();
						CheckIncome();
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
				
				// A positive SpecialCode gives the building a button that sets
				// WorldStats.SpecialState. Main assigns 1 (Trade) to the Uspakr line, 2 (Research)
				// to the Library and 3 (Agriculture) to the Alchemist's Lab. States 1 and 3 are
				// drawn further down in this same method.
				if (BuildingDef[tempInt1].SpecialCode > 0)
				{
					if (GUI.Button(new Rect(-232 + Screen.width/2, Screen.height-60, 100, 40), BuildingDef[tempInt1].SpecialText))
					{
						WorldStats.SpecialState = BuildingDef[tempInt1].SpecialCode;
						DisplaySlot = WorldStats.SlotSelected;	
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
			}
			
			// Guard Tower panel. Its flow matches the class-1 panel, but the title label is
			// narrower and the Demolish button sits on the left half of the panel.
			if (WorldStats.ClassSelected == 2)
			{
				if (BuildingDef[tempInt1].Suffix > 0)
				{
					GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 275, 40), TitleBuilding[BuildingDef[tempInt1].Suffix] + " " + BuildingDef[tempInt1].Name);
				}
				else
				{
					GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 275, 40), BuildingDef[tempInt1].Name);
				}
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-150, 450, 90), BuildingDef[tempInt1].Description, "Black Text");
				
				if (GUI.Button(new Rect(-122 + Screen.width/2, Screen.height-60, 100, 40), "Demolish"))
				{
					if (WorldStats.AP >= 20)
					{
						demolishing = true;
					}
					else
					{
						WorldStats.Error = "Your peasants are too weary, they must rest...";
						WorldStats.TimeError = 300;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (demolishing == true)
				{
					GUI.Box(new Rect(-75 + Screen.width/2, 100, 150, 100), "Are you sure? This takes 20 Hours and you will recieve half this structures resource cost back...");
					if (GUI.Button(new Rect(-75 + Screen.width/2, 180, 50, 20), "Wait..."))
					{
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					if (GUI.Button(new Rect(25 + Screen.width/2, 180, 50, 20), "Do It"))
					{
						WorldStats.StructureProgress[WorldStats.SlotSelected] = -1;
						WorldStats.UpgradeTime[WorldStats.SlotSelected] = 0;
						WorldStats.RFood += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].F_Cost/2;
						WorldStats.RLumber += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].L_Cost/2;
						WorldStats.RStone += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].S_Cost/2;
						WorldStats.RMetal += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].I_Cost/2;
						WorldStats.RMagic += BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].M_Cost/2;
						
						
						WorldStats.AP -= 20;
						WorldStats.StructureStat[WorldStats.SlotSelected] = 0;
						
						if (BuiltBuildings[WorldStats.SlotSelected].ExtraObj != null)
						{
							Destroy(BuiltBuildings[WorldStats.SlotSelected].ExtraObj);
						}
						Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
						
						CheckBuildings();
						CheckIncome();
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
				
				if (BuildingDef[tempInt1].SpecialCode > 0)
				{
					if (GUI.Button(new Rect(-232 + Screen.width/2, Screen.height-60, 100, 40), BuildingDef[tempInt1].SpecialText))
					{
						WorldStats.SpecialState = BuildingDef[tempInt1].SpecialCode;
						DisplaySlot = WorldStats.SlotSelected;	
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
			}

			// Upgrade controls for structures. The button shown depends on the current
			// definition's tier, and it appears only while no upgrade is running (UpgradeTime at
			// or below 0) and the definition has an Upgrade_ID. myTier 4 matches none of the three
			// blocks, so finished tier-4 buildings show no upgrade control.
			if (WorldStats.ClassSelected != 3)
			{
			
				// Upgrading from tier 1 to 2 needs a Stoneborne keep (KeepLevel 2 or more). The
				// price charged is the target definition's costs, not those of the current
				// definition.
				if (BuildingDef[tempInt1].myTier == 1)
				{
					if (WorldStats.UpgradeTime[WorldStats.SlotSelected] <= 0)
					{
						GUI.DrawTexture(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50), Upgrade_Stone, ScaleMode.StretchToFill, true, 0);
						if (BuildingDef[tempInt1].Upgrade_ID > 0)
						{
							// The tooltip lists only the costs above zero. For a Longhouse going
							// to id 20 it reads "Cost:" followed by "200 Stone".
							tempString = "Cost:\n";
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost + " Food\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost + " Lumber\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost + " Stone\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost + " Iron\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost + " Crystal\n";
							}
						
							// The dark-blue button is transparent over the Upgrade_Stone icon, and
							// its tooltip is the cost list built above.
							if (GUI.Button(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50),  new GUIContent(string.Empty, tempString),"DarkBlue_Highlight"))
							{
								WorldStats.Error = string.Empty;
								tempBool = true;
								
								// The keep check and every resource check are independent, so a
								// missing keep and short resources are reported together in one
								// message.
								if (WorldStats.KeepLevel < 2)
								{
									tempBool = false;
									WorldStats.Error += "Requires Stoneborne Keep ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RFood < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost.ToString() + " Food ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RLumber < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost.ToString() + " Lumber ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RStone < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost.ToString() + " Stone ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RMetal < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost.ToString() + " Iron ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RMagic < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost.ToString() + " Crystal ";
									WorldStats.TimeError = 300;
								}
								
								if (tempBool == true)
								{
									// Upgrade time is stored in hours, ten for each TimeBuild
									// unit, so the tier-2 Longhouse (TimeBuild 10) needs 100
									// hours. Every countdown step removes exactly 10, so the value
									// lands on 0. The new scaffolding goes into ExtraObj and
									// leaves the existing building visible beneath it.
									WorldStats.UpgradeTime[WorldStats.SlotSelected] = BuildingDef[BuildingDef[tempInt1].Upgrade_ID].TimeBuild * 10;
									

									BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
									BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
									BuiltBuildings[WorldStats.SlotSelected].ExtraObj = (GameObject)Instantiate(Scaffolding, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
									
									// Each cost is deducted only when positive, which gives the
									// same totals as deducting all five. The click sound below
									// plays whether the upgrade started or not.
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost > 0)
									{
										WorldStats.RFood = WorldStats.RFood - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost > 0)
									{
										WorldStats.RLumber = WorldStats.RLumber - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost > 0)
									{
										WorldStats.RStone = WorldStats.RStone - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost > 0)
									{
										WorldStats.RMetal = WorldStats.RMetal - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost > 0)
									{
										WorldStats.RMagic = WorldStats.RMagic - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost;
									}
								}
								WorldStats.s_click.audio.Stop();
								WorldStats.s_click.audio.Play();
							}
						}
					}
				}
			
				// Upgrading from tier 2 to 3 follows the same steps but needs an Ironwrought keep
				// (KeepLevel 3 or more) and shows the Upgrade_Iron icon.
				if (BuildingDef[tempInt1].myTier == 2)
				{
					if (WorldStats.UpgradeTime[WorldStats.SlotSelected] <= 0)
					{
						GUI.DrawTexture(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50), Upgrade_Iron, ScaleMode.StretchToFill, true, 0);
						if (BuildingDef[tempInt1].Upgrade_ID > 0)
						{
							tempString = "Cost:\n";
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost + " Food\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost + " Lumber\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost + " Stone\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost + " Iron\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost + " Crystal\n";
							}
						
							if (GUI.Button(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50),  new GUIContent(string.Empty, tempString),"DarkBlue_Highlight"))
							{
								WorldStats.Error = string.Empty;
								tempBool = true;
								
								if (WorldStats.KeepLevel < 3)
								{
									tempBool = false;
									WorldStats.Error += "Requires Ironwrought Keep ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RFood < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost.ToString() + " Food ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RLumber < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost.ToString() + " Lumber ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RStone < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost.ToString() + " Stone ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RMetal < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost.ToString() + " Iron ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RMagic < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost.ToString() + " Crystal ";
									WorldStats.TimeError = 300;
								}
								
								if (tempBool == true)
								{
									WorldStats.UpgradeTime[WorldStats.SlotSelected] = BuildingDef[BuildingDef[tempInt1].Upgrade_ID].TimeBuild * 10;
									

									BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
									BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
									BuiltBuildings[WorldStats.SlotSelected].ExtraObj = (GameObject)Instantiate(Scaffolding, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
									
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost > 0)
									{
										WorldStats.RFood = WorldStats.RFood - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost > 0)
									{
										WorldStats.RLumber = WorldStats.RLumber - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost > 0)
									{
										WorldStats.RStone = WorldStats.RStone - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost > 0)
									{
										WorldStats.RMetal = WorldStats.RMetal - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost > 0)
									{
										WorldStats.RMagic = WorldStats.RMagic - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost;
									}
								}
								WorldStats.s_click.audio.Stop();
								WorldStats.s_click.audio.Play();
							}
						}
					}
				}
			
				// Upgrading from tier 3 to 4 follows the same steps but needs the Arcane keep
				// (KeepLevel 4) and shows the Upgrade_Arcane icon.
				if (BuildingDef[tempInt1].myTier == 3)
				{
					if (WorldStats.UpgradeTime[WorldStats.SlotSelected] <= 0)
					{
						GUI.DrawTexture(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50), Upgrade_Arcane, ScaleMode.StretchToFill, true, 0);
						if (BuildingDef[tempInt1].Upgrade_ID > 0)
						{
							tempString = "Cost:\n";
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost + " Food\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost + " Lumber\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost + " Stone\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost + " Iron\n";
							}
							if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost > 0)
							{
								tempString = tempString + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost + " Crystal\n";
							}
						
							if (GUI.Button(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50),  new GUIContent(string.Empty, tempString),"DarkBlue_Highlight"))
							{
								WorldStats.Error = string.Empty;
								tempBool = true;
								
								if (WorldStats.KeepLevel < 4)
								{
									tempBool = false;
									WorldStats.Error += "Requires Arcane Keep ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RFood < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost.ToString() + " Food ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RLumber < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost.ToString() + " Lumber ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RStone < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost.ToString() + " Stone ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RMetal < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost.ToString() + " Iron ";
									WorldStats.TimeError = 300;
								}
								
								if (WorldStats.RMagic < BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost)
								{
									tempBool = false;
									WorldStats.Error += "Requires " + BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost.ToString() + " Crystal ";
									WorldStats.TimeError = 300;
								}
								
								if (tempBool == true)
								{
									WorldStats.UpgradeTime[WorldStats.SlotSelected] = BuildingDef[BuildingDef[tempInt1].Upgrade_ID].TimeBuild * 10;
									

									BuiltBuildings[WorldStats.SlotSelected].MyPos = WorldStats.SlotObject.transform.position; 
									BuiltBuildings[WorldStats.SlotSelected].MyRot = WorldStats.SlotObject.transform.rotation;
									BuiltBuildings[WorldStats.SlotSelected].ExtraObj = (GameObject)Instantiate(Scaffolding, WorldStats.SlotObject.transform.position, WorldStats.SlotObject.transform.rotation);
									
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost > 0)
									{
										WorldStats.RFood = WorldStats.RFood - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].F_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost > 0)
									{
										WorldStats.RLumber = WorldStats.RLumber - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].L_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost > 0)
									{
										WorldStats.RStone = WorldStats.RStone - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].S_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost > 0)
									{
										WorldStats.RMetal = WorldStats.RMetal - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].I_Cost;
									}
									if (BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost > 0)
									{
										WorldStats.RMagic = WorldStats.RMagic - BuildingDef[BuildingDef[tempInt1].Upgrade_ID].M_Cost;
									}
								}
								WorldStats.s_click.audio.Stop();
								WorldStats.s_click.audio.Play();
							}
						}
					}
				}
				
				
				
				// Running upgrade. The button shows the remaining hours, and each loop pass spends
				// 10 AP to remove 10 hours, up to multi passes per click. With 100 hours left and
				// multi at 5, one click with enough AP brings it to 50.
				if (WorldStats.UpgradeTime[WorldStats.SlotSelected] > 0)
				{
					GUI.DrawTexture(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50), Upgrade_Stone, ScaleMode.StretchToFill, true, 0);
					if (GUI.Button(new Rect(-12 + Screen.width/2, Screen.height-70  , 50, 50), WorldStats.UpgradeTime[WorldStats.SlotSelected].ToString() + " Hours Remain","DarkBlue_Highlight"))
					{
						WorldStats.s_build.audio.Play();
						loo = 1;
						while (loo <= WorldStats.multi)
						{
				
							// Unlike Continue, running short of AP here sets no message; the pass
							// simply does nothing.
							if (WorldStats.AP >= 10 && WorldStats.UpgradeTime[WorldStats.SlotSelected] > 0)
							{
								WorldStats.UpgradeTime[WorldStats.SlotSelected] = WorldStats.UpgradeTime[WorldStats.SlotSelected] - 10;
								WorldStats.AP -= 10;
							
								// The test for exactly 0 works because the time starts as a
								// multiple of 10 and only ever drops by 10.
								if (WorldStats.UpgradeTime[WorldStats.SlotSelected] == 0)
								{
									// Both the scaffolding and the old building are removed. The
									// slot's id becomes the cached definition's Upgrade_ID, and
									// the new RefObj is placed at the stored position.
									// CheckBuildings then raises levels, housing and research to
									// the new tier.
									Destroy(BuiltBuildings[WorldStats.SlotSelected].ExtraObj);
									Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
									WorldStats.StructureStat[WorldStats.SlotSelected] = BuildingDef[tempInt1].Upgrade_ID;
									BuiltBuildings[WorldStats.SlotSelected].MyObj = (GameObject)Instantiate(BuildingDef[WorldStats.StructureStat[WorldStats.SlotSelected]].RefObj, BuiltBuildings[WorldStats.SlotSelected].MyPos, BuiltBuildings[WorldStats.SlotSelected].MyRot);
									CheckBuildings();
								}
							
							}
				
							loo += 1;
						}
					}
				}
			}
			// Mature crop panel. Uproot costs 10 AP and refunds nothing, as it does for growing
			// crops. Main sets no SpecialCode on any crop definition.
			if (WorldStats.ClassSelected == 3)
			{
				if (BuildingDef[tempInt1].Suffix > 0)
				{
					GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 275, 40), TitleBuilding[BuildingDef[tempInt1].Suffix] + " " + BuildingDef[tempInt1].Name);
				}
				else
				{
					GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-190, 275, 40), BuildingDef[tempInt1].Name);
				}
				GUI.Label(new Rect(-232 + Screen.width/2, Screen.height-150, 450, 90), BuildingDef[tempInt1].Description, "Black Text");
				if (GUI.Button(new Rect(-232 + Screen.width/2, Screen.height-60, 100, 40), "Uproot"))
				{
					if (WorldStats.AP >= 10)
					{
						demolishing = true;
					}
					else
					{
						WorldStats.Error = "Your peasants are too weary, they must rest...";
						WorldStats.TimeError = 300;
					}
					WorldStats.s_click.audio.Stop();
					WorldStats.s_click.audio.Play();
				}
				if (demolishing == true)
				{
					GUI.Box(new Rect(-75 + Screen.width/2, 100, 150, 100), "Are you sure? Uprooting the crop yields no produce/seeds and takes 10 Hours.");
					if (GUI.Button(new Rect(-75 + Screen.width/2, 180, 50, 20), "Wait..."))
					{
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					if (GUI.Button(new Rect(25 + Screen.width/2, 180, 50, 20), "Do It"))
					{
						// Same effect as uprooting a growing crop: the slot becomes empty, 10 AP
						// are spent and the plant object is removed before both recalculations.
						WorldStats.StructureStat[WorldStats.SlotSelected] = 0;
						WorldStats.StructureProgress[WorldStats.SlotSelected] = -1;
						WorldStats.AP -= 10;
					
						Destroy(BuiltBuildings[WorldStats.SlotSelected].MyObj);
						CheckBuildings();
						CheckIncome();
						demolishing = false;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
				if (BuildingDef[tempInt1].SpecialCode > 0)
				{
					if (GUI.Button(new Rect(-232 + Screen.width/2, Screen.height-60, 100, 40), BuildingDef[tempInt1].SpecialText))
					{
						WorldStats.SpecialState = BuildingDef[tempInt1].SpecialCode;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
			}
		}
		
		
		////////// EnclaveView Windows ///////////////
		
		if (WorldStats.SpecialState == 1)
		{
			// The trade window takes over the screen. Clearing SlotSelected hides the slot panels
			// on later passes until the player picks another slot.
			WorldStats.SlotSelected = 0;
			
			tempRect.x = -170 + Screen.width/2;
			tempRect.y = -160 + Screen.height/2;
			tempRect.width = 80;
			tempRect.height = 40;
			
			GUI.Box(new Rect(-200 + Screen.width/2, -200 + Screen.height/2, 400, 400), string.Empty);

			// CampLevel, set to 1-4 by CheckBuildings, gives 4, 8, 12 or 16 offer slots starting
			// at index 1. TradeResource picks what an offer pays (1 Lumber, 2 Stone, 3 Iron, 4
			// Crystal; any other value, such as 0 for a used offer, is not shown), and TradeGoods
			// gives the amount. The grid holds four offers per row.
			for (loo=1;loo<=WorldStats.CampLevel * 4;loo++)
			{
				// The four branches differ only in the resource paid. The grid advances only for
				// offers still open, so used offers leave no gaps.
				if (WorldStats.TradeResource[loo] == 1)
				{
					if (GUI.Button(tempRect, new GUIContent( WorldStats.TradeGoods[loo].ToString() + " Lumber", "Trade 100 Food\n to the Uspakr clans\n to get " + WorldStats.TradeGoods[loo].ToString() + " Lumber in return.")))
					{
						// A trade needs more than 100 Food, so exactly 100 is refused silently. On
						// success 100 Food is spent, and the offer is set to 0, which removes it
						// and keeps the later branches of this pass from matching it.
						if (WorldStats.RFood > 100)
						{
							WorldStats.RFood -= 100;
							WorldStats.RLumber += WorldStats.TradeGoods[loo];
							WorldStats.TradeResource[loo] = 0;
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					tempRect.x = tempRect.x + 85;
					if (tempRect.x >= 150 + Screen.width/2)
					{
						tempRect.x = -170 + Screen.width/2;
						tempRect.y = tempRect.y + 50;
					}
				}
				if (WorldStats.TradeResource[loo] == 2)
				{
					if (GUI.Button(tempRect, new GUIContent( WorldStats.TradeGoods[loo].ToString() + " Stone", "Trade 100 Food\n to the Uspakr clans\n to get " + WorldStats.TradeGoods[loo].ToString() + " Stone in return.")))
					{
						if (WorldStats.RFood > 100)
						{
							WorldStats.RFood -= 100;
							WorldStats.RStone += WorldStats.TradeGoods[loo];
							WorldStats.TradeResource[loo] = 0;
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					tempRect.x = tempRect.x + 85;
					if (tempRect.x >= 150 + Screen.width/2)
					{
						tempRect.x = -170 + Screen.width/2;
						tempRect.y = tempRect.y + 50;
					}
				}
				if (WorldStats.TradeResource[loo] == 3)
				{
					if (GUI.Button(tempRect, new GUIContent( WorldStats.TradeGoods[loo].ToString() + " Iron", "Trade 100 Food\n to the Uspakr clans\n to get " + WorldStats.TradeGoods[loo].ToString() + " Iron in return.")))
					{
						if (WorldStats.RFood > 100)
						{
							WorldStats.RFood -= 100;
							WorldStats.RMetal += WorldStats.TradeGoods[loo];
							WorldStats.TradeResource[loo] = 0;
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					tempRect.x = tempRect.x + 85;
					if (tempRect.x >= 150 + Screen.width/2)
					{
						tempRect.x = -170 + Screen.width/2;
						tempRect.y = tempRect.y + 50;
					}
				}
				if (WorldStats.TradeResource[loo] == 4)
				{
					if (GUI.Button(tempRect, new GUIContent( WorldStats.TradeGoods[loo].ToString() + " Crystal", "Trade 100 Food\n to the Uspakr clans\n to get " + WorldStats.TradeGoods[loo].ToString() + " Crystal in return.")))
					{
						if (WorldStats.RFood > 100)
						{
							WorldStats.RFood -= 100;
							WorldStats.RMagic += WorldStats.TradeGoods[loo];
							WorldStats.TradeResource[loo] = 0;
						}
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
					tempRect.x = tempRect.x + 85;
					if (tempRect.x >= 150 + Screen.width/2)
					{
						tempRect.x = -170 + Screen.width/2;
						tempRect.y = tempRect.y + 50;
					}
				}
			}
			// The close button clears SpecialState, which stops this window from being drawn on
			// the next pass.
			if (GUI.Button(new Rect(160 + Screen.width/2, -200 + Screen.height/2, 40, 40), string.Empty,"TClose"))
			{
				WorldStats.SpecialState = 0;
				DisplaySlot = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
		
		}
		
		
		// Agriculture window for the Alchemist's Lab. Unlike the other windows it keeps
		// SlotSelected, because Foraging, ExtractProgress and AlchemyReagent are stored per slot.
		if (WorldStats.SpecialState == 3)
		{
			GUI.DrawTexture(new Rect(Screen.width/2 - 300, Screen.height/2 - 250, 600, 400), WorldStats.CropPanel);
			if (GUI.Button(new Rect(260 + Screen.width/2, -250 + Screen.height/2, 40, 40), string.Empty,"TClose"))
			{
				WorldStats.SpecialState = 0;
				DisplaySlot = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			// When the lab is idle, the window lists seeds that can be cultivated: crops with an
			// icon, a positive myForage, a tier no higher than AlchemyLevel and no known seed.
			// They are laid out eight per row, since x wraps once it passes 175.
			if (WorldStats.Foraging[WorldStats.SlotSelected] == 0 && WorldStats.ExtractProgress[WorldStats.SlotSelected] == 0)
			{
				GUI.Label(new Rect(-150 + Screen.width/2, -240 + Screen.height/2, 300, 40), "Cultivate New Seeds...");
				
				barXpos = -190 + Screen.width/2;
				barYpos = -190 + Screen.height/2;
				
				for (d=0;d<WorldStats.Crops.Length;d++)
				{
					if (WorldStats.Crops[d].Icon != null && WorldStats.Crops[d].myForage > 0 && WorldStats.AlchemyLevel >= WorldStats.Crops[d].tier && WorldStats.Seeds[d] == false)
					{
						GUI.DrawTexture(new Rect(barXpos, barYpos, 50, 50), WorldStats.Crops[d].Icon, ScaleMode.StretchToFill, true, 1.0f);
						if (GUI.Button(new Rect(barXpos, barYpos, 50, 50), new GUIContent(string.Empty, WorldStats.Crops[d].myName + " Seed:\n " + WorldStats.Crops[d].TT),"Crop_Highlight"))
						{
							// Foraging holds the days left. Setting it above 0 switches this
							// window to the countdown view on the next pass, and AlchemyReagent
							// records which crop the countdown refers to.
							WorldStats.Foraging[WorldStats.SlotSelected] = WorldStats.Crops[d].myForage;
							WorldStats.AlchemyReagent[WorldStats.SlotSelected] = d;
							WorldStats.s_click.audio.Stop();
							WorldStats.s_click.audio.Play();
						}
						barXpos += 50;
						if (barXpos > 175 + Screen.width/2)
						{
							barXpos = -190 + Screen.width/2;
							barYpos += 50;
						}
					}
				}
			}
			else
			{	
				// While the lab is busy, the window shows the cultivation countdown, the
				// extraction countdown, or both, named after the crop stored in AlchemyReagent.
				if (WorldStats.Foraging[WorldStats.SlotSelected] > 0)
				{
					GUI.Label(new Rect(-279 + Screen.width/2, 14 + Screen.height/2, 270, 125), "The Alchemists are currently cultivating " + WorldStats.Crops[WorldStats.AlchemyReagent[WorldStats.SlotSelected]].myName + " seeds, they should have enough prepared in " + WorldStats.Foraging[WorldStats.SlotSelected].ToString() + " more days...","Small_White");
				}
				if (WorldStats.ExtractProgress[WorldStats.SlotSelected] > 0)
				{
					GUI.Label(new Rect(-200 + Screen.width/2, -200 + Screen.height/2, 400, 400), "The Alchemists are extracting seeds from harvested " + WorldStats.Crops[WorldStats.AlchemyReagent[WorldStats.SlotSelected]].myName + "s, the task should be complete in " + WorldStats.ExtractProgress[WorldStats.SlotSelected].ToString() + " more days...","Black Text");
				}
				// With cheats on, Rush makes the seed known at once and clears both countdowns,
				// which returns the window to the idle list.
				if (WorldStats.Cheats == safe)
				{
					if (GUI.Button(new Rect(-195 + Screen.width/2, 115 + Screen.height/2, 100, 40), "Rush..."))
					{
						WorldStats.Seeds[WorldStats.AlchemyReagent[WorldStats.SlotSelected]] = true;
						WorldStats.Foraging[WorldStats.SlotSelected] = 0;
						WorldStats.ExtractProgress[WorldStats.SlotSelected] = 0;
						WorldStats.s_click.audio.Stop();
						WorldStats.s_click.audio.Play();
					}
				}
			}
		}
		// Crop catalog. It clears SlotSelected like the trade window and shows every crop as known
		// or locked, nine per row. It loops over PlantStores.Length while indexing Seeds and
		// Crops, so those arrays must be at least that long.
		if (WorldStats.SpecialState == 4)
		{
			WorldStats.SlotSelected = 0;
			tempRect.x = -232 + Screen.width/2;
			tempRect.y = -155 + Screen.height/2;
			tempRect.width = 50;
			tempRect.height = 50;
			
			
			GUI.DrawTexture(new Rect(Screen.width/2 - 300, Screen.height/2 - 200, 600, 400), WorldStats.CropPanel);
			if (GUI.Button(new Rect(260 + Screen.width/2, -200 + Screen.height/2, 40, 40), string.Empty,"TClose"))
			{
				WorldStats.SpecialState = 0;
				DisplaySlot = 0;
				WorldStats.s_click.audio.Stop();
				WorldStats.s_click.audio.Play();
			}
			GUI.Label(new Rect(-100 + Screen.width/2, -190 + Screen.height/2, 200, 40), "Cultivated Crops");
			
			for (d=0;d<WorldStats.PlantStores.Length;d++)
			{
				// Known seeds show the crop's Icon and locked seeds show its XIcon. A crop missing
				// the relevant image takes no grid cell.
				if (WorldStats.Seeds[d] == true)
				{
					if (WorldStats.Crops[d].Icon != null)
					{
						GUI.DrawTexture(tempRect, WorldStats.Crops[d].Icon, ScaleMode.StretchToFill, true, 1.0f);
						// A label with empty text only carries the tooltip over the icon; the
						// catalog has no clickable entries.
						GUI.Label(tempRect,new GUIContent(string.Empty, "This crop has been cultivated and may be planted in the Enclave."),"Crop_Highlight");
						tempRect.x = tempRect.x + 50;
						
						if (tempRect.x >= 200 + Screen.width/2)
						{
							tempRect.x = -232 + Screen.width/2;
							tempRect.y = tempRect.y + 50;
						}
					}
				}
				else
				{	
					if (WorldStats.Crops[d].XIcon != null)
					{
						GUI.DrawTexture(tempRect, WorldStats.Crops[d].XIcon, ScaleMode.StretchToFill, true, 1.0f);
						GUI.Label(tempRect,new GUIContent(string.Empty, "This crop must be Cultivated at an Alchemist's Lab before you can plant it."),"Crop_Highlight");
						tempRect.x = tempRect.x + 50;
						
						if (tempRect.x >= 200 + Screen.width/2)
						{
							tempRect.x = -232 + Screen.width/2;
							tempRect.y = tempRect.y + 50;
						}
					}
				}
			}
		}
		
		
		
		
		
		
		// Converts the mouse position to GUI coordinates: Input measures y up from the bottom and
		// GUI measures it down from the top. The 125 by 125 tooltip is placed up and to the left
		// of the pointer, clamped at 0. A pointer at x 100, 50 px below the top gives X 0 and Y 0,
		// since both offsets go negative.
		if (Input.mousePosition.x - 125 > 0)
		{
			tooltipX = Input.mousePosition.x - 125;
		}
		else
		{
			tooltipX = 0;
		}
		
		if (Screen.height - Input.mousePosition.y - 125 > 0)
		{
			tooltipY = Screen.height - Input.mousePosition.y - 125;
		}
		else
		{
			tooltipY = 0;
		}
		
		// GUI.tooltip holds the tooltip of whichever control drawn earlier in this pass is under
		// the mouse. When it is empty nothing is drawn.
		if (GUI.tooltip != string.Empty)
		{
			GUI.Label(new Rect(tooltipX, tooltipY, 125, 125), GUI.tooltip, "BlackTooltip");
		}
	}
	
	/// <summary>
	/// Rebuilds every derived value from the slot arrays instead of adjusting it, so it is correct
	/// after any change. Levels are reset to 0, and housing and research start from the keep level.
	/// Each slot from 1 then gets missing scene objects respawned and, once finished, adds its
	/// bonus. The method ends with WorldStats.calculateResearch, Channeling and ManageMana.
	/// </summary>
	public static	void CheckBuildings()
	{
		WorldStats.MaxHousing = 0;
		WorldStats.BarracksLevel = 0;
		WorldStats.ShrineLevel = 0;
		WorldStats.CampLevel = 0;
		WorldStats.RangeLevel = 0;
		WorldStats.ForgeLevel = 0;
		WorldStats.LibraryLevel = 0;
		WorldStats.AlchemyLevel = 0;
		WorldStats.SiegeLevel = 0;
		WorldStats.SorcererLevel = 0;
		WorldStats.ResearchRate = 0;
		// ResearchRate is the sum of 10 for Arcane_Enlightened, 2, 4, 6 or 8 for keep levels 1-4,
		// and 3, 5, 8 or 12 for each finished Library of tiers 1-4. Example: keep 2 with one
		// tier-2 Library gives 4 + 5 = 9.
		if (WorldMapClick.Arcane_Enlightened == true)
		{
			WorldStats.ResearchRate += 10;
		}
		// Counts finished class-1 structures. Guard Towers (class 2) and crops (class 3) are left
		// out.
		WorldStats.BuildingCount = 0;
		
		// The home tile's defense is rebuilt from zero using the Guard Towers found below.
		WorldMapClick.TileDefense[WorldMapClick.theglenspot] = 0;
		
		//--------------------------------- Keep Levels
		if (WorldStats.KeepLevel == 1)
		{
			// Base housing is 20, 30, 40 or 50 for KeepLevel 1-4. Any other KeepLevel leaves it at
			// 0 before Longhouses are added.
			WorldStats.MaxHousing = 20;
			WorldStats.ResearchRate += 2;
		}
		if (WorldStats.KeepLevel == 2)
		{
			WorldStats.MaxHousing = 30;
			WorldStats.ResearchRate += 4;
		}
		if (WorldStats.KeepLevel == 3)
		{
			WorldStats.MaxHousing = 40;
			WorldStats.ResearchRate += 6;
		}
		if (WorldStats.KeepLevel == 4)
		{
			WorldStats.MaxHousing = 50;	
			WorldStats.ResearchRate += 8;
		}
		
		// ------------------------------ Building Visuals & Bonus Checks
		
		int a;
		a=1;
		// Slot 0 is skipped, matching the allocation in Main, and empty slots (StructureStat 0)
		// contribute nothing.
		while (a < BuiltBuildings.Length)
		{
		
		if (WorldStats.StructureStat[a] != 0)
		{
			// Scene objects are respawned only while the town or a cinematic is showing. A missing
			// MyObj is rebuilt from the slot's state: the finished RefObj, scaffolding for an
			// unfinished structure, a Sapling for a growing id 39, a Hive_Sprout for id 40, or a
			// Young_Sprout for any other crop.
			if (WorldStats.intown == true || WorldStats.CinematicPlaying == true)
			{
		if (BuiltBuildings[a].MyObj == null)
		{
			if (WorldStats.StructureProgress[a] == 0)
			{
				BuiltBuildings[a].MyObj = (GameObject)Instantiate(BuildingDef[WorldStats.StructureStat[a]].RefObj, BuiltBuildings[a].MyPos, BuiltBuildings[a].MyRot);
			}
			if (WorldStats.StructureProgress[a] > 0 && BuiltBuildings[a].MyClass != 3)
			{
				BuiltBuildings[a].MyObj = (GameObject)Instantiate(Scaffolding, BuiltBuildings[a].MyPos, BuiltBuildings[a].MyRot);
			}
			if (WorldStats.StructureProgress[a] > 0 && BuiltBuildings[a].MyClass == 3)
			{
				if (WorldStats.StructureStat[a] != 39 && WorldStats.StructureStat[a] != 40) 
				{
					BuiltBuildings[a].MyObj = (GameObject)Instantiate(Young_Sprout, BuiltBuildings[a].MyPos, BuiltBuildings[a].MyRot);
				}
				if (WorldStats.StructureStat[a] == 39) 
				{
					BuiltBuildings[a].MyObj = (GameObject)Instantiate(Sapling, BuiltBuildings[a].MyPos, BuiltBuildings[a].MyRot);
				}
				if (WorldStats.StructureStat[a] == 40) 
				{
					BuiltBuildings[a].MyObj = (GameObject)Instantiate(Hive_Sprout, BuiltBuildings[a].MyPos, BuiltBuildings[a].MyRot);
				}
			}
		}
			}
		if (WorldStats.StructureProgress[a] == 0 && BuiltBuildings[a].MyClass == 1)
		{
			WorldStats.BuildingCount += 1;
		}
		// A running upgrade whose scaffolding is missing gets a new one in ExtraObj, under the
		// same town-or-cinematic condition.
		if ((WorldStats.intown == true || WorldStats.CinematicPlaying == true) && BuiltBuildings[a].ExtraObj == null && WorldStats.UpgradeTime[a] > 0 && BuiltBuildings[a].MyClass != 3)
		{
			BuiltBuildings[a].ExtraObj = (GameObject)Instantiate(Scaffolding, BuiltBuildings[a].MyPos, BuiltBuildings[a].MyRot);
		}
		
		// Bonuses come only from finished slots. A building level takes the highest tier found, so
		// Barracks of tier 1 and tier 3 give BarracksLevel 3. Housing, research and defense
		// instead add up for each building.
		if (WorldStats.StructureProgress[a] == 0)
		{	
			if (WorldStats.StructureStat[a] == 1)
			{
				// Longhouse housing by tier is +5 (id 1), +12 (id 20), +20 (id 42) and +30 (id
				// 61). Example: keep 2 with two tier-1 Longhouses and one tier-2 gives 30 + 5 + 5
				// + 12 = 52.
				WorldStats.MaxHousing = WorldStats.MaxHousing + 5;
			}
			if (WorldStats.StructureStat[a] == 2)
			{
				if (WorldStats.BarracksLevel < 1)
				{
					WorldStats.BarracksLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 3)
			{
				if (WorldStats.ShrineLevel < 1)
				{
					WorldStats.ShrineLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 4)
			{
				if (WorldStats.ForgeLevel < 1)
				{
					WorldStats.ForgeLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 5)
			{
				if (WorldStats.CampLevel < 1)
				{
					WorldStats.CampLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 6)
			{
				if (WorldStats.RangeLevel < 1)
				{
					WorldStats.RangeLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 7)
			{
				if (WorldStats.LibraryLevel < 1)
				{
					WorldStats.LibraryLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 7)
			{
				WorldStats.ResearchRate = WorldStats.ResearchRate + 3;
			}
			if (WorldStats.StructureStat[a] == 8)
			{
				if (WorldStats.AlchemyLevel < 1)
				{
					WorldStats.AlchemyLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 9)
			{
				if (WorldStats.SiegeLevel < 1)
				{
					WorldStats.SiegeLevel = 1;
				}
			}
			if (WorldStats.StructureStat[a] == 10)
			{
				if (WorldStats.SorcererLevel < 1)
				{
					WorldStats.SorcererLevel = 1;
				}
			}
			// Technology discovery is tested right after each finished slot's level update, so the
			// slot that raises a level unlocks its techs in the same pass. This method only ever
			// sets isDiscovered to true, so demolishing a building does not hide techs again.
			if (WorldStats.SorcererLevel >= 1)
			{
				WorldStats.MyTechs[8].isDiscovered = true;
				WorldStats.MyTechs[9].isDiscovered = true;
				WorldStats.MyTechs[10].isDiscovered = true;
			}
			if (WorldStats.RangeLevel >= 1)
			{
				WorldStats.MyTechs[6].isDiscovered = true;
				WorldStats.MyTechs[7].isDiscovered = true;
			}
			if (WorldStats.ForgeLevel >= 1)
			{
				WorldStats.MyTechs[4].isDiscovered = true;
				WorldStats.MyTechs[5].isDiscovered = true;
			}
			
			if (WorldStats.StructureStat[a] == 20)
			{
				WorldStats.MaxHousing = WorldStats.MaxHousing + 12;
			}
			if (WorldStats.StructureStat[a] == 21)
			{
				if (WorldStats.BarracksLevel < 2)
				{
					WorldStats.BarracksLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 22)
			{
				if (WorldStats.ShrineLevel < 2)
				{
					WorldStats.ShrineLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 23)
			{
				if (WorldStats.ForgeLevel < 2)
				{
					WorldStats.ForgeLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 24)
			{
				if (WorldStats.CampLevel < 2)
				{
					WorldStats.CampLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 25)
			{
				if (WorldStats.RangeLevel < 2)
				{
					WorldStats.RangeLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 26)
			{
				if (WorldStats.LibraryLevel < 2)
				{
					WorldStats.LibraryLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 26)
			{
				WorldStats.ResearchRate = WorldStats.ResearchRate + 5;
			}
			if (WorldStats.StructureStat[a] == 27)
			{
				if (WorldStats.AlchemyLevel < 2)
				{
					WorldStats.AlchemyLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 28)
			{
				if (WorldStats.SiegeLevel < 2)
				{
					WorldStats.SiegeLevel = 2;
				}
			}
			if (WorldStats.StructureStat[a] == 29)
			{
				if (WorldStats.SorcererLevel < 2)
				{
					WorldStats.SorcererLevel = 2;
				}
			}
			if (WorldStats.SorcererLevel >= 2)
			{
				WorldStats.MyTechs[11].isDiscovered = true;
				WorldStats.MyTechs[12].isDiscovered = true;
				WorldStats.MyTechs[13].isDiscovered = true;
				WorldStats.MyTechs[14].isDiscovered = true;
				WorldStats.MyTechs[15].isDiscovered = true;
				// Sorcerer level 2 also marks spells 18 and 20 as discovered, alongside
				// technologies 11-15.
				WorldStats.SpellDiscovered[18] = true;
				WorldStats.SpellDiscovered[20] = true;
			}
			if (WorldStats.ForgeLevel >= 2)
			{
				WorldStats.MyTechs[20].isDiscovered = true;
				WorldStats.MyTechs[21].isDiscovered = true;
			}
			if (WorldStats.RangeLevel >= 2)
			{
				WorldStats.MyTechs[22].isDiscovered = true;
			}
			if (WorldStats.AlchemyLevel >= 2)
			{
				WorldStats.MyTechs[19].isDiscovered = true;
			}
			if (WorldStats.LibraryLevel >= 2)
			{
				WorldStats.MyTechs[16].isDiscovered = true;
				WorldStats.MyTechs[17].isDiscovered = true;
				WorldStats.MyTechs[18].isDiscovered = true;
			}
			
			
			if (WorldStats.StructureStat[a] == 42)
			{
				WorldStats.MaxHousing = WorldStats.MaxHousing + 20;
			}
			if (WorldStats.StructureStat[a] == 43)
			{
				if (WorldStats.BarracksLevel < 3)
				{
					WorldStats.BarracksLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 44)
			{
				if (WorldStats.ShrineLevel < 3)
				{
					WorldStats.ShrineLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 45)
			{
				if (WorldStats.ForgeLevel < 3)
				{
					WorldStats.ForgeLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 46)
			{
				if (WorldStats.CampLevel < 3)
				{
					WorldStats.CampLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 47)
			{
				if (WorldStats.RangeLevel < 3)
				{
					WorldStats.RangeLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 48)
			{
				if (WorldStats.LibraryLevel < 3)
				{
					WorldStats.LibraryLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 48)
			{
				WorldStats.ResearchRate = WorldStats.ResearchRate + 8;
			}
			if (WorldStats.StructureStat[a] == 49)
			{
				if (WorldStats.AlchemyLevel < 3)
				{
					WorldStats.AlchemyLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 50)
			{
				if (WorldStats.SiegeLevel < 3)
				{
					WorldStats.SiegeLevel = 3;
				}
			}
			if (WorldStats.StructureStat[a] == 51)
			{
				if (WorldStats.SorcererLevel < 3)
				{
					WorldStats.SorcererLevel = 3;
				}
			}
			if (WorldStats.SorcererLevel >= 3)
			{
				WorldStats.MyTechs[29].isDiscovered = true;
				WorldStats.MyTechs[30].isDiscovered = true;
				WorldStats.SpellDiscovered[19] = true;
				// Several tier-3 technologies (31, 32 and 33) also need
				// WorldMapClick.HasGoodie[7]. Without it, reaching the level unlocks nothing
				// extra.
				if (WorldMapClick.HasGoodie[7] == true)
				{
					WorldStats.MyTechs[33].isDiscovered = true;
				}
			}
			if (WorldStats.ShrineLevel >= 3)
			{
				WorldStats.MyTechs[24].isDiscovered = true;
				WorldStats.MyTechs[28].isDiscovered = true;
			}
			if (WorldStats.ForgeLevel >= 3)
			{
				WorldStats.MyTechs[25].isDiscovered = true;
				WorldStats.MyTechs[26].isDiscovered = true;
			}
			if (WorldStats.RangeLevel >= 3)
			{
				WorldStats.MyTechs[22].isDiscovered = true;
			}
			if (WorldStats.LibraryLevel >= 3)
			{
				WorldStats.MyTechs[23].isDiscovered = true;
				WorldStats.MyTechs[27].isDiscovered = true;
			}
			if (WorldStats.AlchemyLevel >= 3 && WorldMapClick.HasGoodie[7] == true)
			{
				WorldStats.MyTechs[31].isDiscovered = true;
			}
			if (WorldStats.SiegeLevel >= 3 && WorldMapClick.HasGoodie[7] == true)
			{
				WorldStats.MyTechs[32].isDiscovered = true;
			}

			if (WorldStats.StructureStat[a] == 61)
			{
				WorldStats.MaxHousing = WorldStats.MaxHousing + 30;
			}
			if (WorldStats.StructureStat[a] == 62)
			{	
				if (WorldStats.BarracksLevel < 4)
				{
					WorldStats.BarracksLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 63)
			{	
				if (WorldStats.ShrineLevel < 4)
				{
					WorldStats.ShrineLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 64)
			{	
				if (WorldStats.ForgeLevel < 4)
				{
					WorldStats.ForgeLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 65)
			{	
				if (WorldStats.CampLevel < 4)
				{
					WorldStats.CampLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 66)
			{	
				if (WorldStats.RangeLevel < 4)
				{
					WorldStats.RangeLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 67)
			{	
				if (WorldStats.LibraryLevel < 4)
				{
					WorldStats.LibraryLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 67)
			{	
				WorldStats.ResearchRate = WorldStats.ResearchRate + 12;
			}
			if (WorldStats.StructureStat[a] == 68)
			{	
				if (WorldStats.AlchemyLevel < 4)
				{
					WorldStats.AlchemyLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 69)
			{	
				if (WorldStats.SiegeLevel < 4)
				{
					WorldStats.SiegeLevel = 4;
				}
			}
			if (WorldStats.StructureStat[a] == 70)
			{	
				if (WorldStats.SorcererLevel < 4)
				{
					WorldStats.SorcererLevel = 4;
				}
			}
			// The keep and ArchimedesStat tests do not depend on the slot, but they run only
			// inside passes for finished slots, so they take effect only when at least one
			// building is finished.
			if (WorldStats.KeepLevel >= 4)
			{
				WorldStats.MyTechs[39].isDiscovered = true;
			}
			if (WorldStats.BarracksLevel >= 4)
			{
				WorldStats.MyTechs[34].isDiscovered = true;
			}
			if (WorldStats.AlchemyLevel >= 4)
			{
				WorldStats.MyTechs[35].isDiscovered = true;
			}
			if (WorldStats.ForgeLevel >= 4)
			{
				WorldStats.MyTechs[36].isDiscovered = true;
				WorldStats.MyTechs[37].isDiscovered = true;
			}
			if (WorldStats.LibraryLevel >= 4)
			{
				WorldStats.MyTechs[38].isDiscovered = true;
				WorldStats.MyTechs[40].isDiscovered = true;
			}
			if (WorldStats.RangeLevel >= 4)
			{
				WorldStats.MyTechs[41].isDiscovered = true;
			}
			if (WorldStats.SiegeLevel >= 4)
			{
				WorldStats.MyTechs[42].isDiscovered = true;
			}
			if (WorldStats.SorcererLevel >= 4)
			{
				WorldStats.MyTechs[43].isDiscovered = true;
				WorldStats.MyTechs[44].isDiscovered = true;
				WorldStats.MyTechs[45].isDiscovered = true;
				WorldStats.MyTechs[46].isDiscovered = true;
				WorldStats.SpellDiscovered[21] = true;
			}
			if (WorldStats.ArchimedesStat == 4)
			{
				WorldStats.MyTechs[47].isDiscovered = true;
			}
			
			// Home tile defense gains 2, 4, 8 or 16 for each finished Guard Tower of tiers 1-4
			// (ids 16, 35, 57 and 76). Three tier-1 towers and one tier-3 give 2 + 2 + 2 + 8 = 14.
			if (WorldStats.StructureStat[a] == 16)
			{	
				WorldMapClick.TileDefense[WorldMapClick.theglenspot] = WorldMapClick.TileDefense[WorldMapClick.theglenspot] + 2;
			}
			if (WorldStats.StructureStat[a] == 35)
			{	
				WorldMapClick.TileDefense[WorldMapClick.theglenspot] = WorldMapClick.TileDefense[WorldMapClick.theglenspot] + 4;
			}
			if (WorldStats.StructureStat[a] == 57)
			{	
				WorldMapClick.TileDefense[WorldMapClick.theglenspot] = WorldMapClick.TileDefense[WorldMapClick.theglenspot] + 8;
			}
			if (WorldStats.StructureStat[a] == 76)
			{	
				WorldMapClick.TileDefense[WorldMapClick.theglenspot] = WorldMapClick.TileDefense[WorldMapClick.theglenspot] + 16;
			}
			
		}
		
		}
		a+=1;
		}
		WorldStats.calculateResearch();
		WorldStats.Channeling();
		WorldStats.ManageMana();
	}
	
	/// <summary>
	/// Recomputes daily income from zero in four stages: harvested map tiles, crop plots,
	/// percentage boosts from finished processing buildings, and boosts from researched
	/// technologies. The order matters, because each percentage applies to the total built up by
	/// the earlier stages.
	/// </summary>
	public static	void CheckIncome()
	{
		int a;
		int b;
		
		WorldStats.IncFood = 0;
		WorldStats.IncStone = 0;
		WorldStats.IncLumber = 0;
		WorldStats.IncMetal = 0;
		WorldStats.IncMagic = 0;
		
		// Scans map tiles 1 to 100. TileHarvested picks the resource: 1 and 6 give Food, 2 Lumber,
		// 3 Stone, 4 Iron and 5 Crystal. Base yield is 100, raised to 150 by a road and roughly
		// halved while the tile is purifying or corrupting. Type-1 Food doubles in Weather 2 or 4,
		// and type 6 starts at 150. A road tile in Weather 2 yields 300 Food, or 150 while
		// purifying.
		for (a=1;a<=100;a++)
		{
			if (WorldMapClick.TileHarvested[a] > 0 )
			{
				if (WorldMapClick.RoadBuilt[a] == true)
				{
					if (WorldMapClick.Purifying[a] > 0 || WorldMapClick.Corrupting[a] > 0)
					{
						if (WorldMapClick.TileHarvested[a] == 1)
						{
							if (WorldMapClick.Weather[a] == 2 || WorldMapClick.Weather[a] == 4)
							{
								WorldStats.IncFood += 150;
							}
							else
							{
								WorldStats.IncFood += 75;
							}
						}
						if (WorldMapClick.TileHarvested[a] == 2)
						{
							WorldStats.IncLumber += 75;
						}
						if (WorldMapClick.TileHarvested[a] == 3)
						{
							WorldStats.IncStone += 75;
						}
						if (WorldMapClick.TileHarvested[a] == 4)
						{
							WorldStats.IncMetal += 75;
						}
						if (WorldMapClick.TileHarvested[a] == 5)
						{
							WorldStats.IncMagic += 75;
						}
						if (WorldMapClick.TileHarvested[a] == 6)
						{
							WorldStats.IncFood += 115;
						}
					}
					else
					{
						if (WorldMapClick.TileHarvested[a] == 1)
						{
							if (WorldMapClick.Weather[a] == 2 || WorldMapClick.Weather[a] == 4)
							{
								WorldStats.IncFood += 300;
							}
							else
							{
								WorldStats.IncFood += 150;
							}
						}
						if (WorldMapClick.TileHarvested[a] == 2)
						{
							WorldStats.IncLumber += 150;
						}
						if (WorldMapClick.TileHarvested[a] == 3)
						{
							WorldStats.IncStone += 150;
						}
						if (WorldMapClick.TileHarvested[a] == 4)
						{
							WorldStats.IncMetal += 150;
						}
						if (WorldMapClick.TileHarvested[a] == 5)
						{
							WorldStats.IncMagic += 150;
						}
						if (WorldMapClick.TileHarvested[a] == 6)
						{
							WorldStats.IncFood += 225;
						}
					}
				}
				else
				{
					if (WorldMapClick.Purifying[a] > 0 || WorldMapClick.Corrupting[a] > 0)
					{
						if (WorldMapClick.TileHarvested[a] == 1)
						{
							if (WorldMapClick.Weather[a] == 2 || WorldMapClick.Weather[a] == 4)
							{
								WorldStats.IncFood += 100;
							}
							else
							{
								WorldStats.IncFood += 50;
							}
						}
						if (WorldMapClick.TileHarvested[a] == 2)
						{
							WorldStats.IncLumber += 50;
						}
						if (WorldMapClick.TileHarvested[a] == 3)
						{
							WorldStats.IncStone += 50;
						}
						if (WorldMapClick.TileHarvested[a] == 4)
						{
							WorldStats.IncMetal += 50;
						}
						if (WorldMapClick.TileHarvested[a] == 5)
						{
							WorldStats.IncMagic += 50;
						}
						if (WorldMapClick.TileHarvested[a] == 6)
						{
							WorldStats.IncFood += 75;
						}
					}
					else
					{
						if (WorldMapClick.TileHarvested[a] == 1)
						{
							if (WorldMapClick.Weather[a] == 2 || WorldMapClick.Weather[a] == 4)
							{
								WorldStats.IncFood += 200;
							}
							else
							{
								WorldStats.IncFood += 100;
							}
						}
						if (WorldMapClick.TileHarvested[a] == 2)
						{
							WorldStats.IncLumber += 100;
						}
						if (WorldMapClick.TileHarvested[a] == 3)
						{
							WorldStats.IncStone += 100;
						}
						if (WorldMapClick.TileHarvested[a] == 4)
						{
							WorldStats.IncMetal += 100;
						}
						if (WorldMapClick.TileHarvested[a] == 5)
						{
							WorldStats.IncMagic += 100;
						}
						if (WorldMapClick.TileHarvested[a] == 6)
						{
							WorldStats.IncFood += 150;
						}
					}
				}
			}
		}
		
		// The flags are reset first so that a removed Beehive, Old Root or Dandelion stops
		// counting. Any single finished slot holding id 40, 59 or 60 sets its flag.
		BeeHive = false;
		OldRoot = false;
		Dandelion = false;
		b=1;
		while (b < BuiltBuildings.Length)
		{
			if (WorldStats.StructureProgress[b] == 0)
			{
				if (WorldStats.StructureStat[b] == 40)
				{
					BeeHive = true;
				}
				if (WorldStats.StructureStat[b] == 59)
				{
					OldRoot = true;
				}
				if (WorldStats.StructureStat[b] == 60)
				{
					Dandelion = true;
				}
			}
			b+=1;
		}
		
		// Crop plots: each finished Cucumbers (17) gives +20 Food, Lumber Plot (39) +50 Lumber and
		// Runebloom (77) +50 Crystal. Every one doubles while any Beehive is mature.
		b=1;
		while (b < BuiltBuildings.Length)
		{
			if (WorldStats.StructureProgress[b] == 0)
			{
				if (BeeHive == true)
				{
					if (WorldStats.StructureStat[b] == 17) //Cucumbers
					{
						WorldStats.IncFood += 40;
					}
					if (WorldStats.StructureStat[b] == 39) //Lumber
					{
						WorldStats.IncLumber += 100;
					}
					if (WorldStats.StructureStat[b] == 77) //Runebloom
					{
						WorldStats.IncMagic += 100;
					}
				}
				else
				{
					if (WorldStats.StructureStat[b] == 17) //Cucumbers
					{
						WorldStats.IncFood += 20;
					}
					if (WorldStats.StructureStat[b] == 39) //Lumber
					{
						WorldStats.IncLumber += 50;
					}
					if (WorldStats.StructureStat[b] == 77) //Runebloom
					{
						WorldStats.IncMagic += 50;
					}
				}
			}
			
			b+=1;
		}
		
		// Percentage boosts, applied once per finished building. Tiers 1-4 of Sawmill, Stoneyard,
		// Smelter, Bakery and Warpsculpter add 10%, 20%, one third and 50%. Each takes its share
		// of the running total, so boosts compound: two tier-1 Sawmills on 1000 Lumber give 1000,
		// then 1100, then 1210.
		b=1;
		while (b < BuiltBuildings.Length)
		{
			if (WorldStats.StructureProgress[b] != 0)
			{
				// b must be advanced before continue; otherwise the loop would test the same
				// unfinished slot forever.
				b+=1;
				continue;
			}
			if (WorldStats.StructureStat[b] == 11)
			{
				WorldStats.IncLumber += WorldStats.IncLumber/10;
			}
			if (WorldStats.StructureStat[b] == 12)
			{
				WorldStats.IncStone += WorldStats.IncStone/10;
			}
			if (WorldStats.StructureStat[b] == 13)
			{
				WorldStats.IncMetal += WorldStats.IncMetal/10;
			}
			if (WorldStats.StructureStat[b] == 14)
			{
				WorldStats.IncFood += WorldStats.IncFood/10;
			}
			if (WorldStats.StructureStat[b] == 15)
			{
				WorldStats.IncMagic += WorldStats.IncMagic/10;
			}
			
			if (WorldStats.StructureStat[b] == 30)
			{
				WorldStats.IncLumber += WorldStats.IncLumber/5;
			}
			if (WorldStats.StructureStat[b] == 31)
			{
				WorldStats.IncStone += WorldStats.IncStone/5;
			}
			if (WorldStats.StructureStat[b] == 32)
			{
				WorldStats.IncMetal += WorldStats.IncMetal/5;
			}
			if (WorldStats.StructureStat[b] == 33)
			{
				WorldStats.IncFood += WorldStats.IncFood/5;
			}
			if (WorldStats.StructureStat[b] == 34)
			{
				WorldStats.IncMagic += WorldStats.IncMagic/5;
			}

			if (WorldStats.StructureStat[b] == 52)
			{
				WorldStats.IncLumber += WorldStats.IncLumber/3;
			}
			if (WorldStats.StructureStat[b] == 53)
			{
				WorldStats.IncStone += WorldStats.IncStone/3;
			}
			if (WorldStats.StructureStat[b] == 54)
			{
				WorldStats.IncMetal += WorldStats.IncMetal/3;
			}
			if (WorldStats.StructureStat[b] == 55)
			{
				WorldStats.IncFood += WorldStats.IncFood/3;
			}
			if (WorldStats.StructureStat[b] == 56)
			{
				WorldStats.IncMagic += WorldStats.IncMagic/3;
			}
			
			if (WorldStats.StructureStat[b] == 71)
			{
				WorldStats.IncLumber += WorldStats.IncLumber/2;
			}
			if (WorldStats.StructureStat[b] == 72)
			{
				WorldStats.IncStone += WorldStats.IncStone/2;
			}
			if (WorldStats.StructureStat[b] == 73)
			{
				WorldStats.IncMetal += WorldStats.IncMetal/2;
			}
			if (WorldStats.StructureStat[b] == 74)
			{
				WorldStats.IncFood += WorldStats.IncFood/2;
			}
			if (WorldStats.StructureStat[b] == 75)
			{
				WorldStats.IncMagic += WorldStats.IncMagic/2;
			}
			
			b+=1;
		}
		
		// Technology 36 adds 20% to Iron, and technology 38 adds 25% to all five incomes. Both
		// apply after the building boosts, so they compound on the already boosted totals.
		if (WorldStats.MyTechs[36].isResearched == true)
		{
			WorldStats.IncMetal += WorldStats.IncMetal/5;
		}
		if (WorldStats.MyTechs[38].isResearched == true)
		{
			WorldStats.IncFood += WorldStats.IncFood/4;
			WorldStats.IncLumber += WorldStats.IncLumber/4;
			WorldStats.IncStone += WorldStats.IncStone/4;
			WorldStats.IncMetal += WorldStats.IncMetal/4;
			WorldStats.IncMagic += WorldStats.IncMagic/4;
		}
		
	}
	
		/// <summary>
		/// Fills AllBuildings[1..16] with how many slots, from 1 upward, hold that tier-1 building
		/// or one of its three upgrades, found by following Upgrade_ID. For j = 1 the matched ids
		/// are 1, 20, 42 and 61. Each entry is reset to 0 first, so repeated calls do not
		/// accumulate.
		/// </summary>
		public static void CountBuildings()
	{
		int j;
		int k;
		
		j=1;
		while (j<=16)
		{
			AllBuildings[j] = 0;
			k = 1;
			while(k<BuiltBuildings.Length)
			{
				if (WorldStats.StructureStat[k] == j || WorldStats.StructureStat[k] == BuildingDef[j].Upgrade_ID || WorldStats.StructureStat[k] == BuildingDef[BuildingDef[j].Upgrade_ID].Upgrade_ID || WorldStats.StructureStat[k] == BuildingDef[BuildingDef[BuildingDef[j].Upgrade_ID].Upgrade_ID].Upgrade_ID)
				{
					AllBuildings[j] = AllBuildings[j] + 1;
				}
				k+=1;
			}
			j+=1;
		}
	}
	
	/// <summary>
	/// Scans slots 20-29 and maps each to entry q-20 (0-9) of WorldMapClick's ration arrays. When
	/// the slot's building is a crop whose Crops entry has isRation set, RID receives its PlantID;
	/// otherwise that entry of RList is set to 0.
	/// </summary>
	public static	void CheckRations()
	{
		int q;
		for (q=20;q<30;q++)
		{
			
			if (WorldStats.Crops[BuildingDef[WorldStats.StructureStat[q]].PlantID].isRation == true)
			{
				WorldMapClick.RID[q-20] = BuildingDef[WorldStats.StructureStat[q]].PlantID;
			}
			else
			{
				WorldMapClick.RList[q-20] = 0;
			}
		}
	}
	
	// ------------------------------------------------------
	// Main  - initiates "Constructor Contents"
	// ------------------------------------------------------
	void Main ()
	{	
			// Copies the inspector prefabs into the statics that the build menus and
			// CheckBuildings instantiate, so this must run before either is used.
			Scaffolding = PubScaffolding;
			Young_Sprout = PubYoung_Sprout;
			Hive_Sprout = PubHive_Sprout;
			Sapling = PubSapling;
			int j;
			
			// Allocates slots 1-49 only. Slot 0 stays null, which is why every slot loop and the
			// SlotSelected > 0 checks skip it.
			for (j=1;j<BuiltBuildings.Length;j++)
			{
				BuiltBuildings[j] = new ClassSlotBuildings();
			}
			j = 0;
			// Every definition from 0 to 99 is created, so unused ids hold default values instead
			// of null. The menus still skip them while they have no icon.
			for (j = 0;j < BuildingDef.Length;j++)
			{
				BuildingDef[j] = new ClassBuildingDef();
			}
			j = 0;
			// RefObj and Icon are taken from the inspector arrays by index, so the prefab and icon
			// for building id n must sit at element n.
			for (j = 0;j < PubBuildingReference.Length;j++)
			{
				BuildingDef[j].RefObj = PubBuildingReference[j];
			}
			j = 0;
			for (j = 0;j < PubIconReference.Length;j++)
			{
				BuildingDef[j].Icon = PubIconReference[j];
			}
			
		
		// Index 0 is left unset; only Suffix values 1-4 are used as titles.
		TitleBuilding[1] = "Timberhewn";
		TitleBuilding[2] = "Stoneborne";
		TitleBuilding[3] = "Ironwrought";
		TitleBuilding[4] = "Arcane";
		
		
		// Each definition sets its display strings, costs, TimeBuild in 10-hour steps (the
		// tooltip's 100 Hours is TimeBuild 10), Suffix for the title, MyClass (1 structure, 2
		// Guard Tower, 3 crop), myTier and the id it upgrades to. Tooltip text is written by hand
		// and is not built from the cost fields.
		BuildingDef[1].Name = "Longhouse";
		BuildingDef[1].Description = "Provides housing for 5 more Turtles.";
		BuildingDef[1].ToolTip = "~Longhouse~\n Costs:\n 150 Lumber\n 100 Hours";
		BuildingDef[1].L_Cost = 150;
		BuildingDef[1].TimeBuild = 10;
		BuildingDef[1].Suffix = 1;
		BuildingDef[1].MyClass = 1;
		
		BuildingDef[1].myTier = 1;
		BuildingDef[1].Upgrade_ID = 20;
		
		BuildingDef[2].Name = "Barracks";
		BuildingDef[2].Description = "Allows you to recruit Grunt and Slinger units.";
		BuildingDef[2].ToolTip = "~Barracks~\n Costs:\n 300 Lumber\n 200 Hours";
		BuildingDef[2].L_Cost = 300;
		BuildingDef[2].TimeBuild = 20;
		BuildingDef[2].Suffix = 1;
		BuildingDef[2].MyClass = 1;
		
		BuildingDef[2].myTier = 1;
		BuildingDef[2].Upgrade_ID = 21;
		
		BuildingDef[3].Name = "Shrine";
		BuildingDef[3].Description = "Allows you to recruit Mystic units.";
		BuildingDef[3].ToolTip = "~Shrine~\n Costs:\n 200 Lumber\n 50 Stone\n 250 Crystal\n 250 Hours";
		BuildingDef[3].L_Cost = 200;
		BuildingDef[3].S_Cost = 50;
		BuildingDef[3].M_Cost = 250;
		BuildingDef[3].TimeBuild = 25;
		BuildingDef[3].Suffix = 1;
		BuildingDef[3].MyClass = 1;
		
		BuildingDef[3].myTier = 1;
		BuildingDef[3].Upgrade_ID = 22;
		
		BuildingDef[4].Name = "Metalsmith's Forge";
		BuildingDef[4].Description = "Allows you to recruit Hoggva units.";
		BuildingDef[4].ToolTip = "~Metalsmith's Forge~\n Costs:\n 250 Lumber\n 100 Stone\n 200 Iron\n 180 Hours";
		BuildingDef[4].L_Cost = 250;
		BuildingDef[4].S_Cost = 100;
		BuildingDef[4].I_Cost = 200;
		BuildingDef[4].TimeBuild = 18;
		BuildingDef[4].Suffix = 1;
		BuildingDef[4].MyClass = 1;
		
		BuildingDef[4].myTier = 1;
		BuildingDef[4].Upgrade_ID = 23;
		
		// The Uspakr line sets no Suffix, so its names show without a tier title. SpecialCode 1
		// gives it the Trade button, and its tier becomes CampLevel, which sets how many trade
		// offers appear.
		BuildingDef[5].Name = "Uspakr Encampment";
		BuildingDef[5].Description = "Allows you to trade with the wild clans.";
		BuildingDef[5].ToolTip = "~Uspakr Encampment~\n Costs:\n 150 Food\n 50 Hours";
		BuildingDef[5].F_Cost = 150;
		BuildingDef[5].TimeBuild = 5;
		BuildingDef[5].MyClass = 1;
		BuildingDef[5].SpecialCode = 1;
		BuildingDef[5].SpecialText = "Trade";
		
		BuildingDef[5].myTier = 1;
		BuildingDef[5].Upgrade_ID = 24;
		
		BuildingDef[6].Name = "Archery Range";
		BuildingDef[6].Description = "Allows you to recruit Hunter units.";
		BuildingDef[6].ToolTip = "~Archery Range~\n Costs:\n 375 Lumber\n 50 Stone\n 250 Hours";
		BuildingDef[6].L_Cost = 375;
		BuildingDef[6].S_Cost = 50;
		BuildingDef[6].TimeBuild = 25;
		BuildingDef[6].Suffix = 1;
		BuildingDef[6].MyClass = 1;
		
		BuildingDef[6].myTier = 1;
		BuildingDef[6].Upgrade_ID = 25;
		
		// SpecialCode 2 gives the Library its Research button. CheckBuildings also takes its tier
		// as LibraryLevel and adds research rate for each finished Library.
		BuildingDef[7].Name = "Library";
		BuildingDef[7].Description = "Enables the study of new technologies.";
		BuildingDef[7].ToolTip = "~Library~\n Costs:\n 300 Lumber\n 50 Stone\n 200 Hours";
		BuildingDef[7].L_Cost = 300;
		BuildingDef[7].S_Cost = 50;
		BuildingDef[7].TimeBuild = 20;
		BuildingDef[7].Suffix = 1;
		BuildingDef[7].MyClass = 1;
		BuildingDef[7].SpecialCode = 2;
		BuildingDef[7].SpecialText = "Research";
		
		BuildingDef[7].myTier = 1;
		BuildingDef[7].Upgrade_ID = 26;
		
		// SpecialCode 3 opens the agriculture window. The lab's tier becomes AlchemyLevel, which
		// limits which seeds can be cultivated there.
		BuildingDef[8].Name = "Alchemist's Lab";
		BuildingDef[8].Description = "Allows you to forage for new seeds and extract seeds from crops. Also Allows you to recruit Herbalist units.";
		BuildingDef[8].ToolTip = "~Alchemist's Lab~\n Costs:\n 350 Lumber\n 150 Hours";
		BuildingDef[8].L_Cost = 350;
		BuildingDef[8].TimeBuild = 15;
		BuildingDef[8].Suffix = 1;
		BuildingDef[8].MyClass = 1;
		BuildingDef[8].SpecialCode = 3;
		BuildingDef[8].SpecialText = "Agriculture";
		
		BuildingDef[8].myTier = 1;
		BuildingDef[8].Upgrade_ID = 27;
		
		BuildingDef[9].Name = "Siegeworks";
		BuildingDef[9].Description = "Allows you to lay siege to enemy Towers.";
		BuildingDef[9].ToolTip = "~Siegeworks~\n Costs:\n 500 Lumber\n 300 Stone\n 300 Hours";
		BuildingDef[9].L_Cost = 500;
		BuildingDef[9].S_Cost = 300;
		BuildingDef[9].TimeBuild = 30;
		BuildingDef[9].Suffix = 1;
		BuildingDef[9].MyClass = 1;
		
		BuildingDef[9].myTier = 1;
		BuildingDef[9].Upgrade_ID = 28;
		
		BuildingDef[10].Name = "Sorcerer's Tower";
		BuildingDef[10].Description = "Allows you to cast powerful spells in the World Map.";
		BuildingDef[10].ToolTip = "~Sorcerer's Tower~\n Costs:\n 500 Crystal\n 400 Lumber\n 100 Stone\n 500 Hours";
		BuildingDef[10].L_Cost = 400;
		BuildingDef[10].S_Cost = 100;
		BuildingDef[10].M_Cost = 500;
		BuildingDef[10].TimeBuild = 50;
		BuildingDef[10].Suffix = 1;
		BuildingDef[10].MyClass = 1;
		
		BuildingDef[10].myTier = 1;
		BuildingDef[10].Upgrade_ID = 29;
		
		// Ids 11-15 are the income boosters that CheckIncome applies. The 10% in each description
		// matches the division by 10 used for these ids.
		BuildingDef[11].Name = "Sawmill";
		BuildingDef[11].Description = "Increases Lumber income by 10%.";
		BuildingDef[11].ToolTip = "~Sawmill~\n Costs:\n 400 Lumber\n 50 Iron\n 250 Hours";
		BuildingDef[11].L_Cost = 400;
		BuildingDef[11].I_Cost = 50;
		BuildingDef[11].TimeBuild = 25;
		BuildingDef[11].Suffix = 1;
		BuildingDef[11].MyClass = 1;
		
		BuildingDef[11].myTier = 1;
		BuildingDef[11].Upgrade_ID = 30;
		
		BuildingDef[12].Name = "Stoneyard";
		BuildingDef[12].Description = "Increases Stone income by 10%.";
		BuildingDef[12].ToolTip = "~Stoneyard~\n Costs:\n 400 Lumber\n 200 Stone\n 50 Iron\n 300 Hours";
		BuildingDef[12].L_Cost = 400;
		BuildingDef[12].S_Cost = 200;
		BuildingDef[12].I_Cost = 50;
		BuildingDef[12].TimeBuild = 30;
		BuildingDef[12].Suffix = 1;
		BuildingDef[12].MyClass = 1;
		
		BuildingDef[12].myTier = 1;
		BuildingDef[12].Upgrade_ID = 31;
		
		BuildingDef[13].Name = "Smelter";
		BuildingDef[13].Description = "Increases Iron income by 10%.";
		BuildingDef[13].ToolTip = "~Smelter~\n Costs:\n 450 Lumber\n 250 Stone\n 350 Hours";
		BuildingDef[13].L_Cost = 450;
		BuildingDef[13].S_Cost = 250;
		BuildingDef[13].TimeBuild = 35;
		BuildingDef[13].Suffix = 1;
		BuildingDef[13].MyClass = 1;
		
		BuildingDef[13].myTier = 1;
		BuildingDef[13].Upgrade_ID = 32;
		
		BuildingDef[14].Name = "Bakery";
		BuildingDef[14].Description = "Increases Food income by 10%.";
		BuildingDef[14].ToolTip = "~Bakery~\n Costs:\n 350 Lumber\n 150 Stone\n 200 Hours";
		BuildingDef[14].L_Cost = 350;
		BuildingDef[14].S_Cost = 150;
		BuildingDef[14].TimeBuild = 20;
		BuildingDef[14].Suffix = 1;
		BuildingDef[14].MyClass = 1;
		
		BuildingDef[14].myTier = 1;
		BuildingDef[14].Upgrade_ID = 33;
		
		BuildingDef[15].Name = "Warpsculpter";
		BuildingDef[15].Description = "Increases Crystal income by 10%.";
		BuildingDef[15].ToolTip = "~Warpsculpter~\n Costs:\n 550 Lumber\n 50 Iron\n 100 Crystal\n 200 Hours";
		BuildingDef[15].L_Cost = 550;
		BuildingDef[15].I_Cost = 50;
		BuildingDef[15].M_Cost = 100;
		BuildingDef[15].TimeBuild = 35;
		BuildingDef[15].Suffix = 1;
		BuildingDef[15].MyClass = 1;
		
		BuildingDef[15].myTier = 1;
		BuildingDef[15].Upgrade_ID = 34;
		
		// The only MyClass 2 definition at tier 1, and so the whole class-2 build list. Each
		// finished tower of any tier adds to the home tile's TileDefense in CheckBuildings.
		BuildingDef[16].Name = "Guard Tower";
		BuildingDef[16].Description = "Each completed Tower deals 1 damage to 2 enemy units each round during battles in the Enclave";
		BuildingDef[16].ToolTip = "~Guard Tower~\n Costs:\n 50 Lumber\n 50 Hours";
		BuildingDef[16].L_Cost = 50;
		BuildingDef[16].TimeBuild = 5;
		BuildingDef[16].Suffix = 1;
		BuildingDef[16].MyClass = 2;
		
		BuildingDef[16].myTier = 1;
		BuildingDef[16].Upgrade_ID = 35;
		
		//---------------------------------------------- 1 to 2
		
		BuildingDef[20].Name = "Longhouse";
		// Tier-2 definitions (20-35) sit 19 ids above their tier-1 originals and are reached only
		// through Upgrade_ID. With myTier 2 they never appear in a build menu.
		BuildingDef[20].Description = "Provides Housing for 12 more Turtles";
		BuildingDef[20].ToolTip = "~Upgrade~\n Costs:\n 200 Stone\n 100 Hours";
		BuildingDef[20].S_Cost = 200;
		BuildingDef[20].TimeBuild = 10;
		BuildingDef[20].Suffix = 2;
		BuildingDef[20].MyClass = 1;
		
		BuildingDef[20].Upgrade_ID = 42;
		BuildingDef[20].myTier = 2;
		
		BuildingDef[21].Name = "Barracks";
		BuildingDef[21].Description = "Allows you to recruit Grunts, Slingers, Mashers, & Brutes, with a Forge it allows you to recruit Armoured Grunts & Armoured Townguards.";
		BuildingDef[21].ToolTip = "~Upgrade~\n Costs:\n 300 Stone\n 50 Iron\n 200 Hours";
		BuildingDef[21].S_Cost = 300;
		BuildingDef[21].I_Cost = 50;
		BuildingDef[21].TimeBuild = 20;
		BuildingDef[21].Suffix = 2;
		BuildingDef[21].MyClass = 1;
		
		BuildingDef[21].Upgrade_ID = 43;
		BuildingDef[21].myTier = 2;
		
		BuildingDef[22].Name = "Shrine";
		BuildingDef[22].Description = "Allows you to recruit Mystics & Shamans";
		BuildingDef[22].ToolTip = "~Upgrade~\n Costs:\n 300 Stone\n 200 Crystal\n 250 Hours";
		BuildingDef[22].S_Cost = 300;
		BuildingDef[22].M_Cost = 200;
		BuildingDef[22].TimeBuild = 25;
		BuildingDef[22].Suffix = 2;
		BuildingDef[22].MyClass = 1;
		
		BuildingDef[22].Upgrade_ID = 44;
		BuildingDef[22].myTier = 2;
		
		BuildingDef[23].Name = "Metalsmith's Forge";
		BuildingDef[23].Description = "Alone allows you to recruit Hoggva, Axe Throwers, & Pummelers, with Barracks, allows you to recruit Armored Grunts, and Armored Townguards";
		BuildingDef[23].ToolTip = "~Upgrade~\n Costs:\n 300 Stone\n 200 Iron\n 180 Hours";
		BuildingDef[23].S_Cost = 300;
		BuildingDef[23].I_Cost = 200;
		BuildingDef[23].TimeBuild = 18;
		BuildingDef[23].Suffix = 2;
		BuildingDef[23].MyClass = 1;
		
		BuildingDef[23].Upgrade_ID = 45;
		BuildingDef[23].myTier = 2;
		
		// The upgraded Uspakr entries keep SpecialCode 1, so the Trade button remains after each
		// upgrade.
		BuildingDef[24].Name = "Uspakr Huts";
		BuildingDef[24].Description = "Allows you to trade more goods with the Uspakr clans.";
		BuildingDef[24].ToolTip = "~Upgrade~\n Costs:\n 300 Food\n 100 Lumber\n 100 Hours";
		BuildingDef[24].F_Cost = 300;
		BuildingDef[24].L_Cost = 100;
		BuildingDef[24].TimeBuild = 10;
		BuildingDef[24].MyClass = 1;
		BuildingDef[24].SpecialCode = 1;
		BuildingDef[24].SpecialText = "Trade";
		
		BuildingDef[24].Upgrade_ID = 46;
		BuildingDef[24].myTier = 2;
		
		BuildingDef[25].Name = "Archery Range";
		BuildingDef[25].Description = "Allows you to recruit Hunters, Stone Hurlers, & Staff Slingers.";
		BuildingDef[25].ToolTip = "~Upgrade~\n Costs:\n 375 Stone\n 50 Iron\n 300 Hours";
		BuildingDef[25].S_Cost = 375;
		BuildingDef[25].I_Cost = 50;
		BuildingDef[25].TimeBuild = 30;
		BuildingDef[25].Suffix = 2;
		BuildingDef[25].MyClass = 1;
		
		BuildingDef[25].Upgrade_ID = 47;
		BuildingDef[25].myTier = 2;
		
		BuildingDef[26].Name = "Library";
		BuildingDef[26].Description = "Allows you to research even more technologies.";
		BuildingDef[26].ToolTip = "~Upgrade~\n Costs:\n 350 Stone\n 200 Hours";
		BuildingDef[26].S_Cost = 350;
		BuildingDef[26].TimeBuild = 20;
		BuildingDef[26].Suffix = 2;
		BuildingDef[26].MyClass = 1;
		BuildingDef[26].SpecialCode = 2;
		BuildingDef[26].SpecialText = "Research";
		
		BuildingDef[26].Upgrade_ID = 48;
		BuildingDef[26].myTier = 2;
		
		BuildingDef[27].Name = "Alchemist's Lab";
		BuildingDef[27].Description = "Allows you to forage for even more seeds.";
		BuildingDef[27].ToolTip = "~Upgrade~\n Costs:\n 350 Stone\n 50 Lumber\n 150 Hours";
		BuildingDef[27].S_Cost = 350;
		BuildingDef[27].L_Cost = 50;
		BuildingDef[27].TimeBuild = 15;
		BuildingDef[27].Suffix = 2;
		BuildingDef[27].MyClass = 1;
		BuildingDef[27].SpecialCode = 3;
		BuildingDef[27].SpecialText = "Agriculture";
		
		BuildingDef[27].Upgrade_ID = 49;
		BuildingDef[27].myTier = 2;
		
		BuildingDef[28].Name = "Siegeworks";
		BuildingDef[28].Description = "Allows you to lay siege to enemy Towers. Also trains Mini-Ballista units";
		BuildingDef[28].ToolTip = "~Upgrade~\n Costs:\n 500 Stone\n 150 Iron\n 300 Hours";
		BuildingDef[28].S_Cost = 500;
		BuildingDef[28].I_Cost = 150;
		BuildingDef[28].TimeBuild = 30;
		BuildingDef[28].Suffix = 2;
		BuildingDef[28].MyClass = 1;
		
		BuildingDef[28].Upgrade_ID = 50;
		BuildingDef[28].myTier = 2;
		
		BuildingDef[29].Name = "Sorcerer's Tower";
		BuildingDef[29].Description = "Allows you to cast powerful spells on the World Map";
		BuildingDef[29].ToolTip = "~Upgrade~\n Costs:\n 500 Stone\n 150 Iron\n 500 Crystal\n 500 Hours";
		BuildingDef[29].S_Cost = 500;
		BuildingDef[29].I_Cost = 150;
		BuildingDef[29].M_Cost = 500;
		BuildingDef[29].TimeBuild = 50;
		BuildingDef[29].Suffix = 2;
		BuildingDef[29].MyClass = 1;
		
		BuildingDef[29].Upgrade_ID = 51;
		BuildingDef[29].myTier = 2;
		
		BuildingDef[30].Name = "Sawmill";
		BuildingDef[30].Description = "Increases Lumber income by 20%";
		BuildingDef[30].ToolTip = "~Upgrade~\n Costs:\n 400 Stone\n 100 Lumber\n 50 Iron\n 250 Hours";
		BuildingDef[30].S_Cost = 400;
		BuildingDef[30].L_Cost = 100;
		BuildingDef[30].I_Cost = 50;
		BuildingDef[30].TimeBuild = 25;
		BuildingDef[30].Suffix = 2;
		BuildingDef[30].MyClass = 1;
		
		BuildingDef[30].Upgrade_ID = 52;
		BuildingDef[30].myTier = 2;
		
		BuildingDef[31].Name = "Stoneyard";
		BuildingDef[31].Description = "Increases Stone income by 20%";
		BuildingDef[31].ToolTip = "~Upgrade~\n Costs:\n 400 Stone\n 200 Lumber\n 50 Iron\n 300 Hours";
		BuildingDef[31].S_Cost = 400;
		BuildingDef[31].L_Cost = 200;
		BuildingDef[31].I_Cost = 50;
		BuildingDef[31].TimeBuild = 30;
		BuildingDef[31].Suffix = 2;
		BuildingDef[31].MyClass = 1;
		
		BuildingDef[31].Upgrade_ID = 53;
		BuildingDef[31].myTier = 2;
		
		BuildingDef[32].Name = "Smelter";
		BuildingDef[32].Description = "Increases Iron income by 20%";
		BuildingDef[32].ToolTip = "~Upgrade~\n Costs:\n 450 Stone\n 100 Lumber\n 150 Iron\n 350 Hours";
		BuildingDef[32].S_Cost = 450;
		BuildingDef[32].L_Cost = 100;
		BuildingDef[32].I_Cost = 150;
		BuildingDef[32].TimeBuild = 35;
		BuildingDef[32].Suffix = 2;
		BuildingDef[32].MyClass = 1;
		
		BuildingDef[32].Upgrade_ID = 54;
		BuildingDef[32].myTier = 2;
		
		BuildingDef[33].Name = "Bakery";
		BuildingDef[33].Description = "Increases Food income by 20%";
		BuildingDef[33].ToolTip = "~Upgrade~\n Costs:\n 450 Stone\n 200 Hours";
		BuildingDef[33].S_Cost = 450;
		BuildingDef[33].TimeBuild = 20;
		BuildingDef[33].Suffix = 2;
		BuildingDef[33].MyClass = 1;
		
		BuildingDef[33].Upgrade_ID = 55;
		BuildingDef[33].myTier = 2;
		
		BuildingDef[34].Name = "Warpsculpter";
		BuildingDef[34].Description = "Increases Crystal income by 20%";
		BuildingDef[34].ToolTip = "~Upgrade~\n Costs:\n 550 Stone\n 50 Iron\n 100 Crystal\n 350 Hours";
		BuildingDef[34].S_Cost = 550;
		BuildingDef[34].M_Cost = 100;
		BuildingDef[34].I_Cost = 50;
		BuildingDef[34].TimeBuild = 35;
		BuildingDef[34].Suffix = 2;
		BuildingDef[34].MyClass = 1;
		
		BuildingDef[34].Upgrade_ID = 56;
		BuildingDef[34].myTier = 2;
		
		BuildingDef[35].Name = "Guard Tower";
		BuildingDef[35].Description = "Each completed Tower deals 2 damage to 2 enemy units each round during combat within the Enclave.";
		BuildingDef[35].ToolTip = "~Upgrade~\n Costs:\n 50 Stone\n 50 Hours";
		BuildingDef[35].S_Cost = 50;
		BuildingDef[35].TimeBuild = 5;
		BuildingDef[35].Suffix = 2;
		BuildingDef[35].MyClass = 2;
		
		BuildingDef[35].Upgrade_ID = 57;
		BuildingDef[35].myTier = 2;
		
		//----------------------------------------------- 2 to 3
		
		BuildingDef[42].Name = "Longhouse";
		// Tier-3 definitions (42-57) sit 22 ids above their tier-2 originals and require an
		// Ironwrought keep to be reached.
		BuildingDef[42].Description = "Provides Housing for 20 more Turtles";
		BuildingDef[42].ToolTip = "~Upgrade~\n Costs:\n 200 Iron\n 100 Hours";
		BuildingDef[42].I_Cost = 200;
		BuildingDef[42].TimeBuild = 10;
		BuildingDef[42].Suffix = 3;
		BuildingDef[42].MyClass = 1;
		
		BuildingDef[42].myTier = 3;
		BuildingDef[42].Upgrade_ID = 61;
		
		BuildingDef[43].Name = "Barracks";
		BuildingDef[43].Description = "Allows you to recruit Grunts, Slingers, Mashers, & Brutes, Firebranders, Woodcutters, Hammerguard, with a Forge it allows you to recruit Armoured Grunts, Armoured Townguards, Longswords, & Armoured Lancers.";
		BuildingDef[43].ToolTip = "~Upgrade~\n Costs:\n 300 Iron\n 50 Lumber\n 200 Hours";
		BuildingDef[43].I_Cost = 300;
		BuildingDef[43].L_Cost = 50;
		BuildingDef[43].TimeBuild = 20;
		BuildingDef[43].Suffix = 3;
		BuildingDef[43].MyClass = 1;
		
		BuildingDef[43].myTier = 3;
		BuildingDef[43].Upgrade_ID = 62;
		
		BuildingDef[44].Name = "Shrine";
		BuildingDef[44].Description = "Allows you to recruit Mystics, Shamans, Druids, & Clerics.";
		BuildingDef[44].ToolTip = "~Upgrade~\n Costs:\n 300 Iron\n 200 Crystal\n 250 Hours";
		BuildingDef[44].I_Cost = 300;
		BuildingDef[44].M_Cost = 200;
		BuildingDef[44].TimeBuild = 25;
		BuildingDef[44].Suffix = 3;
		BuildingDef[44].MyClass = 1;
		
		BuildingDef[44].myTier = 3;
		BuildingDef[44].Upgrade_ID = 63;
		
		BuildingDef[45].Name = "Metalsmith's Forge";
		BuildingDef[45].Description = "Alone allows you to recruit Hoggva, Axe Throwers, Pummelers, Flailswingers, & Steelfists with Barracks, allows you to recruit Armored Grunts, Armored Townguards, Longswords, & Armoured Lancers.";
		BuildingDef[45].ToolTip = "~Upgrade~\n Costs:\n 300 Iron\n 200 Stone\n 180 Hours";
		BuildingDef[45].I_Cost = 300;
		BuildingDef[45].S_Cost = 200;
		BuildingDef[45].TimeBuild = 18;
		BuildingDef[45].Suffix = 3;
		BuildingDef[45].MyClass = 1;
		
		BuildingDef[45].myTier = 3;
		BuildingDef[45].Upgrade_ID = 64;
		
		BuildingDef[46].Name = "Uspakr Houses";
		BuildingDef[46].Description = "Allows you to trade lots of goods with the Uspakr clans.";
		BuildingDef[46].ToolTip = "~Upgrade~\n Costs:\n 400 Food\n 100 Stone\n 100 Hours";
		BuildingDef[46].F_Cost = 400;
		BuildingDef[46].S_Cost = 100;
		BuildingDef[46].TimeBuild = 10;
		BuildingDef[46].MyClass = 1;
		BuildingDef[46].SpecialCode = 1;
		BuildingDef[46].SpecialText = "Trade";
		
		BuildingDef[46].myTier = 3;
		BuildingDef[46].Upgrade_ID = 65;
		
		BuildingDef[47].Name = "Archery Range";
		BuildingDef[47].Description = "Allows you to recruit Hunters, Stone Hurlers, Staff Slingers, Dart Throwers, & Marksturtles, and with a Metalsmith Heavy Axe Throwers become available.";
		BuildingDef[47].ToolTip = "~Upgrade~\n Costs:\n 375 Iron\n 50 Lumber\n 300 Hours";
		BuildingDef[47].I_Cost = 375;
		BuildingDef[47].L_Cost = 50;
		BuildingDef[47].TimeBuild = 30;
		BuildingDef[47].Suffix = 3;
		BuildingDef[47].MyClass = 1;
		
		BuildingDef[47].myTier = 3;
		BuildingDef[47].Upgrade_ID = 66;
		
		BuildingDef[48].Name = "Library";
		BuildingDef[48].Description = "Allows you to research lots of technologies.";
		BuildingDef[48].ToolTip = "~Upgrade~\n Costs:\n 350 Iron\n 200 Hours";
		BuildingDef[48].I_Cost = 350;
		BuildingDef[48].TimeBuild = 20;
		BuildingDef[48].Suffix = 3;
		BuildingDef[48].MyClass = 1;
		BuildingDef[48].SpecialCode = 2;
		BuildingDef[48].SpecialText = "Research";
		
		BuildingDef[48].myTier = 3;
		BuildingDef[48].Upgrade_ID = 67;
		
		BuildingDef[49].Name = "Alchemist's Lab";
		BuildingDef[49].Description = "Allows you to forage for lots of seeds.";
		BuildingDef[49].ToolTip = "~Upgrade~\n Costs:\n 350 Iron\n 50 Stone\n 150 Hours";
		BuildingDef[49].I_Cost = 350;
		BuildingDef[49].S_Cost = 50;
		BuildingDef[49].TimeBuild = 15;
		BuildingDef[49].Suffix = 3;
		BuildingDef[49].MyClass = 1;
		BuildingDef[49].SpecialCode = 3;
		BuildingDef[49].SpecialText = "Agriculture";
		
		BuildingDef[49].myTier = 3;
		BuildingDef[49].Upgrade_ID = 68;
		
		BuildingDef[50].Name = "Siegeworks";
		BuildingDef[50].Description = "Allows you to lay siege to enemy Towers. Also trains Mini-Ballista units & Mini-Catapult units.";
		BuildingDef[50].ToolTip = "~Upgrade~\n Costs:\n 500 Iron\n 150 Lumber\n 300 Hours";
		BuildingDef[50].I_Cost = 500;
		BuildingDef[50].L_Cost = 150;
		BuildingDef[50].TimeBuild = 30;
		BuildingDef[50].Suffix = 3;
		BuildingDef[50].MyClass = 1;
		
		BuildingDef[50].myTier = 3;
		BuildingDef[50].Upgrade_ID = 69;
		
		BuildingDef[51].Name = "Sorcerer's Tower";
		BuildingDef[51].Description = "Allows you to cast powerful spells on the World Map";
		BuildingDef[51].ToolTip = "~Upgrade~\n Costs:\n 500 Iron\n 150 Stone\n 500 Crystal\n 500 Hours";
		BuildingDef[51].I_Cost = 500;
		BuildingDef[51].S_Cost = 150;
		BuildingDef[51].M_Cost = 500;
		BuildingDef[51].TimeBuild = 50;
		BuildingDef[51].Suffix = 3;
		BuildingDef[51].MyClass = 1;
		
		BuildingDef[51].myTier = 3;
		BuildingDef[51].Upgrade_ID = 70;
		
		BuildingDef[52].Name = "Sawmill";
		BuildingDef[52].Description = "Increases Lumber income by 33%";
		BuildingDef[52].ToolTip = "~Upgrade~\n Costs:\n 400 Iron\n 100 Lumber\n 50 Stone\n 250 Hours";
		BuildingDef[52].I_Cost = 400;
		BuildingDef[52].L_Cost = 100;
		BuildingDef[52].S_Cost = 50;
		BuildingDef[52].TimeBuild = 25;
		BuildingDef[52].Suffix = 3;
		BuildingDef[52].MyClass = 1;
		
		BuildingDef[52].myTier = 3;
		BuildingDef[52].Upgrade_ID = 71;
		
		BuildingDef[53].Name = "Stoneyard";
		BuildingDef[53].Description = "Increases Stone income by 33%";
		BuildingDef[53].ToolTip = "~Upgrade~\n Costs:\n 400 Iron\n 200 Stone\n 50 Lumber\n 300 Hours";
		BuildingDef[53].I_Cost = 400;
		BuildingDef[53].S_Cost = 200;
		BuildingDef[53].L_Cost = 50;
		BuildingDef[53].TimeBuild = 30;
		BuildingDef[53].Suffix = 3;
		BuildingDef[53].MyClass = 1;
		
		BuildingDef[53].myTier = 3;
		BuildingDef[53].Upgrade_ID = 72;
		
		BuildingDef[54].Name = "Smelter";
		BuildingDef[54].Description = "Increases Iron income by 33%";
		BuildingDef[54].ToolTip = "~Upgrade~\n Costs:\n 450 Iron\n 100 Lumber\n 150 Stone\n 350 Hours";
		BuildingDef[54].I_Cost = 450;
		BuildingDef[54].L_Cost = 100;
		BuildingDef[54].S_Cost = 150;
		BuildingDef[54].TimeBuild = 35;
		BuildingDef[54].Suffix = 3;
		BuildingDef[54].MyClass = 1;
		
		BuildingDef[54].myTier = 3;
		BuildingDef[54].Upgrade_ID = 73;
		
		BuildingDef[55].Name = "Bakery";
		BuildingDef[55].Description = "Increases Food income by 33%";
		BuildingDef[55].ToolTip = "~Upgrade~\n Costs:\n 450 Iron\n 200 Hours";
		BuildingDef[55].I_Cost = 450;
		BuildingDef[55].TimeBuild = 20;
		BuildingDef[55].Suffix = 3;
		BuildingDef[55].MyClass = 1;
		
		BuildingDef[55].myTier = 3;
		BuildingDef[55].Upgrade_ID = 74;
		
		BuildingDef[56].Name = "Warpsculpter";
		BuildingDef[56].Description = "Increases Crystal income by 33%";
		BuildingDef[56].ToolTip = "~Upgrade~\n Costs:\n 550 Iron\n 50 Stone\n 100 Crystal\n 350 Hours";
		BuildingDef[56].I_Cost = 550;
		BuildingDef[56].M_Cost = 100;
		BuildingDef[56].S_Cost = 50;
		BuildingDef[56].TimeBuild = 35;
		BuildingDef[56].Suffix = 3;
		BuildingDef[56].MyClass = 1;
		
		BuildingDef[56].myTier = 3;
		BuildingDef[56].Upgrade_ID = 75;
		
		BuildingDef[57].Name = "Guard Tower";
		BuildingDef[57].Description = "Each completed Tower deals 4 damage to 2 enemy units each round during combat within the Enclave.";
		BuildingDef[57].ToolTip = "~Upgrade~\n Costs:\n 50 Iron\n 50 Hours";
		BuildingDef[57].I_Cost = 50;
		BuildingDef[57].TimeBuild = 5;
		BuildingDef[57].Suffix = 3;
		BuildingDef[57].MyClass = 2;
		
		BuildingDef[57].myTier = 3;
		BuildingDef[57].Upgrade_ID = 76;
		
		//-------------- Tier 4
		BuildingDef[61].Name = "Longhouse";
		// Tier-4 definitions (61-76) set no Upgrade_ID, which ends each chain. CountBuildings
		// stops following the chain after this tier.
		BuildingDef[61].Description = "Provides Housing for 30 more Turtles";
		BuildingDef[61].ToolTip = "~Upgrade~\n Costs:\n 200 Crystal\n 100 Hours";
		BuildingDef[61].M_Cost = 200;
		BuildingDef[61].TimeBuild = 10;
		BuildingDef[61].Suffix = 4;
		BuildingDef[61].MyClass = 1;
		
		BuildingDef[61].myTier = 4;
		
		BuildingDef[62].Name = "Barracks";
		BuildingDef[62].Description = "Allows you to recruit Grunts, Slingers, Mashers, & Brutes, Firebranders, Woodcutters, Hammerguard, Runed Axeturtles, Mounted Slingers, with a Forge it allows you to recruit Armoured Grunts, Armoured Townguards, Longswords, Armoured Lancers, & Steelforged Guard.";
		BuildingDef[62].ToolTip = "~Upgrade~\n Costs:\n 300 Crystal\n 50 Stone\n 200 Hours";
		BuildingDef[62].M_Cost = 300;
		BuildingDef[62].S_Cost = 50;
		BuildingDef[62].TimeBuild = 20;
		BuildingDef[62].Suffix = 4;
		BuildingDef[62].MyClass = 1;
		
		BuildingDef[62].myTier = 4;
		
		BuildingDef[63].Name = "Shrine";
		BuildingDef[63].Description = "Allows you to recruit Mystics, Shamans, Druids, Clerics, Arcaneborn, & High Priests.";
		BuildingDef[63].ToolTip = "~Upgrade~\n Costs:\n 300 Crystal\n 200 Stone\n 250 Hours";
		BuildingDef[63].M_Cost = 300;
		BuildingDef[63].S_Cost = 200;
		BuildingDef[63].TimeBuild = 25;
		BuildingDef[63].Suffix = 4;
		BuildingDef[63].MyClass = 1;
		
		BuildingDef[63].myTier = 4;
		
		BuildingDef[64].Name = "Metalsmith's Forge";
		BuildingDef[64].Description = "Alone allows you to recruit Hoggva, Axe Throwers, Pummelers, Flailswingers, Steelfists, & Battlemages, with Barracks, allows you to recruit Armored Grunts, Armored Townguards, Longswords, Armoured Lancers, & Steelforged Guard.";
		BuildingDef[64].ToolTip = "~Upgrade~\n Costs:\n 300 Crystal\n 200 Stone\n 180 Hours";
		BuildingDef[64].M_Cost = 300;
		BuildingDef[64].S_Cost = 200;
		BuildingDef[64].TimeBuild = 18;
		BuildingDef[64].Suffix = 4;
		BuildingDef[64].MyClass = 1;
		
		BuildingDef[64].myTier = 4;
		
		BuildingDef[65].Name = "Uspakr Marketplace";
		BuildingDef[65].Description = "Allows you to trade mountains of goods with the Uspakr clans.";
		BuildingDef[65].ToolTip = "~Upgrade~\n Costs:\n 600 Food\n 200 Stone\n 100 Lumber\n 100 Hours";
		BuildingDef[65].F_Cost = 600;
		BuildingDef[65].S_Cost = 200;
		BuildingDef[65].L_Cost = 100;
		BuildingDef[65].TimeBuild = 10;
		BuildingDef[65].MyClass = 1;
		BuildingDef[65].SpecialCode = 1;
		BuildingDef[65].SpecialText = "Trade";
		
		BuildingDef[65].myTier = 4;
		
		BuildingDef[66].Name = "Archery Range";
		BuildingDef[66].Description = "Allows you to recruit Hunters, Stone Hurlers, Staff Slingers, Dart Throwers, Marksturtles, Guardians, & Crossbowturtles, and with a Metalsmith Heavy Axe Throwers become available.";
		BuildingDef[66].ToolTip = "~Upgrade~\n Costs:\n 375 Crystal\n 50 Stone\n 300 Hours";
		BuildingDef[66].M_Cost = 375;
		BuildingDef[66].S_Cost = 50;
		BuildingDef[66].TimeBuild = 30;
		BuildingDef[66].Suffix = 4;
		BuildingDef[66].MyClass = 1;
		
		BuildingDef[66].myTier = 4;
		
		BuildingDef[67].Name = "Library";
		BuildingDef[67].Description = "Allows you to research almost all technologies.";
		BuildingDef[67].ToolTip = "~Upgrade~\n Costs:\n 350 Crystal\n 200 Hours";
		BuildingDef[67].M_Cost = 350;
		BuildingDef[67].TimeBuild = 20;
		BuildingDef[67].Suffix = 4;
		BuildingDef[67].MyClass = 1;
		BuildingDef[67].SpecialCode = 2;
		BuildingDef[67].SpecialText = "Research";
		
		BuildingDef[67].myTier = 4;
		
		BuildingDef[68].Name = "Alchemist's Lab";
		BuildingDef[68].Description = "Allows you to forage for almost all the seeds.";
		BuildingDef[68].ToolTip = "~Upgrade~\n Costs:\n 350 Crystal\n 50 Stone\n 150 Hours";
		BuildingDef[68].M_Cost = 350;
		BuildingDef[68].S_Cost = 50;
		BuildingDef[68].TimeBuild = 15;
		BuildingDef[68].Suffix = 4;
		BuildingDef[68].MyClass = 1;
		BuildingDef[68].SpecialCode = 3;
		BuildingDef[68].SpecialText = "Agriculture";
		
		BuildingDef[68].myTier = 4;
		
		BuildingDef[69].Name = "Siegeworks";
		BuildingDef[69].Description = "Allows you to lay siege to enemy Towers. Also trains Mini-Ballistas, Mini-Catapults, & Battlesiege Turtles";
		BuildingDef[69].ToolTip = "~Upgrade~\n Costs:\n 500 Crystal\n 150 Stone\n 300 Hours";
		BuildingDef[69].M_Cost = 500;
		BuildingDef[69].S_Cost = 150;
		BuildingDef[69].TimeBuild = 30;
		BuildingDef[69].Suffix = 4;
		BuildingDef[69].MyClass = 1;
		
		BuildingDef[69].myTier = 4;
		
		BuildingDef[70].Name = "Sorcerer's Tower";
		BuildingDef[70].Description = "Allows you to cast powerful spells on the World Map";
		BuildingDef[70].ToolTip = "~Upgrade~\n Costs:\n 100 Crystal\n 250 Stone\n 500 Hours";
		BuildingDef[70].S_Cost = 250;
		BuildingDef[70].M_Cost = 1000;
		BuildingDef[70].TimeBuild = 50;
		BuildingDef[70].Suffix = 4;
		BuildingDef[70].MyClass = 1;
		
		BuildingDef[70].myTier = 4;
		
		BuildingDef[71].Name = "Sawmill";
		BuildingDef[71].Description = "Increases Lumber income by 50%";
		BuildingDef[71].ToolTip = "~Upgrade~\n Costs:\n 400 Crystal\n 100 Lumber\n 50 Stone\n 250 Hours";
		BuildingDef[71].M_Cost = 400;
		BuildingDef[71].L_Cost = 100;
		BuildingDef[71].S_Cost = 50;
		BuildingDef[71].TimeBuild = 25;
		BuildingDef[71].Suffix = 4;
		BuildingDef[71].MyClass = 1;
		
		BuildingDef[71].myTier = 4;
		
		BuildingDef[72].Name = "Stoneyard";
		BuildingDef[72].Description = "Increases Stone income by 50%";
		BuildingDef[72].ToolTip = "~Upgrade~\n Costs:\n 400 Crystal\n 200 Stone\n 50 Lumber\n 300 Hours";
		BuildingDef[72].M_Cost = 400;
		BuildingDef[72].S_Cost = 200;
		BuildingDef[72].L_Cost = 50;
		BuildingDef[72].TimeBuild = 30;
		BuildingDef[72].Suffix = 4;
		BuildingDef[72].MyClass = 1;
		
		BuildingDef[72].myTier = 4;
		
		BuildingDef[73].Name = "Smelter";
		BuildingDef[73].Description = "Increases Iron income by 50%";
		BuildingDef[73].ToolTip = "~Upgrade~\n Costs:\n 450 Crystal\n 100 Lumber\n 150 Stone\n 350 Hours";
		BuildingDef[73].M_Cost = 450;
		BuildingDef[73].L_Cost = 100;
		BuildingDef[73].S_Cost = 150;
		BuildingDef[73].TimeBuild = 35;
		BuildingDef[73].Suffix = 4;
		BuildingDef[73].MyClass = 1;
		
		BuildingDef[73].myTier = 4;
		
		BuildingDef[74].Name = "Bakery";
		BuildingDef[74].Description = "Increases Food income by 50%";
		BuildingDef[74].ToolTip = "~Upgrade~\n Costs:\n 450 Crystal\n 200 Hours";
		BuildingDef[74].M_Cost = 450;
		BuildingDef[74].TimeBuild = 20;
		BuildingDef[74].Suffix = 4;
		BuildingDef[74].MyClass = 1;
		
		BuildingDef[74].myTier = 4;
		
		BuildingDef[75].Name = "Warpsculpter";
		BuildingDef[75].Description = "Increases Crystal income by 50%";
		BuildingDef[75].ToolTip = "~Upgrade~\n Costs:\n 550 Crystal\n 150 Stone\n 350 Hours";
		BuildingDef[75].M_Cost = 550;
		BuildingDef[75].S_Cost = 150;
		BuildingDef[75].TimeBuild = 35;
		BuildingDef[75].Suffix = 4;
		BuildingDef[75].MyClass = 1;
		
		BuildingDef[75].myTier = 4;
		
		BuildingDef[76].Name = "Guard Tower";
		BuildingDef[76].Description = "Each completed Tower deals 8 damage to 2 enemy units each round during combat within the Enclave.";
		BuildingDef[76].ToolTip = "~Upgrade~\n Costs:\n 50 Crystal\n 50 Hours";
		BuildingDef[76].M_Cost = 50;
		BuildingDef[76].TimeBuild = 5;
		BuildingDef[76].Suffix = 4;
		BuildingDef[76].MyClass = 2;
		
		BuildingDef[76].myTier = 4;
		
		//Crop 
		BuildingDef[17].Name = "Cucumbers";
		// Crop definitions use MyClass 3 and a PlantID that indexes WorldStats.Crops for icons,
		// tooltips and seed status. Their TimeBuild is growth time in days, and they set no costs,
		// myTier or Upgrade_ID.
		BuildingDef[17].Description = "Each mature Cucumber Crop provides +20 food each day.";
		BuildingDef[17].ToolTip = "~Cucumber~\n Provides +20 food each day.";
		
		BuildingDef[17].PlantID = 1;
		BuildingDef[17].TimeBuild = 3;
		BuildingDef[17].MyClass = 3;
			
		BuildingDef[18].Name = "Tomatoes";
		BuildingDef[18].Description = "Used in battle to restore 25% of Max HP to all friendly units.";
		BuildingDef[18].ToolTip = "~Tomatoes~\n Use to heal all units 25% of Max HP during battle.";
		
		BuildingDef[18].PlantID = 2;
		BuildingDef[18].TimeBuild = 5;
		BuildingDef[18].MyClass = 3;
		
		BuildingDef[19].Name = "Watermelons";
		BuildingDef[19].Description = "Increases Unit Attack by 20% during battle.";
		BuildingDef[19].ToolTip = "~Watermelons~\n +3 attack to all units when used in battle.";
		
		BuildingDef[19].PlantID = 3;
		BuildingDef[19].TimeBuild = 5;
		BuildingDef[19].MyClass = 3;
		
		// -- T2
		
		BuildingDef[39].Name = "Lumber Plot";
		// The Lumber Plot grows as a Sapling in CheckBuildings. Once mature it adds lumber in
		// CheckIncome, twice as much while a Beehive is mature.
		BuildingDef[39].Description = "Each mature stand of trees provides +50 Lumber each day.";
		BuildingDef[39].ToolTip = "~Lumber Plot~\n Provides +50 Lumber each day.";
		
		BuildingDef[39].PlantID = 7;
		BuildingDef[39].TimeBuild = 8;
		BuildingDef[39].MyClass = 3;
		
		
		BuildingDef[36].Name = "Corn";
		BuildingDef[36].Description = "Adds slow health regen to all units during battle.";
		BuildingDef[36].ToolTip = "~Corn~\n Adds slow health regen to all units during battle.";
		
		BuildingDef[36].PlantID = 4;
		BuildingDef[36].TimeBuild = 4;
		BuildingDef[36].MyClass = 3;
		
		BuildingDef[37].Name = "Cabbage";
		BuildingDef[37].Description = "Increases Unit Defense by 33% during battle.";
		BuildingDef[37].ToolTip = "~Cabbage~\n Increases Unit Defense by 33% during battle.";
		
		BuildingDef[37].PlantID = 5;
		BuildingDef[37].TimeBuild = 8;
		BuildingDef[37].MyClass = 3;
		
		BuildingDef[38].Name = "Spinach";
		BuildingDef[38].Description = "Increases Unit HP by 10% during battle.";
		BuildingDef[38].ToolTip = "~Spinach~\n Increases Unit HP by 10% during battle.";
		
		
		BuildingDef[38].PlantID = 6;
		BuildingDef[38].TimeBuild = 5;
		BuildingDef[38].MyClass = 3;
		
		// -- T3
		BuildingDef[40].Name = "Beehive";
		// The Beehive is offered only with HasGoodie[4] and grows from a Hive_Sprout. Once mature
		// it sets BeeHive in CheckIncome, doubling the crop-plot yields there.
		BuildingDef[40].Description = "Increases Crop Harvest yield and effectiveness, also doubles resource income of crops that aren't harvested.";
		BuildingDef[40].ToolTip = "~Beehive~\n Increases crop output.";
		
		BuildingDef[40].PlantID = 8;
		BuildingDef[40].TimeBuild = 1;
		BuildingDef[40].MyClass = 3;
		
		BuildingDef[41].Name = "Garlic";
		BuildingDef[41].Description = "Lowers enemy Attack by 25%.";
		BuildingDef[41].ToolTip = "~Garlic~\n Lowers enemy Attack by 25%.";
		
		BuildingDef[41].PlantID = 9;
		BuildingDef[41].TimeBuild = 5;
		BuildingDef[41].MyClass = 3;
		
		// -- T4
		
		BuildingDef[58].Name = "Pumpkins";
		BuildingDef[58].Description = "Used in battle to cause 30 Damage and Stun all enemies.";
		BuildingDef[58].ToolTip = "~Pumpkins~\n Used in battle to cause 30 Damage and Stun all enemies.";
		
		BuildingDef[58].PlantID = 10;
		BuildingDef[58].TimeBuild = 6;
		BuildingDef[58].MyClass = 3;
		
		
		BuildingDef[59].Name = "Spawn of Old Root";
		// A mature slot with this id sets the OldRoot flag in CheckIncome. Because the flag is a
		// single boolean, several such trees count once.
		BuildingDef[59].Description = "Grown from the seed of the oldest tree in the Republic, those who dwell beneath it's branches are said to have a longer life...When this tree matures all your units will have 10% Additional HP. Does not stack with other Spawn of Old Root.";
		BuildingDef[59].ToolTip = "~Spawn of Old Root~\n Passive +10% Max HP for all units in all armies while mature.";
		
		BuildingDef[59].PlantID = 11;
		BuildingDef[59].TimeBuild = 15;
		BuildingDef[59].MyClass = 3;
		
		BuildingDef[60].Name = "Dandelions";
		// A mature slot with this id sets the Dandelion flag in CheckIncome. Like OldRoot, it is
		// one boolean however many plots are mature.
		BuildingDef[60].Description = "As long as there is at least one mature crop of Dandelions for your units to snack on, they will have +20% Defense in battle. Does not stack with other Dandelions.";
		BuildingDef[60].ToolTip = "~Dandelions~\n Provides +20% Defense for all units in all armies while mature.";
		
		BuildingDef[60].PlantID = 12;
		BuildingDef[60].TimeBuild = 5;
		BuildingDef[60].MyClass = 3;
		
		// -- T5
		
		BuildingDef[77].Name = "Runebloom";
		// Runebloom adds Crystal income per mature plot in CheckIncome, doubled by a mature
		// Beehive.
		BuildingDef[77].Description = "Each crop of mature Runebloom provides 50 Crystal every day.";
		BuildingDef[77].ToolTip = "~Runebloom~\n +50 daily Crystal income.";
		
		BuildingDef[77].PlantID = 13;
		BuildingDef[77].TimeBuild = 12;
		BuildingDef[77].MyClass = 3;
		
		
		BuildingDef[78].Name = "Eggplant";
		BuildingDef[78].Description = "Used in battle to stop all enemy DoT effects.";
		BuildingDef[78].ToolTip = "~Eggplant~\n Cures all enemy DoT effects.";
		
		BuildingDef[78].PlantID = 14;
		BuildingDef[78].TimeBuild = 6;
		BuildingDef[78].MyClass = 3;
		
		BuildingDef[79].Name = "Hot Peppers";
		BuildingDef[79].Description = "Units get increased attack speed in battle.";
		BuildingDef[79].ToolTip = "~Hot Peppers~\n Units get increased attack speed in battle.";
		
		BuildingDef[79].PlantID = 15;
		BuildingDef[79].TimeBuild = 8;
		BuildingDef[79].MyClass = 3;
		
		//------ T8
		
		
		BuildingDef[80].Name = "Luna Blossoms";
		// Luna Blossoms and Shadeweed set only display strings, PlantID, growth days and class. No
		// code in this class applies their described battle effects.
		BuildingDef[80].Description = "Enemy Dark units get slow DoT and random stars dealing 15 Damage (plus combined level of deployed enemy Dark units) will fall on enemy positions.";
		BuildingDef[80].ToolTip = "~Luna Blossoms~\n Dark enemy units get DoT. Falling star causes 15d(+Dark Levels) to random enemies";
		
		BuildingDef[80].PlantID = 16;
		BuildingDef[80].TimeBuild = 10;
		BuildingDef[80].MyClass = 3;
		
		BuildingDef[81].Name = "Shadeweed";
		BuildingDef[81].Description = "Normal attacks by your units will inflict DoT (Weapon Damage divided by 3 for 3 ticks). But friendly units will have 33% less defense.";
		BuildingDef[81].ToolTip = "~Shadeweed~\n Weapons poison enemies. Friendly units get 33% defense debuff";
		
		BuildingDef[81].PlantID = 17;
		BuildingDef[81].TimeBuild = 8;
		BuildingDef[81].MyClass = 3;
	
		
		
	}
}
