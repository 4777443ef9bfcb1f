/*
 * Holds the battle's data as fields only, with no methods. Public instance fields are serialized
 * by Unity and set in the Inspector: prefabs, textures, GUI skins, sound objects and fixed-length
 * asset arrays. Static fields are shared by every BattleScript instance and by any code naming the
 * type, and hold battle state, damage scratch values and timers. Many assets come in pairs: a
 * serialized pub_ or p_ field beside a static of the same type, so the asset can be reached
 * through the type once the static is assigned. Statics keep their values across scene loads and
 * start at 0, false or null.
 */
using System;
using UnityEngine;

[Serializable]
public partial class BattleScript : MonoBehaviour
{
    public GameObject AllPosition;
    /// <summary>
    /// Static, so it is shared by all instances, is not saved with the scene, and starts at
    /// Vector3.zero until some code assigns it.
    /// </summary>
    [NonSerialized] public static Vector3 FormationPosition;
    public Texture2D buffIcon;
    public Texture2D debuffIcon;
    /// <summary>
    /// This is the Inspector-set half of a pair. Unity serializes this instance field, while the
    /// static popup below it is not serialized and stays null until code copies a reference into
    /// it, so reading popup before that yields null.
    /// </summary>
    public GameObject pub_popup;
    [NonSerialized] static public GameObject popup;
    public GameObject pub_Smoldering;
    [NonSerialized] static public GameObject smoldering;
    public GameObject PubSweat;
    public GameObject PubZeal;

    public GameObject finalVictory;

    public GameObject battlemusic;

    public GameObject deploymusic;
    public GameObject losemusic;
    public GameObject winmusic;
    public GameObject bossBattleMusic;
    public GameObject bossDeployMusic;

    /// <summary>
    /// The length of 10 is only a starting size. Once Unity serializes this array, the length saved
    /// in the scene or prefab replaces it, so loops should use Length rather than assume 10.
    /// VillainClass follows the same rule.
    /// </summary>
    public GameObject[] HeroClass = new GameObject[10];
    public GameObject[] VillainClass = new GameObject[10];

    public GameObject pub_MageVillainEffect;
    [NonSerialized] static public GameObject MageVillainEffect;

    public GameObject beeSwarm;

    public GameObject pub_chains;
    [NonSerialized] static public GameObject chains;
    public GameObject pub_Bile;
    [NonSerialized] static public GameObject Bile;
    public GameObject pub_ArchimedesBlast;
    [NonSerialized] static public GameObject ArchimedesBlast;
    public GameObject ArchimedesBeam;

    public GameObject myCamera;

    public GUISkin CropGUI;
    public GUISkin BattleGUI;

    public GameObject LunaStar;
    public GameObject PubShadeCloud;
    [NonSerialized] static public GameObject ShadeCloud;
    [NonSerialized] static public GameObject Sweat;
    [NonSerialized] static public GameObject Zeal;

    /// <summary>
    /// Sized for 200 entries by default. Slots left empty in the Inspector stay null, so an index
    /// lookup here can return null.
    /// </summary>
    public GameObject[] pubSpells = new GameObject[200];
    public GameObject pub_s_slash;
    public GameObject pub_s_blunt;
    public GameObject pub_s_pierce;
    public GameObject pub_s_magic;
    public GameObject pub_s_turtleDie;
    public GameObject pub_s_owlDie;
    public GameObject pub_s_heroDie;
    public GameObject pub_s_villainDie;
    public GameObject pub_s_power;
    public GameObject pub_s_deploy;
    public GameObject pub_s_heroSlash;
    public GameObject pub_s_ArchAttack;
    public GameObject pub_s_click;

    /// <summary>
    /// Each of these static sound objects matches the pub_s_ field of the same suffix above. Each
    /// is null until assigned, and because it is static it outlives the scene that set it.
    /// </summary>
    [NonSerialized] static public GameObject s_slash;
    [NonSerialized] static public GameObject s_blunt;
    [NonSerialized] static public GameObject s_pierce;
    [NonSerialized] static public GameObject s_magic;
    [NonSerialized] static public GameObject s_turtleDie;
    [NonSerialized] static public GameObject s_owlDie;
    [NonSerialized] static public GameObject s_heroDie;
    [NonSerialized] static public GameObject s_villainDie;
    [NonSerialized] static public GameObject s_power;
    [NonSerialized] static public GameObject s_deploy;
    [NonSerialized] static public GameObject s_heroSlash;
    [NonSerialized] static public GameObject s_ArchAttack;
    [NonSerialized] static public GameObject s_click;

