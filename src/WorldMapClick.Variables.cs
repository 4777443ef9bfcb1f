/*
 * Holds the state of the WorldMapClick Unity component, and it declares fields only. Public
 * instance fields hold prefabs, textures, GUI skins and pane positions that are set per component
 * in the Inspector. Static fields hold resources, costs, selections, battle and AI counters, flags
 * and scratch values. Because those static fields belong to the type rather than to one component,
 * every WorldMapClick instance and any code that names the class reads and writes the same values,
 * so they act as global state.
 */
using UnityEngine;
using System;

[Serializable]
public partial class WorldMapClick : MonoBehaviour
{
	/// <summary>
	/// offx, offy, me, rand and Flash are private and have no SerializeField, so Unity does not
	/// serialize them. Each component gets its own copy, and each starts at 0 when the component is
	/// created, unlike the static fields below.
	/// </summary>
	int offx = 0;
	int offy = 0;

	int me;

	//These are world map miscellaneous
	int rand;
	int Flash;

	/// <summary>
	/// ScoutCheck is typed object, so it starts null and any value type stored in it is boxed.
	/// Reading it back needs a cast to the exact stored type, and a cast to another value type
	/// throws InvalidCastException.
	/// </summary>
	public static object ScoutCheck;
	public static int systemMessage = 0;
	public static bool GoalsMade = false;
	public static int towerCast = 0;

	//Used to store temporary values
	public static int tempVar = 0;
	public static int tv = 0;
	public static int tv2 = 0;
	public static int tv3 = 0;
	public static int tv4 = 0;
	/// <summary>
	/// The scratch fields are static, so any code using the same field can overwrite a value stored
	/// in one before it is read again. tempRect and tempVector start zeroed. tempRotation starts as
	/// default(Quaternion), with all four components zero, which is not Quaternion.identity and is
	/// not a usable rotation until it is assigned.
	/// </summary>
	public static Rect tempRect;
	public static bool tempBool;
	public static bool temp2Bool;
	public static float tempFloat;
	/// <summary>
	/// tempLeast and tempString start as null, not as empty strings, so calling a member on them
	/// before assignment throws NullReferenceException.
	/// </summary>
	public static String tempLeast;
	public static Vector3 tempVector;
	public static Quaternion tempRotation;
	public static String tempString;
	/// <summary>
	/// Int32 is the same type as int, so these fields mix freely with the int fields in arithmetic
	/// and assignment.
	/// </summary>
	public static Int32 tempInt = 0;
	public static Int32 temp2Int = 0;

	//For deciding Goals
	public static int goalSelect;

	public static int totalFood;
	public static int totalWood;
	public static int totalMtn;
	public static int totalMagic;
	/// <summary>
	/// The Inspector can set the public p_ textures only; the static textures of the same names are
	/// never serialized by Unity. They stay null until code assigns them, and after that every
	/// instance shares them.
	/// </summary>
	public Texture2D p_goodGround;
	public Texture2D p_ambuscade;
	public Texture2D p_droneSwarm;
	public Texture2D p_duel;
	public Texture2D p_ravage;
	public Texture2D p_inspiringVigor;
	public Texture2D p_willToLive;
	public Texture2D p_archimedesBeam;
	public static Texture2D goodGround;
	public static Texture2D ambuscade;
	public static Texture2D droneSwarm;
	public static Texture2D duel;
	public static Texture2D ravage;
	public static Texture2D inspiringVigor;
	public static Texture2D willToLive;
	public static Texture2D archimedesBeam;
	public static int friendStr;
	public static int enemyStr;
	/// <summary>
	/// turncounter is a float, so whole-number counts stay exact only up to 16,777,216 (2^24).
	/// Beyond that, adding 1 may leave the value unchanged.
	/// </summary>
	public static float turncounter;
	public static int gotobattle;
	/// <summary>
	/// Static initializers such as false run once, when the type is initialized. Static values
	/// survive scene loads, so these flags keep whatever a previous scene set unless code resets
	/// them.
	/// </summary>
	public static bool UnderAttack = false;
	public static bool isRaiding = false;
	public static bool ScoutingFight = false;

	//Left pane
	public int paneleft;
	public int panetop;
	public int paneright;
	public int panebase;

	/// <summary>
	/// tIcon has 12 slots, indices 0 to 11. Once the component is saved in a scene, the array size
	/// stored by the Inspector replaces this initializer.
	/// </summary>
	public Texture2D[] tIcon = new Texture2D[12];
	public static bool tp;
	public static bool tu;
	public static bool tu2;
	public static bool op;
	public static bool ou;
	public static bool sr;
	public static Int32 rby = 0;
	public static bool canFight;
	public static bool au1;
	public static bool au2;

	//Treaty things
	public static int TTCode;



