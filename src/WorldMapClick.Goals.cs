/*
 * Drives the world map's visibility and AI planning over tiles numbered 1 to 100, all held in
 * shared arrays indexed by tile. FoW recomputes which tiles are visible and shades their
 * renderers. On visible tiles it also spawns weather, barracks, goodie-hut and spell-effect
 * objects. CheckTowers rebuilds the list of tower tiles and flags tiles lying near a tower.
 * MakeGoals keeps the goal table (slots 1 to 99 in Goal and GoalType) in step with barracks,
 * towers, citadels, terrain and OwlAggro. AttemptGoals counts armies per goal, reinforces and
 * heals armies, then sends the nearest free barracks to serve each goal that has too few armies.
 */
using UnityEngine;

using System;

using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class WorldMapClick : MonoBehaviour
{
    /// <summary>
    /// Rebuilds visibility for every tile from scratch. Each tile starts hidden and black, then can
    /// be revealed by a neighbouring garrison or terrain-2 tile, its own garrison or terrain,
    /// Eye_Of_Elements, Scouted or tech 39. Only visible tiles get their objects spawned. Nothing
    /// spawned earlier on a tile that is now hidden is removed here.
    /// </summary>
    public static void FoW()
    {
        bool t = true;
        for (int i = 1; i < 101; i++)
        {
            // CheckGarrison runs for the tile before any TileGarrison test is read. It runs once
            // more below when the tile turns out visible.
            CheckGarrison(i);
            // The reset to hidden and black comes first (Unity converts the Vector4 to a Color).
            // Every reveal below both sets Visible and repaints, so the last reveal that applies
            // decides the shade.
            Visible[i] = false;
            if (TileID[i] != null && TileID[i].renderer != null)
            {
                TileID[i].renderer.material.color = new Vector4(0, 0, 0, 1);
            }

            // Sources are scanned from 1 to 99 only, so tile 100 never reveals its neighbours this
            // way. Its own garrison or terrain still reveals it below.
            for (int j = 1; j < 100; j++)
            {
                // Without tech 16 a source reveals tiles within 1.1 world units; with it, within
                // 2.1. A tile is at distance 0 from itself, so it also passes its own source test.
                if (!WorldStats.MyTechs[16].isResearched)
                {
                    // A garrisoned source shades the tile grey 0.4, and a terrain-2 source shades
                    // it 0.8. Since every match repaints, the shade left after this loop comes
                    // from the highest-indexed matching source.
                    if (TileGarrison[j] && Vector3.Distance(TilePosition[i], TilePosition[j]) <= 1.1f)
                    {
                        Visible[i] = true;
                        if (TileID[i] != null && TileID[i].renderer != null)
                        {
                            TileID[i].renderer.material.color = new Vector4(0.4f, 0.4f, 0.4f, 1);
                        }
                    }

                    if (TerrainStat[j] == 2 && Vector3.Distance(TilePosition[i], TilePosition[j]) <= 1.1f)
                    {
                        Visible[i] = true;
                        if (TileID[i] != null && TileID[i].renderer != null)
                        {
                            TileID[i].renderer.material.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
                        }
                    }
                }
                else
                {
                    if (TileGarrison[j] && Vector3.Distance(TilePosition[i], TilePosition[j]) <= 2.1f)
                    {
                        Visible[i] = true;
                        if (TileID[i] != null && TileID[i].renderer != null)
                        {
                            TileID[i].renderer.material.color = new Vector4(0.4f, 0.4f, 0.4f, 1);
                        }
                    }

                    if (TerrainStat[j] == 2 && Vector3.Distance(TilePosition[i], TilePosition[j]) <= 2.1f)
                    {
                        Visible[i] = true;
                        if (TileID[i] != null && TileID[i].renderer != null)
                        {
                            TileID[i].renderer.material.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
                        }
                    }
                }
            }

            // The tile's own checks run after the neighbour scan and override its shade. Its own
            // garrison gives 0.8, while terrain 2, Eye_Of_Elements, Scouted or tech 39 give full
            // white.
            if (TileGarrison[i])
            {
                Visible[i] = true;
                if (TileID[i] != null && TileID[i].renderer != null)
                {
                    TileID[i].renderer.material.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
                }
            }

            if (TerrainStat[i] == 2)
            {
                Visible[i] = true;
                if (TileID[i] != null && TileID[i].renderer != null)
                {
                    TileID[i].renderer.material.color = new Vector4(1, 1, 1, 1);
                }
            }

            if (Eye_Of_Elements[i])
            {
                Visible[i] = true;
                if (TileID[i] != null && TileID[i].renderer != null)
                {
                    TileID[i].renderer.material.color = new Vector4(1, 1, 1, 1);
                }
            }

            if (Scouted[i])
            {
                Visible[i] = true;
                if (TileID[i] != null && TileID[i].renderer != null)
                {
                    TileID[i].renderer.material.color = new Vector4(1, 1, 1, 1);
                }
            }

            // Tech 39 reveals every tile in full white, whatever was decided above.
            if (WorldStats.MyTechs[39].isResearched)
            {
                Visible[i] = true;
                if (TileID[i] != null && TileID[i].renderer != null)
                {
                    TileID[i].renderer.material.color = new Vector4(1, 1, 1, 1);
                }
            }

            // Everything below runs only for visible tiles. Each spawn is guarded by a null check
            // on its stored object, so repeated calls create it once.
            if (Visible[i])
            {
                CheckGarrison(i);
                // Weather 0 means none. A positive value picks the RefWeather prefab, which is
                // spawned once at the tile with identity rotation.
                if (Weather[i] > 0 && LiveWeather[i] == null && TileID[i] != null)
                {
                    LiveWeather[i] = (GameObject)UnityEngine.Object.Instantiate(RefWeather[Weather[i]], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                }

                // Barracks slots 0 to 9 are matched by location and need a positive status. Each
                // gets an EB object once, and every call turns that object to the tile's yaw.
                for (int k = 0; k <= 9; k++)
                {
                    if (TileID[i] != null && Visible[i] && BarracksLoc[k] == i && BarracksStat[k] > 0)
                    {
                        if (BarracksObj[k] == null)
                        {
                            BarracksObj[k] = (GameObject)UnityEngine.Object.Instantiate(EB, TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                        }

                        if (BarracksObj[k] != null)
                        {
                            // transform.rotation returns a copy. The copy's Euler angles are
                            // rewritten with pitch and roll at zero, then it is assigned back.
                            var angles = BarracksObj[k].transform.rotation;
                            angles.eulerAngles = new Vector3(0, TileID[i].transform.rotation.eulerAngles.y, 0);
                            BarracksObj[k].transform.rotation = angles;
                        }
                    }
                }

                // A nonzero GoodieHut swaps the tile object for the RefGoodies prefab of that
                // index, and stores the tile number in its MapTileScript.mine. This runs on every
                // call while the tile is visible and GoodieHut stays nonzero, so the tile object
                // is replaced each time.
                if (TileID[i] != null && GoodieHut[i] != 0 && Visible[i] == t)
                {
                    // Position and rotation are read before Destroy so that the replacement takes
                    // the same placement.
                    tempVector = TileID[i].transform.position;
                    tempRotation = TileID[i].transform.rotation;
                    // Destroy is deferred to the end of the frame, but TileID[i] points at the new
                    // object at once. The effect spawns below therefore use the new object's
                    // transform.
                    UnityEngine.Object.Destroy(TileID[i]);
                    TileID[i] = (GameObject)UnityEngine.Object.Instantiate(RefGoodies[GoodieHut[i]], tempVector, tempRotation);
                    ((MapTileScript)TileID[i].GetComponent(typeof(MapTileScript))).mine = i;
                }

                // Each spell flag spawns its WorldStats.SpellEffect prefab once per tile, tracked
                // in its own G_ array. The prefab index is fixed per spell.
                if (TileID[i] != null)
                {
                    if (Firestorm[i] && G_Fire[i] == null)
                    {
                        G_Fire[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[2], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Gale_Of_Striking[i] && G_Gale[i] == null)
                    {
                        G_Gale[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[3], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Arcane_Shield[i] && G_Shield[i] == null)
                    {
                        G_Shield[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[4], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Plagued[i] && G_Plagued[i] == null)
                    {
                        G_Plagued[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[6], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Shroud_Of_Darkness[i] && G_Darkness[i] == null)
                    {
                        G_Darkness[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[29], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Curse_Of_Malignancy[i] && G_Malignancy[i] == null)
                    {
                        G_Malignancy[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[28], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Rain_Of_Suffering[i] && G_Suffering[i] == null)
                    {
                        G_Suffering[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[27], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Torturous_Wrath[i] && G_Torture[i] == null)
                    {
                        // This effect and several below are placed at the stored TilePosition
                        // rather than at the tile object's transform position.
                        G_Torture[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[22], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }

                    if (Briar_Blight[i] && G_Briars[i] == null)
                    {
                        G_Briars[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[24], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }

                    if (Smoldering_Blades[i] && G_Smoldering[i] == null)
                    {
                        G_Smoldering[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[25], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }

                    if (Flight_Foot[i] && G_Flight[i] == null)
                    {
                        G_Flight[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[8], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Cycloned[i] && G_Cycloned[i] == null)
                    {
                        G_Cycloned[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[9], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Light_Of_Purity[i] && G_Light[i] == null)
                    {
                        G_Light[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[10], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    // Vision_Content is a single flag, not a per-tile array, so its effect only
                    // ever appears on theglenspot. Arcane_Enlightened below works the same way.
                    if (Vision_Content && i == theglenspot && G_Content[i] == null)
                    {
                        G_Content[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[11], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Hand_Of_Winter[i] && G_Winter[i] == null)
                    {
                        G_Winter[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[12], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Font_Of_Power[i] && G_Font[i] == null)
                    {
                        G_Font[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[13], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Arcane_Enlightened && i == theglenspot && G_Enlightened[i] == null)
                    {
                        G_Enlightened[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[14], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Cleansing_Inferno[i] && G_Inferno[i] == null)
                    {
                        G_Inferno[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[15], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Celestial_Tears[i] && G_Celestial[i] == null)
                    {
                        G_Celestial[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[16], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Blade_Of_The_Reaper[i] && G_Reaper[i] == null)
                    {
                        G_Reaper[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[17], TileID[i].transform.position, new Quaternion(0, 0, 0, 1));
                    }

                    if (Tempest[i] && G_Tempest[i] == null)
                    {
                        G_Tempest[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[18], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }

                    if (Fizzle[i] && G_Fizzle[i] == null)
                    {
                        G_Fizzle[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[20], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }

                    if (Arcane_Arrows[i] && G_Arrows[i] == null)
                    {
                        G_Arrows[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[19], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }

                    if (Shadows_Bane[i] && G_Shadowbane[i] == null)
                    {
                        G_Shadowbane[i] = (GameObject)UnityEngine.Object.Instantiate(WorldStats.SpellEffect[21], TilePosition[i], new Quaternion(0, 0, 0, 1));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds SpellTiles with every tile whose TowerStat is positive, and adds a parallel
    /// SpellsUsed entry of 2 per tower. It then sets inRange on each tile within 3 world units of
    /// some tower other than itself.
    /// </summary>
    public virtual void CheckTowers()
    {
        // Both lists are cleared first so that towers gone since the last call drop out. inRange
        // is reset for every tile in the same pass.
        SpellTiles.Clear();
        SpellsUsed.Clear();
        int i = 1;
        while (i < 101)
        {
            if (TowerStat[i] > 0)
            {
                SpellTiles.Add(i);
                SpellsUsed.Add(2);
            }

            inRange[i] = false;
            i++;
        }

        // With no towers the second pass is skipped, and every inRange stays false.
        if (SpellTiles.length > 0)
        {
            i = 1;
            while (i < 101)
            {
                for (int j = 0; j < SpellTiles.length; j++)
                {
                    // SpellTiles holds boxed values, hence UnboxInt32 and the runtime equality
                    // test. A tower never marks its own tile, but it is still in range when
                    // another tower lies within 3 units. Exactly 3 counts as in range, since only
                    // distances above 3 are rejected.
                    if (!(Vector3.Distance(TilePosition[RuntimeServices.UnboxInt32(SpellTiles[j])], TilePosition[i]) > 3) && !RuntimeServices.EqualityOperator(i, SpellTiles[j]))
                    {
                        inRange[i] = true;
                    }
                }

                i++;
            }
        }

        return;

    }

    /// <summary>
    /// Fills and prunes goal slots 1 to 99, where Goal holds a tile and GoalType a kind, and 0 and
    /// 0 mark a cleared slot. The steps run in order: protGoal and patGoal for barracks and towers,
    /// then clearing goals left on dead barracks, then random siegeGoals, one ravGoal and one
    /// killGoal.
    /// </summary>
    public virtual void MakeGoals()
    {
        int i = 0;
        while (i < 10)
        {
            // A barracks with positive status needs a protGoal on its tile, and status 2 or more
            // also needs a patGoal. Scanning every slot first stops a duplicate being requested on
            // each call.
            if (BarracksStat[i] > 0)
            {
                tempBool = false;
                int j = 1;
                while (j < 100)
                {
                    if (Goal[j] == BarracksLoc[i] && GoalType[j] == protGoal)
                    {
                        tempBool = true;
                    }

                    j++;
                }

                if (!tempBool)
                {
                    AssignGoal(BarracksLoc[i], protGoal);
                }

                if (BarracksStat[i] >= 2)
                {
                    tempBool = false;
                    j = 1;
                    while (j < 100)
                    {
                        if (Goal[j] == BarracksLoc[i] && GoalType[j] == patGoal)
                        {
                            tempBool = true;
                        }

                        j++;
                    }

                    if (!tempBool)
                    {
                        AssignGoal(BarracksLoc[i], patGoal);
                    }
                }
            }

            i++;
        }

        // ADD GOALS FOR TOWER POSITIONS

        for (int k = 1; k < 101; k++)
        {
            // Every tower tile gets both a protGoal and a patGoal, checked against existing slots
            // in the same way.
            if (TowerStat[k] > 0)
            {
                tempBool = false;
                int j = 1;
                while (j < 100)
                {
                    if (Goal[j] == k && GoalType[j] == protGoal)
                    {
                        tempBool = true;
                    }

                    j++;
                }

                if (!tempBool)
                {
                    AssignGoal(k, protGoal);
                }

                tempBool = false;
                j = 1;
                while (j < 100)
                {
                    if (Goal[j] == k && GoalType[j] == patGoal)
                    {
                        tempBool = true;
                    }

                    j++;
                }

                if (!tempBool)
                {
                    AssignGoal(k, patGoal);
                }
            }
        }

        // REMOVE INVALID GOALS

        int j1 = 1;
        while (j1 < 100)
        {
            int i1 = 0;
            while (i1 < 10)
            {
                // Only goals sitting on a barracks tile are cleared here. A protGoal or patGoal is
                // dropped once that barracks' status is 0 or below and no tower stands on the
                // tile; a tower would have its goals requested again above.
                if (Goal[j1] == BarracksLoc[i1] && GoalType[j1] == protGoal && TowerStat[Goal[j1]] <= 0 && BarracksLoc[i1] == Goal[j1] && BarracksStat[i1] <= 0)
                {
                    Goal[j1] = 0;
                    GoalType[j1] = 0;
                }

                if (Goal[j1] == BarracksLoc[i1] && GoalType[j1] == patGoal && TowerStat[Goal[j1]] <= 0 && BarracksLoc[i1] == Goal[j1] && BarracksStat[i1] <= 0)
                {
                    Goal[j1] = 0;
                    GoalType[j1] = 0;
                }

                i1++;
            }

            j1++;
        }

        // siegeGoals need OwlAggro of at least 4. Random.Range(1, 30) with ints returns 1 to 29,
        // so for a whole-number OwlAggro each roll passes with chance (OwlAggro - 1) / 29. At
        // OwlAggro 4 that is 3 in 29.
        if (OwlAggro >= 4)
        {
            if (UnityEngine.Random.Range(1, 30) < OwlAggro)
            {
                tempBool = false;
                tempArray.Clear();
                j1 = 1;

                // Every slot is walked against every tile. For a citadel tile, the candidate test
                // runs only on the pass for slot 1; it lists the tile if no slot holds a siegeGoal
                // on it. For a tile without a citadel, a siegeGoal on it is cleared unless the
                // tile is theglenspot.
                while (j1 < 100)
                {
                    for (int l = 1; l < 101; l++)
                    {
                        if (CitadelStat[l] > 0)
                        {
                            if (Goal[j1] == l && GoalType[j1] == siegeGoal)
                            {

                            }
                            else if (j1 == 1)
                            {
                                tempBool = true;
                                for (int g = 1; g < 100; g++)
                                {
                                    if (Goal[g] == l && GoalType[g] == siegeGoal)
                                    {
                                        tempBool = false;
                                    }
                                }

                                if (tempBool)
                                {
                                    tempArray.Add(l);
                                }
                            }
                        }
                        else
                        {
                            if (Goal[j1] == l && GoalType[j1] == siegeGoal && l != theglenspot)
                            {
                                Goal[j1] = 0;
                                GoalType[j1] = 0;
                            }
                        }
                    }

                    j1++;
                }

                // At most one siegeGoal is requested per call, on a random listed citadel. The int
                // Random.Range excludes its upper bound, so the index stays inside the list.
                if (tempArray.length > 0)
                {
                    AssignGoal(tempArray[UnityEngine.Random.Range(0, tempArray.length)], siegeGoal);
                }
            }

            // A second, independent roll requests a siegeGoal on theglenspot unless one already
            // exists.
            if (UnityEngine.Random.Range(1, 30) < OwlAggro)
            {
                tempBool = false;
                j1 = 1;
                while (j1 < 100)
                {
                    if (Goal[j1] == theglenspot && GoalType[j1] == siegeGoal)
                    {
                        tempBool = true;
                    }

                    j1++;
                }

                if (!tempBool)
                {
                    AssignGoal(theglenspot, siegeGoal);
                }
            }
        }

        // Both counters are rebuilt on every call, and tempArray is reused here as the ravGoal
        // candidate list.
        AllRavGoals = 0;
        AllKillGoals = 0;
        tempArray.Clear();

        for (int m = 1; m < 101; m++)
        {
            if (TerrainStat[m] == 2)
            {
                bool hasRav = false;
                // For each terrain-2 tile, every ravGoal on it is counted into AllRavGoals. A tile
                // still without one at slot 99 becomes a candidate. If slot 99 itself matches, the
                // first branch runs, which is correct since hasRav is then true.
                for (j1 = 1; j1 < 100; j1++)
                {
                    if (Goal[j1] == m && GoalType[j1] == ravGoal)
                    {
                        AllRavGoals++;
                        hasRav = true;
                    }
                    else if (j1 == 99 && !hasRav)
                    {
                        tempArray.Add(m);
                    }
                }
            }
        }

        // One ravGoal on a random candidate is requested per call while AllRavGoals stays below
        // OwlAggro / 3 * (WorldStats.Ferocity / 2).
        if (tempArray.length > 0 && AllRavGoals < OwlAggro / 3 * (WorldStats.Ferocity / 2))
        {
            AssignGoal(tempArray[UnityEngine.Random.Range(0, tempArray.length)], ravGoal);
        }

        j1 = 1;

        while (j1 < 100)
        {
            // Counts the slots holding a killGoal on any tile.
            if (Goal[j1] > 0 && GoalType[j1] == killGoal)
            {
                AllKillGoals++;
            }

            j1++;
        }

        // The cap is OwlAggro * Ferocity; for example, OwlAggro 2 and Ferocity 3 give 6. At most
        // one killGoal on enemyCapital is requested per call, and the counter is bumped to match.
        if (AllKillGoals < OwlAggro * WorldStats.Ferocity)
        {
            AssignGoal(enemyCapital, killGoal);
            AllKillGoals++;
        }

        return;

    }

    /// <summary>
    /// Runs one pass of army management. It tallies armies per goal slot, caps villain army OP, and
    /// reinforces or heals armies by where they stand. Then, for each goal with fewer armies than
    /// its GoalPower, it spawns one army from the nearest eligible barracks.
    /// </summary>
    public virtual void AttemptGoals()
    {
        int i = 1;
        while (i < 100)
        {
            // Tallies are cleared so that counts from the previous pass are not carried over.
            GoalArmies[i] = 0;
            i++;
        }

        i = 1;

        while (i < 1000)
        {
            // Army slots run from 1 to 999. Any army with a nonzero ArmyAI counts toward the goal
            // slot stored in its ArmyGoal.
            if (ArmyAI[i] != 0)
            {
                GoalArmies[ArmyGoal[i]] = GoalArmies[ArmyGoal[i]] + 1;
            }

            i++;
        }

        for (int j = 1; j < 10; j++)
            if (Villain[j].myArmy != 0)
        {
            // Villain slots run from 1 to 9. maxOP is set to OwlToughness * 4, and both bounds are
            // capped at 12. For example, OwlToughness 2 gives 8, while 4 gives 16, which is capped
            // to 12; minOP is only capped, never set.
            ArmyOP[Villain[j].myArmy, maxOP] = OwlToughness * 4;
            if (ArmyOP[Villain[j].myArmy, minOP] > 12)
                ArmyOP[Villain[j].myArmy, minOP] = 12;
            if (ArmyOP[Villain[j].myArmy, maxOP] > 12)
                ArmyOP[Villain[j].myArmy, maxOP] = 12;
        }

        i = 1;
        while (i < 1000)
        {
            // A faction 2 army on any barracks tile or any tower tile gets AddAIUnits and
            // HealAIArmy. The tower test holds for every j, so break limits this to once per army.
            if (ArmyPos[i] != 0 && ArmyFaction[i] == 2)
            {

                for (int j = 0; j < 10; j++)
                    if (ArmyPos[i] == BarracksLoc[j] || TowerStat[ArmyPos[i]] > 0)
                {
                    AddAIUnits(i, ArmyPos[i]);
                    HealAIArmy(i);
                    UnityEngine.Debug.Log("Class " + ArmyAI[i] + " Army reveives additional units at tile " + ArmyPos[i] + " " + UnityEngine.Random.Range(0, 99999));
                    break;
                }
            }
            // Faction 1 armies heal by position: level 3 on theglenspot, 2 on a citadel tile, 1 on
            // a tile with a road, and not at all elsewhere.
            if (ArmyPos[i] != 0 && ArmyFaction[i] == 1)
            {
                if (ArmyPos[i] != theglenspot)
                {
                    if (CitadelStat[ArmyPos[i]] <= 0)
                    {
                        if (RoadBuilt[ArmyPos[i]])
                        {
                            HealArmy(i, 1);
                        }
                    }
                    else
                    {
                        HealArmy(i, 2);
                    }
                }
                else
                {
                    HealArmy(i, 3);
                }
            }

            i++;
        }

        i = 1;

        while (i < 100)
        {
            if (Goal[i] > 0)
            {
                UnityEngine.Debug.Log("Goal #" + i + " is Class " + GoalType[i] + " " + UnityEngine.Random.Range(0, 99999));
                goalExceeded = false;
                // GoalArmies already includes existing armies, so a goal at or above its GoalPower
                // gets no new army this pass.
                if (GoalArmies[i] >= GoalPower[i])
                {
                    goalExceeded = true;
                    UnityEngine.Debug.Log("Goal #" + i + " has enough armies attempting it. None will be generated this turn. " + SM());
                }

                if (!goalExceeded)
                {
                    // Chooses the barracks nearest the goal tile among those with positive status,
                    // not yet acted and whose tile has no garrison. The first eligible one seeds
                    // the choice, and later ones replace it only when strictly closer, so ties
                    // keep the lower index.
                    closeBarracks = -1;
                    int j = 0;
                    while (j < 10)
                    {
                        if (BarracksStat[j] > 0)
                        {
                            if (closeBarracks == -1)
                            {
                                if (!BarracksActed[j] && !TileGarrison[BarracksLoc[j]])
                                {
                                    closeBarracks = j;
                                }
                            }
                            else
                            {
                                if (Vector3.Distance(TilePosition[BarracksLoc[closeBarracks]], TilePosition[Goal[i]]) > Vector3.Distance(TilePosition[BarracksLoc[j]], TilePosition[Goal[i]]) && !BarracksActed[j] && !TileGarrison[BarracksLoc[j]])
                                {
                                    closeBarracks = j;
                                }
                            }
                        }

                        j++;
                    }

                    if (closeBarracks > -1)
                    {
                        // Marking it acted stops later goal slots in this pass from choosing the
                        // same barracks. The tally is bumped so this goal counts the army just
                        // created.
                        BarracksActed[closeBarracks] = true;
                        CreateAIArmy(BarracksLoc[closeBarracks], i);
                        GoalArmies[i] = GoalArmies[i] + 1;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("No availabe Barracks has been found to generate and army to attempt Goal #" + i + ". " + SM());
                    }
                }
            }

            i++;
        }
    }
}
