/*
 * Runs the end-of-turn step of the world map and provides helpers for army strength, movement,
 * army OP limits, barracks growth and unit cost. EndTurn restores friendly units and adds income
 * to stock. It computes the turn's AP from units standing on theglenspot and spends it on
 * auto-harvests. It then applies siege damage, clears per-tile effects and rolls weather. If
 * theglenspot's TerrainStat is 2, it advances the turn (heroes, villains, purifying tiles, troop
 * arrivals, towers) and heads to town; otherwise it loads the "Burned" level. The helpers share
 * state through class fields such as UnitList, ArmyList, nearestMove, totalPower and unitCost,
 * which callers read afterwards.
 */
using System;

public partial class WorldMapClick : UnityEngine.MonoBehaviour
{
    public virtual void RestoreTurtleStamina()
    {
        // Slot 0 of UnitList is skipped; a class of 0 marks an empty slot, so only occupied slots
        // whose Unit class is friendly get full stamina and have their moved and fought flags
        // cleared.
        for (int i = 1; i < 2000; i++)
        {
            if ((UnitList[i, u_class] > 0) && Unit[UnitList[i, u_class]].friendly)
            {
                UnitList[i, u_stm] = UnitList[i, u_mstm];
                UnitList[i, u_moved] = 0;
                UnitList[i, u_fought] = 0;
            }
        }
    }

    public virtual void RestoreOwlStamina()
    {
        // Same reset as RestoreTurtleStamina, but for occupied slots whose class is not friendly.
        for (int i = 1; i < 2000; i++)
        {
            if ((UnitList[i, u_class] > 0) && !Unit[UnitList[i, u_class]].friendly)
            {
                UnitList[i, u_stm] = UnitList[i, u_mstm];
                UnitList[i, u_moved] = 0;
                UnitList[i, u_fought] = 0;
            }
        }
    }

