/*
 * Runs the settlement keep: on scene start it applies any pending hero level-ups, lays out a
 * preset town once for an advanced start, recounts housing and spawns the keep model that matches
 * KeepLevel, then may jump to a hero cinematic scene. While the keep is selected (SlotSelected ==
 * -10, set by OnMouseUp), each OnGUI pass draws one of two views. The first is the keep-upgrade
 * button plus a paged grid of recruitable unit cards. The second is the hero roster with a stat
 * panel. A card click goes through RecruitUnit into CheckCost, which leaves the scaled costs in
 * the static temp fields that RecruitUnit subtracts right afterwards. Nearly all game state is
 * read from and written to static fields of WorldStats and WorldMapClick, so this class also
 * changes what other scripts see.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class KeepScript : MonoBehaviour
{
    /// <summary>
    /// Small marker drawn at the lower-left corner of a unit card whenever sb is true for that unit
    /// index.
    /// </summary>
    public Texture2D s_icon;
    public Texture2D BuildWindow;
    public GUISkin Battlegui;
    /// <summary>
    /// 400x300 backdrop drawn at screen centre whenever HeroSelected is above 0; the portrait,
    /// labels and stat buttons are laid out relative to the same centre.
    /// </summary>
    public Texture2D HeroPanel;
    /// <summary>
    /// Portraits drawn inside the hero panel for HeroSelected values 1 to 4, in the order these
    /// four fields are declared.
    /// </summary>
    public Texture2D Valbjorn;
    public Texture2D Magnus;
    public Texture2D Ulfvaldr;
    public Texture2D Archimedes;
    /// <summary>
    /// Stretched to 124 px times EXP/NextEXP, capped at full width, to form the experience bar.
    /// </summary>
    public Texture2D HeroExpBar;
    /// <summary>
    /// Overlaid on a hero's roster button while that hero still has unspent stat points.
    /// </summary>
    public Texture2D HeroLevelIcon;
    /// <summary>
    /// Icon behind the HP-raise button; MeleeLevel below serves both the damage and defense
    /// buttons, and PowerLevel serves both ability buttons.
    /// </summary>
    public Texture2D HealthLevel;
    public Texture2D MeleeLevel;
    public Texture2D PowerLevel;
    /// <summary>
    /// Scratch value that DefineUnitTooltip fills with a discounted cost just before appending it
    /// to the tooltip text.
    /// </summary>
    [NonSerialized]
    public static int tempInt;
    [NonSerialized]
    public static int tempInt2;
    /// <summary>
    /// temp2Float and temp3Float hold the selected hero's EXP and NextEXP as floats, and tempFloat
    /// holds their ratio, which sets the experience bar width.
    /// </summary>
    [NonSerialized]
    public static float tempFloat;
    [NonSerialized]
    public static float temp2Float;
    [NonSerialized]
    public static float temp3Float;
    /// <summary>
    /// The five per-resource costs CheckCost works out (base cost, doubled for each missing
    /// building level, then tech discounts). RecruitUnit subtracts them right after CheckCost
    /// returns true, so nothing may overwrite them between those two steps.
    /// </summary>
    [NonSerialized]
    public static int tempFood;
    [NonSerialized]
    public static int tempStone;
    [NonSerialized]
    public static int tempWood;
    [NonSerialized]
    public static int tempIron;
    [NonSerialized]
    public static int tempCrystal;
    [NonSerialized]
    public static string UnitTooltip;
    [NonSerialized]
    public static string getName;
    [NonSerialized]
    public static string getHP;
    [NonSerialized]
    public static string getAttack;
    [NonSerialized]
    public static string getDefense;
    [NonSerialized]
    public static string getDamage;
    [NonSerialized]
    public static string getAlign;
    [NonSerialized]
    public static string getMelee;
    /// <summary>
    /// Switches the keep panel between recruitment (false) and hero management (true); cleared by
    /// De-Select and on any pass where the keep is not selected.
    /// </summary>
    [NonSerialized]
    public static bool manageHero;
    [NonSerialized]
    public static bool Silenced;
    /// <summary>
    /// 1 to 4 picks the hero whose stat panel is shown; 0 hides the panel. It is also reset to 0
    /// when returning to recruitment or when the keep is deselected.
    /// </summary>
    public int HeroSelected;
    /// <summary>
    /// Skin applied at the start of every OnGUI pass and restored after the troop list is rebuilt.
    /// </summary>
    public GUISkin defaultTurtleSkin;
    /// <summary>
    /// Optional music object; when set, its AudioSource volume follows WorldStats.mus_vol in Start
    /// and Update.
    /// </summary>
    public GameObject myMusic;
    /// <summary>
    /// X position of the next unit card. Each OnGUI pass resets it to 200 px left of centre. Each
    /// card moves it 40 px right, and it wraps back at 200 px right of centre, so a row holds 10
    /// cards. On a 1280 px wide screen it runs 440, 480 … 800, then wraps when it reaches 840.
    /// </summary>
    [NonSerialized]
    public static int myCard;
    /// <summary>
    /// Y position of the current card row: 135 px above the screen bottom at the start of each
    /// pass, plus 60 px for every wrap of myCard.
    /// </summary>
    [NonSerialized]
    public static int myTop;
    /// <summary>
    /// Scratch flag reused in two places: in OnGUI it marks whether a unit may be listed, and in
    /// RecruitUnit whether housing is free.
    /// </summary>
    [NonSerialized]
    public static bool deploy;
    /// <summary>
    /// Hours of keep-upgrade work left. 0 means no upgrade is running. Any positive value makes
    /// Start spawn scaffolding again, and because the field is static it keeps its value when a new
    /// scene loads.
    /// </summary>
    [NonSerialized]
    public static int KeepUpgrade;
    /// <summary>
    /// Upgrade-button icons for the level 1→2, 2→3 and 3→4 keep upgrades respectively.
    /// </summary>
    public Texture2D Stone_Up;
    public Texture2D Iron_Up;
    public Texture2D Arcane_Up;
    /// <summary>
    /// Scaffolding prefab that Start and the upgrade buttons instantiate. Main copies it from
    /// refScaffold, so it has to be set before either of them spawns scaffolding.
    /// </summary>
    [NonSerialized]
    public static GameObject KeepScaffold;
    /// <summary>
    /// The keep model currently in the scene; it is destroyed and replaced by the next tier's
    /// prefab when an upgrade finishes.
    /// </summary>
    [NonSerialized]
    public static GameObject KeepMesh;
    /// <summary>
    /// The scaffolding instance spawned for a running upgrade; it is destroyed when the upgrade
    /// finishes.
    /// </summary>
    [NonSerialized]
    public static GameObject LiveKeepScaffolds;
    public GameObject refScaffold;
    /// <summary>
    /// Keep prefabs spawned for KeepLevel 1, 2, 3 and 4 respectively, always at this object's
    /// position and rotation.
    /// </summary>
    public GameObject woodKeep;
    public GameObject stoneKeep;
    public GameObject ironKeep;
    public GameObject arcaneKeep;
    /// <summary>
    /// Set once the advanced-start layout has been applied. Because it is static it stays set
    /// across scene reloads, so the layout is not applied again.
    /// </summary>
    [NonSerialized]
    public static bool advFired;
    /// <summary>
    /// Filled in Start by hierarchy path; GameObject.Find leaves it null if no object has that
    /// path.
    /// </summary>
    [NonSerialized]
    public static GameObject cameraMan;
    /// <summary>
    /// Index into TroopList of the first card on the current page; the arrow buttons move it in
    /// steps of 20.
    /// </summary>
    private int displaystart;
    private int currentDisplay;
    /// <summary>
    /// Rebuilt on every recruitment pass with the boxed unit indices (1–100) that may be recruited
    /// now; this is why every read goes through UnboxInt32.
    /// </summary>
    private UnityScript.Lang.Array TroopList;
    [NonSerialized]
    public static int Flash;
    /// <summary>
    /// Indexed by unit index 1–100 (size 101, index 0 unused by the loops here); a true entry draws
    /// s_icon on that unit's card.
    /// </summary>
    [NonSerialized]
    public static bool[] sb = new bool[101];
    /// <summary>
    /// Per unit class, how many units exist anywhere in UnitList; CountUnits fills it, and each
    /// card shows it after the slash.
    /// </summary>
    [NonSerialized]
    public static int[] AllTroops = new int[101];
    /// <summary>
    /// Per unit class, how many of those units stand on the current tile theglenspot; shown before
    /// the slash on each card, e.g. "2/5".
    /// </summary>
    [NonSerialized]
    public static int[] EncTroops = new int[101];

    /// <summary>
    /// TroopList must exist before the first OnGUI pass, because that pass clears and refills it.
    /// </summary>
    public KeepScript()
    {
        this.TroopList = new UnityScript.Lang.Array();
    }

    /// <summary>
    /// Runs when the keep scene starts. It resolves level-ups and sets up the advanced start first.
    /// It then sets town state, AP and housing, and spawns the keep. Next it may request a
    /// cinematic scene, and last it recounts units and refreshes buildings, income and mana. The
    /// closing refresh calls run even after a cinematic load has been requested.
    /// </summary>
    public virtual void Start()
    {
        // Nine outer passes let a hero whose banked EXP covers several levels gain up to nine
        // levels in one start, because each pass levels each hero at most once.
        for (int pass = 1; pass < 10; pass++)
        {
            // Heroes 1 to 9 are checked. A NextEXP of 0 or below, including the -1 cap marker,
            // keeps the test false so the hero does not level.
            for (int heroIndex = 1; heroIndex < 10; heroIndex++)
            {
                if (WorldMapClick.Hero[heroIndex].EXP >= WorldMapClick.Hero[heroIndex].NextEXP && WorldMapClick.Hero[heroIndex].NextEXP > 0)
                {
                    // Surplus EXP carries over and the threshold first grows by half. With EXP 250
                    // and NextEXP 100, this leaves EXP 150 and NextEXP 150 before the further
                    // increase in the else branch below.
                    WorldMapClick.Hero[heroIndex].EXP = WorldMapClick.Hero[heroIndex].EXP - WorldMapClick.Hero[heroIndex].NextEXP;
                    WorldMapClick.Hero[heroIndex].NextEXP = WorldMapClick.Hero[heroIndex].NextEXP + WorldMapClick.Hero[heroIndex].NextEXP / 2;
                    WorldMapClick.Hero[heroIndex].Level = WorldMapClick.Hero[heroIndex].Level + 1;
                    // Each level grants 2 stat points, which are spent with the buttons in the
                    // hero panel of OnGUI.
                    WorldMapClick.Hero[heroIndex].Points = WorldMapClick.Hero[heroIndex].Points + 2;
                    WorldStats.AddNote(5);
                    // At level 20 NextEXP becomes -1. That fails the NextEXP > 0 test above, so
                    // levelling stops. It also makes the panel's EXP/NextEXP ratio zero or
                    // negative, so no experience bar is drawn.
                    if (WorldMapClick.Hero[heroIndex].Level == 20)
                        WorldMapClick.Hero[heroIndex].NextEXP = -1;
                    else
                        WorldMapClick.Hero[heroIndex].NextEXP = WorldMapClick.Hero[heroIndex].NextEXP + WorldMapClick.Hero[this.HeroSelected].NextEXP / 2;
                }
            }
        }
        // Sets TActive and TPage to 1 on the first visit only; TFired stops this from happening
        // again on later starts.
        if (!WorldStats.TFired)
        {
            WorldStats.TActive = true;
            WorldStats.TPage = 1;
            WorldStats.TFired = true;
        }
        // One-time advanced start. It raises the keep to level 2 and places six prebuilt
        // structures in slots 9, 10, 11, 17, 18 and 19 with fixed positions, rotations and stat
        // values. It marks techs 1 and 2 researched, then calls CheckBuildings to apply the new
        // layout.
        if (!KeepScript.advFired && WorldStats.AdvStart)
        {
            WorldStats.KeepLevel = 2;
            WorldStats.StructureProgress[9] = 0;
            WorldStats.StructureStat[9] = 20;
            StructureScript.BuiltBuildings[9].MyPos = new Vector3(-61.3548f, -0.4347f, 5.9237f);
            StructureScript.BuiltBuildings[9].MyRot = Quaternion.Euler(0f, 134.5184f, 0f);
            WorldStats.StructureProgress[17] = 0;
            WorldStats.StructureStat[17] = 20;
            StructureScript.BuiltBuildings[17].MyPos = new Vector3(-5.3471f, -0.4347f, 47.1382f);
            StructureScript.BuiltBuildings[17].MyRot = Quaternion.Euler(0f, 96.93274f, 0f);
            WorldStats.StructureProgress[10] = 0;
            WorldStats.StructureStat[10] = 21;
            StructureScript.BuiltBuildings[10].MyPos = new Vector3(-22.6874f, -0.4347f, 15.4299f);
            StructureScript.BuiltBuildings[10].MyRot = Quaternion.Euler(0f, -44.96371f, 0f);
            WorldStats.StructureProgress[11] = 0;
            WorldStats.StructureStat[11] = 23;
            StructureScript.BuiltBuildings[11].MyPos = new Vector3(-36.3859f, -0.4347f, 32.5814f);
            StructureScript.BuiltBuildings[11].MyRot = Quaternion.Euler(0f, 51.7813f, 0f);
            WorldStats.StructureProgress[19] = 0;
            WorldStats.StructureStat[19] = 25;
            StructureScript.BuiltBuildings[19].MyPos = new Vector3(-84.7077f, -0.4347f, 10.7865f);
            StructureScript.BuiltBuildings[19].MyRot = Quaternion.Euler(0f, 92.93756f, 0f);
            WorldStats.StructureProgress[18] = 0;
            WorldStats.StructureStat[18] = 24;
            StructureScript.BuiltBuildings[18].MyPos = new Vector3(-33.1119f, -0.4407f, 80.568f);
            StructureScript.BuiltBuildings[18].MyRot = Quaternion.Euler(0f, 130f, 0f);
            KeepScript.advFired = true;
            WorldStats.MyTechs[1].isResearched = true;
            WorldStats.MyTechs[2].isResearched = true;
            StructureScript.CheckBuildings();
        }
        // Clears any selection so no panel is open on arrival.
        WorldStats.SlotSelected = 0;
        // Tile 0 is skipped. A current tile whose TerrainStat is 2 marks the player as in town;
        // otherwise intown keeps whatever value it already had.
        if (WorldMapClick.theglenspot != 0 && WorldMapClick.TerrainStat[WorldMapClick.theglenspot] == 2)
        {
            WorldStats.intown = true;
        }
        KeepScript.cameraMan = GameObject.Find("/Camera Object");
        // On a new game, AP is set to ten per unit in garrison slot 1 of the current tile, e.g.
        // garrison[1] = 4 gives MaxAP = AP = 40.
        if (WorldStats.startnewgame == 1)
        {
            WorldStats.MaxAP = WorldMapClick.TroopTile[WorldMapClick.theglenspot].garrison[1] * 10;
            WorldStats.AP = WorldStats.MaxAP;
        }
        // Housing is recounted from scratch: each non-empty slot 1–12 of every army 1–999 whose
        // faction is 1 uses one. Two such armies with 3 and 5 filled slots give RHousing 8, which
        // RecruitUnit compares with MaxHousing.
        WorldStats.RHousing = 0;
        for (int armyIndex = 1; armyIndex < 1000; ++armyIndex)
        {
            if (WorldMapClick.ArmyFaction[armyIndex] != 1)
                continue;
            int slot = 1;
            while (slot < 13)
            {
                if (WorldMapClick.ArmyList[armyIndex, slot] != 0)
                    WorldStats.RHousing++;
                slot++;
            }
        }
        WorldStats.RenderGrass();
        // The keep is built only in town or on a tile whose TerrainStat is 1. A running upgrade
        // gets its scaffolding back here. A KeepLevel outside 1–4 spawns no model, which leaves
        // KeepMesh at its old value.
        if (WorldStats.intown || WorldMapClick.TerrainStat[WorldMapClick.theglenspot] == 1)
        {
            if (KeepScript.KeepUpgrade > 0)
                KeepScript.LiveKeepScaffolds = UnityEngine.Object.Instantiate(KeepScript.KeepScaffold, this.transform.position, this.transform.rotation) as GameObject;
            if (WorldStats.KeepLevel == 1)
                KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.woodKeep, this.transform.position, this.transform.rotation) as GameObject;
            if (WorldStats.KeepLevel == 2)
                KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.stoneKeep, this.transform.position, this.transform.rotation) as GameObject;
            if (WorldStats.KeepLevel == 3)
                KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.ironKeep, this.transform.position, this.transform.rotation) as GameObject;
            if (WorldStats.KeepLevel == 4)
                KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.arcaneKeep, this.transform.position, this.transform.rotation) as GameObject;
        }
        // Cinematic checks. A stat of 1 or 3 means a scene is pending; it is moved to 2 or 4 so
        // the scene plays once, intown is cleared and the scene is loaded. A pending Archimedes
        // stat blocks the other two, and a pending Ulfvaldr stat blocks Magnus, so at most one
        // scene is requested per start.
        if (WorldStats.MagnusStat == 1 && WorldStats.UlfvaldrStat != 1 && WorldStats.UlfvaldrStat != 3 && WorldStats.ArchimedesStat != 1 && WorldStats.ArchimedesStat != 3)
        {
            WorldStats.MagnusStat = 2;
            WorldStats.intown = false;
            Application.LoadLevel("Cinematic_Magnus");
        }
        if (WorldStats.MagnusStat == 3 && WorldStats.UlfvaldrStat != 1 && WorldStats.UlfvaldrStat != 3 && WorldStats.ArchimedesStat != 1 && WorldStats.ArchimedesStat != 3)
        {
            // Second scenes also set that hero to level 1 and call HeroArmy for them before
            // loading. A Level above 0 is what later puts the hero's button in the roster.
            WorldStats.MagnusStat = 4;
            WorldStats.intown = false;
            WorldMapClick.Hero[2].Level = 1;
            WorldMapClick.HeroArmy(2);
            Application.LoadLevel("Cinematic_Magnus_2");
        }
        if (WorldStats.UlfvaldrStat == 1 && WorldStats.ArchimedesStat != 1 && WorldStats.ArchimedesStat != 3)
        {
            WorldStats.UlfvaldrStat = 2;
            WorldStats.intown = false;
            Application.LoadLevel("Cinematic_Ulfvaldr");
        }
        if (WorldStats.UlfvaldrStat == 3 && WorldStats.ArchimedesStat != 1 && WorldStats.ArchimedesStat != 3)
        {
            WorldStats.UlfvaldrStat = 4;
            WorldStats.intown = false;
            WorldMapClick.Hero[3].Level = 1;
            WorldMapClick.HeroArmy(3);
            Application.LoadLevel("Cinematic_Ulfvaldr_2");
        }
        if (WorldStats.ArchimedesStat == 1)
        {
            WorldStats.ArchimedesStat = 2;
            WorldStats.intown = false;
            Application.LoadLevel("Cinematic_Archimedes");
        }
        if (WorldStats.ArchimedesStat == 3)
        {
            WorldStats.ArchimedesStat = 4;
            WorldStats.intown = false;
            WorldMapClick.Hero[4].Level = 1;
            WorldMapClick.HeroArmy(4);
            Application.LoadLevel("Cinematic_Archimedes_2");
        }
        if (this.myMusic != null)
        {
            this.myMusic.GetComponent<AudioSource>().volume = WorldStats.mus_vol;
            this.myMusic.GetComponent<AudioSource>().Play();
        }
        // Fills AllTroops and EncTroops so the first card draw has counts.
        this.CountUnits();
        // Goodie 7 marks techs 31, 32 and 33 as discovered.
        if (WorldMapClick.HasGoodie[7])
        {
            WorldStats.MyTechs[31].isDiscovered = true;
            WorldStats.MyTechs[32].isDiscovered = true;
            WorldStats.MyTechs[33].isDiscovered = true;
        }
        StructureScript.CheckBuildings();
        StructureScript.CheckIncome();
        WorldStats.Channeling();
        WorldStats.ManageMana();
    }

    /// <summary>
    /// Keeps the music volume in step with the settings value every frame, writing it only when it
    /// differs.
    /// </summary>
    public virtual void Update()
    {
        if (this.myMusic != null && this.myMusic.GetComponent<AudioSource>().volume != WorldStats.mus_vol)
            this.myMusic.GetComponent<AudioSource>().volume = WorldStats.mus_vol;
    }

    /// <summary>
    /// Clicking the keep's collider selects it with the sentinel -10, which OnGUI tests before
    /// drawing the keep panel.
    /// </summary>
    public virtual void OnMouseUp()
    {
        WorldStats.SlotSelected = -10;
        WorldMapClick.CheckAllUnitStructures();
    }

    /// <summary>
    /// Unity can call this several times per frame, once per GUI event. Buttons report a click only
    /// during the matching input event, so every piece of state used for layout (myCard, myTop,
    /// TroopList) is rebuilt at the start of each pass.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin = this.defaultTurtleSkin;
        GUI.depth = -1;
        // The tooltip block at the end of this method picks its box size and offset from TTCode;
        // setting it to 1 here selects the smaller box unless something changes it during the
        // pass.
        WorldMapClick.TTCode = 1;
        KeepScript.myCard = -200 + Screen.width / 2;
        KeepScript.myTop = Screen.height - 135;
        if (WorldStats.SlotSelected == -10)
        {
            // A 510x210 panel along the bottom centre; the buttons and cards below are placed
            // inside it relative to the screen centre.
            GUI.Box(new Rect(-255 + Screen.width / 2, -210 + Screen.height, 510, 210), string.Empty);
            // De-Select clears the selection and hero mode, so the next pass takes the else branch
            // at the bottom and draws no keep panel.
            if (GUI.Button(new Rect(128 + Screen.width / 2, Screen.height - 190, 100, 40), "De-Select"))
            {
                WorldStats.SlotSelected = 0;
                KeepScript.manageHero = false;
                // Stopping before Play restarts the click sound from its beginning even if it is
                // still playing.
                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                WorldStats.s_click.GetComponent<AudioSource>().Play();
            }
            GUI.Label(new Rect(-232 + Screen.width / 2, Screen.height - 190, 200, 40), "Settlement Keep");
            if (!KeepScript.manageHero)
            {
                if (GUI.Button(new Rect(-32 + Screen.width / 2, Screen.height - 190, 100, 40), new GUIContent("Heroes", "Manage Heroes:\n Displays icons listing all heroes allowing you to view their stats & info.")))
                {
                    KeepScript.manageHero = true;
                    WorldStats.s_click.GetComponent<AudioSource>().Stop();
                    WorldStats.s_click.GetComponent<AudioSource>().Play();
                }
                // Each tier block either starts an upgrade (KeepUpgrade 0) or, while one runs,
                // shows the hours left on a button that spends AP. The blocks run one after
                // another in the same pass, so finishing an upgrade shows the next tier's start
                // button right away.
                if (WorldStats.KeepLevel == 1)
                {
                    if (KeepScript.KeepUpgrade == 0)
                    {
                        GUI.DrawTexture(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), (Texture)this.Stone_Up, ScaleMode.StretchToFill);
                        if (GUI.Button(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), string.Empty, (GUIStyle)"DarkBlue_Highlight"))
                        {
                            WorldStats.Error = string.Empty;
                            // Level 1→2 needs BuildingCount ≥ 6, 500 stone, 200 lumber and 100
                            // metal. On success the resources are paid, 300 hours of work begin
                            // and scaffolding appears. On failure the message stays up for
                            // TimeError 300.
                            if ((((WorldStats.BuildingCount >= 6) && (WorldStats.RStone >= 500)) && (WorldStats.RLumber >= 200)) && (WorldStats.RMetal >= 100))
                            {
                                KeepScript.KeepUpgrade = 300;
                                WorldStats.RStone -= 500;
                                WorldStats.RLumber -= 200;
                                WorldStats.RMetal -= 100;
                                KeepScript.LiveKeepScaffolds = UnityEngine.Object.Instantiate(KeepScript.KeepScaffold, this.transform.position, this.transform.rotation) as GameObject;
                                WorldStats.s_build.GetComponent<AudioSource>().Stop();
                                WorldStats.s_build.GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                WorldStats.Error = "You need at least 6 completed structures built, 500 Stone, 200 Lumber, & 100 Iron to upgrade the Keep...";
                                WorldStats.TimeError = 300;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), (Texture)this.Stone_Up, ScaleMode.StretchToFill);
                        if (GUI.Button(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), new GUIContent(KeepScript.KeepUpgrade.ToString() + " Hours", "Spend 10 Hours Upgrading The Keep, Shift Click for 50, CTRL Click for 1000"), (GUIStyle)"DarkBlue_Highlight"))
                        {
                            // One click repeats the work step WorldStats.multi times. Each step
                            // costs 10 AP and removes 10 hours, and it is skipped once AP is below
                            // 10 or the work is done. With KeepUpgrade 300, multi 5 and AP 35,
                            // three steps run, leaving AP 5 and 270 hours.
                            int step = 1;
                            while (step <= WorldStats.multi)
                            {
                                if (WorldStats.AP >= 10 && KeepScript.KeepUpgrade > 0)
                                {
                                    WorldStats.AP -= 10;
                                    KeepScript.KeepUpgrade -= 10;
                                    // On completion the keep model and scaffolding are swapped for
                                    // the next tier, buildings are re-checked, and KeepUpgrade is
                                    // reset so the level-2 block below draws its start button.
                                    if (KeepScript.KeepUpgrade <= 0)
                                    {
                                        WorldStats.KeepLevel = 2;
                                        UnityEngine.Object.Destroy(KeepScript.KeepMesh);
                                        UnityEngine.Object.Destroy(KeepScript.LiveKeepScaffolds);
                                        KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.stoneKeep, this.transform.position, this.transform.rotation) as GameObject;
                                        StructureScript.CheckBuildings();
                                        KeepScript.KeepUpgrade = 0;
                                    }
                                }
                                step++;
                            }
                            WorldStats.s_build.GetComponent<AudioSource>().Stop();
                            WorldStats.s_build.GetComponent<AudioSource>().Play();
                        }
                    }
                }
                if (WorldStats.KeepLevel == 2)
                {
                    if (KeepScript.KeepUpgrade == 0)
                    {
                        GUI.DrawTexture(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), (Texture)this.Iron_Up, ScaleMode.StretchToFill);
                        if (GUI.Button(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), string.Empty, (GUIStyle)"DarkBlue_Highlight"))
                        {
                            WorldStats.Error = string.Empty;
                            // Level 2→3 needs at least 10 TurtleTiles, 500 metal, 200 stone and
                            // 100 lumber, and sets 500 hours of work.
                            if ((((WorldMapClick.TurtleTiles >= 10) && (WorldStats.RMetal >= 500)) && (WorldStats.RStone >= 200)) && (WorldStats.RLumber >= 100))
                            {
                                KeepScript.KeepUpgrade = 500;
                                WorldStats.RMetal -= 500;
                                WorldStats.RStone -= 200;
                                WorldStats.RLumber -= 100;
                                KeepScript.LiveKeepScaffolds = UnityEngine.Object.Instantiate(KeepScript.KeepScaffold, this.transform.position, this.transform.rotation) as GameObject;
                                WorldStats.s_build.GetComponent<AudioSource>().Stop();
                                WorldStats.s_build.GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                WorldStats.Error = "You must purify at least 10 tiles and have 500 Iron, 200 Stone, & 100 Lumber to upgrade the Keep...";
                                WorldStats.TimeError = 300;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), (Texture)this.Iron_Up, ScaleMode.StretchToFill);
                        if (GUI.Button(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), new GUIContent(KeepScript.KeepUpgrade.ToString() + " Hours", "Spend 10 Hours Upgrading The Keep, Shift Click for 50, CTRL Click for 1000"), (GUIStyle)"DarkBlue_Highlight"))
                        {
                            WorldStats.s_build.GetComponent<AudioSource>().Stop();
                            WorldStats.s_build.GetComponent<AudioSource>().Play();
                            int step = 1;
                            // Same work loop as the first tier, but completion raises the keep to
                            // level 3 and spawns the iron model.
                            while (step <= WorldStats.multi)
                            {
                                if (WorldStats.AP >= 10 && KeepScript.KeepUpgrade > 0)
                                {
                                    WorldStats.AP -= 10;
                                    KeepScript.KeepUpgrade -= 10;
                                    if (KeepScript.KeepUpgrade <= 0)
                                    {
                                        WorldStats.KeepLevel = 3;
                                        UnityEngine.Object.Destroy(KeepScript.KeepMesh);
                                        UnityEngine.Object.Destroy(KeepScript.LiveKeepScaffolds);
                                        KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.ironKeep, this.transform.position, this.transform.rotation) as GameObject;
                                        StructureScript.CheckBuildings();
                                        KeepScript.KeepUpgrade = 0;
                                    }
                                }
                                step++;
                            }
                        }
                    }
                }
                if (WorldStats.KeepLevel == 3)
                {
                    if (KeepScript.KeepUpgrade == 0)
                    {
                        GUI.DrawTexture(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), (Texture)this.Arcane_Up, ScaleMode.StretchToFill);
                        if (GUI.Button(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), string.Empty, (GUIStyle)"DarkBlue_Highlight"))
                        {
                            WorldStats.Error = string.Empty;
                            // Level 3→4 needs at least 20 TurtleTiles, 500 RMagic, 200 stone and
                            // 100 lumber, and sets 500 hours of work.
                            if ((((WorldMapClick.TurtleTiles >= 20) && (WorldStats.RMagic >= 500)) && (WorldStats.RStone >= 200)) && (WorldStats.RLumber >= 100))
                            {
                                KeepScript.KeepUpgrade = 500;
                                WorldStats.RMagic -= 500;
                                WorldStats.RStone -= 200;
                                WorldStats.RLumber -= 100;
                                KeepScript.LiveKeepScaffolds = UnityEngine.Object.Instantiate(KeepScript.KeepScaffold, this.transform.position, this.transform.rotation) as GameObject;
                                WorldStats.s_build.GetComponent<AudioSource>().Stop();
                                WorldStats.s_build.GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                WorldStats.Error = "You must purify at least 20 tiles and have 500 Crystal, 200 Stone, & 100 Lumber to upgrade the Keep...";
                                WorldStats.TimeError = 300;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), (Texture)this.Arcane_Up, ScaleMode.StretchToFill);
                        if (GUI.Button(new Rect(78 + Screen.width / 2, Screen.height - 190, 50, 50), new GUIContent(KeepScript.KeepUpgrade.ToString() + " Hours", "Spend 10 Hours Upgrading The Keep, Shift Click for 50, CTRL Click for 1000"), (GUIStyle)"DarkBlue_Highlight"))
                        {
                            WorldStats.s_build.GetComponent<AudioSource>().Stop();
                            WorldStats.s_build.GetComponent<AudioSource>().Play();
                            int step = 1;
                            while (step <= WorldStats.multi)
                            {
                                if (WorldStats.AP >= 10 && KeepScript.KeepUpgrade > 0)
                                {
                                    WorldStats.AP -= 10;
                                    KeepScript.KeepUpgrade -= 10;
                                    // Completion here raises the keep to level 4 and spawns the
                                    // arcane model; KeepUpgrade keeps whatever value the last step
                                    // left.
                                    if (KeepScript.KeepUpgrade <= 0)
                                    {
                                        WorldStats.KeepLevel = 4;
                                        UnityEngine.Object.Destroy(KeepScript.KeepMesh);
                                        UnityEngine.Object.Destroy(KeepScript.LiveKeepScaffolds);
                                        KeepScript.KeepMesh = UnityEngine.Object.Instantiate(this.arcaneKeep, this.transform.position, this.transform.rotation) as GameObject;
                                        StructureScript.CheckBuildings();
                                    }
                                }
                                step++;
                            }
                        }
                    }
                }
                GUI.skin = this.Battlegui;
                // Lists unit slots 1–100 whose prefab exists and is friendly. A unit is left out
                // if its tier s_tier is above KeepLevel, if its required tech (recTech > 0) is
                // unresearched, or if its required goodie (recGoodie > 0) is missing.
                this.TroopList.Clear();
                for (int unitIndex = 1; unitIndex <= 100; unitIndex++)
                {
                    if (WorldMapClick.Unit[unitIndex].myObj != null && WorldMapClick.Unit[unitIndex].friendly)
                    {
                        KeepScript.deploy = true;
                        if (WorldStats.KeepLevel < WorldMapClick.Unit[unitIndex].s_tier)
                            KeepScript.deploy = false;
                        if (WorldMapClick.Unit[unitIndex].recTech > 0 && !WorldStats.MyTechs[WorldMapClick.Unit[unitIndex].recTech].isResearched)
                            KeepScript.deploy = false;
                        if (!WorldMapClick.HasGoodie[WorldMapClick.Unit[unitIndex].recGoodie] && WorldMapClick.Unit[unitIndex].recGoodie > 0)
                            KeepScript.deploy = false;
                        if (KeepScript.deploy)
                            this.TroopList.Add(unitIndex);
                    }
                }
                GUI.skin = this.defaultTurtleSkin;
                // Three layouts. Below 20 eligible units, every unit from displaystart is drawn.
                // Otherwise either a last partial page runs to the end of the list, or a full page
                // of 20 (two rows of 10) is drawn.
                if (this.TroopList.length < 20)
                {
                    for (int slot = this.displaystart; slot < this.TroopList.length; slot++)
                    {
                        // Each card shows the unit's button texture, the label "on this
                        // tile/total" and a tooltip from MakeUnitTooltip. A click tries
                        // RecruitUnit multi times; each try re-checks housing and cost, then the
                        // counts are refreshed.
                        GUI.DrawTexture(new Rect(KeepScript.myCard, KeepScript.myTop, 40, 60), WorldMapClick.Unit[RuntimeServices.UnboxInt32(this.TroopList[slot])].myButton);
                        if (GUI.Button(new Rect(KeepScript.myCard, KeepScript.myTop, 40, 60), new GUIContent(KeepScript.EncTroops[RuntimeServices.UnboxInt32(this.TroopList[slot])].ToString() + "/" + KeepScript.AllTroops[RuntimeServices.UnboxInt32(this.TroopList[slot])].ToString(), WorldMapClick.MakeUnitTooltip(this.TroopList[slot])), (GUIStyle)"Unit_Highlight"))
                        {
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                            int step = 1;
                            while (step <= WorldStats.multi)
                            {
                                this.RecruitUnit(this.TroopList[slot]);
                                step++;
                            }
                            this.CountUnits();
                        }
                        // The marker sits 44 px down the 60 px card, in its lower-left corner.
                        if (KeepScript.sb[RuntimeServices.UnboxInt32(this.TroopList[slot])])
                            GUI.DrawTexture(new Rect(KeepScript.myCard, KeepScript.myTop + 44, 16, 16), (Texture)this.s_icon);
                        KeepScript.myCard += 40;
                        if (KeepScript.myCard >= 200 + Screen.width / 2)
                        {
                            KeepScript.myCard = -200 + Screen.width / 2;
                            KeepScript.myTop += 60;
                        }
                    }
                }
                else if (this.TroopList.length < this.displaystart + 20)
                {
                    // In this layout and the full-page one, CountUnits also runs for every card
                    // drawn, not only after a click, so the labels of later cards reflect a
                    // recruit made this pass.
                    for (int slot = this.displaystart; slot < this.TroopList.length; slot++)
                    {
                        GUI.DrawTexture(new Rect(KeepScript.myCard, KeepScript.myTop, 40, 60), WorldMapClick.Unit[RuntimeServices.UnboxInt32(this.TroopList[slot])].myButton);
                        if (GUI.Button(new Rect(KeepScript.myCard, KeepScript.myTop, 40, 60), new GUIContent(KeepScript.EncTroops[RuntimeServices.UnboxInt32(this.TroopList[slot])].ToString() + "/" + KeepScript.AllTroops[RuntimeServices.UnboxInt32(this.TroopList[slot])].ToString(), WorldMapClick.MakeUnitTooltip(this.TroopList[slot])), (GUIStyle)"Unit_Highlight"))
                        {
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                            int step = 1;
                            while (step <= WorldStats.multi)
                            {
                                this.RecruitUnit(this.TroopList[slot]);
                                step++;
                            }
                        }
                        if (KeepScript.sb[RuntimeServices.UnboxInt32(this.TroopList[slot])])
                            GUI.DrawTexture(new Rect(KeepScript.myCard, KeepScript.myTop + 44, 16, 16), (Texture)this.s_icon);
                        this.CountUnits();
                        KeepScript.myCard += 40;
                        if (KeepScript.myCard >= 200 + Screen.width / 2)
                        {
                            KeepScript.myCard = -200 + Screen.width / 2;
                            KeepScript.myTop += 60;
                        }
                    }
                }
                else
                {
                    // A full page draws exactly 20 cards from displaystart; the else reaches here
                    // only when TroopList.length ≥ displaystart + 20, so every index read exists.
                    int slot = this.displaystart;
                    while (slot < this.displaystart + 20)
                    {
                        GUI.DrawTexture(new Rect(KeepScript.myCard, KeepScript.myTop, 40, 60), WorldMapClick.Unit[RuntimeServices.UnboxInt32(this.TroopList[slot])].myButton);
                        if (GUI.Button(new Rect(KeepScript.myCard, KeepScript.myTop, 40, 60), new GUIContent(KeepScript.EncTroops[RuntimeServices.UnboxInt32(this.TroopList[slot])].ToString() + "/" + KeepScript.AllTroops[RuntimeServices.UnboxInt32(this.TroopList[slot])].ToString(), WorldMapClick.MakeUnitTooltip(this.TroopList[slot])), (GUIStyle)"Unit_Highlight"))
                        {
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                            int step = 1;
                            while (step <= WorldStats.multi)
                            {
                                this.RecruitUnit(this.TroopList[slot]);
                                step++;
                            }
                        }
                        if (KeepScript.sb[RuntimeServices.UnboxInt32(this.TroopList[slot])])
                            GUI.DrawTexture(new Rect(KeepScript.myCard, KeepScript.myTop + 44, 16, 16), (Texture)this.s_icon);
                        this.CountUnits();
                        KeepScript.myCard += 40;
                        if (KeepScript.myCard >= 200 + Screen.width / 2)
                        {
                            KeepScript.myCard = -200 + Screen.width / 2;
                            KeepScript.myTop += 60;
                        }
                        slot++;
                    }
                }
                // The right arrow appears when at least 20 entries remain from displaystart. With
                // 45 eligible units, pages start at 0, 20 and 40, and the arrow is gone on the
                // page at 40 because 45 < 60.
                if (this.TroopList.length >= this.displaystart + 20 && GUI.Button(new Rect(210 + Screen.width / 2, Screen.height - 65, 30, 30), string.Empty, (GUIStyle)"SwapRight"))
                {
                    this.displaystart += 20;
                    WorldStats.s_click.GetComponent<AudioSource>().Stop();
                    WorldStats.s_click.GetComponent<AudioSource>().Play();
                }
                // The left arrow appears on every page after the first and steps back by 20.
                if (this.displaystart > 0 && GUI.Button(new Rect(210 + Screen.width / 2, Screen.height - 135, 30, 30), string.Empty, (GUIStyle)"SwapLeft"))
                {
                    this.displaystart -= 20;
                    WorldStats.s_click.GetComponent<AudioSource>().Stop();
                    WorldStats.s_click.GetComponent<AudioSource>().Play();
                }
            }
            // This block follows the recruitment block in the same pass, so a click on "Heroes"
            // above also draws the roster in that same pass.
            if (KeepScript.manageHero)
            {
                // Sits in the same spot as the Heroes button. It returns to recruitment and closes
                // any open hero panel.
                if (GUI.Button(new Rect(-32 + Screen.width / 2, Screen.height - 190, 100, 40), new GUIContent("Units", "Recruit Units:\n Returns you to recruitment window.")))
                {
                    KeepScript.manageHero = false;
                    this.HeroSelected = 0;
                    WorldStats.s_click.GetComponent<AudioSource>().Stop();
                    WorldStats.s_click.GetComponent<AudioSource>().Play();
                }
                // Roster buttons start 232 px left of centre and advance 40 px per hero with Level
                // above 0, so heroes not yet unlocked leave no gap. Only heroes 1 to 4 have a
                // button style here.
                int num = -232 + Screen.width / 2;
                for (int i = 1; i < WorldMapClick.Hero.Length; i++)
                {
                    if (WorldMapClick.Hero[i].Level > 0)
                    {
                        if (i == 1)
                        {
                            if (GUI.Button(new Rect(num, Screen.height - 145, 40, 60), string.Empty, (GUIStyle)"Valbjorn Button"))
                            {
                                this.HeroSelected = 1;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                            // Marks heroes with points still to spend.
                            if (WorldMapClick.Hero[i].Points > 0)
                                GUI.DrawTexture(new Rect(num, Screen.height - 145, 40, 60), (Texture)this.HeroLevelIcon);
                            num += 40;
                        }
                        if (i == 2 && WorldMapClick.Hero[2].Level > 0)
                        {
                            if (GUI.Button(new Rect(num, Screen.height - 145, 40, 60), string.Empty, (GUIStyle)"Magnus Button"))
                            {
                                this.HeroSelected = 2;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                            if (WorldMapClick.Hero[i].Points > 0)
                                GUI.DrawTexture(new Rect(num, Screen.height - 145, 40, 60), (Texture)this.HeroLevelIcon);
                            num += 40;
                        }
                        if (i == 3 && WorldMapClick.Hero[3].Level > 0)
                        {
                            if (GUI.Button(new Rect(num, Screen.height - 145, 40, 60), string.Empty, (GUIStyle)"Ulfvaldr Button"))
                            {
                                this.HeroSelected = 3;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                            if (WorldMapClick.Hero[i].Points > 0)
                                GUI.DrawTexture(new Rect(num, Screen.height - 145, 40, 60), (Texture)this.HeroLevelIcon);
                            num += 40;
                        }
                        if (i == 4 && WorldMapClick.Hero[4].Level > 0)
                        {
                            if (GUI.Button(new Rect(num, Screen.height - 145, 40, 60), string.Empty, (GUIStyle)"Archimedes Button"))
                            {
                                this.HeroSelected = 4;
                                WorldStats.s_click.GetComponent<AudioSource>().Stop();
                                WorldStats.s_click.GetComponent<AudioSource>().Play();
                            }
                            if (WorldMapClick.Hero[i].Points > 0)
                                GUI.DrawTexture(new Rect(num, Screen.height - 145, 40, 60), (Texture)this.HeroLevelIcon);
                            num += 40;
                        }
                    }
                }
                if (this.HeroSelected > 0)
                {
                    GUI.DrawTexture(new Rect(-200 + Screen.width / 2, -150 + Screen.height / 2, 400, 300), (Texture)this.HeroPanel);
                    if (this.HeroSelected == 1)
                    {
                        GUI.DrawTexture(new Rect(-143 + Screen.width / 2, -72 + Screen.height / 2, 110, 157), (Texture)this.Valbjorn, ScaleMode.ScaleToFit, false, 0f);
                        GUI.Label(new Rect(-100 + Screen.width / 2, -140 + Screen.height / 2, 200, 40), "Valbjorn", (GUIStyle)"White Text");
                    }
                    if (this.HeroSelected == 2)
                    {
                        GUI.DrawTexture(new Rect(-143 + Screen.width / 2, -72 + Screen.height / 2, 110, 157), (Texture)this.Magnus, ScaleMode.ScaleToFit, false, 0f);
                        GUI.Label(new Rect(-100 + Screen.width / 2, -140 + Screen.height / 2, 200, 40), "Magnus", (GUIStyle)"White Text");
                    }
                    if (this.HeroSelected == 3)
                    {
                        GUI.DrawTexture(new Rect(-143 + Screen.width / 2, -72 + Screen.height / 2, 110, 157), (Texture)this.Ulfvaldr, ScaleMode.ScaleToFit, false, 0f);
                        GUI.Label(new Rect(-100 + Screen.width / 2, -140 + Screen.height / 2, 200, 40), "Ulfvaldr", (GUIStyle)"White Text");
                    }
                    if (this.HeroSelected == 4)
                    {
                        GUI.DrawTexture(new Rect(-143 + Screen.width / 2, -72 + Screen.height / 2, 110, 157), (Texture)this.Archimedes, ScaleMode.ScaleToFit, false, 0f);
                        GUI.Label(new Rect(-100 + Screen.width / 2, -140 + Screen.height / 2, 200, 40), "Archimedes", (GUIStyle)"White Text");
                    }
                    // Shows the level followed by the unspent points in parentheses, e.g. "5
                    // (2)pts.".
                    GUI.Label(new Rect(-106 + Screen.width / 2, 119 + Screen.height / 2, 77, 20), WorldMapClick.Hero[this.HeroSelected].Level.ToString() + "   (" + WorldMapClick.Hero[this.HeroSelected].Points.ToString() + ")pts.", (GUIStyle)"Small_White");
                    GUI.Label(new Rect(15 + Screen.width / 2, -75 + Screen.height / 2, 80, 16), WorldMapClick.Hero[this.HeroSelected].HP.ToString() + " / " + WorldMapClick.Hero[this.HeroSelected].MaxHP.ToString(), (GUIStyle)"Small_White");
                    GUI.Label(new Rect(15 + Screen.width / 2, -56 + Screen.height / 2, 80, 16), WorldMapClick.Hero[this.HeroSelected].Damage.ToString(), (GUIStyle)"Small_White");
                    GUI.Label(new Rect(15 + Screen.width / 2, -37 + Screen.height / 2, 80, 16), WorldMapClick.Hero[this.HeroSelected].Defense.ToString(), (GUIStyle)"Small_White");
                    GUI.Label(new Rect(15 + Screen.width / 2, -18 + Screen.height / 2, 80, 16), WorldMapClick.Hero[this.HeroSelected].Ability1.ToString(), (GUIStyle)"Small_White");
                    GUI.Label(new Rect(15 + Screen.width / 2, 1 + Screen.height / 2, 80, 16), WorldMapClick.Hero[this.HeroSelected].Ability2.ToString(), (GUIStyle)"Small_White");
                    GUI.Label(new Rect(-25 + Screen.width / 2, 32 + Screen.height / 2, 188, 104), WorldMapClick.Hero[this.HeroSelected].Info, (GUIStyle)"Small_White");
                    // The bar width is 124 px times EXP/NextEXP. EXP 30 against NextEXP 120 gives
                    // 0.25, or 31 px. A ratio of 1 or more draws the full bar, and 0 or less draws
                    // none.
                    KeepScript.temp2Float = (float)WorldMapClick.Hero[this.HeroSelected].EXP;
                    KeepScript.temp3Float = (float)WorldMapClick.Hero[this.HeroSelected].NextEXP;
                    KeepScript.tempFloat = KeepScript.temp2Float / KeepScript.temp3Float;
                    if (KeepScript.tempFloat >= 1f)
                    {
                        GUI.DrawTexture(new Rect(-150 + Screen.width / 2, 100 + Screen.height / 2, 124, 13), (Texture)this.HeroExpBar, ScaleMode.ScaleAndCrop);
                    }
                    else
                    {
                        if (KeepScript.tempFloat > 0)
                            GUI.DrawTexture(new Rect(-150 + Screen.width / 2, 100 + Screen.height / 2, 124 * KeepScript.tempFloat, 13), (Texture)this.HeroExpBar, ScaleMode.ScaleAndCrop);
                    }
                    // The invisible button over the bar carries the "EXP/NextEXP Experience"
                    // tooltip. The button call comes first in the &&, so the tooltip works whether
                    // or not Cheats is on. With Cheats on, a click adds 10 EXP for each step of
                    // multi.
                    if (GUI.Button(new Rect(-150 + Screen.width / 2, 100 + Screen.height / 2, 124, 13), new GUIContent(string.Empty, WorldMapClick.Hero[this.HeroSelected].EXP.ToString() + "/" + WorldMapClick.Hero[this.HeroSelected].NextEXP.ToString() + " Experience"), (GUIStyle)"Blue_Highlight") && WorldStats.Cheats)
                    {
                        WorldMapClick.Hero[this.HeroSelected].EXP = WorldMapClick.Hero[this.HeroSelected].EXP + 10 * WorldStats.multi;
                    }
                    // The raise buttons are drawn only while Points > 0, and each click spends one
                    // point. HP and MaxHP rise by 10, Damage and Defense by 3, and Ability1 and
                    // Ability2 by 1.
                    if (WorldMapClick.Hero[this.HeroSelected].Points > 0)
                    {
                        GUI.DrawTexture(new Rect(-5 + Screen.width / 2, -75 + Screen.height / 2, 16, 16), (Texture)this.HealthLevel);
                        if (GUI.Button(new Rect(-5 + Screen.width / 2, -75 + Screen.height / 2, 16, 16), new GUIContent(string.Empty, "Increase Hero's HP by 10"), (GUIStyle)"Blue_Highlight"))
                        {
                            WorldMapClick.Hero[this.HeroSelected].HP = WorldMapClick.Hero[this.HeroSelected].HP + 10;
                            WorldMapClick.Hero[this.HeroSelected].MaxHP = WorldMapClick.Hero[this.HeroSelected].MaxHP + 10;
                            WorldMapClick.Hero[this.HeroSelected].Points = WorldMapClick.Hero[this.HeroSelected].Points - 1;
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                        }
                        GUI.DrawTexture(new Rect(-5 + Screen.width / 2, -56 + Screen.height / 2, 16, 16), (Texture)this.MeleeLevel);
                        if (GUI.Button(new Rect(-5 + Screen.width / 2, -56 + Screen.height / 2, 16, 16), new GUIContent(string.Empty, "Increase Hero's Attack by 2"), (GUIStyle)"Blue_Highlight"))
                        {
                            WorldMapClick.Hero[this.HeroSelected].Damage = WorldMapClick.Hero[this.HeroSelected].Damage + 3;
                            WorldMapClick.Hero[this.HeroSelected].Points = WorldMapClick.Hero[this.HeroSelected].Points - 1;
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                        }
                        GUI.DrawTexture(new Rect(-5 + Screen.width / 2, -37 + Screen.height / 2, 16, 16), (Texture)this.MeleeLevel);
                        if (GUI.Button(new Rect(-5 + Screen.width / 2, -37 + Screen.height / 2, 16, 16), new GUIContent(string.Empty, "Increase Hero's Defense by 2"), (GUIStyle)"Blue_Highlight"))
                        {
                            WorldMapClick.Hero[this.HeroSelected].Defense = WorldMapClick.Hero[this.HeroSelected].Defense + 3;
                            WorldMapClick.Hero[this.HeroSelected].Points = WorldMapClick.Hero[this.HeroSelected].Points - 1;
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                        }
                        GUI.DrawTexture(new Rect(-5 + Screen.width / 2, -18 + Screen.height / 2, 16, 16), (Texture)this.PowerLevel);
                        if (GUI.Button(new Rect(-5 + Screen.width / 2, -18 + Screen.height / 2, 16, 16), new GUIContent(string.Empty, "Increase Hero's Power by 1"), (GUIStyle)"Blue_Highlight"))
                        {
                            WorldMapClick.Hero[this.HeroSelected].Ability1 = WorldMapClick.Hero[this.HeroSelected].Ability1 + 1;
                            WorldMapClick.Hero[this.HeroSelected].Points = WorldMapClick.Hero[this.HeroSelected].Points - 1;
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                        }
                        GUI.DrawTexture(new Rect(-5 + Screen.width / 2, 1 + Screen.height / 2, 16, 16), (Texture)this.PowerLevel);
                        if (GUI.Button(new Rect(-5 + Screen.width / 2, 1 + Screen.height / 2, 16, 16), new GUIContent(string.Empty, "Increase Hero's Energy by 1"), (GUIStyle)"Blue_Highlight"))
                        {
                            WorldMapClick.Hero[this.HeroSelected].Ability2 = WorldMapClick.Hero[this.HeroSelected].Ability2 + 1;
                            WorldMapClick.Hero[this.HeroSelected].Points = WorldMapClick.Hero[this.HeroSelected].Points - 1;
                            WorldStats.s_click.GetComponent<AudioSource>().Stop();
                            WorldStats.s_click.GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }
        else
        {
            // With the keep not selected, hero mode and the hero choice reset, so reopening the
            // keep starts in recruitment.
            KeepScript.manageHero = false;
            this.HeroSelected = 0;
        }
        // GUI.tooltip holds the tooltip of the control under the mouse from this pass.
        // Input.mousePosition counts y from the bottom and GUI from the top, hence Screen.height -
        // y. The box sits 150 px left of and 300 px above the cursor, clamped at 0. With the mouse
        // at (100, 700) on a 768-high screen, x is -50 and y is -232, so both become 0.
        if (WorldStats.intown)
        {
            float num2;
            float num3;
            if (WorldMapClick.TTCode == 1)
            {
                if (!(Input.mousePosition.x - 150f <= 0f))
                    num2 = Input.mousePosition.x - 150f;
                else
                    num2 = 0f;
                if (!(Screen.height - Input.mousePosition.y - 300f <= 0f))
                    num3 = Screen.height - Input.mousePosition.y - 300f;
                else
                    num3 = 0f;
                if (GUI.tooltip != string.Empty)
                    GUI.Label(new Rect(num2, num3, 150f, 300f), GUI.tooltip, (GUIStyle)"BlackTooltip");
            }
            // TTCode 2 uses a larger 200x350 box offset 250 px left and 400 px up, clamped the
            // same way.
            if (WorldMapClick.TTCode == 2)
            {
                if (!(Input.mousePosition.x - 250f <= 0f))
                    num2 = Input.mousePosition.x - 250f;
                else
                    num2 = 0f;
                if (!(Screen.height - Input.mousePosition.y - 400f <= 0f))
                    num3 = Screen.height - Input.mousePosition.y - 400f;
                else
                    num3 = 0f;
                if (GUI.tooltip != string.Empty)
                    GUI.Label(new Rect(num2, num3, 200f, 350f), GUI.tooltip, (GUIStyle)"BlackTooltip");
            }
        }
    }

    public virtual void NextCard()
    {
    }

    /// <summary>
    /// Zeroes classes 1–100, then scans UnitList rows 1–1999. A non-zero u_class marks a row in
    /// use; its class value indexes both arrays, so it must lie in 1–100. Two class-5 units, one on
    /// theglenspot and one elsewhere, give AllTroops[5] = 2 and EncTroops[5] = 1.
    /// </summary>
    public virtual void CountUnits()
    {
        int i;

        i = 1;
        for (; i <= 100; ++i)
        {
            KeepScript.AllTroops[i] = 0;
            KeepScript.EncTroops[i] = 0;
        }
        i = 1;
        for (; i < 2000; ++i)
        {
            if (WorldMapClick.UnitList[i, WorldMapClick.u_class] != 0)
            {
                KeepScript.AllTroops[WorldMapClick.UnitList[i, WorldMapClick.u_class]] += 1;
                if (WorldMapClick.UnitList[i, WorldMapClick.u_tile] == WorldMapClick.theglenspot)
                    KeepScript.EncTroops[WorldMapClick.UnitList[i, WorldMapClick.u_class]] += 1;
            }
        }
    }

    /// <summary>
    /// Builds a three-line text for a unit index: name and costs, then HP, attack and defense read
    /// from the UnitScript on the unit's prefab, then damage type, magic type and role. The costs
    /// shown apply only the tech discounts, not the building-shortfall doubling that CheckCost
    /// adds.
    /// </summary>
    public virtual string DefineUnitTooltip(object unit)
    {
        string text = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myName + "\n COST: ";
        if (!WorldStats.MyTechs[40].isResearched)
        {
            if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].foodcost > 0)
                text += WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].foodcost + "~Food ";
        }
        else
        {
            // With tech 40 researched, food is shown at 80% and truncated, e.g. 25 → 20 and 13 →
            // 10.
            KeepScript.tempInt = (int)((float)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].foodcost * 0.8f);
            if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].foodcost > 0)
                text += KeepScript.tempInt + "~Food ";
        }
        if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].woodcost > 0)
            text += WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].woodcost + "~Lumber ";
        if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].stonecost > 0)
            text += WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].stonecost + "~Stone ";
        if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].metalcost > 0)
            text += WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].metalcost + "~Iron ";
        if (!WorldStats.MyTechs[24].isResearched)
        {
            if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].magiccost > 0)
                text += WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].magiccost + "~Crystal ";
        }
        else
        {
            // With tech 24 researched, crystal is shown at 75% and truncated, e.g. 10 → 7.
            KeepScript.tempInt = (int)((float)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].magiccost * 0.75f);
            if (WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].magiccost > 0)
                text += KeepScript.tempInt + "~Crystal ";
        }
        text += "\n";
        text += "STATS: " + ((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).MaxHP.ToString() + "~HP ";
        text = text + ((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).Attack.ToString() + "~Attack ";
        text = text + ((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).Defense.ToString() + "~Defense ";
        text += "\n";
        // Damage types 0–3 add a word with a slash and magic types 1–3 add a word after it, e.g.
        // "Slashing/Melee" or "Magic/Arcane Ranged"; other values add nothing.
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).DamageType == 0)
            text += "Magic/";
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).DamageType == 1)
            text += "Piercing/";
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).DamageType == 2)
            text += "Slashing/";
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).DamageType == 3)
            text += "Blunt/";
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).MagicType == 1)
            text += "Divine ";
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).MagicType == 2)
            text += "Dark ";
        if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).MagicType == 3)
            text += "Arcane ";
        // "Melee" appears only when the unit is neither ranged nor support; a unit with both flags
        // gets "RangedSupport".
        if (!((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).Ranged && !((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).Support)
        {
            text += "Melee";
        }
        else
        {
            if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).Ranged)
                text += "Ranged";
            if (((UnitScript)WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].myObj.GetComponent(typeof(UnitScript))).Support)
                text += "Support";
        }
        return text;
    }

    /// <summary>
    /// Recruits one unit at the current tile. Housing is checked first, and because &amp;&amp;
    /// short-circuits, CheckCost does not run when housing is full, so its cost messages do not
    /// replace the housing one. Each success uses one housing, so a multi-click loop stops
    /// recruiting once RHousing reaches MaxHousing.
    /// </summary>
    public virtual void RecruitUnit(object unit)
    {
        WorldStats.Error = string.Empty;
        KeepScript.deploy = true;
        if (WorldStats.RHousing >= WorldStats.MaxHousing)
        {
            KeepScript.deploy = false;
            WorldStats.Error += "No housing available.";
            WorldStats.TimeError = 300;
        }
        if (KeepScript.deploy && this.CheckCost(unit))
        {
            // CheckUnitStructure runs before payment and before USBuilt is read, which then picks
            // 3 or 1 as GenerateUnit's third argument.
            WorldMapClick.CheckUnitStructure(unit);
            // These are the temp values CheckCost has just set for this same unit; no other cost
            // calculation runs between the two steps.
            WorldStats.RFood -= KeepScript.tempFood;
            WorldStats.RLumber -= KeepScript.tempWood;
            WorldStats.RStone -= KeepScript.tempStone;
            WorldStats.RMetal -= KeepScript.tempIron;
            WorldStats.RMagic -= KeepScript.tempCrystal;
            WorldStats.RHousing += 1;
            if (WorldMapClick.USBuilt)
                WorldMapClick.GenerateUnit(WorldMapClick.theglenspot, unit, 3, 0);
            else
                WorldMapClick.GenerateUnit(WorldMapClick.theglenspot, unit, 1, 0);
        }
    }

    /// <summary>
    /// Works out the five costs into the static temp fields and returns whether every stock covers
    /// them; it does not subtract anything.
    /// </summary>
    public virtual bool CheckCost(object unit)
    {
        KeepScript.tempFood = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].foodcost;
        KeepScript.tempWood = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].woodcost;
        KeepScript.tempStone = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].stonecost;
        KeepScript.tempIron = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].metalcost;
        KeepScript.tempCrystal = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].magiccost;
        bool flag = true;
        // Each building level below the unit's requirement doubles all five costs, and the
        // doublings compound. A food cost of 30 with both Barracks and Forge short becomes 120.
        if (WorldStats.BarracksLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recBarracks)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        if (WorldStats.ShrineLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recShrine)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        if (WorldStats.ForgeLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recForge)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        if (WorldStats.LibraryLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recLibrary)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        if (WorldStats.RangeLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recRange)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        if (WorldStats.AlchemyLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recAlchemy)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        if (WorldStats.SiegeLevel < WorldMapClick.Unit[RuntimeServices.UnboxInt32(unit)].recSiege)
        {
            KeepScript.tempFood += KeepScript.tempFood;
            KeepScript.tempWood += KeepScript.tempWood;
            KeepScript.tempStone += KeepScript.tempStone;
            KeepScript.tempIron += KeepScript.tempIron;
            KeepScript.tempCrystal += KeepScript.tempCrystal;
        }
        // Discounts apply after doubling, so the 120 food above becomes 96 with tech 40;
        // truncation to int drops fractions.
        if (WorldStats.MyTechs[40].isResearched)
            KeepScript.tempFood = (int)((float)KeepScript.tempFood * 0.8f);
        if (WorldStats.MyTechs[24].isResearched)
            KeepScript.tempCrystal = (int)((float)KeepScript.tempCrystal * 0.75f);
        // Each shortage overwrites Error, so only the last one in the order food, wood, stone,
        // iron, crystal is shown. Short of both food and crystal shows only the crystal message,
        // though any shortage makes the result false.
        if (WorldStats.RFood < KeepScript.tempFood)
        {
            WorldStats.Error = "Need " + KeepScript.tempFood + " Food. ";
            WorldStats.TimeError = 200;
            flag = false;
        }
        if (WorldStats.RLumber < KeepScript.tempWood)
        {
            WorldStats.Error = "Need " + KeepScript.tempWood + " Wood. ";
            WorldStats.TimeError = 200;
            flag = false;
        }
        if (WorldStats.RStone < KeepScript.tempStone)
        {
            WorldStats.Error = "Need " + KeepScript.tempStone + " Stone. ";
            WorldStats.TimeError = 200;
            flag = false;
        }
        if (WorldStats.RMetal < KeepScript.tempIron)
        {
            WorldStats.Error = "Need " + KeepScript.tempIron + " Iron. ";
            WorldStats.TimeError = 200;
            flag = false;
        }
        if (WorldStats.RMagic < KeepScript.tempCrystal)
        {
            WorldStats.Error = "Need " + KeepScript.tempCrystal + " Crystal. ";
            WorldStats.TimeError = 200;
            flag = false;
        }
        return flag;
    }

    /// <summary>
    /// Copies the inspector's scaffold prefab into the static KeepScaffold read by Start and the
    /// upgrade buttons.
    /// </summary>
    public virtual void Main()
    {
        KeepScript.KeepScaffold = this.refScaffold;
    }
}
