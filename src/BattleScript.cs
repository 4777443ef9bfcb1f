/*
 * Holds a battle's shared state in static fields and, on Awake, makes sure the world data it needs
 * exists before linking scene assets to it. The integer fields with fixed values are named codes
 * and indices. The arrays and UnityScript Array lists hold per-battle values that any BattleScript
 * instance or other class can read and write. Awake first asks WorldMapClick and WorldStats to
 * define heroes, villains, units and crops where their flags are unset. It then attaches unit
 * objects, unit icons and crop icons to those definitions, and finally sets a default pace and the
 * starting battle position.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class BattleScript : MonoBehaviour {
	[System.NonSerialized]
	public static GameObject[] Spells = new GameObject[200];
	[System.NonSerialized]
	public static int p_au = 1;
	[System.NonSerialized]
	public static int p_ad = 2;
	[System.NonSerialized]
	public static int p_du = 3;
	[System.NonSerialized]
	public static int p_dd = 4;
	[System.NonSerialized]
	public static int p_dot = 7;
	[System.NonSerialized]
	public static int p_stun = 8;
	[System.NonSerialized]
	public static GameObject[] RefBattleWeather = new GameObject[7];
	[System.NonSerialized]
	public static Array t_melee = new Array();
	[System.NonSerialized]
	public static Array t_ranged = new Array();
	[System.NonSerialized]
	public static Array t_total = new Array();
	[System.NonSerialized]
	public static float Corntime = 2f;
	[System.NonSerialized]
	public static float LunaTime = 3f;
	[System.NonSerialized]
	public static float LunaBurn = 1.5f;
	[System.NonSerialized]
	public static int u_hp = 1;
	[System.NonSerialized]
	public static int u_atk = 2;
	[System.NonSerialized]
	public static int u_def = 3;
	[System.NonSerialized]
	public static int u_spd = 4;
	[System.NonSerialized]
	public static int u_stm = 5;
	[System.NonSerialized]
	public static int u_exp = 6;
	[System.NonSerialized]
	public static int u_lvl = 7;
	[System.NonSerialized]
	public static int u_army = 8;
	[System.NonSerialized]
	public static int u_tile = 9;
	[System.NonSerialized]
	public static int u_moved = 10;
	[System.NonSerialized]
	public static int u_mhp = 11;
	[System.NonSerialized]
	public static int u_mstm = 12;
	[System.NonSerialized]
	public static int u_fought = 13;
	[System.NonSerialized]
	public static int[] Army1 = new int[13];
	[System.NonSerialized]
	public static int[] Army2 = new int[13];
	[System.NonSerialized]
	public static bool[] A1Deploy = new bool[13];
	[System.NonSerialized]
	public static bool[] A2Deploy = new bool[13];
	[System.NonSerialized]
	public static Rect[] ui_hp = new Rect[7];
	[System.NonSerialized]
	public static Rect[] ui_stm = new Rect[7];
	[System.NonSerialized]
	public static Rect[] ui_at = new Rect[7];
	[System.NonSerialized]
	public static string[] SS = new string[100];
	[System.NonSerialized]
	public static int a_pikewall = 1;
	[System.NonSerialized]
	public static int a_skirmish = 2;
	[System.NonSerialized]
	public static int a_cleaved = 3;
	[System.NonSerialized]
	public static int a_stranMush = 4;
	[System.NonSerialized]
	public static int a_hide = 5;
	[System.NonSerialized]
	public static int a_weapEnchant = 6;
	[System.NonSerialized]
	public static int a_meleeStance = 7;
	[System.NonSerialized]
	public static int a_stun = 8;
	[System.NonSerialized]
	public static int a_feignRetreat = 9;
	[System.NonSerialized]
	public static int a_disorient = 10;
	[System.NonSerialized]
	public static int a_acid = 11;
	[System.NonSerialized]
	public static int a_shieldwall = 12;
	[System.NonSerialized]
	public static int a_fear = 13;
	[System.NonSerialized]
	public static int a_arcaneTorrent = 14;
	[System.NonSerialized]
	public static int a_knockback = 15;
	[System.NonSerialized]
	public static int a_shieldSpell = 16;
	[System.NonSerialized]
	public static int a_hurlPeasant = 17;
	[System.NonSerialized]
	public static int a_herbs = 18;
	[System.NonSerialized]
	public static int a_zeal = 19;
	[System.NonSerialized]
	public static int a_rot = 20;
	[System.NonSerialized]
	public static int a_poisonBarrage = 21;
	[System.NonSerialized]
	public static int a_finesse = 22;
	[System.NonSerialized]
	public static int a_koe = 23;
	[System.NonSerialized]
	public static int a_barbedArrow = 24;
	[System.NonSerialized]
	public static int a_blight = 25;
	[System.NonSerialized]
	public static int a_illusion = 26;
	[System.NonSerialized]
	public static int a_firebrand = 27;
	[System.NonSerialized]
	public static int a_standFast = 28;
	[System.NonSerialized]
	public static int a_decay = 29;
	[System.NonSerialized]
	public static int a_dartPoison = 30;
	[System.NonSerialized]
	public static int a_weapPoison = 31;
	[System.NonSerialized]
	public static int a_poisonWeapon = 32;
	[System.NonSerialized]
	public static int a_raged = 33;
	[System.NonSerialized]
	public static int a_skullCracked = 34;
	[System.NonSerialized]
	public static int a_valor = 35;
	[System.NonSerialized]
	public static int a_diviLight = 36;
	[System.NonSerialized]
	public static int a_blessed = 37;
	[System.NonSerialized]
	public static int a_gPikewall = 38;
	[System.NonSerialized]
	public static int a_heartstrike = 39;
	[System.NonSerialized]
	public static int a_unbreaking = 40;
	[System.NonSerialized]
	public static int a_bombard = 41;
	[System.NonSerialized]
	public static int a_berserk = 42;
	[System.NonSerialized]
	public static int a_deception = 43;
	[System.NonSerialized]
	public static int a_rustyPikes = 44;
	[System.NonSerialized]
	public static int a_relentless = 45;
	[System.NonSerialized]
	public static int a_cantdie = 46;
	[System.NonSerialized]
	public static int a_chargeAxes = 47;
	[System.NonSerialized]
	public static int a_runeguard = 48;
	[System.NonSerialized]
	public static int a_rampage = 49;
	[System.NonSerialized]
	public static int a_greatDecay = 50;
	[System.NonSerialized]
	public static int a_deathBreath = 51;
	[System.NonSerialized]
	public static int a_ironWall = 52;
	[System.NonSerialized]
	public static int a_fireballed = 53;
	[System.NonSerialized]
	public static int a_unwaveringValor = 54;
	[System.NonSerialized]
	public static int a_bloodRage = 55;
	[System.NonSerialized]
	public static int a_dancingBlades = 56;
	[System.NonSerialized]
	public static int a_blinded = 57;
	[System.NonSerialized]
	public static bool[] p_deathmatch = new bool[13];
	[System.NonSerialized]
	public static string[] StringDamage = new string[4];
	[System.NonSerialized]
	public static string[] StringAlign = new string[4];
	[System.NonSerialized]
	public static int[] Crop_Active_Effect = new int[25];
	[System.NonSerialized]
	public static string[] DamageButton = new string[4];
	[System.NonSerialized]
	public static string[] AlignButton = new string[4];
	[System.NonSerialized]
	public static string[] damagesDB = new string[4];
	[System.NonSerialized]
	public static string[] alignsDB = new string[4];
	[System.NonSerialized]
	public static Array tempArray = new Array();
	[System.NonSerialized]
	public static int[] UnitFormation = new int[13];
	[System.NonSerialized]
	public static int[] StatusFormation = new int[13];
	[System.NonSerialized]
	public static int[] AttackFormation = new int[13];
	[System.NonSerialized]
	public static int[] TargetFormation = new int[13];
	[System.NonSerialized]
	public static int[] DefenseFormation = new int[13];
	[System.NonSerialized]
	public static int[] HealthFormation = new int[13];
	[System.NonSerialized]
	public static int[] Broken = new int[13];
	[System.NonSerialized]
	public static int[] OneCooldown = new int[13];
	[System.NonSerialized]
	public static int[] TwoCooldown = new int[13];
	[System.NonSerialized]
	public static int[] OneCast = new int[13];
	[System.NonSerialized]
	public static int[] TwoCast = new int[13];
	[System.NonSerialized]
	public static int[] Ammo1Position = new int[13];
	[System.NonSerialized]
	public static int[] Ammo2Position = new int[13];
	[System.NonSerialized]
	public static GameObject[] FormationEffect = new GameObject[13];
	[System.NonSerialized]
	public static GameObject[] PositionObject = new GameObject[13];
	[System.NonSerialized]
	public static Vector3[] FormationVector = new Vector3[13];
	[System.NonSerialized]
	public static Quaternion[] RotationVector = new Quaternion[13];
	[System.NonSerialized]
	public static GameObject[] StickyEffect = new GameObject[13];
	[System.NonSerialized]
	public static Array AllTargets = new Array();
	[System.NonSerialized]
	public static int[] QuickDeploy = new int[10];
	[System.NonSerialized]
	public static int[] Scorched = new int[13];
	[System.NonSerialized]
	public static int[] Briared = new int[13];
	[System.NonSerialized]
	public static int[] EarthScorched = new int[13];
	[System.NonSerialized]
	public static GameObject[] EarthEffectScorched = new GameObject[13];
	[System.NonSerialized]
	public static int[] NaturesAided = new int[13];
	[System.NonSerialized]
	public static int[] HealPosition = new int[13];
	[System.NonSerialized]
	public static float[] BonusAttack = new float[13];
	[System.NonSerialized]
	public static float[] BonusDefense = new float[13];
	[System.NonSerialized]
	public static int[] ReduceDamage = new int[13];
	[System.NonSerialized]
	public static int[] ExtraDamage = new int[13];
	[System.NonSerialized]
	public static int[] RSupply = new int[20];
	[System.NonSerialized]
	public static float[] RCool = new float[20];
	[System.NonSerialized]
	public static bool HeroActive = true;
	[System.NonSerialized]
	public static bool VillainActive = true;
	[System.NonSerialized]
	public static int ChangePosition = 10;
	[System.NonSerialized]
	public static int[] PrintDamage = new int[13];
	[System.NonSerialized]
	public static GameObject[] ObjectClass = new GameObject[20];
	[System.NonSerialized]
	public static int[] AllDamage = new int[13];
	[System.NonSerialized]
	public static int[] Targets = new int[13];
	[System.NonSerialized]
	public static int[] LineTroops = new int[5];
	[System.NonSerialized]
	public static int[] RangedTroops = new int[5];
	[System.NonSerialized]
	public static int[] SupportTroops = new int[5];
	[System.NonSerialized]
	public static int[] DefendTroops = new int[5];
	[System.NonSerialized]
	public static int[] AggroTroops = new int[5];
	[System.NonSerialized]
	public static int[] EliteTroops = new int[5];
	[System.NonSerialized]
	public static int[] DeployFact = new int[10];
	[System.NonSerialized]
	public static int[] DFact = new int[4];
	[System.NonSerialized]
	public static int[] AFact = new int[4];
	[System.NonSerialized]
	public static int[] PlanUnits = new int[7];
	[System.NonSerialized]
	public static Array EnemRoster = new Array();
	[System.NonSerialized]
	public static Array EnemNum = new Array();
	[System.NonSerialized]
	public static int[] OwlPrDk = new int[10];
	[System.NonSerialized]
	public static int[] OwlSlDk = new int[10];
	[System.NonSerialized]
	public static int[] OwlBlDk = new int[10];
	[System.NonSerialized]
	public static int[] OwlPrAc = new int[10];
	[System.NonSerialized]
	public static int[] OwlSlAc = new int[10];
	[System.NonSerialized]
	public static int[] OwlBlAc = new int[10];
	/// <summary>
	/// Unity calls Awake once when this component loads, before Start. Each define call is skipped
	/// when its WorldStats flag is already set, so repeated battles reuse existing definitions. The
	/// define calls come before the loops because the loops write into Unit and Crops entries. The
	/// unit loop covers indices 1 to 100 inclusive, so Unit_Objects, PubUnitIcons and
	/// WorldMapClick.Unit each need at least 101 entries, and index 0 is never touched. When a
	/// Unit_Objects slot is null, that unit keeps its previous myObj and myButton. When the object
	/// is non-null, myButton is overwritten even if the matching icon is null. Crop icons pair by
	/// position, so crop b gets RefCropIcon[b] and RefXCropIcon[b]. Both arrays must be at least as
	/// long as WorldStats.Crops, since the loop bound comes from Crops. A BattlePace of 0 counts as
	/// unset and becomes 250, while any other value, negative included, is kept. BattlePosition is
	/// reassigned on every Awake: 0 when Aggressor is true, -1 otherwise.
	/// </summary>
	public void Awake() {
		if(!WorldStats.heroesDefined) WorldMapClick.DefineHeroes();
		if(!WorldStats.villainsDefined) WorldMapClick.DefineVillains();
		if(!WorldStats.unitsDefined) WorldMapClick.DefineUnits();
		for(int a = 1; a <= 100; a++) if(Unit_Objects[a] != null) {
			WorldMapClick.Unit[a].myObj = Unit_Objects[a];
			WorldMapClick.Unit[a].myButton = PubUnitIcons[a];
		}
		if(!WorldStats.cropsDefined) WorldStats.DefineCrops();
		for(int b = 0; b < WorldStats.Crops.Length; b++) {
			WorldStats.Crops[b].Icon = RefCropIcon[b];
			WorldStats.Crops[b].XIcon = RefXCropIcon[b];
		}
		if(WorldStats.BattlePace == 0) WorldStats.BattlePace = 250;
		if(Aggressor) BattlePosition = 0; else BattlePosition = -1;
	}
}
