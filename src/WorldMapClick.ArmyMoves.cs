/*
 * Moves, splits, fills and builds armies on the world map, and keeps each tile's garrison flags,
 * alignment timers, siege state and token objects in step with where armies stand. Armies are
 * indexes 1 to 999 into shared static arrays: ArmyPos holds a tile, with 0 marking a free slot,
 * ArmyFaction holds 1 or 2, and ArmyList holds up to twelve unit ids in slots 1 to 12 that index
 * rows of UnitList. MoveArmies rewrites army positions and unit flags, then calls CheckGarrison on
 * the destination, which rebuilds that tile's flags from ArmyPos and reacts to them. ArmyBattle
 * copies two rosters into BattleScript and sets a zoom onto the first army's tile.
 */
using UnityEngine; using System.Collections;
using Boo.Lang.Runtime;

public partial class WorldMapClick : MonoBehaviour
{
	public static void CheckGarrison(object tile)
	{
		// Both flags are cleared first so the scan below rebuilds them only from armies standing
		// on the tile now; a faction that has left ends up false.
		OwlGarrison[RuntimeServices.UnboxInt32(tile)] = false;
		TileGarrison[RuntimeServices.UnboxInt32(tile)] = false;
		// Slot 0 is never scanned, so army 0 cannot garrison a tile.
		for (int garrison = 1; garrison < 1000; garrison++)
		{
			if (RuntimeServices.EqualityOperator(ArmyPos[garrison], tile))
			{
				if (ArmyFaction[garrison] == 1)
					TileGarrison[RuntimeServices.UnboxInt32(tile)] = true;
				if (ArmyFaction[garrison] == 2)
					OwlGarrison[RuntimeServices.UnboxInt32(tile)] = true;
			}
		}
		// Only faction 2 is present. On terrain 1 a running purification is cancelled to -1, its
		// marker is destroyed and note 13 is posted. On terrain 2 corruption starts at 2 unless
		// already running. A tile holding both factions, or neither, skips this block and the next
		// one, so its timers stay unchanged.
		if (OwlGarrison[RuntimeServices.UnboxInt32(tile)] && !TileGarrison[RuntimeServices.UnboxInt32(tile)])
		{
			if (TerrainStat[RuntimeServices.UnboxInt32(tile)] == 1 && Purifying[RuntimeServices.UnboxInt32(tile)] > 0)
			{
				Purifying[RuntimeServices.UnboxInt32(tile)] = -1;
				if (TileAlign[RuntimeServices.UnboxInt32(tile)])
					Destroy(TileAlign[RuntimeServices.UnboxInt32(tile)]);
				WorldStats.AddNote(13);
			}
			if (TerrainStat[RuntimeServices.UnboxInt32(tile)] == 2 && Corrupting[RuntimeServices.UnboxInt32(tile)] <= 0)
			{
				Corrupting[RuntimeServices.UnboxInt32(tile)] = 2;
				WorldStats.AddNote(1);
				if (TileID[RuntimeServices.UnboxInt32(tile)] && !TileAlign[RuntimeServices.UnboxInt32(tile)])
					TileAlign[RuntimeServices.UnboxInt32(tile)] = (GameObject)Instantiate(corruptObj, TilePosition[RuntimeServices.UnboxInt32(tile)], new Quaternion(0, 0, 0, 1));
			}
			if (TerrainStat[RuntimeServices.UnboxInt32(tile)] == 2 && Sieged[RuntimeServices.UnboxInt32(tile)] > 0)
				Sieged[RuntimeServices.UnboxInt32(tile)] = 0;
		}
		// Mirror of the block above for a tile that holds faction 1 alone: corruption on terrain 2
		// is cancelled and purification on terrain 1 is started.
		if (!OwlGarrison[RuntimeServices.UnboxInt32(tile)] && TileGarrison[RuntimeServices.UnboxInt32(tile)])
		{
			if (TerrainStat[RuntimeServices.UnboxInt32(tile)] == 2 && Corrupting[RuntimeServices.UnboxInt32(tile)] > 0)
			{
				Corrupting[RuntimeServices.UnboxInt32(tile)] = -1;
				if (TileAlign[RuntimeServices.UnboxInt32(tile)])
					Destroy(TileAlign[RuntimeServices.UnboxInt32(tile)]);
			}
			if (TerrainStat[RuntimeServices.UnboxInt32(tile)] == 1 && Purifying[RuntimeServices.UnboxInt32(tile)] <= 0)
			{
				Purifying[RuntimeServices.UnboxInt32(tile)] = 2;
				if (TileID[RuntimeServices.UnboxInt32(tile)] && !TileAlign[RuntimeServices.UnboxInt32(tile)])
					TileAlign[RuntimeServices.UnboxInt32(tile)] = (GameObject)Instantiate(purifyObj, TilePosition[RuntimeServices.UnboxInt32(tile)], new Quaternion(0, 0, 0, 1));
			}
			if (TerrainStat[RuntimeServices.UnboxInt32(tile)] == 1 && Sieged[RuntimeServices.UnboxInt32(tile)] > 0)
				Sieged[RuntimeServices.UnboxInt32(tile)] = 0;
		}
		// Tokens are made or removed only on tiles that have a TileID and are visible; on a hidden
		// tile any existing tokens are left as they are. Each faction present gets one token whose
		// troops are built from this tile index.
		if (TileID[RuntimeServices.UnboxInt32(tile)] && Visible[RuntimeServices.UnboxInt32(tile)])
		{
			if (TileGarrison[RuntimeServices.UnboxInt32(tile)])
			{
				if (!TurtleToken[RuntimeServices.UnboxInt32(tile)])
				{
					TurtleToken[RuntimeServices.UnboxInt32(tile)] = (GameObject)Instantiate(RefTurtleToken, TilePosition[RuntimeServices.UnboxInt32(tile)], new Quaternion(0, 0, 0, 1));
					((ArmyTokenScript)TurtleToken[RuntimeServices.UnboxInt32(tile)].GetComponent(typeof(ArmyTokenScript))).faction = 1;
					((ArmyTokenScript)TurtleToken[RuntimeServices.UnboxInt32(tile)].GetComponent(typeof(ArmyTokenScript))).MakeTroops(RuntimeServices.UnboxInt32(tile));
				}
			}
			else if (TurtleToken[RuntimeServices.UnboxInt32(tile)])
				Destroy(TurtleToken[RuntimeServices.UnboxInt32(tile)]);
			if (OwlGarrison[RuntimeServices.UnboxInt32(tile)])
			{
				if (!OwlToken[RuntimeServices.UnboxInt32(tile)])
				{
					OwlToken[RuntimeServices.UnboxInt32(tile)] = (GameObject)Instantiate(RefOwlToken, TilePosition[RuntimeServices.UnboxInt32(tile)], new Quaternion(0, 0, 0, 1));
					((ArmyTokenScript)OwlToken[RuntimeServices.UnboxInt32(tile)].GetComponent(typeof(ArmyTokenScript))).faction = 2;
					((ArmyTokenScript)OwlToken[RuntimeServices.UnboxInt32(tile)].GetComponent(typeof(ArmyTokenScript))).MakeTroops(RuntimeServices.UnboxInt32(tile));
				}
			}
			else if (OwlToken[RuntimeServices.UnboxInt32(tile)])
				Destroy(OwlToken[RuntimeServices.UnboxInt32(tile)]);
		}
		// With SiegeLevel above 0, a terrain 1 tile held by faction 1 that is a barracks location
		// or has a tower starts a siege at 3. A tile matching both checks is set only once,
		// because the second check needs Sieged at 0 or below.
		if (WorldStats.SiegeLevel > 0)
		{
			for (int barracks = 0; barracks < 10; barracks++)
			{
				if (RuntimeServices.EqualityOperator(BarracksLoc[barracks], tile) && TerrainStat[RuntimeServices.UnboxInt32(tile)] == 1 && TileGarrison[RuntimeServices.UnboxInt32(tile)] && Sieged[RuntimeServices.UnboxInt32(tile)] <= 0)
				{
					Sieged[RuntimeServices.UnboxInt32(tile)] = 3;
					if (!TileSiegeObj[RuntimeServices.UnboxInt32(tile)])
						TileSiegeObj[RuntimeServices.UnboxInt32(tile)] = (GameObject)Instantiate(siegeGood, TilePosition[RuntimeServices.UnboxInt32(tile)], new Quaternion(0, 0, 0, 1));
				}
			}
			if (TowerStat[RuntimeServices.UnboxInt32(tile)] > 0 && TerrainStat[RuntimeServices.UnboxInt32(tile)] == 1 && TileGarrison[RuntimeServices.UnboxInt32(tile)] && Sieged[RuntimeServices.UnboxInt32(tile)] <= 0)
			{
				Sieged[RuntimeServices.UnboxInt32(tile)] = 3;
				if (!TileSiegeObj[RuntimeServices.UnboxInt32(tile)])
					TileSiegeObj[RuntimeServices.UnboxInt32(tile)] = (GameObject)Instantiate(siegeGood, TilePosition[RuntimeServices.UnboxInt32(tile)], new Quaternion(0, 0, 0, 1));
			}
		}
		// A siege on terrain 2 ends once faction 2 has left the tile, and one on terrain 1 ends
		// once faction 1 has left; the siege object is destroyed as well.
		if (!OwlGarrison[RuntimeServices.UnboxInt32(tile)] && TerrainStat[RuntimeServices.UnboxInt32(tile)] == 2 && Sieged[RuntimeServices.UnboxInt32(tile)] != 0)
		{
			Sieged[RuntimeServices.UnboxInt32(tile)] = 0;
			if (TileSiegeObj[RuntimeServices.UnboxInt32(tile)])
				Destroy(TileSiegeObj[RuntimeServices.UnboxInt32(tile)]);
		}
		if (!TileGarrison[RuntimeServices.UnboxInt32(tile)] && TerrainStat[RuntimeServices.UnboxInt32(tile)] == 1 && Sieged[RuntimeServices.UnboxInt32(tile)] != 0)
		{
			Sieged[RuntimeServices.UnboxInt32(tile)] = 0;
			if (TileSiegeObj[RuntimeServices.UnboxInt32(tile)])
				Destroy(TileSiegeObj[RuntimeServices.UnboxInt32(tile)]);
		}
	}
	