	//Left panel
	public int leftpaneleft = 0;
	public int leftpanetop;
	public GUISkin defaultTurtleSkin;
	public GUISkin BattleGUI;
	public Texture2D WarningIcon;
	public Texture2D ArmyPanel;
	public Texture2D TileUI;
	public Texture2D SpellStrike;
	public static bool SelectingSpell;
	public static Int32 SpellSelected = 0;
	public static bool MagicRevealed = false;
	public static Int32 c_food;

	public static bool USBuilt;

	public static Int32 u_class = 0;
	public static bool wounded;
	public static bool someWounded;
	public static String allWoundCost;
	public static String someWoundCost;
	/// <summary>
	/// hp_float and mhp_float are floats, so their quotient keeps its fraction: 30f / 40f gives
	/// 0.75 where int division would give 0. A zero divisor yields Infinity or NaN instead of
	/// throwing.
	/// </summary>
	public static float hp_float;
	public static float mhp_float;

	#region DamageVariables
	//These store the instantaneous costs/shoppinglist for things which have a cost
	public static int FoodCost;
	public static int WoodCost;
	public static int StoneCost;
	public static int IronCost;
	public static int CrystalCost;

	//Temporary variables for stockpiles
	public static int tempFood;
	public static int tempWood;
	public static int tempStone;
	public static int tempIron;
	public static int tempCrystal;

	#endregion

	//Buildings
	public static int siegeHP;
	/// <summary>
	/// siegeMax is a float, so siegeHP / siegeMax is computed in floating point: 25 / 100f gives
	/// 0.25, while two ints would give 0.
	/// </summary>
	public static float siegeMax;

	//Army selection
	public static int tArmyStrength;
	public static int minOP;

	//Army strengths returned from hypotheticals
	//Calculate Power function guesstimates army power based on their levels and unit attributes
	//TotalStrength is general formula for inputted army
	//TotalPower is both of them combined (friend and enemy).
	public static int totalStrength;
	public static int totalPower;
	public static int turtlePower;
	public static int owlPower;

	//The player has selected a unit in the Army Management Panel
	public static bool aselected = false;
	public static bool uselected = false;
	public static bool goodSelect = false;
	public static bool badSelect = false;
	public static bool unitGenerated = false;
	public static bool assignBool = false;
	public static bool assignBool2 = false;
	public static bool armyActive = false;
	public static int a_sel = 0;
	public static int u_sel = 0;
	public static bool Managing = false;
	public static bool canEx = false;
	public static int aarmy;
	public static int barmy;
	public static bool moved = false;

	//Campaign stuff
	public static int ChosenHaven;
	public static int EngagedArmy1;
	public static int EngagedArmy2;

	//Testing Campaign
	public static bool CampaignMode = false;

	public static bool AutoDraw;
	public static bool AutoDefeat;
	public static bool AutoVictory;

	public static bool BattleNotice;

	//Damage variables
	public static Int32 t_damage = 0;
	public static Int32 o_damage = 0;
	public static Int32 t_defense = 0;
	public static Int32 o_defense = 0;
	public static Int32 t_speed = 0;
	public static Int32 o_speed = 0;
	/// <summary>
	/// The ratio fields start at 0.0f, so any product taken with them before they are assigned is
	/// 0.
	/// </summary>
	public static float t_ratio = 0.0f;
	public static float o_ratio = 0.0f;
	public static float all_ratio = 0.0f;

	//AI option depending on pressing which button for either balancing damage vs defense or spamming attacks
	public static Int32 auto_balance = 0;
	public static Int32 auto_round = 0;
	public static Int32 o_target = 0;
	public static Int32 t_target = 0;

	//For building barracks
	public static GameObject tempBarracks;
	public static int tempTile;
	//Follower
	public static Int32 addForce = 0;

	//For Owls building just the Glen city
	public static int theglenspot;
	public static int enemyCapital;
	public static bool worldmap;

	public static int allTilesAttacked;
	public static Int32 TurtleTiles = 0;
	#region Textures
	#region Magic
	//flare splash image for casting magic
	public Texture2D MagicToken;
	#endregion

	#endregion

	#region magic_testing
	public static bool Vision_Content;
	public static bool Arcane_Enlightened;
	#endregion

	#region AI_Attacking
	public static Int32 OwlTier;
	public static Int32 tempTier = 0;
	public static Int32 TierCounter = 0;
	public static Int32 OwlAdvancement = 0;
	#endregion
	public static bool printed;

	#region Army_Variables
	public static int currentArmy;
	public static bool OwlsCommand;
	public static int nearestMove;
	public static int weakestTurtle;
	public static int strongestTurtle;
	public static int owlTargetArmy;
	public static Int32 OwlAggro;
	public static Int32 OwlToughness;
	public static Int32 AggroCounter = 0;
	public static Int32 ToughnessCounter = 0;
	public static int armyDest;
	public static bool hostileAction;
	public static int aiArmyNum;
	public static int aiTempUnits;
	public static bool bossArmy;
	public static bool goalExceeded;
	public static int closeBarracks;
	public static int AllRavGoals;
	public static int AllKillGoals;
	public static int villainGoal;
	public static int AllEnemies = 0;
	#endregion