    public GameObject Arcane_Shield_Effect;
    public GameObject Firestorm_Effect;
    public GameObject Gale_Effect;
    public GameObject Plague_Effect;
    public GameObject Big_Plague_Effect;
    public GameObject Shroud_Effect;
    public GameObject Curse_O_M_Effect;
    public GameObject Rain_O_S_Effect;
    public GameObject Rain_O_S_Meteor;
    public GameObject LOP_Effect;
    public GameObject HandOfWinterStun;
    public GameObject HandOfWinterStorm;
    public GameObject WrathOfFireMini;
    public GameObject CollectSoul;
    public GameObject HatefulSpirit;
    public GameObject Inferno_Effect;
    public GameObject Tears_Effect;
    public GameObject Reaper_Effect;
    public GameObject Tempest_Effect;
    public GameObject Fizzle_Effect;
    public GameObject Shadows_Bane_Effect;
    public GameObject Briars_Effect;
    public GameObject Torturous_Effect;


    // WEATHER
    public GameObject[] PubRefBattleWeather = new GameObject[7];
    /// <summary>
    /// PubRefBattleWeather, just above, defaults to seven slots, though a saved Inspector length
    /// replaces that. Each p_ texture here has a static counterpart below without the prefix, and
    /// that counterpart stays null until code copies a reference into it.
    /// </summary>
    public Texture2D p_goodGround;
    public Texture2D p_ambuscade;
    public Texture2D p_droneSwarm;
    public Texture2D p_duel;
    public Texture2D p_ravage;
    public Texture2D p_inspiringVigor;
    public Texture2D p_willToLive;
    public Texture2D p_archimedesBeam;

    [NonSerialized] public static Texture2D goodGround;
    [NonSerialized] public static Texture2D ambuscade;
    [NonSerialized] public static Texture2D droneSwarm;
    [NonSerialized] public static Texture2D duel;
    [NonSerialized] public static Texture2D ravage;
    [NonSerialized] public static Texture2D inspiringVigor;
    [NonSerialized] public static Texture2D willToLive;
    [NonSerialized] public static Texture2D archimedesBeam;

    // Battlegrounds
    public GameObject BattlePlainCorrupt;
    /// <summary>
    /// These are battleground prefabs in corrupt and pure variants per terrain, plus BattleEnclave
    /// and BattleCapital. All are serialized references that are null if left empty in the
    /// Inspector.
    /// </summary>
    public GameObject BattlePlainPure;
    public GameObject BattleForestCorrupt;
    public GameObject BattleForestPure;
    public GameObject BattleRiverCorrupt;
    public GameObject BattleRiverPure;
    public GameObject BattleMountainCorrupt;
    public GameObject BattleMountainPure;
    public GameObject BattleCrystalCorrupt;
    public GameObject BattleCrystalPure;
    public GameObject BattleEnclave;
    public GameObject BattleCapital;

    // BATTLEGROUND
    [NonSerialized] static public int BattleFlavor;
    /// <summary>
    /// These battleground selectors and flags are static. A bool such as NoRetreat stays true from
    /// one battle to the next unless code resets it, and the ints start at 0.
    /// </summary>
    [NonSerialized] static public int BattlePosition;
    [NonSerialized] static public bool Aggressor;
    [NonSerialized] static public bool NoRetreat;
    [NonSerialized] static public bool ThereIsAWorldMap;
    [NonSerialized] static public bool turtleArmy;
    /// <summary>
    /// This is an instance field, unlike its static neighbours, so each BattleScript keeps its own
    /// value, and the value saved in the scene is its starting state.
    /// </summary>
    public bool grassed;