	public static void MoveArmies(object tile)
	{
		// The move runs in two passes: first every unit of every selected army is checked, then
		// armies move only if none of those units has moved this turn. For example, with two
		// armies selected and u_moved set on the unit in slot 4 of the second, no army moves and
		// the error is shown with TimeError 300.
		if (arm_sel.length > 0)
		{
			tempBool = true;
			int sel = 0;
			while (sel < arm_sel.length)
			{
				int unit = 1;
				while (unit < 13)
				{
					if (ArmyList[RuntimeServices.UnboxInt32(arm_sel[sel]), unit] != 0 && UnitList[ArmyList[RuntimeServices.UnboxInt32(arm_sel[sel]), unit], u_moved] > 0)
					{
						tempBool = false;
						Debug.Log("Unit #" + unit + " in Army #" + sel + "has moved this turn, and cannot complete this action..." + SM());
					}
					unit++;
				}
				sel++;
			}
			if (tempBool)
			{
				sel = 0;
				while (sel < arm_sel.length)
				{
					// If the moving army was the defender of the origin tile, that tile is left
					// without a defender.
					if (selectedtile > 0 && RuntimeServices.EqualityOperator(TileDefender[selectedtile], arm_sel[sel]))
						TileDefender[selectedtile] = 0;
					ArmyPos[RuntimeServices.UnboxInt32(arm_sel[sel])] = RuntimeServices.UnboxInt32(tile);
					int unit = 1;
					while (unit < 13)
					{
						if (ArmyList[RuntimeServices.UnboxInt32(arm_sel[sel]), unit] != 0)
						{
							// Setting u_moved here is what makes the check pass above refuse a
							// second move of these units.
							UnitList[ArmyList[RuntimeServices.UnboxInt32(arm_sel[sel]), unit], u_moved] = 1;
							UnitList[ArmyList[RuntimeServices.UnboxInt32(arm_sel[sel]), unit], u_tile] = RuntimeServices.UnboxInt32(tile);
						}
						unit++;
					}
					Debug.Log("Army #" + arm_sel[sel] + " has moved from Tile #" + selectedtile + " to Tile #" + tile + ". " + SM());
					// selectedtile still holds the origin inside this loop, so the origin is
					// recounted and its moves rechecked after each army leaves, while the
					// destination's garrison is rebuilt each time.
					CountArmies(selectedtile);
					CheckGarrison(tile);
					FoW();
					CheckMoves(selectedtile);
					sel++;
				}
				// When newturn is 0 the selection follows the armies: the destination becomes the
				// selected tile and its armies are counted. If faction 2 is there, the selection
				// is replaced by the first faction 1 army and then the first faction 2 army found
				// in TileArmies, each passed to ClickArmy. Otherwise the current selection is
				// kept.
				if (WorldStats.newturn == 0)
				{
					selectedtile = RuntimeServices.UnboxInt32(tile);
					CountArmies(tile);
					if (OwlGarrison[RuntimeServices.UnboxInt32(tile)])
					{
						arm_sel.Clear();
						a_sel = 0;
						int aent1 = 0;
						while (aent1 < TileArmies.length)
						{
							if (ArmyFaction[RuntimeServices.UnboxInt32(TileArmies[aent1])] == 1)
							{
								ClickArmy(RuntimeServices.UnboxInt32(TileArmies[aent1]));
								break;
							}
							aent1++;
						}
						int aent2 = 0;
						while (aent2 < TileArmies.length)
						{
							if (ArmyFaction[RuntimeServices.UnboxInt32(TileArmies[aent2])] == 2)
							{
								ClickArmy(RuntimeServices.UnboxInt32(TileArmies[aent2]));
								break;
							}
							aent2++;
						}
					}
				}
				else
				{
					arm_sel.Clear();
					a_sel = 0;
				}
			}
			else
			{
				WorldStats.Error = "Some of the selected armies are exhausted, de-select those armies before moving.";
				WorldStats.TimeError = 300;
			}
		}
		else
		{
			WorldStats.Error = "No armies are selected, select armies to be moved first.";
			WorldStats.TimeError = 200;
		}
	}
	