	#region global_strings
	public static int tnt;

	public static Int32 ActiveTile;
	public static Int32 TileZoom;
	public static Int32 tileToZoom;
    #endregion

    //Battle booleans
    public static bool Battling = false;
	public static bool Relief = false;
	public static bool Sally = false;

	#region World Map References
	#region Magic
	public GameObject PubMagicAura;
	/// <summary>
	/// MagicAura, purifyObj, corruptObj, siegeGood and siegeEvil are static and unseen by the
	/// Inspector. Their values come only from code, while their pub-prefixed instance fields are
	/// the ones set in the Inspector.
	/// </summary>
	public static GameObject MagicAura;
	public GameObject clouds;
	public GameObject clouds_dark;
	public GameObject magicsparks;
	public GameObject magicsparks_evil;
	public GameObject pillaged;
	public GameObject pubPurifyObj;
	public static GameObject purifyObj;
	public GameObject pubCorruptObj;
	public static GameObject corruptObj;
	public GameObject pubSiegeEvil;
	public GameObject pubSiegeGood;
	public static GameObject siegeGood;
	public static GameObject siegeEvil;
	#endregion

	#region Buildables
	public GameObject constructCitadel;
	public GameObject WoodCitadel;
	public GameObject StoneCitadel;
	public GameObject IronCitadel;
	public GameObject RuneCitadel;
	public GameObject WoodBeacon;
	public GameObject StoneBeacon;
	public GameObject IronBeacon;
	public GameObject RuneBeacon;
	public GameObject AHObj;
	#endregion

	#region Tokens
	public GameObject pubTurtleToken;
	public GameObject pubOwlToken;
	/// <summary>
	/// RefOwlToken and RefTurtleToken are static, so the Inspector cannot fill them. They stay null
	/// until code assigns them, while pubOwlToken and pubTurtleToken are the Inspector-set fields.
	/// </summary>
	public static GameObject RefOwlToken; 
	public static GameObject RefTurtleToken;
	#endregion

	#region Weather_References
	/// <summary>
	/// PubRefGoodies has slots 0 to 19 and PubRefWeather has slots 0 to 6. An index past the end
	/// throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] PubRefGoodies = new GameObject[20];
	public GameObject[] PubRefWeather = new GameObject[7];
	#endregion


	//They're just boolean flags about issues regarding turning off owls.
	public static bool redeployowls;

	public static int owlmin;
	public static int owlmax;

	public static int selectedtile;
	public static int targettile;

	#region Additional_Screens
	public static Vector3 selectScreen;
	public static Vector3 targetScreen;
	#endregion

	#region Units
	public static int allUnits = 0;
	public static int moveCost;

	/// <summary>
	/// Unit_Objects and PubUnitIcons each have 101 slots, indices 0 to 100, so index 101 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public GameObject[] Unit_Objects = new GameObject[101];

	public Texture2D[] PubUnitIcons = new Texture2D[101];
	#endregion








    //For the panel of overall notifications
    public static Int32 WorldIncFood = 0;
	public static Int32 WorldIncWood = 0;
	public static Int32 WorldIncStone = 0;
	public static Int32 WorldIncMetal = 0;
	public static Int32 WorldIncMagic = 0;
	public Texture2D Valbjorn_Card;


	#region Tiles_Prefabs
	#region Turtles
	public GameObject GrassTile;
	public GameObject ForestTile;
	public GameObject MountainTile;
	public GameObject WaterTile;
	public GameObject MagicTile;
	public GameObject GlenTile;
	public GameObject CapitalTile;
	#endregion
	#region Owls
	public GameObject OwlGrass;
	public GameObject OwlForest;
	public GameObject OwlMountain;
	public GameObject OwlWater;
	public GameObject OwlMagic;
	#endregion
	#region Entry-Exit
	public GameObject RefEB;
	public GameObject RefET;
	/// <summary>
	/// EB and ET are static and start null. RefEB and RefET are their Inspector-set instance
	/// fields.
	/// </summary>
	public static GameObject EB;
	public static GameObject ET;
	#endregion
	#endregion

	#region Harvesters
	public GameObject foodharvester;
	public GameObject woodharvester;
	public GameObject stoneharvester;
	public GameObject metalharvester;
	public GameObject magicharvester;
	public GameObject fishharvester;
	#endregion

	#region Roads
	/// <summary>
	/// roads holds four prefabs, indices 0 to 3. newRoad is static, so only one value is kept for
	/// all instances at a time.
	/// </summary>
	public GameObject[] roads = new GameObject[4];
	public static GameObject newRoad;
	#endregion
	#endregion

}