    // Damage Calculation
    [NonSerialized] static public int targetSet;
    /// <summary>
    /// These static scratch values serve damage and experience calculation. Any instance reading
    /// them sees whatever any instance last wrote, so a calculation has to write and read them with
    /// no other calculation in between. Float intermediates sit beside int results: genDamage with
    /// finalDamage, and genExp with finalExp.
    /// </summary>
    [NonSerialized] static public float genDamage;
    [NonSerialized] static public int finalDamage;
    [NonSerialized] static public float genExp;
    [NonSerialized] static public int finalExp;
    public GameObject pub_damageCounter;
    [NonSerialized] static public GameObject damageCounter;
    [NonSerialized] static public GameObject DC;
    [NonSerialized] static public int attackerType;
    [NonSerialized] static public int targetType;
    [NonSerialized] static public int attackerAlign;
    [NonSerialized] static public int targetAlign;
    [NonSerialized] static public bool criticalHit;
    [NonSerialized] static public float turtleDamage;
    [NonSerialized] static public float owlDamage;
    [NonSerialized] static public float totalDamage;
    [NonSerialized] static public float damageRatio;
    [NonSerialized] static public float healthRatio;
    [NonSerialized] static public float attackRatio;
    [NonSerialized] static public float staminaRatio;
    [NonSerialized] static public bool turtleZeal;
    [NonSerialized] static public bool turtleStand;
    [NonSerialized] static public bool owlZeal;
    [NonSerialized] static public bool owlStand;
    /// <summary>
    /// These are stored as floats, so a division between two of them keeps the fraction: 30f / 120f
    /// gives 0.25, where two ints would give 0. A zero maximum gives infinity or NaN instead of
    /// throwing.
    /// </summary>
    [NonSerialized] static public float tempHP;
    [NonSerialized] static public float tempMaxHP;
    [NonSerialized] static public float tempMaxTimer;
    [NonSerialized] static public float tempTimer;
    [NonSerialized] static public float tempMaxStamina;
    [NonSerialized] static public float tempStamina;
    // TIMERS
    [NonSerialized] static public int currentRound;
    /// <summary>
    /// currentRound is an int and the times are floats, so they start at 0 and 0f. Because they are
    /// static, they are not reset when a battle scene reloads.
    /// </summary>
    [NonSerialized] static public float RoundTime;
    [NonSerialized] static public float CurrentTime;
    [NonSerialized] static public float abilityTime;
    [NonSerialized] static public int PlayerScore;

    /// <summary>
    /// The outcome flags are three independent bools rather than one value, so nothing in these
    /// declarations stops more than one from being true. All three start false.
    /// </summary>
    [NonSerialized] static public bool battleOver;
    [NonSerialized] static public float sec6;
    [NonSerialized] static public float secTime;
    [NonSerialized] static public float sec2;
    [NonSerialized] static public float sec3;
    [NonSerialized] static public bool win;
    [NonSerialized] static public bool draw;
    [NonSerialized] static public bool lose;

    // AI
    [NonSerialized] static public int aiMorale;
    /// <summary>
    /// This AI state is shared by every instance. aiMorale, aiMood and owlReserve start at 0, and
    /// owlSwapped starts false.
    /// </summary>
    [NonSerialized] static public int aiMood;
    [NonSerialized] static public int owlReserve;
    [NonSerialized] static public bool owlSwapped;

    // GALLOWGLASS
    // Owl
    [NonSerialized] static public float tower1;
    /// <summary>
    /// Four owl-side tower floats are followed by four turtle-side ones with an a prefix. All are
    /// static and start at 0f.
    /// </summary>
    [NonSerialized] static public float tower2;
    [NonSerialized] static public float tower3;
    [NonSerialized] static public float tower4;

    // Turtle
    [NonSerialized] static public float aTower1;
    [NonSerialized] static public float aTower2;
    [NonSerialized] static public float aTower3;
    [NonSerialized] static public float aTower4;

