/*
 * Keeps the army, goal and unit tables that live in static arrays on WorldMapClick. Each army is
 * an index into parallel arrays (ArmyPos, ArmyFaction, ArmyAI, ArmyGoal, ArmyOP, ArmyList). Slot 0
 * is never handed out, a zero ArmyPos marks a free slot, and heroes and villains point at their
 * army through myArmy. CheckArmies returns emptied slots to the pool, and RetreatArmy picks a
 * destination and then moves the army through the shared selection state (arm_sel, selectedtile)
 * using CheckMoves and MoveArmies. Units are rows of UnitList, indexed by the u_* column
 * constants; GenerateUnit fills a free row from the class template in Unit, levels it up and
 * attaches it to an army. Arguments arrive as object and are converted with RuntimeServices, and
 * several methods share the scratch fields tempArray, tempInt and tempFloat, so their calls must
 * not interleave.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

public partial class WorldMapClick : MonoBehaviour
{
    // Heroes And Armies

    public static void HeroArmy(object hero)
    {
        // Takes the first army slot from 1 to 999 whose ArmyPos is 0. If every slot is taken, the
        // loop ends without assigning anything and the hero's myArmy keeps its previous value.
        for (int num = 1; num < 1000; num++)
        {
            if (WorldMapClick.ArmyPos[num] == 0)
            {
                // A hero army is always placed at theglenspot, whatever the hero's own location.
                // Faction 1 sends it down the hero branch of RetreatArmy.
                WorldMapClick.ArmyPos[num] = WorldMapClick.theglenspot;
                WorldMapClick.ArmyFaction[num] = 1;
                WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].myArmy = num;
                // The message is concatenated through Boo runtime operators because hero is an
                // untyped object, and SM() is appended at the end.
                Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Hero #", hero), " has been assigned to Army #"), num), " and is stationed within the Enclave at Tile #"), WorldMapClick.theglenspot), ". "), SM()));
                break;
            }
        }
    }

    /// <summary>
    /// Uses the same free-slot search as HeroArmy, but places the army on tile with faction 2. It
    /// then gives the army a goal and adds AI units to it.
    /// </summary>
    public static void VillainArmy(object villain, object tile)
    {
        for (int num = 1; num < 1000; num++)
        {
            if (WorldMapClick.ArmyPos[num] == 0)
            {
                // tile is unboxed to an int here, but it is passed on boxed to AddAIUnits further
                // down.
                WorldMapClick.ArmyPos[num] = RuntimeServices.UnboxInt32(tile);
                WorldMapClick.ArmyFaction[num] = 2;
                WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].myArmy = num;
                Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Villain #", villain), " has been assigned to Army #"), num), " and is stationed at Tile #"), tile), ". "), SM()));
                break;
            }
        }
        // A second search finds the first free goal slot from 1 to 99, one whose Goal is 0. The
        // goal is recorded at theglenspot with type siegeGoal and power 1. If all 99 slots are in
        // use, the army gets no goal.
        for (int num = 1; num < 100; num++)
        {
            if (WorldMapClick.Goal[num] == 0)
            {
                WorldMapClick.Goal[num] = WorldMapClick.theglenspot;
                WorldMapClick.GoalType[num] = WorldMapClick.siegeGoal;
                WorldMapClick.GoalPower[num] = 1;
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Assigning Villain Goal Class ", WorldMapClick.siegeGoal), " to Tile "), WorldMapClick.theglenspot), ". Goal is stored in Goal Slot: "), num), ", in the Goals Array. "), SM()));
                // These lines read myArmy as set by the first loop, so they depend on that loop
                // running first. ArmyGoal stores the goal slot index, ArmyAI stores the goal type,
                // and the ArmyOP entry in column maxOP is set to 12.
                WorldMapClick.ArmyGoal[WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].myArmy] = num;
                WorldMapClick.ArmyAI[WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].myArmy] = WorldMapClick.siegeGoal;
                WorldMapClick.ArmyOP[WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].myArmy, WorldMapClick.maxOP] = 12;
                break;
            }
        }
        // Units are added only after the goal has been set, and they go to the army index taken
        // above.
        AddAIUnits(WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].myArmy, tile);
    }
    
    /// <summary>
    /// Only unlinks the hero from its army. The army keeps its position and faction until
    /// CheckArmies finds it has no units and no living linked hero or villain.
    /// </summary>
    public static void RemoveHero(object hero) => Hero[RuntimeServices.UnboxInt32(hero)].myArmy = 0;

    /// <summary>
    /// Like RemoveHero, this only clears the link; CheckArmies frees the slot later.
    /// </summary>
    public static void RemoveVillain(object villain) => Villain[RuntimeServices.UnboxInt32(villain)].myArmy = 0;

    /// <summary>
    /// Frees every army slot from 1 to 999 that has no unit in ArmyList columns 1 to 12 and no
    /// linked hero or villain (indices 1 to 9) with HP above 0.
    /// </summary>
    public static void CheckArmies()
    {
        for (int i = 1; i < 1000; i++)
		{
			// armyActive is a shared static flag. It is reset for each slot and set by any one of
			// the checks below.
			WorldMapClick.armyActive = false;
			for (int j = 1; j < 13; j++)
			{
				if (WorldMapClick.ArmyList[i, j] != 0)
				{
					WorldMapClick.armyActive = true;
				}
			}
			for (int k = 1; k < 10; k++)
			{
				// A linked hero or villain whose HP is 0 or less does not keep the army alive.
				if (WorldMapClick.Hero[k].myArmy == i && WorldMapClick.Hero[k].HP > 0)
				{
					WorldMapClick.armyActive = true;
				}
				if (WorldMapClick.Villain[k].myArmy == i && WorldMapClick.Villain[k].HP > 0)
				{
					WorldMapClick.armyActive = true;
				}
			}
			if (!WorldMapClick.armyActive)
			{
				// Clears TileDefender only when this army is the tile's recorded defender, so
				// another army defending the same tile keeps that role. The ArmyPos > 0 check
				// avoids writing TileDefender[0] for slots that are already free.
				if (WorldMapClick.ArmyPos[i] > 0 && WorldMapClick.TileDefender[WorldMapClick.ArmyPos[i]] == i)
				{
					WorldMapClick.TileDefender[WorldMapClick.ArmyPos[i]] = 0;
				}
				// Zeroing ArmyPos returns the slot to the free pool that HeroArmy and VillainArmy
				// search.
				WorldMapClick.ArmyPos[i] = 0;
				WorldMapClick.ArmyAI[i] = 0;
				WorldMapClick.ArmyGoal[i] = 0;
				WorldMapClick.ArmyFaction[i] = 0;
			}
		}
	}

    /// <summary>
    /// Rebuilds TileArmies with every army index whose ArmyPos equals tile. The comparison goes
    /// through EqualityOperator because tile is an object. Example: if ArmyPos[3] and ArmyPos[7]
    /// are both 42 and tile is 42, TileArmies ends as {3, 7}.
    /// </summary>
    public static void CountArmies(object tile)
    {
        WorldMapClick.TileArmies.Clear();
        for (int i = 0; i < WorldMapClick.ArmyPos.Length; i++)
        {
            if (RuntimeServices.EqualityOperator(WorldMapClick.ArmyPos[i], tile))
            {
                WorldMapClick.TileArmies.Add(i);
            }
        }
    }

    public static void RetreatArmy(object army, object tile)
	{
		// ChosenHaven 0 means no haven was found. tempArray is shared scratch and must start empty
		// here.
		WorldMapClick.tempArray.Clear();
		WorldMapClick.ChosenHaven = 0;
		// Sets u_moved to 0 for every unit in the army's 12 slots before the retreat move is made.
		for (int num = 1; num < 13; num++)
		{
			if (WorldMapClick.ArmyList[RuntimeServices.UnboxInt32(army), num] > 0)
			{
				WorldMapClick.UnitList[WorldMapClick.ArmyList[RuntimeServices.UnboxInt32(army), num], WorldMapClick.u_moved] = 0;
			}
		}
		// Only factions 1 and 2 are handled. For any other faction, the method does nothing beyond
		// the u_moved reset.
		if (WorldMapClick.ArmyFaction[RuntimeServices.UnboxInt32(army)] == 1)
        {
            // Candidate havens for faction 1 are theglenspot and each tile from 1 to 100 with
            // CitadelStat above 0, provided OwlGarrison is false there. CheckGarrison(j) is called
            // before each tile's flag is read. A tile that meets both conditions is added twice,
            // which does not change the nearest pick.
            for (int j = 1; j < 101; j++)
            {
                CheckGarrison(j);
                if (j == WorldMapClick.theglenspot && !WorldMapClick.OwlGarrison[WorldMapClick.theglenspot])
                {
                    WorldMapClick.tempArray.Add(j);
                }
                if (WorldMapClick.CitadelStat[j] > 0 && !WorldMapClick.OwlGarrison[j])
                {
                    WorldMapClick.tempArray.Add(j);
                }
            }
            if (WorldMapClick.tempArray.length > 0)
            {
                for (int j = 0; j < WorldMapClick.tempArray.length; j++)
                {
                    // Nearest-haven search. The first pass seeds ChosenHaven with tempArray[0],
                    // and later candidates replace it only when strictly closer to tile, so ties
                    // keep the earlier tile. Example: tile 5 at distance 3 and tile 9 at distance
                    // 3 leaves 5.
                    if (WorldMapClick.ChosenHaven == 0)
                    {
                        WorldMapClick.ChosenHaven = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[0]);
                    }
                    else if (Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j])], WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)]) < Vector3.Distance(WorldMapClick.TilePosition[WorldMapClick.ChosenHaven], WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)]))
                    {
                        WorldMapClick.ChosenHaven = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j]);
                    }
                }
            }
            // tempArray is reused for the list of step candidates, so it is cleared here. tempInt
            // 0 means no step has been chosen yet.
            WorldMapClick.tempArray.Clear();
            WorldMapClick.tempInt = 0;
            if (WorldMapClick.ChosenHaven > 0)
            {
                for (int j = 1; j < 101; j++)
                {
                    // Step candidates are the tiles within 2.1 of tile. Tile itself is at distance
                    // 0 and qualifies, so if it lies nearer the haven than every neighbour, the
                    // chosen step is the army's own tile.
                    if (Vector3.Distance(WorldMapClick.TilePosition[j], WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)]) < 2.1f)
                    {
                        WorldMapClick.tempArray.Add(j);
                    }
                }
                if (WorldMapClick.tempArray.length > 0)
                {
                    for (int j = 0; j < WorldMapClick.tempArray.length; j++)
                    {
                        // Uses the same seed-then-strictly-closer rule as the haven search, this
                        // time measuring distance to ChosenHaven instead of to tile.
                        if (WorldMapClick.tempInt == 0)
                        {
                            WorldMapClick.tempInt = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[0]);
                        }
                        else if (Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j])], WorldMapClick.TilePosition[WorldMapClick.ChosenHaven]) < Vector3.Distance(WorldMapClick.TilePosition[WorldMapClick.tempInt], WorldMapClick.TilePosition[WorldMapClick.ChosenHaven]))
                        {
                            WorldMapClick.tempInt = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j]);
                        }
                    }
                    if (WorldMapClick.tempInt > 0)
                    {
                        // Moves the army the same way a selection would: only this army is put in
                        // arm_sel, CheckMoves runs on its current tile, selectedtile is set, and
                        // then MoveArmies is called. The second CheckMoves reads ArmyPos again, so
                        // it uses the position after the move.
                        WorldMapClick.arm_sel.Clear();
                        WorldMapClick.arm_sel.Add(army);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                        WorldMapClick.selectedtile = WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)];
                        MoveArmies(WorldMapClick.tempInt);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                    }
                }
            }
            else
            {
                // With no haven, the army picks uniformly among tiles whose distance from tile is
                // more than 1 and at most 2, excluding tile itself. The integer Random.Range
                // excludes its upper bound, so the index runs from 0 to length - 1. If no tile
                // qualifies, the army stays where it is.
                for (int j = 1; j < 101; j++)
                {
                    if (Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)], WorldMapClick.TilePosition[j]) <= 2 && !RuntimeServices.EqualityOperator(j, tile) && Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)], WorldMapClick.TilePosition[j]) > 1)
                    {
                        WorldMapClick.tempArray.Add(j);
                    }
                }
                if (WorldMapClick.tempArray.length > 0)
                {
                    WorldMapClick.tempInt = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[UnityEngine.Random.Range(0, WorldMapClick.tempArray.length)]);
                    if (WorldMapClick.tempInt > 0)
                    {
                        WorldMapClick.arm_sel.Clear();
                        WorldMapClick.arm_sel.Add(army);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                        WorldMapClick.selectedtile = WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)];
                        MoveArmies(WorldMapClick.tempInt);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                    }
                }
            }
        }
		// Faction 2 follows the same steps with different havens: enemyCapital, tiles with
		// TowerStat above 0, and the location of each barracks with BarracksStat above 0, all of
		// them requiring TileGarrison to be false.
		if (WorldMapClick.ArmyFaction[RuntimeServices.UnboxInt32(army)] == 2)
        {
            for (int j = 1; j < 101; j++)
            {
                CheckGarrison(j);
                if (j == WorldMapClick.enemyCapital && !WorldMapClick.TileGarrison[j])
                {
                    WorldMapClick.tempArray.Add(j);
                }
                if (WorldMapClick.TowerStat[j] > 0 && !WorldMapClick.TileGarrison[j])
                {
                    WorldMapClick.tempArray.Add(j);
                }
                // Barracks entries 0 to 9 are checked for every tile. A tile with several active
                // barracks is added once per barracks, and these duplicates do not change which
                // tile is nearest.
                for (int k = 0; k < 10; k++)
                {
                    if (WorldMapClick.BarracksLoc[k] == j && !WorldMapClick.TileGarrison[j] && WorldMapClick.BarracksStat[k] > 0)
                    {
                        WorldMapClick.tempArray.Add(j);
                    }
                }
            }
            // ChosenHaven is taken as the candidate nearest to tile; ties keep the earlier entry,
            // as in the faction 1 branch.
            if (WorldMapClick.tempArray.length > 0)
            {
                for (int j = 0; j < WorldMapClick.tempArray.length; j++)
                {
                    if (WorldMapClick.ChosenHaven == 0)
                    {
                        WorldMapClick.ChosenHaven = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[0]);
                    }
                    else if (Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j])], WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)]) < Vector3.Distance(WorldMapClick.TilePosition[WorldMapClick.ChosenHaven], WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)]))
                    {
                        WorldMapClick.ChosenHaven = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j]);
                    }
                }
            }
            WorldMapClick.tempArray.Clear();
            WorldMapClick.tempInt = 0;
            // Step selection toward the haven matches the faction 1 branch, including the case
            // where the chosen step is the army's own tile.
            if (WorldMapClick.ChosenHaven > 0)
            {
                for (int j = 1; j < 101; j++)
                {
                    if (Vector3.Distance(WorldMapClick.TilePosition[j], WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)]) < 2.1f)
                    {
                        WorldMapClick.tempArray.Add(j);
                    }
                }
                if (WorldMapClick.tempArray.length > 0)
                {
                    for (int j = 0; j < WorldMapClick.tempArray.length; j++)
                    {
                        if (WorldMapClick.tempInt == 0)
                        {
                            WorldMapClick.tempInt = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[0]);
                        }
                        else if (Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j])], WorldMapClick.TilePosition[WorldMapClick.ChosenHaven]) < Vector3.Distance(WorldMapClick.TilePosition[WorldMapClick.tempInt], WorldMapClick.TilePosition[WorldMapClick.ChosenHaven]))
                        {
                            WorldMapClick.tempInt = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[j]);
                        }
                    }
                    if (WorldMapClick.tempInt > 0)
                    {
                        WorldMapClick.arm_sel.Clear();
                        WorldMapClick.arm_sel.Add(army);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                        WorldMapClick.selectedtile = WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)];
                        MoveArmies(WorldMapClick.tempInt);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                    }
                }
            }
            else
            {
                // Random fallback with the same ring of distances (more than 1, at most 2) as the
                // faction 1 branch.
                for (int j = 1; j < 101; j++)
                {
                    if (Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)], WorldMapClick.TilePosition[j]) <= 2 && !RuntimeServices.EqualityOperator(j, tile) && Vector3.Distance(WorldMapClick.TilePosition[RuntimeServices.UnboxInt32(tile)], WorldMapClick.TilePosition[j]) > 1)
                    {
                        WorldMapClick.tempArray.Add(j);
                    }
                }
                if (WorldMapClick.tempArray.length > 0)
                {
                    WorldMapClick.tempInt = RuntimeServices.UnboxInt32(WorldMapClick.tempArray[UnityEngine.Random.Range(0, WorldMapClick.tempArray.length)]);
                    if (WorldMapClick.tempInt > 0)
                    {
                        WorldMapClick.arm_sel.Clear();
                        WorldMapClick.arm_sel.Add(army);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                        WorldMapClick.selectedtile = WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)];
                        MoveArmies(WorldMapClick.tempInt);
                        CheckMoves(WorldMapClick.ArmyPos[RuntimeServices.UnboxInt32(army)]);
                    }
                }
            }
        }
	}

    // End Heroes And Armies

    // Units

    public static int GenerateUnit(object tile, object unitClass, object level, object army)
    {
        // unitGenerated is cleared so the search below can mark success. Because the method
        // returns as soon as a row is filled, at most one unit is created per call.
        WorldMapClick.unitGenerated = false;
        // Takes the first UnitList row from 1 to 1999 whose u_class is 0. If none is free, the
        // method returns 0 and creates nothing.
        for (int num = 1; num < 2000; num++)
        {
            if (!WorldMapClick.unitGenerated && WorldMapClick.UnitList[num, WorldMapClick.u_class] == 0)
            {
                WorldMapClick.unitGenerated = true;
                // Copies the class template into the row. Current and maximum HP both start at
                // s_hp, current and maximum stamina both start at s_sta, and level starts at 1.
                WorldMapClick.UnitList[num, WorldMapClick.u_class] = RuntimeServices.UnboxInt32(unitClass);
                WorldMapClick.UnitList[num, WorldMapClick.u_hp] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_hp;
                WorldMapClick.UnitList[num, WorldMapClick.u_mhp] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_hp;
                WorldMapClick.UnitList[num, WorldMapClick.u_atk] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_atk;
                WorldMapClick.UnitList[num, WorldMapClick.u_def] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_def;
                WorldMapClick.UnitList[num, WorldMapClick.u_spd] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_spd;
                WorldMapClick.UnitList[num, WorldMapClick.u_stm] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_sta;
                WorldMapClick.UnitList[num, WorldMapClick.u_mstm] = WorldMapClick.Unit[RuntimeServices.UnboxInt32(unitClass)].s_sta;
                WorldMapClick.UnitList[num, WorldMapClick.u_lvl] = 1;
                // level is an object, so the comparisons go through the runtime. LevelUpUnit is
                // called level - 1 times; for example, level 3 runs i = 1 and i = 2 and ends at
                // level 3. A level of 1 or less leaves the unit at level 1.
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", level, 1)))
                {
                    for (int i = 1; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, level)); i++)
                    {
                        LevelUpUnit(num);
                    }
                }
                // The tile is stored after leveling, since LevelUpUnit only changes stat columns.
                WorldMapClick.UnitList[num, WorldMapClick.u_tile] = RuntimeServices.UnboxInt32(tile);
                // An army of 0 means the unit has no fixed army, so AssignArmy places it. Any
                // other value adds it to that army directly. In both cases the new row index is
                // returned.
                if (RuntimeServices.EqualityOperator(army, 0))
                {
                    Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Unit #", num), " is generated and assigned to nearest army..."), SM()));
                    AssignArmy(num);
                }
                else
                {
                    Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("Unit # ", num), " is generated specially for Army "), army), " "), SM()));
                    AddToArmy(num, army);
                }
                return num;
            }
        }
        return 0;
    }

    public static void LevelUpUnit(object unit)
    {
        // Capped at level 10. A unit already at 10 or above is left unchanged.
        if (WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl] < 10)
        {
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl] = WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl] + 1;
            WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_hp;
            // Each gain is ceil(20% of the class base stat). Example: s_hp 12 gives 2.4, rounded
            // up to 3, so both u_hp and u_mhp rise by 3. Raising u_hp together with u_mhp keeps
            // the unit's missing HP the same.
            WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_hp] = WorldMapClick.tempInt + WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_hp];
            WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_hp;
            WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mhp] = WorldMapClick.tempInt + WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mhp];
            WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_sta;
            WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
            // Current and maximum stamina grow by the same rounded-up amount, mirroring HP.
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_stm] = WorldMapClick.tempInt + WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_stm];
            WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_sta;
            WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mstm] = WorldMapClick.tempInt + WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mstm];
            WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_atk;
            WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
            // Attack and defence gain their own ceil(20%) increments. Speed is never raised on
            // level up.
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_atk] = WorldMapClick.tempInt + WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_atk];
            WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_def;
            WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_def] = WorldMapClick.tempInt + WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_def];
        }
    }

    /// <summary>
    /// Unlike the other methods here, this one is an instance method. It rebuilds a unit's maximum
    /// stats from its level: u_mhp, u_mstm, u_atk and u_def are reset to the class base, and the
    /// same ceil(20%) increment is added level - 1 times. A unit at level 1 or below is left
    /// untouched. u_hp, u_stm and u_spd are not changed.
    /// </summary>
    public void CalculateUnitStats(object unit)
    {
        if (WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl] > 1)
        {
            // Levels above 10 are lowered to 10 first, matching the cap in LevelUpUnit.
            if (WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl] > 10)
            {
                WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl] = 10;
            }
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mhp] = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_hp;
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mstm] = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_sta;
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_atk] = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_atk;
            WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_def] = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_def;
            // Example: level 4 with s_atk 7 gives ceil(1.4) = 2 per pass over three passes, so
            // u_atk = 7 + 6 = 13. This matches a unit generated at level 4 through LevelUpUnit.
            for (int i = 1; i < WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_lvl]; i++)
            {
                WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_hp;
                WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
                WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mhp] = WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mhp] + WorldMapClick.tempInt;
                WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_sta;
                WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
                WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mstm] = WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_mstm] + WorldMapClick.tempInt;
                WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_atk;
                WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
                WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_atk] = WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_atk] + WorldMapClick.tempInt;
                WorldMapClick.tempFloat = WorldMapClick.Unit[WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_class]].s_def;
                WorldMapClick.tempInt = Mathf.CeilToInt(WorldMapClick.tempFloat * 0.2f);
                WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_def] = WorldMapClick.UnitList[RuntimeServices.UnboxInt32(unit), WorldMapClick.u_def] + WorldMapClick.tempInt;
            }
        }
    }

    // End Units
}
