/*
 * Recomputes per-position combat modifiers for a battle with twelve slots. Slots 1 to 6 and slots
 * 7 to 12 are handled by two separate loops with different bonus rules. CheckBonuses rebuilds the
 * shared static arrays HealPosition, BonusAttack and BonusDefense from unit stats, unit statuses,
 * researched techs, hero and villain state and battleground flags. The other methods pick random
 * targets from whichever slots are occupied: placing or triggering a villain effect, letting one
 * slot 7 to 12 unit cast an ability, or dealing a fixed 15 damage through Bombardment. They share
 * the scratch fields tempArray and tempInt, so each call clears its list before refilling it.
 */
using System;
using Boo.Lang;
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
	/// <summary>
	/// Must run before any bonus array is read, because it zeroes the arrays and rebuilds them from
	/// scratch. Percentage bonuses scale the unit's base Attack (af) or Defense (df), never the
	/// running total. For example, af 20 with techs 5 and 20 researched gives 2 + 3 = 5 bonus
	/// attack.
	/// </summary>
	public static void	CheckBonuses()
	{
		// These flags are cleared at the start of every recompute and are not set anywhere in this
		// method.
		herbHeals = false;
		corruptheals = false;
		foragerheals = false;
		clericheals = false;

		bool		hmm = false;
		bool		badFail = false;

		int		i;
		// Positions are indexed 1 to 12 and slot 0 is never touched. ReduceDamage and ExtraDamage
		// are only zeroed here.
		for (i=1; i<13; i++)
		{
			HealPosition[i] = 0;
			BonusDefense[i] = 0;
			BonusAttack[i] = 0;
			ReduceDamage[i] = 0;
			ExtraDamage[i] = 0;
		}

		for (i=1; i<7; i++)
		{
			// Resetting af and df lets empty positions contribute 0 to the later percentage
			// bonuses that do not check occupancy, such as NaturesAided.
			df = 0;
			af = 0;
			if (PositionObject[i])
			{
				af = PositionObject[i].GetComponent<UnitScript>().Attack;
				df = PositionObject[i].GetComponent<UnitScript>().Defense;
			}

			if (PositionObject[i])
			{
				// A unit's class comes from WorldMapClick.UnitList, looked up by its myEntry row.
				// A healer class boosts several positions at once rather than its own. For
				// example, a class 13 unit at level 2 adds 5 to each of HealPosition 1 to 3, and
				// two such units add 10.
				if (WorldMapClick.UnitList[PositionObject[i].GetComponent<UnitScript>().myEntry,u_class] == 13)
				{
					HealPosition[1] = HealPosition[1] + 3 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[2] = HealPosition[2] + 3 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[3] = HealPosition[3] + 3 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				}
				
				if (WorldMapClick.UnitList[PositionObject[i].GetComponent<UnitScript>().myEntry,u_class] == 49)
				{
					HealPosition[1] = HealPosition[1] + 8 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[2] = HealPosition[2] + 8 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[3] = HealPosition[3] + 8 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				}
				
				// Classes 55 and 78 heal all six slots, while classes 13, 49 and 79 reach only
				// slots 1 to 3.
				if (WorldMapClick.UnitList[PositionObject[i].GetComponent<UnitScript>().myEntry,u_class] == 55)
				{
					HealPosition[1] = HealPosition[1] + 10 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[2] = HealPosition[2] + 10 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[3] = HealPosition[3] + 10 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[4] = HealPosition[4] + 10 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[5] = HealPosition[5] + 10 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[6] = HealPosition[6] + 10 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				}
				
				if (WorldMapClick.UnitList[PositionObject[i].GetComponent<UnitScript>().myEntry,u_class] == 78)
				{
					HealPosition[1] = HealPosition[1] + 14 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[2] = HealPosition[2] + 14 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[3] = HealPosition[3] + 14 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[4] = HealPosition[4] + 14 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[5] = HealPosition[5] + 14 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[6] = HealPosition[6] + 14 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				}
				
				if (WorldMapClick.UnitList[PositionObject[i].GetComponent<UnitScript>().myEntry,u_class] == 79)
				{
					HealPosition[1] = HealPosition[1] + 18 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[2] = HealPosition[2] + 18 + PositionObject[i].GetComponent<UnitScript>().myLevel;
					HealPosition[3] = HealPosition[3] + 18 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				}
			}

			if (PositionObject[i] != null)
			{
				if (turtleZeal) BonusAttack[i] = BonusAttack[i] + af * 0.2f;
				if (turtleStand) BonusDefense[i] = BonusDefense[i] + df * 0.2f;

				// The tech block runs only when MyTechs[1] is non-null. Several techs can stack on
				// one unit: a ranged unit with nonzero DamageType gains 0.15 from tech 6 and
				// another 0.15 from tech 22.
				if (WorldStats.MyTechs[1] != null)
				{
					if (WorldStats.MyTechs[4].isResearched) BonusDefense[i] = BonusDefense[i] + df * 0.1f;
					if (WorldStats.MyTechs[5].isResearched) BonusAttack[i] = BonusAttack[i] + af * 0.1f;
					if (WorldStats.MyTechs[6].isResearched && PositionObject[i].GetComponent<UnitScript>().Ranged && PositionObject[i].GetComponent<UnitScript>().DamageType != 0) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
					if (WorldStats.MyTechs[18].isResearched && PositionObject[i].GetComponent<UnitScript>().DamageType == 0) BonusAttack[i] = BonusAttack[i] + af * 0.2f;
					if (WorldStats.MyTechs[20].isResearched) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
					if (WorldStats.MyTechs[21].isResearched) BonusDefense[i] = BonusDefense[i] + df * 0.15f;
					if (WorldStats.MyTechs[22].isResearched && PositionObject[i].GetComponent<UnitScript>().Ranged && PositionObject[i].GetComponent<UnitScript>().DamageType != 0) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
					if (WorldStats.MyTechs[25].isResearched) BonusAttack[i] = BonusAttack[i] + af * 0.2f;
					if (WorldStats.MyTechs[26].isResearched) BonusDefense[i] = BonusDefense[i] + df * 0.2f;
					if (WorldStats.MyTechs[27].isResearched && PositionObject[i].GetComponent<UnitScript>().DamageType == 1) BonusAttack[i] = BonusAttack[i] + af * 0.25f;
					if (WorldStats.MyTechs[28].isResearched && PositionObject[i].GetComponent<UnitScript>().DamageType == 0) BonusAttack[i] = BonusAttack[i] + af * 0.25f;
					if (WorldStats.MyTechs[36].isResearched && PositionObject[i].GetComponent<UnitScript>().MetalWeapon) BonusAttack[i] = BonusAttack[i] + af * 0.25f;
					if (WorldStats.MyTechs[37].isResearched && PositionObject[i].GetComponent<UnitScript>().MetalArmor) BonusDefense[i] = BonusDefense[i] + df * 0.25f;
					if (WorldStats.MyTechs[38].isResearched && PositionObject[i].GetComponent<UnitScript>().DamageType == 0) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
					if (WorldStats.MyTechs[41].isResearched && PositionObject[i].GetComponent<UnitScript>().BowWielding) BonusAttack[i] = BonusAttack[i] + af * 0.1f;
				}

				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_stranMush] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.1f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_weapEnchant] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
				// This status raises attack by a quarter of the unit's defense, not its attack.
				// For example, df 40 adds 10 attack.
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_gPikewall] > 0) BonusAttack[i] = BonusAttack[i] + df * 0.25f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_hide] > 0)
				{
					BonusDefense[i] = BonusDefense[i] + df * 0.33f;
					// Hide trades offense for defense. With Attack 20 and Defense 30, defense
					// rises by 9.9 and attack drops by half of Attack.
					BonusAttack[i] = BonusAttack[i] - PositionObject[i].GetComponent<UnitScript>().Attack / 2;
				}
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_meleeStance] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.25f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_shieldwall] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.5f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_shieldSpell] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.33f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_blight] > 0) BonusAttack[i] = BonusAttack[i] - af * 0.15f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_raged] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.25f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_valor] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
				// Blessed adds a flat 10 heal to the unit's own position, independent of its
				// stats.
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_blessed] > 0) HealPosition[i] = HealPosition[i] + 10;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_unbreaking] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.5f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_berserk] > 0)
				{
					BonusAttack[i] = BonusAttack[i] + af * 0.33f;
					BonusDefense[i] = BonusDefense[i] - df * 0.25f;
				}
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_runeguard] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.33f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_unwaveringValor] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.25f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_dancingBlades] > 0) BonusDefense[i] = BonusDefense[i] - df * 0.33f;

				if (HasMelons) BonusAttack[i] = BonusAttack[i] + af * 0.2f;
				if (HasCabbage) BonusDefense[i] = BonusDefense[i] + df * 0.33f; 
				// When Dandelion is set, defense rises by 20% whether or not BeeHive is set.
				if (StructureScript.Dandelion)
					if (StructureScript.BeeHive) BonusDefense[i] = BonusDefense[i] + df * 0.2f;
					else BonusDefense[i] = BonusDefense[i] + df * 0.2f;
				// Every unit that is not ranged, or whose DamageType is nonzero, loses a third of
				// its defense here. Only ranged units with DamageType 0 are spared.
				if (HasShade)
					if ((!PositionObject[i].GetComponent<UnitScript>().Ranged) || (PositionObject[i].GetComponent<UnitScript>().DamageType != 0)) BonusDefense[i] = BonusDefense[i] - df * 0.33f;
			}

			// NaturesAided is checked without an occupancy test. An empty slot still gets nothing,
			// because df is 0.
			if (NaturesAided[i] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.25f;

			if (CurrentHero > 0)
			{
				// Hero 1 adds a flat Ability1 to every slot 1 to 6, occupied or not. Hero 3
				// requires an active hero and a melee Support unit.
				if (CurrentHero == 1) BonusDefense[i] = BonusDefense[i] + WorldMapClick.Hero[1].Ability1;
				if (CurrentHero == 3 && PositionObject[i] != null && HeroActive)
					if ((!PositionObject[i].GetComponent<UnitScript>().Ranged) && PositionObject[i].GetComponent<UnitScript>().Support)
						BonusAttack[i] = BonusAttack[i] + WorldMapClick.Hero[3].Ability2;
			}

			if (WorldMapClick.Gale_Of_Striking[Battleground])
				if ((PositionObject[i] != null) && (PositionObject[i].GetComponent<UnitScript>().Ranged) && (PositionObject[i].GetComponent<UnitScript>().DamageType != 0)) BonusAttack[i] = BonusAttack[i] + af * 0.25f;
			if (WorldMapClick.Shroud_Of_Darkness[Battleground])
				if ((PositionObject[i] != null) && PositionObject[i].GetComponent<UnitScript>().Ranged) BonusAttack[i] = BonusAttack[i] - af * 0.25f;
			// Celestial Tears adds 15 heal to each of slots 1 to 6, including empty ones.
			if (WorldMapClick.Celestial_Tears[Battleground])
			{
				HealPosition[i] = HealPosition[i] + 15;
			}

			if (WorldMapClick.HasGoodie[1] && PositionObject[i] != null)
			{
				BonusAttack[i] = BonusAttack[i] + af * 0.2f;
				BonusDefense[i] = BonusDefense[i] + df * 0.2f;
			}

			// Deception wipes every defense bonus gathered above and sets the bonus to the
			// negative of the unit's Defense, so Defense plus bonus comes to zero. It is last in
			// the loop so nothing can be stacked after it.
			if ((PositionObject[i] != null) && (PositionObject[i].GetComponent<UnitScript>().myStatus[a_deception] > 0))
			{
				BonusDefense[i] = 0;
				BonusDefense[i] = BonusDefense[i] - PositionObject[i].GetComponent<UnitScript>().Defense;
			}
		}
		for (i=7; i<13; i++)
		{
			df = 0;
			af = 0;
			if (PositionObject[i])
			{
				af = PositionObject[i].GetComponent<UnitScript>().Attack;
				df = PositionObject[i].GetComponent<UnitScript>().Defense;
			}

			// On this side only class 13 heals, for 2 plus level, and only reaches slots 7 to 9.
			if (PositionObject[i] && WorldMapClick.UnitList[PositionObject[i].GetComponent<UnitScript>().myEntry,u_class] == 13)
			{
				HealPosition[7] = HealPosition[7] + 2 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				HealPosition[8] = HealPosition[8] + 2 + PositionObject[i].GetComponent<UnitScript>().myLevel;
				HealPosition[9] = HealPosition[9] + 2 + PositionObject[i].GetComponent<UnitScript>().myLevel;
			}

			// This runs on each of the six iterations, after the reset loop. Bonuses added to the
			// shielded slot in its own iteration stack on top of the 999.
			if (CurrentVillain == 1 && VillainEffect != null)
				BonusDefense[VillainEffect.GetComponent<ShadowProtectScript>().myFormation] = 999;

			if (PositionObject[i] != null)
			{
				// From here the modifiers are those of the 7 to 12 side, such as bone wall and owl
				// stances. None of them depend on researched techs.
				if (g_boneWall > 0) BonusDefense[i] = BonusDefense[i] + df * 0.5f;
				if (owlZeal) BonusAttack[i] = BonusAttack[i] + af * 0.2f;
				if (owlStand) BonusDefense[i] = BonusDefense[i] + df * 0.2f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_arcaneTorrent] > 0) BonusDefense[i] = BonusDefense[i] - df * 0.1f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_feignRetreat] > 0) BonusDefense[i] = BonusDefense[i] - df * 0.15f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_herbs] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.1f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_zeal] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.15f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_finesse] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.25f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_koe] > 0) HealPosition[i] = HealPosition[i] + 8;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_illusion] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.33f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_firebrand] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.2f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_standFast] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.5f;
				// Relentless trades half the defense for 60% more attack. For example, af 10 and
				// df 20 give +6 attack and -10 defense.
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_relentless] > 0)
				{
					BonusDefense[i] = BonusDefense[i] - df * 0.5f;
					BonusAttack[i] = BonusAttack[i] + af * 0.6f;
				}
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_ironWall] > 0) BonusDefense[i] = BonusDefense[i] + df * 0.5f;
				if (PositionObject[i].GetComponent<UnitScript>().myStatus[a_bloodRage] > 0) BonusAttack[i] = BonusAttack[i] + af * 0.5f;
			}

			if (HasGarlic && PositionObject[i]) BonusAttack[i] = BonusAttack[i] - af * 0.25f;

			// The same Gale flag that adds 25% attack to ranged units in slots 1 to 6 removes 25%
			// here.
			if (WorldMapClick.Gale_Of_Striking[Battleground])
				if ((PositionObject[i] != null) && (PositionObject[i].GetComponent<UnitScript>().Ranged) && (PositionObject[i].GetComponent<UnitScript>().DamageType != 0)) BonusAttack[i] = BonusAttack[i] - af * 0.25f;
			if (WorldMapClick.Plagued[Battleground])
			{
				if (PositionObject[i] != null)
				{
					BonusDefense[i] = BonusDefense[i] - df * 0.33f;
					BonusAttack[i] = BonusAttack[i] - af * 0.33f;
				}
			}
			// Curse of Malignancy adds the full base attack, doubling it before other modifiers.
			if (WorldMapClick.Curse_Of_Malignancy[Battleground])
				if (PositionObject[i] != null)
					BonusAttack[i] = BonusAttack[i] + af * 1.0f;
			if (g_shroudOfDarkness > 0 && PositionObject[i])
				BonusDefense[i] = BonusDefense[i] + df * 0.35f;
			if (WorldMapClick.Tempest[Battleground] && PositionObject[i])
				BonusDefense[i] = BonusDefense[i] - df * 0.25f;
			if (WorldMapClick.Fizzle[Battleground] && PositionObject[i] && PositionObject[i].GetComponent<UnitScript>().DamageType == 0)
				BonusAttack[i] = BonusAttack[i] - af * 0.25f;
		}
	}

	/// <summary>
	/// Villain 1 moves its shield to a random occupied slot 7 to 12. Villain 2 stuns a random
	/// occupied slot 1 to 6. Any other value does nothing besides clearing AllTargets and tempInt.
	/// </summary>
	public virtual void CheckVillainEffect()
	{
		AllTargets.Clear();
		tempInt = 0;
		if (CurrentVillain == 1)
		{
			// The shield object is created once and reused. Later calls only relocate it and
			// change its myFormation, which CheckBonuses reads to grant 999 defense.
			if (VillainEffect == null) VillainEffect = (GameObject)Instantiate(shadowProtect, new Vector3(-15,4,0),new Quaternion(0,0,0,1)); // Shadow Protection
			for (int m=7; m<13; ++m)
				if (PositionObject[m] != null)
					AllTargets.Add(m);
			// The integer overload of Random.Range excludes its upper bound, so the index always
			// falls inside the list of occupied slots.
			tempInt = (int)AllTargets[UnityEngine.Random.Range(0,AllTargets.length)];
			VillainEffect.GetComponent<ShadowProtectScript>().myLoc = FormationVector[tempInt];
			VillainEffect.GetComponent<ShadowProtectScript>().myFormation = tempInt;
		}
		if (CurrentVillain == 2)
		{
			tempArray.Clear();
			for (int m=1; m<7; ++m)
				if (PositionObject[m] != null)
					tempArray.Add(m);
			// If no slot 1 to 6 is occupied, no chains are spawned and no unit is stunned.
			if (tempArray.length > 0)
			{
				tempInt = (int)tempArray[UnityEngine.Random.Range(0,tempArray.length)];
				Instantiate(chains,FormationVector[tempInt],RotationVector[tempInt]);
				// Setting the stun entry marks the chosen unit as stunned through its myStatus
				// array.
				PositionObject[tempInt].GetComponent<UnitScript>().myStatus[a_stun] = 1;
			}
		}
	}

	/// <summary>
	/// Picks one random unit in slots 7 to 12 that is level 3 or higher and holds at least 40% of
	/// its maximum stamina, then casts one of its abilities if it has ammo and no cooldown. For
	/// example, a unit with maximum stamina 50 qualifies at 20.
	/// </summary>
	public virtual void OwlAbility()
	{
		tempArray.Clear();
		int m;
		for (m=7; m<13; ++m)
		{
			// tempBool is set on every iteration but not read within this method.
			tempBool = true;
			if ((PositionObject[m] != null) && (PositionObject[m].GetComponent<UnitScript>().Stamina >= (WorldMapClick.UnitList[PositionObject[m].GetComponent<UnitScript>().myEntry,u_mstm] * 0.4f)) && (PositionObject[m].GetComponent<UnitScript>().myLevel >= 3))
			{
				tempArray.Add(m);
				Debug.Log("Unit " + m + " is preparing to cast..." + UnityEngine.Random.Range(0,100000));
			}
		}
		Debug.Log(tempArray.length + " units are primed to cast..." + UnityEngine.Random.Range(0,100000));
		if (tempArray.length > 0)
		{
			tempInt = (int)tempArray[UnityEngine.Random.Range(0,tempArray.length)];
			// Priority is fixed. If both slots are ready and the unit is level 6, a random slot is
			// used. Otherwise slot 1 is tried, and then slot 2 at level 6. If none of these apply,
			// nothing is cast.
			if ((PositionObject[tempInt].GetComponent<UnitScript>().Ammo1 > 0) && (PositionObject[tempInt].GetComponent<UnitScript>().Cooldown1 <= 0) && (PositionObject[tempInt].GetComponent<UnitScript>().Ammo2 > 0) && (PositionObject[tempInt].GetComponent<UnitScript>().Cooldown2 <= 0) && (PositionObject[tempInt].GetComponent<UnitScript>().myLevel >= 6))
			{
				// Random.Range(1,3) yields 1 or 2, picking ability slot 1 or 2.
				temp2Int = UnityEngine.Random.Range(1,3);
				Cast_Spell(UnitFormation[tempInt],PositionObject[tempInt],temp2Int,tempInt);
				Debug.Log("Unit " + m + " casts random ability " + temp2Int + " Slot. " + UnityEngine.Random.Range(0,100000));
			}
			else if ((PositionObject[tempInt].GetComponent<UnitScript>().Ammo1 > 0) && (PositionObject[tempInt].GetComponent<UnitScript>().Cooldown1 <= 0) && (PositionObject[tempInt].GetComponent<UnitScript>().myLevel >= 3))
			{
				// The level 3 check always passes here, because the candidate filter above already
				// required level 3.
				Cast_Spell(UnitFormation[tempInt],PositionObject[tempInt],1,tempInt);
				Debug.Log("Unit " + m + " casts ability 1 Slot. " + UnityEngine.Random.Range(0,100000));
			}
			else if ((PositionObject[tempInt].GetComponent<UnitScript>().Ammo2 > 0) && (PositionObject[tempInt].GetComponent<UnitScript>().Cooldown2 <= 0) && (PositionObject[tempInt].GetComponent<UnitScript>().myLevel >= 6))
			{
				Cast_Spell(UnitFormation[tempInt],PositionObject[tempInt],2,tempInt);
				Debug.Log("Unit " + m + " casts ability 2 Slot. " + UnityEngine.Random.Range(0,100000));
			}
		}
	}

	/// <summary>
	/// Deals 15 damage using the visual effect of spell 59. With a villain present, there is a 1 in
	/// 6 chance of hitting only the villain. Otherwise, and always when there is no villain, up to
	/// two different occupied slots from 7 to 12 are hit.
	/// </summary>
	public virtual void Bombardment()
	{
		tempArray.Clear();
		for (int m=7; m<13; ++m)
			if (PositionObject[m] != null)
				tempArray.Add(m);
		if (CurrentVillain != 0)
		{ 
			// Random.Range(0,6) returns 0 to 5, so only a 0 sends the hit to the villain.
			if (UnityEngine.Random.Range(0,6) == 0)
			{
				DamageVillain(CurrentVillain,15);
				Instantiate(LookupSpell[59].Effect1,VillainObject.transform.position,new Quaternion(0,0,0,1));
			}
			else
			{
				if (tempArray.length > 0)
				{
					tempInt = UnityEngine.Random.Range(0,tempArray.length);
					DamageUnit((int)tempArray[tempInt],15);
					Instantiate(LookupSpell[59].Effect1,FormationVector[(int)tempArray[tempInt]],new Quaternion(0,0,0,1));
					// Removing the struck slot ensures the second hit lands on a different unit.
					// With only one occupied slot, the second block is skipped.
					tempArray.RemoveAt(tempInt);
				}
				if (tempArray.length > 0)
				{
					tempInt = UnityEngine.Random.Range(0,tempArray.length);
					DamageUnit((int)tempArray[tempInt],15);
					Instantiate(LookupSpell[59].Effect1,FormationVector[(int)tempArray[tempInt]],new Quaternion(0,0,0,1));
					tempArray.RemoveAt(tempInt);
				}
			}
		}
		else
		{
			// With no villain, the same two-hit pattern runs over slots 7 to 12. If every slot
			// there is empty, nothing happens.
			if (tempArray.length > 0)
			{
				tempInt = UnityEngine.Random.Range(0,tempArray.length);
				DamageUnit((int)tempArray[tempInt],15);
				Instantiate(LookupSpell[59].Effect1,FormationVector[(int)tempArray[tempInt]],new Quaternion(0,0,0,1));
				tempArray.RemoveAt(tempInt);
			}
			if (tempArray.length > 0)
			{
				tempInt = UnityEngine.Random.Range(0,tempArray.length);
				DamageUnit((int)tempArray[tempInt],15);
				Instantiate(LookupSpell[59].Effect1,FormationVector[(int)tempArray[tempInt]],new Quaternion(0,0,0,1));
				tempArray.RemoveAt(tempInt);
			}
		}
	}
}