	public virtual void SplitArmy(object tile)
	{
		// The new army takes the first slot from 1 to 999 whose ArmyPos is 0, and is placed on the
		// tile.
		for (int splitTarget = 1; splitTarget < 1000; splitTarget++)
		{
			if (ArmyPos[splitTarget] == 0)
			{
				tempInt = splitTarget;
				break;
			}
		}
		if (tempInt > 0)
		{
			ArmyPos[tempInt] = RuntimeServices.UnboxInt32(tile);
			for (int mov = 0; mov < uni_sel.length; mov++)
			{
				for (int unitClear = 1; unitClear < 13; unitClear++)
				{
					// Every slot of the source army a_sel that holds this unit id is zeroed before
					// the unit is added to the new army.
					if (RuntimeServices.EqualityOperator(ArmyList[a_sel, unitClear], uni_sel[mov]))
						ArmyList[a_sel, unitClear] = 0;
				}
				AddToArmy(uni_sel[mov], tempInt);
				// Faction 1 is set after AddToArmy, so it replaces the faction that AddToArmy
				// derived from the unit's class.
				ArmyFaction[tempInt] = 1;
			}
		}
		// Unit and army selections are cleared whether or not a slot was found, and armies and the
		// tile are recounted.
		u_sel = 0;
		uni_sel.Clear();
		a_sel = 0;
		arm_sel.Clear();
		CheckArmies();
		CountArmies(tile);
	}
	