    /// <summary>
    /// Most of these static floats come in pairs with an a-prefixed counterpart, such as balista1
    /// with aBalista1 and trebuchet1 with aTrebuchet1. Each starts at 0f.
    /// </summary>
    [NonSerialized] static public float arcArrow1;
    [NonSerialized] static public float arcArrow2;
    [NonSerialized] static public float arcTime1;
    [NonSerialized] static public float arcTime2;
    [NonSerialized] static public float baneBlast;
    [NonSerialized] static public float baneTime;
    [NonSerialized] static public float evilTower1;
    [NonSerialized] static public float evilTower2;
    [NonSerialized] static public float swarmAttack;
    [NonSerialized] static public float aMagnusSwarm;
    [NonSerialized] static public float ulfvaldrAttack;
    [NonSerialized] static public float aUlfvaldrAttack;
    [NonSerialized] static public float balista1;
    [NonSerialized] static public float balista2;
    [NonSerialized] static public float aBalista1;
    [NonSerialized] static public float aBalista2;
    [NonSerialized] static public float trebuchet1;
    [NonSerialized] static public float trebuchet2;
    [NonSerialized] static public float aTrebuchet1;
    [NonSerialized] static public float aTrebuchet2;
    [NonSerialized] static public int u_class;

    [NonSerialized] static public int owlSlot;
    [NonSerialized] static public int owlSelected;
    [NonSerialized] static public int tempPower;
    // STAT INTERFACE
    public Texture2D HeroGUI;
    public Texture2D HeroLevelUp;
    /// <summary>
    /// This static interface state starts fresh in each process: StatOverlay is false, and
    /// systemMessage and counter are 0.
    /// </summary>
    [NonSerialized] static public int systemMessage;
    [NonSerialized] static public int counter;
    [NonSerialized] static public bool StatOverlay;

	// Tool Tip lookup parameters
    // Owl
    [NonSerialized] static public int g_ambush;
    /// <summary>
    /// The tool-tip lookup values are stored as static ints starting at 0.
    /// </summary>
    [NonSerialized] static public int g_fireWrath;
    [NonSerialized] static public int g_boneWall;
    [NonSerialized] static public int g_hateSpirits;
    /// <summary>
    /// This is the only GameObject among these lookup fields, so it starts as null rather than 0.
    /// </summary>
    [NonSerialized] static public GameObject g_liveSpirits;
    [NonSerialized] static public int g_dueling;
    // Turtle
    [NonSerialized] static public int g_valAmbush;
    [NonSerialized] static public int g_interference;
    [NonSerialized] static public int g_arcaneRage;
    [NonSerialized] static public int g_shieldFaith;
    [NonSerialized] static public int g_exhaleDeath;
    [NonSerialized] static public int g_impSwarm;
    [NonSerialized] static public int g_fireShield;
    [NonSerialized] static public int g_coveringFire;
    [NonSerialized] static public int g_conjureAuxiliaries;
    [NonSerialized] static public int g_serpentSwarm;
    [NonSerialized] static public int g_bloodRage;
    [NonSerialized] static public int g_shroudOfDarkness;
    [NonSerialized] static public int g_callOfUnderworld;
    [NonSerialized] static public int g_stormCrow;
    [NonSerialized] static public int g_strikeOfTheReaper;
    // GO Placeholders
    [NonSerialized] static public GameObject g_objAmbuscade;
    /// <summary>
    /// These static GameObject holders each start null. After its scene object is destroyed,
    /// Unity's overloaded == reports a holder as null even though the field still holds a
    /// reference.
    /// </summary>
    [NonSerialized] static public GameObject g_objDuel;
    [NonSerialized] static public GameObject g_objArcaneRage;
    [NonSerialized] static public GameObject g_imps;
    [NonSerialized] static public GameObject g_shieldFire;
    [NonSerialized] static public GameObject g_auxiliariesObj;
    [NonSerialized] static public GameObject g_objSerpents;
    [NonSerialized] static public GameObject g_objUnderworld;
    [NonSerialized] static public GameObject g_objCrows;
    // OTHER
    [NonSerialized] static public GameObject obj_g_ambush;
    /// <summary>
    /// Starts as null rather than an empty string, so calling a string method on it before
    /// assignment throws a NullReferenceException.
    /// </summary>
    [NonSerialized] static public string ttString;
    /// <summary>
    /// Under the default length, the 101 slots give indices 0 through 100. PubUnitIcons has the
    /// same default length, so one index can address both arrays when their Inspector lengths are
    /// kept equal.
    /// </summary>
    public GameObject[] Unit_Objects = new GameObject[101];
    public Texture2D[] PubUnitIcons = new Texture2D[101];

