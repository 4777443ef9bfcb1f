/*
 * Builds an enemy garrison on a map tile in a grid of 100 tiles numbered row by row, ten per row.
 * OwlsInvade adds half the presence of each neighbouring tile whose stat is 1 to the target tile,
 * raises the tile's strength to its strongest neighbour's, and uses OwlAggro and OwlToughness when
 * presence is still zero or less. It then sets Battling and calls OwlArmy and CheckForFight.
 * OwlArmy turns the tile's presence and strength into unit counts, so those tile arrays must be
 * filled before it runs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

public partial class WorldMapClick : MonoBehaviour
{
	public static void OwlArmy(object tile)
	{
		// Only garrison slots of non-friendly units among indices 1 to 100 are cleared, so
		// friendly troops on the tile stay.
		for ( int i = 1; i <= 100; i++ )
		{
			if ( !Unit[i].friendly )
			{
				TroopTile[(int)tile].garrison[i] = 0;
			}
		}
		// Example: a presence of 10 times a draw of 2.5 gives 25 enemies, truncated by the int
		// cast.
		AllEnemies = (int)((float)TerrainPresence[(int)tile] * UnityEngine.Random.Range(2.0f, 3.5f));
		// Integer Random.Range excludes its upper bound, so this draws 1, 2 or 3 and succeeds one
		// time in three.
		if ( TerrainStrength[(int)tile] >= 4 && TerrainStrength[(int)tile] <= 9 && UnityEngine.Random.Range(1, 4) == 2 )
		{
			TroopTile[(int)tile].garrison[SupportUnits[0]] = (int)((float)TerrainStrength[(int)tile] * UnityEngine.Random.Range(0.25f, 0.5f));
		}
		// At low strength, ranged units get the smaller half (12 of 25) and melee units the rest
		// (13), each drawn from the first two entries of its list.
		if ( TerrainStrength[(int)tile] <= 3 )
		{
			tnt = AllEnemies / 2;
			tempVar = UnityEngine.Random.Range(0, 2);
			// Either one unit type takes the whole share, or two draws each add half. The two
			// draws can pick the same entry, and an odd share such as 7 places only 3 + 3.
			if ( UnityEngine.Random.Range(0, 2) == 1 )
			{
				TroopTile[(int)tile].garrison[RangedUnits[tempVar]] = tnt;
			}
			else
			{
				TroopTile[(int)tile].garrison[RangedUnits[tempVar]] = tnt / 2;
				TroopTile[(int)tile].garrison[RangedUnits[UnityEngine.Random.Range(0, 2)]] += tnt / 2;
			}
			AllEnemies -= tnt;
			tempVar = UnityEngine.Random.Range(0, 2);
			if ( UnityEngine.Random.Range(0, 2) == 1 )
			{
				TroopTile[(int)tile].garrison[MeleeUnits[tempVar]] = AllEnemies;
			}
			else
			{
				TroopTile[(int)tile].garrison[MeleeUnits[tempVar]] = AllEnemies / 2;
				TroopTile[(int)tile].garrison[MeleeUnits[UnityEngine.Random.Range(0, 2)]] += AllEnemies / 2;
			}
		}
		else
		{
			// At higher strength, melee units come from the three entries below index strength,
			// e.g. strength 6 draws 3, 4 or 5. When strength + 1 reaches the list length, the last
			// three entries are used instead.
			if ( TerrainStrength[(int)tile] + 1 < MeleeUnits.Length )
			{
				tnt = AllEnemies / 2;
				// Melee units take the larger half here (13 of 25), the reverse of the
				// low-strength branch.
				AllEnemies -= tnt;
				tempVar = UnityEngine.Random.Range(TerrainStrength[(int)tile] - 3, TerrainStrength[(int)tile]);
				if ( UnityEngine.Random.Range(0, 2) == 1 )
				{
					TroopTile[(int)tile].garrison[MeleeUnits[tempVar]] = AllEnemies;
				}
				else
				{
					TroopTile[(int)tile].garrison[MeleeUnits[tempVar]] = AllEnemies / 2;
					TroopTile[(int)tile].garrison[MeleeUnits[UnityEngine.Random.Range(TerrainStrength[(int)tile] - 3, TerrainStrength[(int)tile])]] += AllEnemies / 2;
				}
			}
			else
			{
				tnt = AllEnemies / 2;
				AllEnemies -= tnt;
				tempVar = UnityEngine.Random.Range(MeleeUnits.Length - 3, MeleeUnits.Length);
				if ( UnityEngine.Random.Range(0, 2) == 1 )
				{
					TroopTile[(int)tile].garrison[MeleeUnits[tempVar]] = AllEnemies;
				}
				else
				{
					TroopTile[(int)tile].garrison[MeleeUnits[tempVar]] = AllEnemies / 2;
					TroopTile[(int)tile].garrison[MeleeUnits[UnityEngine.Random.Range(MeleeUnits.Length - 3, MeleeUnits.Length)]] += AllEnemies / 2;
				}
			}
			if ( TerrainStrength[(int)tile] + 1 < RangedUnits.Length )
			{
				// Ranged units get the smaller half saved in tnt, chosen with the same strength
				// window.
				AllEnemies = tnt;
				tempVar = UnityEngine.Random.Range(TerrainStrength[(int)tile] - 3, TerrainStrength[(int)tile]);
				if ( UnityEngine.Random.Range(0, 2) == 1 )
				{
					TroopTile[(int)tile].garrison[RangedUnits[tempVar]] = AllEnemies;
				}
				else
				{
					TroopTile[(int)tile].garrison[RangedUnits[tempVar]] = AllEnemies / 2;
					TroopTile[(int)tile].garrison[RangedUnits[UnityEngine.Random.Range(TerrainStrength[(int)tile] - 3, TerrainStrength[(int)tile])]] += AllEnemies / 2;
				}
			}
			else
			{
				AllEnemies = tnt;
				tempVar = UnityEngine.Random.Range(RangedUnits.Length - 3, RangedUnits.Length);
				if ( UnityEngine.Random.Range(0, 2) == 1 )
				{
					TroopTile[(int)tile].garrison[RangedUnits[tempVar]] = AllEnemies;
				}
				else
				{
					TroopTile[(int)tile].garrison[RangedUnits[tempVar]] = AllEnemies / 2;
					TroopTile[(int)tile].garrison[RangedUnits[UnityEngine.Random.Range(RangedUnits.Length - 3, RangedUnits.Length)]] += AllEnemies / 2;
				}
			}
		}
	}
	
	public static void CheckForFight(object tile)
	{
	}
	
	public virtual void OwlsInvade(object me)
	{
		int tile = (int)me;
		// Tiles 1, 11, ..., 91 start a row, so their left neighbour would wrap onto the previous
		// row and is skipped.
		if ( tile - 1 >= 1 && tile != 11 && tile != 21 && tile != 31 && tile != 41 && tile != 51 && tile != 61 && tile != 71 && tile != 81 && tile != 91 )
		{
			if ( TerrainStat[(tile - 1)] == 1 )
			{
				// Integer division halves the neighbour's presence, and the neighbour is flagged
				// as an invader.
				TerrainPresence[tile] = TerrainPresence[tile] + TerrainPresence[(tile - 1)] / 2;
				TerrainInvader[(tile - 1)] = true;
			}
			// Strength is copied from any stronger neighbour, whatever its stat.
			if ( TerrainStrength[(tile - 1)] > TerrainStrength[tile] )
			{
				TerrainStrength[tile] = TerrainStrength[(tile - 1)];
			}
		}
		// Tiles 10, 20, ..., 100 end a row, so their right neighbour is skipped.
		if ( tile + 1 <= 100 && tile != 10 && tile != 20 && tile != 30 && tile != 40 && tile != 50 && tile != 60 && tile != 70 && tile != 80 && tile != 90 )
		{
			if ( TerrainStat[(tile + 1)] == 1 )
			{
				TerrainPresence[tile] = TerrainPresence[tile] + TerrainPresence[(tile + 1)] / 2;
				TerrainInvader[(tile + 1)] = true;
			}
			if ( TerrainStrength[(tile + 1)] > TerrainStrength[tile] )
			{
				TerrainStrength[tile] = TerrainStrength[(tile + 1)];
			}
		}
		// Vertical neighbours are ten apart, so only the top and bottom edges of the grid need a
		// bounds check.
		if ( tile - 10 >= 1 )
		{
			if ( TerrainStat[(tile - 10)] == 1 )
			{
				TerrainPresence[tile] = TerrainPresence[tile] + TerrainPresence[(tile - 10)] / 2;
				TerrainInvader[(tile - 10)] = true;
			}
			if ( TerrainStrength[(tile - 10)] > TerrainStrength[tile] )
			{
				TerrainStrength[tile] = TerrainStrength[(tile - 10)];
			}
		}
		if ( tile + 10 <= 100 )
		{
			if ( TerrainStat[(tile + 10)] == 1 )
			{
				TerrainPresence[tile] = TerrainPresence[tile] + TerrainPresence[(tile + 10)] / 2;
				TerrainInvader[(tile + 10)] = true;
			}
			if ( TerrainStrength[(tile + 10)] > TerrainStrength[tile] )
			{
				TerrainStrength[tile] = TerrainStrength[(tile + 10)];
			}
		}
		if ( TerrainPresence[tile] <= 0 )
		{
			TerrainPresence[tile] = OwlAggro;
			TerrainStrength[tile] = OwlToughness;
		}
		Battling = true;
		// This call must follow the presence and strength updates above, because OwlArmy reads
		// them.
		WorldMapClick.OwlArmy(me);
		WorldMapClick.CheckForFight(me);
	}
}