	public static void AddToArmy(object unit, object army)
	{
		tempBool = false;
		// tempBool makes only the first empty slot take the unit; with slots 1 to 5 filled the
		// unit goes into slot 6 and later empty slots are skipped. The army's faction follows the
		// class of the unit added last: friendly gives 1, otherwise 2.
		for (int addSlot = 1; addSlot < 13; addSlot++)
		{
			if (ArmyList[RuntimeServices.UnboxInt32(army), addSlot] == 0 && !tempBool)
			{
				tempBool = true;
				ArmyList[RuntimeServices.UnboxInt32(army), addSlot] = RuntimeServices.UnboxInt32(unit);
				UnitList[RuntimeServices.UnboxInt32(unit), u_army] = RuntimeServices.UnboxInt32(army);
				if (Unit[UnitList[RuntimeServices.UnboxInt32(unit), u_class]].friendly)
					ArmyFaction[RuntimeServices.UnboxInt32(army)] = 1;
				else
					ArmyFaction[RuntimeServices.UnboxInt32(army)] = 2;
			}
		}
		// When all twelve slots are filled, the unit is passed to AssignArmy.
		if (!tempBool)
			AssignArmy(unit);
	}
	
	public static void ArmyBattle(object army1, object army2)
	{
		// All twelve slots are copied. A faction 1 army's roster goes into Army1 and a faction 2
		// army's roster into Army2, and each unit copied is marked as having fought.
		for (int aent = 1; aent < 13; aent++)
		{
			if (ArmyFaction[RuntimeServices.UnboxInt32(army1)] == 1)
			{
				BattleScript.Army1[aent] = ArmyList[RuntimeServices.UnboxInt32(army1), aent];
				if (ArmyList[RuntimeServices.UnboxInt32(army1), aent] > 0)
					UnitList[ArmyList[RuntimeServices.UnboxInt32(army1), aent], u_fought] = 1;
			}
			else
			{
				BattleScript.Army2[aent] = ArmyList[RuntimeServices.UnboxInt32(army1), aent];
				if (ArmyList[RuntimeServices.UnboxInt32(army2), aent] > 0)
					UnitList[ArmyList[RuntimeServices.UnboxInt32(army2), aent], u_fought] = 1;
			}
			if (ArmyFaction[RuntimeServices.UnboxInt32(army2)] == 2)
			{
				BattleScript.Army2[aent] = ArmyList[RuntimeServices.UnboxInt32(army2), aent];
				if (ArmyList[RuntimeServices.UnboxInt32(army2), aent] > 0)
					UnitList[ArmyList[RuntimeServices.UnboxInt32(army2), aent], u_fought] = 1;
			}
			else
			{
				BattleScript.Army1[aent] = ArmyList[RuntimeServices.UnboxInt32(army2), aent];
				if (ArmyList[RuntimeServices.UnboxInt32(army1), aent] > 0)
					UnitList[ArmyList[RuntimeServices.UnboxInt32(army1), aent], u_fought] = 1;
			}
		}
		// EngagedArmy1 and EngagedArmy2 record which army index fills which side, by the same
		// faction test as the roster copy.
		if (ArmyFaction[RuntimeServices.UnboxInt32(army1)] == 1)
			EngagedArmy1 = RuntimeServices.UnboxInt32(army1);
		else
			EngagedArmy2 = RuntimeServices.UnboxInt32(army1);
		if (ArmyFaction[RuntimeServices.UnboxInt32(army2)] == 2)
			EngagedArmy2 = RuntimeServices.UnboxInt32(army2);
		else
			EngagedArmy1 = RuntimeServices.UnboxInt32(army2);
		// If either army has ArmyAI 5, the battle is set so that retreat is not allowed.
		if (ArmyAI[RuntimeServices.UnboxInt32(army1)] == 5)
			BattleScript.NoRetreat = true;
		if (ArmyAI[RuntimeServices.UnboxInt32(army2)] == 5)
			BattleScript.NoRetreat = true;
		BattleScript.ThereIsAWorldMap = true;
		tileToZoom = ArmyPos[RuntimeServices.UnboxInt32(army1)];
		TileZoom = 600;
	}
	
