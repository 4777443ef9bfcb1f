/*
 * Sets up a battle scene when it starts and then handles the player's keyboard input. Start mutes
 * or scales every sound to the saved volumes, then spawns a battlefield prefab. For a custom
 * battle (Battleground 0) the prefab comes from ArmySpawnScript.BG and Pure; otherwise it comes
 * from the world-map tile's TerrainDef and TerrainStat. Start then resets the per-battle counters
 * and per-slot arrays, applies tile spells or custom weather, and calls MakePlan and OwlsDeploy.
 * Update finishes two deferred steps once each, grass rendering and DeployTurtles, through the
 * grassed and turtleArmy flags. After that it handles pause, formation swapping and the stat
 * overlay.
 */
using UnityEngine;
using Boo.Lang.Runtime;

public partial class BattleScript : MonoBehaviour
{
    public virtual void Start()
    {
        // Storm is cleared first so that it ends up true only when a weather branch further down
        // sets it.
        DayScript.Storm = false;
        // Only s_click is tested, but when it is assigned every other effect source in the block
        // is dereferenced too, so all of them must be assigned together.
        if (s_click != null)
        {
            s_slash.audio.volume = WorldStats.son_vol;
            s_blunt.audio.volume = WorldStats.son_vol;
            s_pierce.audio.volume = WorldStats.son_vol;
            s_magic.audio.volume = WorldStats.son_vol;
            s_turtleDie.audio.volume = WorldStats.son_vol;
            s_owlDie.audio.volume = WorldStats.son_vol;
            s_heroDie.audio.volume = WorldStats.son_vol;
            s_villainDie.audio.volume = WorldStats.son_vol;
            s_power.audio.volume = WorldStats.son_vol;
            s_deploy.audio.volume = WorldStats.son_vol;
            s_heroSlash.audio.volume = WorldStats.son_vol;
            s_ArchAttack.audio.volume = WorldStats.son_vol;
            // The click sound plays at half the effects volume.
            s_click.audio.volume = WorldStats.son_vol / 2;
        }
        losemusic.audio.volume = WorldStats.mus_vol;
        winmusic.audio.volume = WorldStats.mus_vol;
        // Battleground 0 marks a battle with no world-map tile. Each BG value picks one prefab: 0
        // to 4 pick a terrain whose corrupt or pure variant follows Pure, 6 the enclave and 5 the
        // capital. Any other BG value spawns no battlefield.
        if (Battleground == 0)
        {
            if (ArmySpawnScript.BG == 0)
            {
                if (!ArmySpawnScript.Pure)
                    Object.Instantiate(BattlePlainCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattlePlainPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                // A detail distance of 250 followed by Flush makes the terrain redraw its detail
                // objects out to that range. This same pair of steps repeats after each terrain
                // spawn.
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (ArmySpawnScript.BG == 1)
            {
                if (!ArmySpawnScript.Pure)
                    Object.Instantiate(BattleForestCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleForestPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (ArmySpawnScript.BG == 2)
            {
                if (!ArmySpawnScript.Pure)
                    Object.Instantiate(BattleMountainCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleMountainPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
                // Only on the mountain battlefield is the custom weather remapped, 2 to 5 and 4 to
                // 6. This changes which RefBattleWeather entry the custom-weather block near the
                // end of Start instantiates.
                if (WorldStats.battleWeather == 2)
                    WorldStats.battleWeather = 5;
                if (WorldStats.battleWeather == 4)
                    WorldStats.battleWeather = 6;
            }
            if (ArmySpawnScript.BG == 3)
            {
                if (!ArmySpawnScript.Pure)
                    Object.Instantiate(BattleRiverCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleRiverPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (ArmySpawnScript.BG == 4)
            {
                if (!ArmySpawnScript.Pure)
                    Object.Instantiate(BattleCrystalCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleCrystalPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (ArmySpawnScript.BG == 6)
            {
                Object.Instantiate(BattleEnclave, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            // The capital branch does not touch terrain detail. It sets Villain[4].Status to 1
            // before the battle begins.
            if (ArmySpawnScript.BG == 5)
            {
                Object.Instantiate(BattleCapital, Vector3.zero, new Quaternion(0, 0, 0, 1));
                WorldMapClick.Villain[4].Status = 1;
            }
        }
        else
        {
            // Both siege powers start at zero and are only raised by the siege checks after
            // deployment music starts, so an unsieged tile keeps them at zero.
            EvilSiegePower = 0;
            GoodSiegePower = 0;
            // A TerrainStat of 1 picks the corrupt variant and any other value the pure one.
            // TerrainDef uses the same numbering as BG above.
            if (WorldMapClick.TerrainDef[Battleground] == 0)
            {
                if (WorldMapClick.TerrainStat[Battleground] == 1)
                    Object.Instantiate(BattlePlainCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattlePlainPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (WorldMapClick.TerrainDef[Battleground] == 1)
            {
                if (WorldMapClick.TerrainStat[Battleground] == 1)
                    Object.Instantiate(BattleForestCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleForestPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (WorldMapClick.TerrainDef[Battleground] == 2)
            {
                if (WorldMapClick.TerrainStat[Battleground] == 1)
                    Object.Instantiate(BattleMountainCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleMountainPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (WorldMapClick.TerrainDef[Battleground] == 3)
            {
                if (WorldMapClick.TerrainStat[Battleground] == 1)
                    Object.Instantiate(BattleRiverCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleRiverPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (WorldMapClick.TerrainDef[Battleground] == 4)
            {
                if (WorldMapClick.TerrainStat[Battleground] == 1)
                    Object.Instantiate(BattleCrystalCorrupt, Vector3.zero, new Quaternion(0, 0, 0, 1));
                else
                    Object.Instantiate(BattleCrystalPure, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (WorldMapClick.TerrainDef[Battleground] == 6)
            {
                Object.Instantiate(BattleEnclave, Vector3.zero, new Quaternion(0, 0, 0, 1));
                if (Terrain.activeTerrain != null)
                {
                    Terrain.activeTerrain.detailObjectDistance = 250;
                    Terrain.activeTerrain.Flush();
                }
                else
                    Debug.Log("No Terrain! " + SM());
            }
            if (WorldMapClick.TerrainDef[Battleground] == 5)
            {
                Object.Instantiate(BattleCapital, Vector3.zero, new Quaternion(0, 0, 0, 1));
                WorldMapClick.Villain[4].Status = 1;
                // Only a capital tile on the world map sets NoRetreat. The custom capital branch
                // above does not.
                NoRetreat = true;
            }
        }
        // Copies the p_ and pub_ fields into the unprefixed fields that the battle code works
        // with.
        goodGround = p_goodGround;
        ambuscade = p_ambuscade;
        droneSwarm = p_droneSwarm;
        duel = p_duel;
        ravage = p_ravage;
        inspiringVigor = p_inspiringVigor;
        willToLive = p_willToLive;
        archimedesBeam = p_archimedesBeam;
        ArchimedesBlast = pub_ArchimedesBlast;
        MageVillainEffect = pub_MageVillainEffect;
        chains = pub_chains;
        Bile = pub_Bile;
        // CheckRations runs only for map battles, while CompileRations runs for every battle.
        if (Battleground != 0)
        {
            StructureScript.CheckRations();
        }
        CompileRations();
        TotalTroops = 0;
        CurrentTroops = 0;
        damageCounter = pub_damageCounter;
        battleSkin = defaultTurtleSkin;
        // Resets both ability cooldowns for heroes 1 through 9. Index 0 is never touched.
        int ind = 1;
        while (ind < 10)
        {
            WorldMapClick.Hero[ind].A_Cooldown1 = 0;
            WorldMapClick.Hero[ind].A_Cooldown2 = 0;
            ind++;
        }
        // Clears the map-to-battle transition flags so the world map does not start another
        // transition.
        WorldMapClick.gotobattle = 0;
        WorldStats.goingToBattle = false;
        WorldStats.goingblack = 0;
        // Both damage values scale with the battle pace, with towers at half. A pace of 10 gives
        // CounterDamage 10 and TowerDamage 5.
        CounterDamage = WorldStats.BattlePace;
        TowerDamage = WorldStats.BattlePace / 2;
        g_ambush = 0;
        g_fireWrath = 0;
        g_boneWall = 0;
        g_hateSpirits = 0;
        g_dueling = 0;
        g_valAmbush = 0;
        g_interference = 0;
        g_arcaneRage = 0;
        g_shieldFaith = 0;
        g_exhaleDeath = 0;
        g_impSwarm = 0;
        g_fireShield = 0;
        g_coveringFire = 0;
        g_conjureAuxiliaries = 0;
        g_serpentSwarm = 0;
        g_bloodRage = 0;
        g_shroudOfDarkness = 0;
        g_callOfUnderworld = 0;
        g_stormCrow = 0;
        int j;
        // Slots are numbered 1 to 12 here and in the loops below, so these arrays need at least 13
        // entries. Index 0 is left as it was.
        for (j = 1; j < 13; j++)
            p_deathmatch[j] = false;
        int i = 0;
        BattleShape = 1;
        CombatRound = 1;
        GarlicBreath = false;
        owlZeal = false;
        owlStand = false;
        turtleZeal = false;
        turtleStand = false;
        MoveCameraObject.hasPlayed = false;
        win = false;
        lose = false;
        draw = false;
        currentRound = 0;
        aiMood = 0;
        battleOver = false;
        CurrentHero = 0;
        CurrentVillain = 0;
        // Every per-slot stat and cooldown goes back to 0, except Broken, which uses -1 as its
        // reset value.
        int mod = 1;
        while (mod < 13)
        {
            UnitFormation[mod] = 0;
            StatusFormation[mod] = 0;
            AttackFormation[mod] = 0;
            DefenseFormation[mod] = 0;
            HealthFormation[mod] = 0;
            Broken[mod] = -1;
            OneCooldown[mod] = 0;
            TwoCooldown[mod] = 0;
            OneCast[mod] = 0;
            TwoCast[mod] = 0;
            PrintDamage[mod] = 0;
            mod++;
        }
        mod = 1;
        while (mod < 13)
        {
            A1Deploy[mod] = false;
            A2Deploy[mod] = false;
            mod++;
        }
        // QuickDeploy has ten entries, 0 through 9. A quickSelect of -1 means no quick-deploy
        // entry is selected.
        int q = 0;
        while (q <= 9)
        {
            QuickDeploy[q] = 0;
            q++;
        }
        quickSelect = -1;
        // Boss deployment music plays when either the tile terrain or BG is 5, the capital.
        // Calling Stop before Play makes the track restart from its beginning.
        if (WorldMapClick.TerrainDef[Battleground] != 5 && ArmySpawnScript.BG != 5)
        {
            deploymusic.audio.Stop();
            deploymusic.audio.Play();
            deploymusic.audio.volume = WorldStats.mus_vol;
        }
        else
        {
            bossDeployMusic.audio.Stop();
            bossDeployMusic.audio.Play();
            bossDeployMusic.audio.volume = WorldStats.mus_vol;
        }
        // EnemNum elements are untyped, so the troop total is built with the Boo runtime's
        // addition operator and then unboxed to a float. CurrentTroops follows the running total.
        EnemRoster.Clear();
        EnemNum.Clear();
        for (i = 0; i < EnemNum.length; i++)
        {
            TotalTroops = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", TotalTroops, EnemNum[i]));
            CurrentTroops = TotalTroops;
        }
        // Tile-specific setup only applies to map battles.
        if (Battleground > 0)
        {
            // A sieged tile with TerrainStat 2 gives the evil side OwlTier times 5, so tier 3
            // gives 15. A sieged tile with TerrainStat 1 gives the good side SiegeLevel times 7,
            // so level 2 gives 14.
            if (WorldMapClick.Sieged[Battleground] != 0 && WorldMapClick.TerrainStat[Battleground] == 2)
                EvilSiegePower = WorldMapClick.OwlTier * 5;
            if (WorldMapClick.Sieged[Battleground] != 0 && WorldMapClick.TerrainStat[Battleground] == 1)
                GoodSiegePower = WorldStats.SiegeLevel * 7;
            // TowerPower and EnemyPower are assigned only when the tile's value is positive.
            // Otherwise Start leaves them unchanged.
            if (WorldMapClick.TileDefense[Battleground] > 0)
            {
                TowerPower = WorldMapClick.TileDefense[Battleground];
                Debug.Log("Towers will deal " + TowerPower + " to the enemy! " + SM());
            }
            if (WorldMapClick.TileDamage[Battleground] > 0)
            {
                EnemyPower = WorldMapClick.TileDamage[Battleground];
                Debug.Log("Towers will deal " + TowerPower + " to the enemy! " + SM());
            }
            // Each spell flag on the tile spawns its matching effect prefab at the origin. Flags
            // that are not set spawn nothing, and several can be active at once.
            if (WorldMapClick.Firestorm[Battleground])
                Object.Instantiate(Firestorm_Effect, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
            // Gale sets the terrain's grass waving speed and amount to 1.
            if (WorldMapClick.Gale_Of_Striking[Battleground])
            {
                Object.Instantiate(Gale_Effect, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
                Terrain.activeTerrain.terrainData.wavingGrassSpeed = 1f;
                Terrain.activeTerrain.terrainData.wavingGrassAmount = 1f;
            }
            // The weather number indexes RefBattleWeather directly. Weather 3 and 4 also set grass
            // waving to 1, and any weather other than 3 turns Storm on.
            if (WorldMapClick.Weather[Battleground] > 0)
            {
                Debug.Log("Making Weather");
                tempObject = (GameObject)Object.Instantiate(RefBattleWeather[WorldMapClick.Weather[Battleground]], new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
                if (WorldMapClick.Weather[Battleground] == 3 || WorldMapClick.Weather[Battleground] == 4)
                {
                    Terrain.activeTerrain.terrainData.wavingGrassSpeed = 1f;
                    Terrain.activeTerrain.terrainData.wavingGrassAmount = 1f;
                }
                if (WorldMapClick.Weather[Battleground] != 3)
                    DayScript.Storm = true;
            }
            else
                DayScript.Storm = false;
            if (WorldMapClick.Shroud_Of_Darkness[Battleground])
                Object.Instantiate(Shroud_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Curse_Of_Malignancy[Battleground])
                Object.Instantiate(Curse_O_M_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Rain_Of_Suffering[Battleground])
                Object.Instantiate(Rain_O_S_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Arcane_Shield[Battleground])
                Object.Instantiate(Arcane_Shield_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Plagued[Battleground])
                Object.Instantiate(Big_Plague_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Light_Of_Purity[Battleground])
                Object.Instantiate(LOP_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Hand_Of_Winter[Battleground])
                Object.Instantiate(HandOfWinterStorm, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Cleansing_Inferno[Battleground])
                Object.Instantiate(Inferno_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Celestial_Tears[Battleground])
                Object.Instantiate(Tears_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Tempest[Battleground])
                Object.Instantiate(Tempest_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Fizzle[Battleground])
                Object.Instantiate(Fizzle_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Briar_Blight[Battleground])
                Object.Instantiate(Briars_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
            if (WorldMapClick.Torturous_Wrath[Battleground])
                Object.Instantiate(Torturous_Effect, Vector3.zero, new Quaternion(0, 0, 0, 1));
        }
        else
        {
            // Custom battles have no tile, so weather comes from WorldStats.battleWeather, which
            // the mountain branch may already have remapped. The two TitleScreenScript and
            // WorldStats values are only logged.
            Debug.Log("Load custom battlefield effects since the World Map doesn't exist...");
            Debug.Log("WorldStats. BattleWeather = " + WorldStats.battleWeather);
            Debug.Log("TitleScreenScript. BattleWeather = " + TitleScreenScript.battleWeather);
            // A weather value of 0 or 3 leaves Storm false from the start of Start. Values 3 and 4
            // set grass waving, just as on the map.
            if (WorldStats.battleWeather > 0)
            {
                Debug.Log("Making Weather");
                tempObject = (GameObject)Object.Instantiate(RefBattleWeather[WorldStats.battleWeather], new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 1));
                if (WorldStats.battleWeather == 3 || WorldStats.battleWeather == 4)
                {
                    Terrain.activeTerrain.terrainData.wavingGrassSpeed = 1f;
                    Terrain.activeTerrain.terrainData.wavingGrassAmount = 1f;
                }
                if (WorldStats.battleWeather != 3)
                    DayScript.Storm = true;
            }
        }
        // MakePlan and OwlsDeploy run only after every counter and slot array has been reset. The
        // turtles are deployed later, from Update.
        MakePlan();
        OwlsDeploy();
        // Grass is rendered and flushed again here after any weather or spell changes to the
        // terrain.
        if (Terrain.activeTerrain != null)
        {
            WorldStats.RenderGrass();
            Terrain.activeTerrain.detailObjectDistance = 250;
            Terrain.activeTerrain.Flush();
        }
        // Clearing turtleArmy makes the first Update call DeployTurtles once.
        turtleArmy = false;
    }
    public virtual void Update()
    {
        // Grass is rendered once on the first Update, since Start does not reset grassed. The flag
        // is set whether or not a terrain exists, so a missing terrain is only logged once.
        if (!grassed)
        {
            if (Terrain.activeTerrain != null)
            {
                WorldStats.RenderGrass();
                Terrain.activeTerrain.detailObjectDistance = 250;
                Terrain.activeTerrain.Flush();
                Debug.Log("Terrain ss done. " + SM());
            }
            else
                Debug.Log("No Terrain! " + SM());
            grassed = true;
        }
        if (!turtleArmy)
        {
            DeployTurtles();
            turtleArmy = true;
        }
        // Pressing the key named "pause" toggles pausefight.
        if (Input.GetKeyUp("pause"))
        {
            if (!pausefight)
                pausefight = true;
            else
                pausefight = false;
        }
        // Slots 1 to 6 form two rows of three, 1 to 3 and 4 to 6. Keys only act while a slot is
        // selected.
        if (SelectedFormation > 0)
        {
            // W swaps the selected slot with the slot in the same column of the other row, so slot
            // 5 goes with slot 2. If the selected slot is empty, the occupied slot is passed first
            // so that its unit moves into the selected slot. If both are empty, nothing happens.
            if (Input.GetKeyUp("w"))
            {
                if (PositionObject[SelectedFormation])
                {
                    if (SelectedFormation > 3)
                        SuperSwap(SelectedFormation, SelectedFormation - 3);
                    else
                        SuperSwap(SelectedFormation, SelectedFormation + 3);
                }
                else
                {
                    if (SelectedFormation > 3)
                    {
                        if (PositionObject[SelectedFormation - 3])
                            SuperSwap(SelectedFormation - 3, SelectedFormation);
                    }
                    else
                    {
                        if (PositionObject[SelectedFormation + 3])
                            SuperSwap(SelectedFormation + 3, SelectedFormation);
                    }
                }
            }
            // Z moves one slot to the left. At a left edge, slot 1 or slot 4, it swaps to the
            // right instead, so slot 4 goes with slot 5.
            if (Input.GetKeyUp("z"))
            {
                if (SelectedFormation != 1 && SelectedFormation != 4)
                    SuperSwap(SelectedFormation, SelectedFormation - 1);
                else
                    SuperSwap(SelectedFormation, SelectedFormation + 1);
            }
            // C moves one slot to the right. At a right edge, slot 3 or slot 6, it swaps to the
            // left instead, so slot 6 goes with slot 5.
            if (Input.GetKeyUp("c"))
            {
                if (SelectedFormation != 3 && SelectedFormation != 6)
                    SuperSwap(SelectedFormation, SelectedFormation + 1);
                else
                    SuperSwap(SelectedFormation, SelectedFormation - 1);
            }
        }
        // Releasing either shift key toggles the stat overlay.
        if (Input.GetKeyUp("left shift") || Input.GetKeyUp("right shift"))
        {
            if (StatOverlay)
                StatOverlay = false;
            else
                StatOverlay = true;
        }
    }
}
