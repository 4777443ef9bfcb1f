/*
 * Resolves one unit's ability in battle. LookupSpell gives the spell number and effect prefab for
 * the unit class and ability, and the caster's slot decides which six of the twelve formation
 * positions are friends and which are foes. The spell then acts on PositionObject entries through
 * DamageUnit, HealUnit, SpawnPopup or unit status counters, and the ability's ammo and cooldown
 * are charged last.
 */
using System;
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
	public virtual void Cast_Spell(int unitClass, GameObject caster, int ability, int slot)
	{
		UnitScript me = caster.GetComponent<UnitScript>();
		int spell = LookupSpell[unitClass].Spell1;
		GameObject effect = LookupSpell[unitClass].Effect1;
		if (ability == 2)
		{
			spell = LookupSpell[unitClass].Spell2;
			effect = LookupSpell[unitClass].Effect2;
		}

		// own+1..own+3 is our Frontline, own+4..own+6 our Support; foe the same for the enemy
		int own = 0;
		int foe = 6;
		if (slot > 6)
		{
			own = 6;
			foe = 0;
		}
		// col is the caster's column, 1 to 3, in either row. Slot 8 gives own 6, foe 0 and col (7
		// % 3) + 1 = 2, so opposite is position 2, or position 5 behind it when 2 is empty.
		int col = (slot - 1) % 3 + 1;
		int opposite = foe + col;
		if (PositionObject[opposite] == null) opposite = foe + col + 3;

		// slot - own above 3 puts the caster in its own Support row; returning here charges no
		// ammo or cooldown.
		if ((spell == 9 || spell == 10) && slot - own > 3)
		{
			WorldStats.Error = "Must be in Frontline!";
			WorldStats.TimeError = 200;
			return;
		}

		int m;
		switch (spell)
		{
			case 1: // Forage
				for (m=own+1; m<own+4; ++m)
					if (PositionObject[m] != null)
					{
						HealUnit(m, LookupSpell[unitClass].Power1 + me.myLevel);
						Instantiate(effect, FormationVector[m], RotationVector[m]);
					}
				break;
			case 2: // Barrage
				// Barrage and Throw Axe always aim at the enemy Support cell in the caster's
				// column.
				if (PositionObject[foe + col + 3] != null)
				{
					DamageUnit(foe + col + 3, LookupSpell[unitClass].Power1 + me.myLevel);
					Instantiate(effect, FormationVector[foe + col + 3], RotationVector[foe + col + 3]);
				}
				break;
			case 3: // Skirmish
				me.myStatus[a_skirmish] = 2;
				// The effect is parented to the caster so it follows it, and EffectStatusScript is
				// told which unit and which status it tracks.
				tempObject = (GameObject)Instantiate(effect, caster.transform.position, caster.transform.rotation);
				tempObject.transform.parent = caster.transform;
				tempObject.GetComponent<EffectStatusScript>().Unit = caster;
				tempObject.GetComponent<EffectStatusScript>().Status = a_skirmish;
				break;
			case 4: // Pike Wall
				me.myStatus[a_pikewall] = 3;
				tempObject = (GameObject)Instantiate(effect, caster.transform.position, caster.transform.rotation);
				tempObject.transform.parent = caster.transform;
				tempObject.GetComponent<EffectStatusScript>().Unit = caster;
				tempObject.GetComponent<EffectStatusScript>().Status = a_pikewall;
				break;
			case 5: // Channel
				for (m=foe+1; m<foe+7; ++m)
					if (PositionObject[m] != null)
					{
						DamageUnit(m, 2 + me.myLevel);
						Instantiate(effect, FormationVector[m], RotationVector[m]);
					}
				break;
			case 6: // Volley
				for (m=foe+4; m<foe+7; ++m)
					if (PositionObject[m] != null)
					{
						DamageUnit(m, 4 + me.myLevel);
						Instantiate(effect, FormationVector[m], RotationVector[m]);
					}
				break;
			case 7: // Scorch
				// Both cells in the column are marked for 3, whether or not a unit stands there.
				Scorched[foe + col] = 3;
				Scorched[foe + col + 3] = 3;
				SpawnPopup(foe + col, p_dot);
				SpawnPopup(foe + col + 3, p_dot);
				tempObject = (GameObject)Instantiate(effect, FormationVector[foe + col], RotationVector[foe + col]);
				tempObject.GetComponent<ScorchScript>().pos = col;
				break;
			case 8: // Throw Pilum
				if (PositionObject[opposite] != null)
				{
					DamageUnit(opposite, 15 + me.myLevel);
					Instantiate(effect, FormationVector[opposite], RotationVector[opposite]);
				}
				break;
			case 9: // Cleave
				if (PositionObject[opposite] != null)
				{
					PositionObject[opposite].GetComponent<UnitScript>().myStatus[a_cleaved] = 3;
					SpawnPopup(opposite, p_dd);
				}
				break;
			case 10: // Throw Axe
				if (PositionObject[foe + col + 3] != null) DamageUnit(foe + col + 3, 5 + me.myLevel);
				break;
			case 11: // Arcane Torrent
				for (m=foe+1; m<foe+7; ++m)
					if (PositionObject[m] != null)
					{
						DamageUnit(m, 8 + me.myLevel);
						PositionObject[m].GetComponent<UnitScript>().myStatus[a_arcaneTorrent] = 3;
						SpawnPopup(m, p_dd);
					}
				break;
			case 12: // Enchant Weapons
				for (m=own+1; m<own+7; ++m)
					if (PositionObject[m] != null)
					{
						PositionObject[m].GetComponent<UnitScript>().myStatus[a_weapEnchant] = 5;
						SpawnPopup(m, p_au);
					}
				break;
		}

		// Runs for any spell number, even one that no case matches. Ability 1 spends Ammo1 and
		// Cooldown1 and any other value the second pair, with the cooldown set to BattlePace.
		if (ability == 1)
		{
			me.Ammo1 = me.Ammo1 - 1;
			me.Cooldown1 = WorldStats.BattlePace;
		}
		else
		{
			me.Ammo2 = me.Ammo2 - 1;
			me.Cooldown2 = WorldStats.BattlePace;
		}
	}
}