    /// <summary>
    /// RefCropIcon and RefXCropIcon both default to 25 entries, as does Crop_Effect_Icons further
    /// down.
    /// </summary>
    public Texture2D[] RefCropIcon = new Texture2D[25];
    public Texture2D[] RefXCropIcon = new Texture2D[25];

    public int startx;
    public int starty;
    /// <summary>
    /// This field is private and has no SerializeField, so Unity neither saves nor shows it, and it
    /// starts at 0 for each new instance. Flash below follows the same rule.
    /// </summary>
    int displaystart;
    public int anotherx;

    public Texture2D[] Unit_Card = new Texture2D[10];
    public GUISkin defaultTurtleSkin;
    /// <summary>
    /// This static skin is separate from the serialized defaultTurtleSkin above and starts null
    /// until assigned.
    /// </summary>
    [NonSerialized] static public GUISkin battleSkin;
    public Texture2D buttonHighlight;
    public int myWidth;
    public Texture2D BigBattleGUI;
    public Texture2D BannerSelect;

    public float testScale;

    int Flash;
    public Texture2D QuickSelect;
    /// <summary>
    /// Unity does not serialize a field typed System.Object. Although this field is public, it does
    /// not appear in the Inspector and starts null in each instance.
    /// </summary>
    public System.Object myPos;

    // POST BATTLE STUFF
    public float losetext;
    /// <summary>
    /// These are serialized floats, so a value saved in the scene becomes their starting value
    /// instead of 0f.
    /// </summary>
    public float wintext;
    public float drawtext;

    // BATTLE ANIMATIONS
    // Stance Textures
    public Texture2D Stance_N;
    public Texture2D Stance_A;
    public Texture2D Stance_D;
    public Texture2D Stance_R;
    public Texture2D[] Crop_Effect_Icons = new Texture2D[25];
    [NonSerialized] static public int HeroSlot;
    [NonSerialized] static public int HeroTarget;
    [NonSerialized] static public int VillainTarget;
    [NonSerialized] static public int VillainSlot;
    [NonSerialized] static public GameObject VillainEffect;
    [NonSerialized] static public int Battleground;

    public GameObject shadowProtect;
    public GameObject AmbuscadeEffect;
    public GameObject DuelEffect;

    /// <summary>
    /// Eleven int slots by default, indices 0 to 10. As a serialized public array, its saved length
    /// and values override this initializer.
    /// </summary>
    public int[] Deployed = new int[11];
    public int deploywrong;
    public int deploybattle;
    public bool cantdeploy;

    /// <summary>
    /// These static scratch variables of several types are shared across instances. A value left
    /// here by one routine is still present for the next reader.
    /// </summary>
    [NonSerialized] static public float thisDefense;
    [NonSerialized] static public string dbString;
    [NonSerialized] static public int tempInt;
    [NonSerialized] static public int temp2Int;
    [NonSerialized] static public bool tempBool;
    [NonSerialized] static public float tempFloat;
    [NonSerialized] static public float temp2Float;
    [NonSerialized] static public float temp3Float;
    [NonSerialized] static public float timeFloat1;
    [NonSerialized] static public float timeFloat2;
    [NonSerialized] static public int tempTurtle;
    /// <summary>
    /// These temp fields are public instance fields, not static, so Unity serializes them and shows
    /// them in the Inspector. A value saved in the scene becomes their initial value.
    /// </summary>
    public int tempunit;
    public int tempattack;
    public int tempdefense;
    public int templife;
    [NonSerialized] static public GameObject tempObject;
    public Vector3 temppos;
    public Quaternion temprot;
    public int tempstation;
    public int tempcast1;
    public int tempcool1;
    public int tempcast2;
    public int tempcool2;
    public int tempammo1;
    public int tempammo2;

    /// <summary>
    /// Both fight flags start false. Being static, they keep their last value after a battle ends.
    /// </summary>
    [NonSerialized] static public bool startFight;
    [NonSerialized] static public bool pausefight;
    public int CounterDamage;
    public int HalfTime;
    public int FirstQuarter;
    public int ThirdQuarter;
    public int Heals;