    public virtual void EndTurn()
    {
        // Only friendly units get stamina back here; the MaxAP loop below clears u_moved for every
        // slot, friendly or not.
        RestoreTurtleStamina();
        currentArmy = 0;
        turncounter = 0;
        WorldStats.newturn = 0;
        GoalsMade = false;
        redeployowls = true;
        // Income is added to stock before the Inc fields are zeroed further down, so last turn's
        // income is banked even when the turn then ends in the "Burned" branch, where Inc is left
        // unchanged.
        WorldStats.RLumber = WorldStats.RLumber + WorldStats.IncLumber;
        WorldStats.RStone = WorldStats.RStone + WorldStats.IncStone;
        WorldStats.RFood = WorldStats.RFood + WorldStats.IncFood;
        WorldStats.RMetal = WorldStats.RMetal + WorldStats.IncMetal;
        WorldStats.RMagic = WorldStats.RMagic + WorldStats.IncMagic;
        // MaxAP is rebuilt from scratch each turn: 20 per class 1, 10 per class 19 and 15 per
        // class 74 unit on theglenspot. For example, one class 1 and one class 74 unit there give
        // 35.
        WorldStats.MaxAP = 0;
        for (int i = 1; i < 2000; i++)
        {
            if ((UnitList[i, u_class] == 1) && (UnitList[i, u_tile] == theglenspot)) WorldStats.MaxAP = WorldStats.MaxAP + 20;
            if ((UnitList[i, u_class] == 19) && (UnitList[i, u_tile] == theglenspot)) WorldStats.MaxAP = WorldStats.MaxAP + 10;
            if ((UnitList[i, u_class] == 74) && (UnitList[i, u_tile] == theglenspot)) WorldStats.MaxAP = WorldStats.MaxAP + 15;
            UnitList[i, u_moved] = 0;
        }
        // Tiles are numbered 1 to 100, and this one pass handles siege damage, auto-harvest, spell
        // flags and weather for each tile.
        for (int i = 1; i <= 100; i++)
        {
            if (Sieged[i] != 0)
            {
                int i2;
                int i3;
                // On a tile with TerrainStat 1, sieged armies of faction 2 are hurt; on any other
                // tile, armies of faction 1 are hurt instead.
                if (TerrainStat[i] == 1)
                {
                    i2 = 0;
                    for (; i2 < 1000; i2++)
                    {
                        if ((ArmyPos[i2] == i) && (ArmyFaction[i2] == 2))
                        {
                            i3 = 1;
                            for (; i3 < 13; i3++)
                            {
                                if (ArmyList[i2, i3] != 0)
                                {
                                    siegeHP = UnitList[ArmyList[i2, i3], u_hp];
                                    siegeMax = UnitList[ArmyList[i2, i3], u_mhp];
                                    // Each unit loses a quarter of its max HP, truncated to int:
                                    // HP 40 with max 100 gives 40 - 25 = 15, while HP 20 gives -5
                                    // and the unit is cleared.
                                    siegeHP = (int)(siegeHP - (siegeMax * 0.25f));
                                    UnitList[ArmyList[i2, i3], u_hp] = siegeHP;
                                    if (UnitList[ArmyList[i2, i3], u_hp] <= 0) ClearUnit(ArmyList[i2, i3]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    i2 = 0;
                    for (; i2 < 1000; i2++)
                    {
                        if ((ArmyPos[i2] == i) && (ArmyFaction[i2] == 1))
                        {
                            i3 = 1;
                            for (; i3 < 13; i3++)
                            {
                                // Unlike the other branch, units already at 0 HP or below are
                                // skipped here, so ClearUnit is not called on them again.
                                if ((ArmyList[i2, i3] != 0) && (UnitList[ArmyList[i2, i3], u_hp] > 0))
                                {
                                    siegeHP = UnitList[ArmyList[i2, i3], u_hp];
                                    siegeMax = UnitList[ArmyList[i2, i3], u_mhp];
                                    siegeHP = (int)(siegeHP - (siegeMax * 0.25f));
                                    UnitList[ArmyList[i2, i3], u_hp] = siegeHP;
                                    if (UnitList[ArmyList[i2, i3], u_hp] <= 0) ClearUnit(ArmyList[i2, i3]);
                                }
                            }
                        }
                    }
                }
            }
            // Auto-harvest is paid from MaxAP in tile order: types 1, 2 and 6 cost 10, type 3
            // costs 20, and types 4 and 5 cost 40. With 35 AP, a type 1 tile leaves 25 and a type
            // 3 tile leaves 5; a later type 4 tile cannot be paid, so its AutoHarvest is set to 0.
            if (AutoHarvest[i] > 0)
            {
                // Once AutoHarvest is set to 0, the later checks on this tile no longer match, so
                // at most one cost is charged per tile.
                if ((AutoHarvest[i] == 1) || (AutoHarvest[i] == 2) || (AutoHarvest[i] == 6))
                    if (WorldStats.MaxAP >= 10)
                    {
                        TileHarvested[i] = AutoHarvest[i];
                        WorldStats.MaxAP -= 10;
                    }
                    else AutoHarvest[i] = 0;
                if (AutoHarvest[i] == 3)
                    if (WorldStats.MaxAP >= 20)
                    {
                        TileHarvested[i] = AutoHarvest[i];
                        WorldStats.MaxAP -= 20;
                    }
                    else AutoHarvest[i] = 0;
                if ((AutoHarvest[i] == 4) || (AutoHarvest[i] == 5))
                    if (WorldStats.MaxAP >= 40)
                    {
                        TileHarvested[i] = AutoHarvest[i];
                        WorldStats.MaxAP -= 40;
                    }
                    else AutoHarvest[i] = 0;
            }
            else TileHarvested[i] = 0;
            Firestorm[i] = false;
            Gale_Of_Striking[i] = false;
            Arcane_Shield[i] = false;
            Plagued[i] = false;
            Flight_Foot[i] = false;
            Cycloned[i] = false;
            Light_Of_Purity[i] = false;
            Hand_Of_Winter[i] = false;
            Font_Of_Power[i] = false;
            Cleansing_Inferno[i] = false;
            Celestial_Tears[i] = false;
            Blade_Of_The_Reaper[i] = false;
            Tempest[i] = false;
            Fizzle[i] = false;
            Arcane_Arrows[i] = false;
            Vision_Content = false;
            Arcane_Enlightened = false;
            Eye_Of_Elements[i] = false;
            Shadows_Bane[i] = false;
            Scouted[i] = false;
            HasBeenScouted[i] = false;
            // Range(0, 8) yields 0 to 7, so about one tile in eight gets weather 1 to 4 and the
            // rest get 0. On tiles with TerrainDef 2, weather 2 becomes 5 and 4 becomes 6.
            if (UnityEngine.Random.Range(0, 8) == 7)
            {
                Weather[i] = UnityEngine.Random.Range(1, 5);
                if (TerrainDef[i] == 2)
                {
                    if (Weather[i] == 2) Weather[i] = 5;
                    if (Weather[i] == 4) Weather[i] = 6;
                }
            }
            else Weather[i] = 0;
        }
        // Note 6 is posted once per turn when any HuntFood was gathered, and the counter is reset.
        if (WorldStats.HuntFood > 0)
        {
            WorldStats.AddNote(6);
            WorldStats.HuntFood = 0;
        }
        // AP for the new turn is what remains of MaxAP after the auto-harvest costs above.
        WorldStats.AP = WorldStats.MaxAP;
        // The turn only goes on if theglenspot's TerrainStat is 2; otherwise the "Burned" level is
        // loaded instead.
        if (TerrainStat[theglenspot] == 2)
        {
            WorldStats.CurrentTurn++;
            selectedtile = 0;
            targettile = 0;
            // Income and housing are zeroed here, after being banked above, so they must be
            // counted again during the coming turn.
            WorldStats.IncLumber = 0;
            WorldStats.IncStone = 0;
            WorldStats.IncFood = 0;
            WorldStats.IncMetal = 0;
            WorldStats.IncMagic = 0;
            WorldStats.RHousing = 0;
            WorldStats.MaxHousing = 0;
            int i4;
            // Indices 1 to 9 are handled; index 0 is not touched here.
            for (i4 = 1; i4 < 10; i4++)
            {
                Hero[i4].HasActed = false;
                // A villain's Status rises by 1 per turn while below 1, except for villain 4. A
                // defeated villain set to -10 therefore climbs one step per turn.
                if ((Villain[i4].Status < 1) && (i4 != 4)) Villain[i4].Status = Villain[i4].Status + 1;
                // Villains heal a third of MaxHP (integer division), capped at MaxHP.
                if (Villain[i4].HP < Villain[i4].MaxHP) Villain[i4].HP = Villain[i4].HP + (Villain[i4].MaxHP / 3);
                if (Villain[i4].HP > Villain[i4].MaxHP) Villain[i4].HP = Villain[i4].MaxHP;
                // A hero below 0 HP recovers 2 per turn toward 0. Otherwise, including at exactly
                // 0, it heals 30% of MaxHP, capped: HP 40 with max 50 gives 55, which is capped to
                // 50.
                if (Hero[i4].HP < 0) Hero[i4].HP = Hero[i4].HP + 2;
                else
                {
                    Hero[i4].HP = (int)(Hero[i4].HP + (Hero[i4].MaxHP * 0.3f));
                    if (Hero[i4].HP > Hero[i4].MaxHP) Hero[i4].HP = Hero[i4].MaxHP;
                }
                // Heroes and villains that are alive and have no army get a new one; villains also
                // need Status above 0 and a tower.
                if ((Hero[i4].HP > 0) && (Hero[i4].myArmy == 0) && (Hero[i4].Level > 0)) HeroArmy(i4);
                if ((Villain[i4].HP > 0) && (Villain[i4].Status > 0) && (Villain[i4].myArmy == 0) && (Villain[i4].Tower > 0)) VillainArmy(i4, Villain[i4].Tower);
            }
            for (int i5 = 1; i5 <= 100; i5++)
            {
                // Purifying counts down; when it hits 0 the tile changes hands, and it is then set
                // to -1 so that the > 0 test never fires for it again.
                if (Purifying[i5] > 0)
                {
                    Purifying[i5] -= 1;
                    if (Purifying[i5] == 0)
                    {
                        // A goodie hut on the tile is granted and its note is posted; some hut ids
                        // also set a stat or unlock a seed.
                        if (GoodieHut[i5] > 0)
                        {
                            HasGoodie[GoodieHut[i5]] = true;
                            WorldStats.AddNote(GNote[GoodieHut[i5]]);
                            if (GoodieHut[i5] == 4) WorldStats.MagnusStat = 1;
                            if (GoodieHut[i5] == 6) WorldStats.UlfvaldrStat = 1;
                            if (GoodieHut[i5] == 5) WorldStats.Seeds[11] = true;
                            if (GoodieHut[i5] == 8) WorldStats.ArchimedesStat = 1;
                            if (GoodieHut[i5] == 9) WorldStats.Seeds[16] = true;
                            if (GoodieHut[i5] == 10) WorldStats.Seeds[17] = true;
                        }
                        TerrainStat[i5] = 2;
                        TurtleTiles++;
                        WorldStats.AddNote(2);
                        Purifying[i5] = -1;
                        AggroCounter--;
                        ToughnessCounter--;
                        // Each conversion lowers both counters. When AggroCounter runs out it is
                        // redrawn from Aggression/2 to Aggression inclusive, since Range's int max
                        // is exclusive. For example, Aggression 10 gives 5 to 10, and OwlAggro
                        // goes up by 1.
                        if (AggroCounter <= 0)
                        {
                            AggroCounter = UnityEngine.Random.Range(WorldStats.Aggression / 2, WorldStats.Aggression + 1);
                            OwlAggro++;
                            WorldStats.AddNote(3);
                        }
                        // OwlToughness grows only while it is below the length of MeleeUnits;
                        // every few toughness rises OwlTier goes up, up to 7. The next tier then
                        // needs 3 rises at Difficulty 8 or lower, or 2 above that.
                        if ((ToughnessCounter <= 0) && (OwlToughness < MeleeUnits.Length))
                        {
                            ToughnessCounter = UnityEngine.Random.Range(WorldStats.Difficulty / 2, WorldStats.Difficulty + 1);
                            OwlToughness++;
                            TierCounter--;
                            WorldStats.AddNote(4);
                            if ((TierCounter == 0) && (OwlTier < 7))
                            {
                                OwlTier++;
                                WorldStats.AddNote(19);
                                if (WorldStats.Difficulty <= 8) TierCounter = 3;
                                else TierCounter = 2;
                            }
                        }
                        i4 = 0;
                        for (; i4 < 10; i4++)
                        {
                            // A barracks on the converted tile is set to 0, so LevelBarracks no
                            // longer grows it.
                            if (BarracksLoc[i4] == i5) BarracksStat[i4] = 0;
                        }
                        if (TowerStat[i5] > 0)
                        {
                            i4 = 0;
                            for (; i4 < 10; i4++)
                            {
                                // A villain whose tower stood on this tile is marked defeated:
                                // Tower -5 keeps the spawn checks below, which need Tower == 0,
                                // from placing it again. Its army is moved off the map and each of
                                // its units is cleared.
                                if (Villain[i4].Tower == i5)
                                {
                                    Villain[i4].Status = -10;
                                    Villain[i4].Tower = -5;
                                    Villain[i4].HP = -50;
                                    ArmyPos[Villain[i4].myArmy] = 0;
                                    int i = 1;
                                    for (; i < 13; i++)
                                    {
                                        if (ArmyList[Villain[i4].myArmy, i] != 0) ClearUnit(ArmyList[Villain[i4].myArmy, i]);
                                    }
                                    TowerStat[i5] = 0;
                                }
                            }
                        }
                    }
                }
                // For each tile, inbound troops become part of the garrison at turn end, and the
                // inbound counts are emptied.
                for (int i6 = 1; i6 <= 100; i6++)
                {
                    TroopTile[i5].garrison[i6] += TroopTile[i5].inbound[i6];
                    TroopTile[i5].inbound[i6] = 0;
                }
            }
            // Villains 1, 2 and 3 get a tower once TurtleTiles reaches 1, 2 and 3 times TowerRate.
            // For example, TowerRate 5 gives 5, 10 and 15 tiles.
            if ((TurtleTiles >= WorldStats.TowerRate) && (Villain[1].Tower == 0))
            {
                tempArray.Clear();
                for (int i7 = 1; i7 <= 100; i7++)
                {
                    // Candidate tiles have TerrainStat 1, are not the enemy capital and have no
                    // tower; one is picked at random.
                    if ((TerrainStat[i7] == 1) && (i7 != enemyCapital) && (TowerStat[i7] <= 0)) tempArray.Add(i7);
                }
                tempVar = (int)tempArray[UnityEngine.Random.Range(0, tempArray.length)];
                TowerStat[tempVar] = 2;
                Villain[1].Status = 1;
                Villain[1].Tower = tempVar;
                VillainArmy(1, tempVar);
                WorldStats.AddNote(8);
            }
            if ((TurtleTiles >= (WorldStats.TowerRate * 2)) && (Villain[2].Tower == 0))
            {
                tempArray.Clear();
                for (int i8 = 1; i8 <= 100; i8++)
                {
                    if ((TerrainStat[i8] == 1) && (i8 != enemyCapital) && (TowerStat[i8] <= 0)) tempArray.Add(i8);
                }
                tempVar = (int)tempArray[UnityEngine.Random.Range(0, tempArray.length)];
                TowerStat[tempVar] = 2;
                Villain[2].Status = 1;
                Villain[2].Tower = tempVar;
                VillainArmy(2, tempVar);
                WorldStats.AddNote(8);
            }
            if ((TurtleTiles >= (WorldStats.TowerRate * 3)) && (Villain[3].Tower == 0))
            {
                tempArray.Clear();
                for (int i9 = 1; i9 <= 100; i9++)
                {
                    if ((TerrainStat[i9] == 1) && (i9 != enemyCapital) && (TowerStat[i9] <= 0)) tempArray.Add(i9);
                }
                tempVar = (int)tempArray[UnityEngine.Random.Range(0, tempArray.length)];
                TowerStat[tempVar] = 2;
                Villain[3].Status = 1;
                Villain[3].Tower = tempVar;
                VillainArmy(3, tempVar);
                WorldStats.AddNote(8);
            }
            // Both branches clear worldmap and OwlsCommand below; this branch also sets the
            // fade-to-town flags.
            WorldStats.goingToTown = true;
            WorldStats.goingblack = 100;
        }
        else
        {
            WorldStats.inworldmap = false;
            worldmap = false;
            UnityEngine.Application.LoadLevel("Burned");
        }
        worldmap = false;
        OwlsCommand = false;
    }

    public virtual int TotalArmyPower(object army)
    {
        // Each of the 12 army slots adds hp/10 + atk*spd + def + stm/10 with integer division. For
        // example, hp 55, atk 4, spd 3, def 6 and stm 25 give 5 + 12 + 6 + 2 = 25. The sum is also
        // left in the totalPower field.
        totalPower = 0;
        for (int i = 1; i < 13; i++)
        {
            if (ArmyList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), i] > 0)
            {
                totalPower += UnitList[ArmyList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), i], u_hp] / 10;
                totalPower += UnitList[ArmyList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), i], u_atk] * UnitList[ArmyList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), i], u_spd];
                totalPower += UnitList[ArmyList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), i], u_def];
                totalPower += UnitList[ArmyList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), i], u_stm] / 10;
            }
        }
        return totalPower;
    }

    public virtual int MoveArmyTowards(object tile, object destination)
    {
        nearestMove = 0;
        moveArray.Clear();
        // CheckGarrison runs before TileGarrison is read for this tile.
        CheckGarrison(tile);
        int i;
        if (TileGarrison[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tile)] || Shadows_Bane[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tile)])
        {
            UnityEngine.Debug.Log((("Owl Army at Tile #" + tile) + " is compiling a list of movable tiles and is encumbered by Turtle or magic forces. ") + SM());
            i = 1;
            for (; i < 101; i++)
            {
                // Any tile within a distance of 1 of the start counts as a move, including the
                // start tile itself at distance 0.
                if (!(UnityEngine.Vector3.Distance(TilePosition[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tile)], TilePosition[i]) > 1)) moveArray.Add(i);
            }
        }
        else
        {
            UnityEngine.Debug.Log((("Owl Army at Tile #" + tile) + " is compiling a list of movable tiles. ") + SM());
            i = 1;
            for (; i < 101; i++)
            {
                if (!(UnityEngine.Vector3.Distance(TilePosition[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tile)], TilePosition[i]) > 1)) moveArray.Add(i);
            }
        }
        if (moveArray.length > 0)
        {
            i = 0;
            for (; i < moveArray.length; i++)
            {
                // The first entry seeds nearestMove, and later tiles replace it only when strictly
                // closer to the destination. Ties therefore keep the earlier, lower-numbered tile,
                // and the army may stay put if its own tile is closest.
                if (nearestMove == 0) nearestMove = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(moveArray[0]);
                else
                {
                    if (!(UnityEngine.Vector3.Distance(TilePosition[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(moveArray[i])], TilePosition[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(destination)]) >= UnityEngine.Vector3.Distance(TilePosition[nearestMove], TilePosition[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(destination)]))) nearestMove = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(moveArray[i]);
                }
            }
        }
        int result;
        // Tile numbers start at 1, so 0 is returned only when no tile was in range.
        if (nearestMove != 0)
        {
            UnityEngine.Debug.Log((("Tile #" + nearestMove) + " has been determined to be the ideal tile to move to. ") + SM());
            result = nearestMove;
        }
        else
        {
            UnityEngine.Debug.Log("Oops... " + SM());
            result = 0;
        }
        return result;
    }

    public virtual void SetOP(object army, object level)
    {
        // Level 1 sets maxOP to OwlToughness*2, level 2 to OwlToughness*3 and level 3 to 12; any
        // other level leaves maxOP as it was. For example, OwlToughness 5 at level 2 gives 15.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(level, 1)) ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), maxOP] = OwlToughness * 2;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(level, 2)) ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), maxOP] = OwlToughness * 3;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(level, 3)) ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), maxOP] = 12;
        // Both minOP and maxOP are then capped at 12, so the 15 from that example becomes 12.
        if (ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), minOP] > 12) ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), minOP] = 12;
        if (ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), maxOP] > 12) ArmyOP[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(army), maxOP] = 12;
    }

    public static void LevelBarracks()
    {
        for (int i = 0; i < 10; i++)
        {
            // Barracks set to 0 never grow. Below OwlAggro 6, a barracks grows with chance 7 in 10
            // (roll 0 to 6 of 0 to 9), and at 6 or 7 with chance 9 in 10. From 8 up it always
            // grows, until it reaches 8.
            if (BarracksStat[i] != 0)
            {
                if ((OwlAggro < 6) && (UnityEngine.Random.Range(0, 10) <= 6))
                {
                    BarracksStat[i] = BarracksStat[i] + 1;
                    UnityEngine.Debug.Log((("Barracks #" + i) + " at Tile #" + BarracksLoc[i]) + " has grown in power. " + SM());
                }
                if (((OwlAggro >= 6) && (OwlAggro < 8)) && (UnityEngine.Random.Range(0, 10) <= 8))
                {
                    BarracksStat[i] = BarracksStat[i] + 1;
                    UnityEngine.Debug.Log((("Barracks #" + i) + " at Tile #" + BarracksLoc[i]) + " has grown in power. " + SM());
                }
                if ((OwlAggro >= 8) && (BarracksStat[i] < 8))
                {
                    BarracksStat[i] = BarracksStat[i] + 1;
                    UnityEngine.Debug.Log((("Barracks #" + i) + " at Tile #" + BarracksLoc[i]) + " has grown in power. " + SM());
                }
            }
        }
    }

    public static void GetUnitCost(object unit)
    {
        // CheckUnitStructure runs first, and its USBuilt result chooses the base cost or double
        // cost. For example, a foodcost of 30 becomes 60 when USBuilt is false.
        CheckUnitStructure(unit);
        if (USBuilt)
        {
            // The result is written into the shared unitCost array rather than returned, so
            // callers read unitCost after this call.
            unitCost[c_food] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].foodcost;
            unitCost[c_wood] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].woodcost;
            unitCost[c_stone] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].stonecost;
            unitCost[c_iron] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].metalcost;
            unitCost[c_crystal] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].magiccost;
        }
        else
        {
            unitCost[c_food] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].foodcost * 2;
            unitCost[c_wood] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].woodcost * 2;
            unitCost[c_stone] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].stonecost * 2;
            unitCost[c_iron] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].metalcost * 2;
            unitCost[c_crystal] = Unit[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)].magiccost * 2;
        }
    }
}