	public static void ClearUnit(object unit)
	{
		// The unit's own u_army picks the army row to search; only the first slot holding the unit
		// id is cleared, along with all 14 UnitList columns of the unit, including u_army.
		// CheckArmies runs even when no slot matched.
		for (int clearSlot = 1; clearSlot < 13; clearSlot++)
		{
			if (RuntimeServices.EqualityOperator(ArmyList[UnitList[RuntimeServices.UnboxInt32(unit), u_army], clearSlot], unit))
			{
				ArmyList[UnitList[RuntimeServices.UnboxInt32(unit), u_army], clearSlot] = 0;
				for (int c = 0; c < 14; c++)
					UnitList[RuntimeServices.UnboxInt32(unit), c] = 0;
				Debug.Log("Unit Army #" + UnitList[RuntimeServices.UnboxInt32(unit), u_army] + " has been found and is now cleared: " + ArmyList[UnitList[RuntimeServices.UnboxInt32(unit), u_army], clearSlot] + ". " + SM());
				break;
			}
		}
		CheckArmies();
	}
	
	public virtual void CreateAIArmy(object tile, object goal)
	{
		Debug.Log("Creating New AI Army at Tile #" + tile + ". To attempt a Goal at Tile #" + goal);
		aiArmyNum = 0;
		// The first free slot, with ArmyPos 0, is claimed and set to faction 2; when all 999 are
		// taken aiArmyNum stays 0 and no army is made.
		for (int aiSlot = 1; aiSlot < 1000; aiSlot++)
		{
			if (ArmyPos[aiSlot] == 0)
			{
				aiArmyNum = aiSlot;
				ArmyFaction[aiSlot] = 2;
				break;
			}
		}
		if (aiArmyNum > 0)
		{
			ArmyPos[aiArmyNum] = RuntimeServices.UnboxInt32(tile);
			// A goal above 0 is stored and chooses the AI class through GoalType; a goal of 0 or
			// less gives ArmyAI 6.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", goal, 0)))
			{
				ArmyGoal[aiArmyNum] = RuntimeServices.UnboxInt32(goal);
				ArmyAI[aiArmyNum] = GoalType[RuntimeServices.UnboxInt32(goal)];
			}
			else
				ArmyAI[aiArmyNum] = 6;
			// maxOP is twice OwlToughness and capped at 12, so a toughness of 4 gives 8 and a
			// toughness of 7 gives 14, then 12.
			ArmyOP[aiArmyNum, maxOP] = OwlToughness * 2;
			if (ArmyOP[aiArmyNum, minOP] > 12)
				ArmyOP[aiArmyNum, minOP] = 12;
			if (ArmyOP[aiArmyNum, maxOP] > 12)
				ArmyOP[aiArmyNum, maxOP] = 12;
			// Units are added for the new army on the tile, and the army is then registered in
			// AllAIs.
			AddAIUnits(aiArmyNum, tile);
			Debug.Log("A.I. Army #" + aiArmyNum + " has been generated on Tile #" + tile + "and assigned to class " + GoalType[RuntimeServices.UnboxInt32(goal)] + " to attempt goal at tile " + Goal[RuntimeServices.UnboxInt32(goal)] + ". " + Random.Range(0, 99999));
			AllAIs.Add(aiArmyNum);
		}
	}
}