    [NonSerialized] static public int BattleShape;
    [NonSerialized] static public int allFalter;
    [NonSerialized] static public int nowFalter;
    /// <summary>
    /// These commander references can be reached through the type from any script. Once the scene
    /// holding them unloads, Unity's == treats the destroyed objects as null, though the fields are
    /// not cleared.
    /// </summary>
    [NonSerialized] static public GameObject TurtleCommander;
    [NonSerialized] static public GameObject OwlCommander;
    [NonSerialized] static public int quickSelect;

    // CROP ABILITIES
    [NonSerialized] static public bool herbHeals;
    /// <summary>
    /// The crop ability flags are shared by all instances and each starts false. af and df are
    /// floats starting at 0f.
    /// </summary>
    [NonSerialized] static public int SwarmAttack;
    [NonSerialized] static public bool corruptheals;
    [NonSerialized] static public bool foragerheals;
    [NonSerialized] static public bool clericheals;
    [NonSerialized] static public bool GarlicBreath;
    [NonSerialized] static public GameObject RationObject;
    [NonSerialized] static public float af;
    [NonSerialized] static public float df;

    public GameObject tomato_effect;
    public GameObject watermelon_effect;
    public GameObject Garlic_Breath;
    public GameObject Punkin_Chunkin;
    public GameObject Eggplant_Effect;
    public GameObject Hot_Peppers;
    // TURTLE RATIONS
    [NonSerialized] static public int RationEffect;
    /// <summary>
    /// Each Has flag in the ration state starts false. The Tomatoes and Pumpkins counts each sit
    /// beside a float cooldown, TomCool and PumpCool, that starts at 0f.
    /// </summary>
    [NonSerialized] static public int RationDuration;
    [NonSerialized] static public int c_Ration;
    [NonSerialized] static public bool HasTomatoes;
    [NonSerialized] static public int Tomatoes;
    [NonSerialized] static public float TomCool;
    [NonSerialized] static public bool HasCorn;
    [NonSerialized] static public bool HasMelons;
    [NonSerialized] static public bool HasGarlic;
    [NonSerialized] static public bool HasSpinach;
    [NonSerialized] static public bool HasCabbage;
    [NonSerialized] static public bool HasPumpkins;
    [NonSerialized] static public int Pumpkins;
    [NonSerialized] static public float PumpCool;
    [NonSerialized] static public bool HasPeppers;
    [NonSerialized] static public bool HasLuna;
    [NonSerialized] static public bool HasShade;
    [NonSerialized] static public int LunaDamage;

    // OWL CLASSES
    // Currently Deployed:
    [NonSerialized] static public int CurrentHero;
    /// <summary>
    /// HeroObject starts null until a hero object is assigned, and the int fields around it start
    /// at 0.
    /// </summary>
    [NonSerialized] static public GameObject HeroObject;
    [NonSerialized] static public int HeroDefense;
    [NonSerialized] static public int H_Cooldown1;
    [NonSerialized] static public int H_Cooldown2;

    // Enemies
    [NonSerialized] static public int CurrentVillain;
    /// <summary>
    /// The enemy fields mirror the hero group, again static and starting at 0 or null. mageVilBlast
    /// is the only instance field in this group.
    /// </summary>
    [NonSerialized] static public GameObject VillainObject;
    [NonSerialized] static public int VillainDefense;
    public GameObject mageVilBlast;

    // SIEGE WEAPONS
    [NonSerialized] static public int EvilSiegePower;
    /// <summary>
    /// EvilSiegePower and EvilCounter are static ints, and the effect prefab beside them is a
    /// serialized instance field. The Good trio below mirrors this layout.
    /// </summary>
    [NonSerialized] static public int EvilCounter;
    public GameObject EvilEffectSiege;

    [NonSerialized] static public int GoodSiegePower;
    [NonSerialized] static public int GoodCounter;
    public GameObject GoodEffectSiege;

    /// <summary>
    /// Each side has three ints for damage, power and target. TowerLive is a static GameObject that
    /// starts null.
    /// </summary>
    [NonSerialized] static public int TowerDamage;
    [NonSerialized] static public int TowerPower;
    [NonSerialized] static public int TowerTarget;

    [NonSerialized] static public int EnemyDamage;
    [NonSerialized] static public int EnemyPower;
    [NonSerialized] static public int EnemyTarget;
    [NonSerialized] static public GameObject TowerLive;

    public GameObject TowerEffect;
    public GameObject ArcaneArrow;
    public GameObject goodSiegeEffect;
    public GameObject evilSiegeEffect;

    // Commander Variables
    [NonSerialized] static public int SelectedFormation;
    [NonSerialized] static public Vector3 SelectedPosition;
    /// <summary>
    /// default(Quaternion) is (0,0,0,0), not Quaternion.identity, so this does not describe a valid
    /// rotation until it is assigned. temprot, a serialized instance field above, starts the same
    /// way on a newly added component.
    /// </summary>
    [NonSerialized] static public Quaternion SelectedDirection;
    [NonSerialized] static public int CombatRound;

    /// <summary>
    /// Under the default length, the 101 entries of AllSpells have indices 0 to 100. Unity keeps
    /// their Inspector values only if AllSpells is a serializable type.
    /// </summary>
    public AllSpells[] LookupSpell = new AllSpells[101];

    public GameObject Forage_Effect;
    public GameObject PikeWall_Effect;
    public GameObject Barrage_Effect;
    public GameObject Skirmish_Effect;
    public GameObject Channel_Effect;
    public GameObject Volley_Effect;
    public GameObject Scorch_Effect;
    public GameObject Pilum_Effect;

    /// <summary>
    /// Both side flags start false. They are separate bools, so both can be true at once.
    /// </summary>
    [NonSerialized] static public bool turtlesGone;
    [NonSerialized] static public bool owlsGone;
    [NonSerialized] static public int checktroops;
    [NonSerialized] static public int TypeDamage;
    [NonSerialized] static public int TargetType;
    [NonSerialized] static public int AlignmentDamage;
    [NonSerialized] static public int TargetAlign;

    /// <summary>
    /// These are nine static ints in three groups, each group named right, center and left, and
    /// each starts at 0.
    /// </summary>
    [NonSerialized] static public int TPRight;
    [NonSerialized] static public int TSCenter;
    [NonSerialized] static public int TBLeft;
    [NonSerialized] static public int DRRight;
    [NonSerialized] static public int DRCenter;
    [NonSerialized] static public int DRLeft;
    [NonSerialized] static public int OPRight;
    [NonSerialized] static public int OSCenter;
    [NonSerialized] static public int ODLeft;

    // DEPLOYMENT OPTIONS
    [NonSerialized] static public int ODRRight;
    /// <summary>
    /// Chance, EnemyForce and the ODR trio start at 0, and damaged starts false.
    /// </summary>
    [NonSerialized] static public int ODRCenter;
    [NonSerialized] static public int ODRLeft;
    [NonSerialized] static public bool damaged;
    [NonSerialized] static public int EnemyForce;
    [NonSerialized] static public int Chance;

    [NonSerialized] static public bool Filled;
    [NonSerialized] static public int ThisFormation;

    [NonSerialized] static public bool MakeAPlan;
    [NonSerialized] static public int CurrentPlan;
    /// <summary>
    /// Troop counts are stored as floats, so CurrentTroops / TotalTroops keeps its fraction: 45f /
    /// 60f gives 0.75. While TotalTroops is still 0f, the division yields infinity or NaN instead
    /// of throwing.
    /// </summary>
    [NonSerialized] static public float TotalTroops;
    [NonSerialized] static public float CurrentTroops;
    [NonSerialized] static public float EnemyScale;

    [NonSerialized] static public int OwlMoral;
    [NonSerialized] static public int decideToSwap;

    /// <summary>
    /// The preferred and secondary damage and alignment choices are ints that start at 0.
    /// </summary>
    [NonSerialized] static public int PrefDamage;
    [NonSerialized] static public int SecDamage;
    [NonSerialized] static public int PrefAlign;
    [NonSerialized] static public int SecAlign;

    /// <summary>
    /// DeploySelect and the R-prefixed counters are static ints, shared by every instance and
    /// starting at 0 until assigned.
    /// </summary>
    [NonSerialized] static public int DeploySelect;
    [NonSerialized] static public int RLine;
    [NonSerialized] static public int RRange;
    [NonSerialized] static public int RSupport;
    [NonSerialized] static public int RDefend;
    [NonSerialized] static public int RAggro;
    [NonSerialized] static public int RElite;
    [NonSerialized] static public int allEnemies;
}
