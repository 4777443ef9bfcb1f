/*
 * Holds battle actions on the shared BattleScript state: area spells, status cures, a timed reaper
 * strike, a unit tooltip builder, unit removal and a power score. PositionObject is indexed by
 * formation slot, with slots 1 to 6 forming one side and slots 7 to 12 the other, and
 * FormationVector gives each slot's position for spawning effects. The spell methods reuse the
 * shared scratch fields tempArray and tempInt, clearing tempArray before filling it, so none of
 * them may run inside another. CurrentHero and CurrentVillain are treated as zero when no leader
 * is present.
 */
using UnityEngine;

public partial class BattleScript : MonoBehaviour {
	/// <summary>
	/// Deals 5 to every occupied slot from 7 to 12 and records those slots in tempArray. With a
	/// villain present, the villain also takes 5, and then a 1 in 6 roll sends a 30 hit to the
	/// villain. Otherwise, up to two recorded slots take 30 each. Each chosen slot is removed from
	/// tempArray, so the two extra hits always land on different units. With fewer than two units,
	/// only the ones present are hit.
	/// </summary>
	public virtual void WrathOfFire() {
		tempArray.Clear();
		for (int j = 7; j < 13; j++) {
			if (PositionObject[j] != null) {
				tempArray.Add(j);
				DamageUnit(j, 5);
			}
		}
		if (CurrentVillain != 0) {
			DamageVillain(CurrentVillain, 5);
			// Random.Range with int arguments excludes the maximum, so this draws 0 to 5 and
			// matches one time in six.
			if (UnityEngine.Random.Range(0, 6) == 0) {
				DamageVillain(CurrentVillain, 30);
				Object.Instantiate(LookupSpell[59].Effect1, VillainObject.transform.position, new Quaternion(0F, 0F, 0F, 1F));
			}
			else {
				if (tempArray.length > 0) {
					tempInt = UnityEngine.Random.Range(0, tempArray.length);
					DamageUnit(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt]), 30);
					Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
					tempArray.RemoveAt(tempInt);
				}
				if (tempArray.length > 0) {
					tempInt = UnityEngine.Random.Range(0, tempArray.length);
					DamageUnit(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt]), 30);
					Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
					tempArray.RemoveAt(tempInt);
				}
			}
		}
		else {
			// With no villain, the two 30 hits lower the UnitScript HP field directly instead of
			// going through DamageUnit.
			if (tempArray.length > 0) {
				tempInt = UnityEngine.Random.Range(0, tempArray.length);
				((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])].GetComponent(typeof(UnitScript))).HP - 30;
				Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
				tempArray.RemoveAt(tempInt);
			}
			if (tempArray.length > 0) {
				tempInt = UnityEngine.Random.Range(0, tempArray.length);
				((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])].GetComponent(typeof(UnitScript))).HP - 30;
				Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
				tempArray.RemoveAt(tempInt);
			}
		}
	}
	/// <summary>
	/// Mirrors WrathOfFire for slots 1 to 6 and the hero. Each occupied slot loses 10 HP through
	/// the HP field, and the hero takes 10 through DamageHero. Then either the hero takes an extra
	/// 25 on a 1 in 6 roll, or up to two different units take 25 through DamageUnit. Both spells
	/// spawn the visual effect of spell entry 59.
	/// </summary>
	public virtual void HatefulSpirits() {
		tempArray.Clear();
		for (int j = 1; j < 7; j++) {
			if (PositionObject[j] != null) {
				tempArray.Add(j);
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).HP - 10;
			}
		}
		if (CurrentHero != 0) {
			DamageHero(CurrentHero, 10);
			if (UnityEngine.Random.Range(0, 6) == 0) {
				DamageHero(CurrentHero, 25);
				Object.Instantiate(LookupSpell[59].Effect1, HeroObject.transform.position, new Quaternion(0F, 0F, 0F, 1F));
			}
			else {
				if (tempArray.length > 0) {
					tempInt = UnityEngine.Random.Range(0, tempArray.length);
					DamageUnit(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt]), 25);
					Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
					tempArray.RemoveAt(tempInt);
				}
				if (tempArray.length > 0) {
					tempInt = UnityEngine.Random.Range(0, tempArray.length);
					DamageUnit(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt]), 25);
					Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
					tempArray.RemoveAt(tempInt);
				}
			}
		}
		else {
			// With no hero, the same two-unit 25 damage is applied, without the 1 in 6 roll.
			if (tempArray.length > 0) {
				tempInt = UnityEngine.Random.Range(0, tempArray.length);
				DamageUnit(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt]), 25);
				Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
				tempArray.RemoveAt(tempInt);
			}
			if (tempArray.length > 0) {
				tempInt = UnityEngine.Random.Range(0, tempArray.length);
				DamageUnit(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt]), 25);
				Object.Instantiate(LookupSpell[59].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[tempInt])], new Quaternion(0F, 0F, 0F, 1F));
				tempArray.RemoveAt(tempInt);
			}
		}
	}
	/// <summary>
	/// mob is a boxed int slot index, and the slot must hold a unit or the GetComponent calls fail.
	/// Spawns the effect of spell entry 79 at that slot, then zeroes fourteen myStatus entries on
	/// the unit, the same set that EggplantPurge clears.
	/// </summary>
	public virtual void CureDOT(System.Object mob) {
		Object.Instantiate(LookupSpell[79].Effect1, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)], RotationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)]);
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_acid] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_rot] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_poisonBarrage] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_barbedArrow] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_blight] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_decay] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_dartPoison] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_skullCracked] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_diviLight] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_heartstrike] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_rustyPikes] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_greatDecay] = 0;
		((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mob)].GetComponent(typeof(UnitScript))).myStatus[a_deathBreath] = 0;
	}
	/// <summary>
	/// Clears the same fourteen status entries on every unit in slots 1 to 6 and resets three
	/// global effect counters. Slots 7 to 12 are not touched.
	/// </summary>
	public virtual void EggplantPurge() {
		for (int j = 1; j < 7; j++) {
			// The bool cast uses Unity's object conversion, which is false for both a null slot
			// and a destroyed object.
			if (((bool)(PositionObject[j]))) {
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_acid] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_rot] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonBarrage] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_barbedArrow] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blight] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_decay] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_dartPoison] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_skullCracked] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_diviLight] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_heartstrike] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_rustyPikes] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_greatDecay] = 0;
				((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_deathBreath] = 0;
			}
			// Briared is reset for every slot from 1 to 6, including empty slots, because this
			// line sits outside the occupancy check.
			Briared[j] = 0;
		}
		g_hateSpirits = 0;
		g_exhaleDeath = 0;
		g_impSwarm = 0;
	}
	/// <summary>
	/// A two-call countdown that runs while the battleground's Blade_Of_The_Reaper flag is set. On
	/// a call with the counter at 0, it is set to 2 and then lowered to 1, so nothing fires. On the
	/// next call it drops to 0 and the strike fires. The counter restarts on the call after that,
	/// so strikes land on every second call.
	/// </summary>
	public virtual void StrikeOfTheReaper() {
		if (g_strikeOfTheReaper == 0 && WorldMapClick.Blade_Of_The_Reaper[Battleground] == true) {
			g_strikeOfTheReaper = 2;
		}
		if (g_strikeOfTheReaper > 0) {
			g_strikeOfTheReaper--;
			if (g_strikeOfTheReaper == 0) {
				// Draws 1 to 20, so 19 times in 20 the strike targets slots 7 to 12, and on a roll
				// of 1 it targets slots 1 to 6.
				if (UnityEngine.Random.Range(1, 21) > 1) {
					tempArray.Clear();
					for (int j = 7; j < 13; j++) {
						if (((bool)(PositionObject[j]))) {
							tempArray.Add(j);
						}
					}
					if (tempArray.length > 0) {
						// One random occupied slot is set to exactly 1 HP rather than damaged, so
						// the strike never kills a unit by itself. If the chosen side is empty,
						// nothing happens.
						tempInt = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
						((UnitScript)PositionObject[tempInt].GetComponent(typeof(UnitScript))).HP = 1;
						Object.Instantiate(Reaper_Effect, FormationVector[tempInt], RotationVector[tempInt]);
					}
				}
				else {
					tempArray.Clear();
					for (int j = 1; j < 7; j++) {
						if (((bool)(PositionObject[j]))) {
							tempArray.Add(j);
						}
					}
					if (tempArray.length > 0) {
						tempInt = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
						((UnitScript)PositionObject[tempInt].GetComponent(typeof(UnitScript))).HP = 1;
						Object.Instantiate(Reaper_Effect, FormationVector[tempInt], RotationVector[tempInt]);
					}
				}
			}
		}
	}
	/// <summary>
	/// Builds a multi-line tooltip from the WorldMapClick.UnitList row for unit and its class entry
	/// in WorldMapClick.Unit. The text is stored in the ttString field and also returned. Unit
	/// values of 0 or below return null, and the &gt; 0 test is done through Boo's dynamic operator
	/// because unit is an object. For example, level 3 with 40 of 50 HP gives the lines "Level 3"
	/// and "40/50~HP".
	/// </summary>
	public virtual string getTT(System.Object unit) {
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", unit, (object)(0)))) {
			ttString = string.Empty;
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(WorldMapClick.Unit[WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_class]].myName, "\n ");
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Level ", WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_lvl].ToString()), "\n"), WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_hp].ToString()), "/"), WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_mhp].ToString()), "~HP\n"));
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_stm].ToString(), "/"), WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_stm].ToString()), "~Stamina\n"));
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, Boo.Lang.Runtime.RuntimeServices.op_Addition(WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_atk].ToString(), "~Attack\n"));
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, Boo.Lang.Runtime.RuntimeServices.op_Addition(WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_def].ToString(), "~Defense\n"));
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, Boo.Lang.Runtime.RuntimeServices.op_Addition(WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_spd].ToString(), "~Speed"));
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, "\n");
			// Ends with the damage type and alignment from the class entry, separated by "/", then
			// Melee or Ranged on its own line.
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, StringDamage[WorldMapClick.Unit[WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_class]].damageType]);
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, "/");
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, StringAlign[WorldMapClick.Unit[WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_class]].alignmentType]);
			ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, "\n");
			if (!WorldMapClick.Unit[WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_class]].ranged) {
				ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, "Melee");
			}
			else {
				ttString = Boo.Lang.Runtime.RuntimeServices.op_Addition(ttString, "Ranged");
			}
			return ttString;
		}
		else {
			return null;
		}
	}
	/// <summary>
	/// For faction 1, searches slots 1 to 6 for objects whose myEntry equals Army1[unit]. Every
	/// match is destroyed and A1Deploy[unit] is cleared. Any other faction value searches slots 7
	/// to 12 against Army2 and A2Deploy. Unity's Destroy takes effect at the end of the frame, so
	/// PositionObject entries stay non-null for the rest of the current frame.
	/// </summary>
	public static void RemoveUnit(System.Object unit, System.Object faction) {
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(faction, (object)(1))) {
			for (int j = 1; j < 7; j++) {
				if (PositionObject[j] != null && ((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myEntry == Army1[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)]) {
					A1Deploy[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)] = false;
					Object.Destroy(PositionObject[j]);
				}
			}
		}
		else {
			for (int j = 7; j < 13; j++) {
				if (PositionObject[j] != null && ((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myEntry == Army2[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)]) {
					A2Deploy[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit)] = false;
					Object.Destroy(PositionObject[j]);
				}
			}
		}
	}
	/// <summary>
	/// Scores a unit as HP plus attack times speed plus defense plus stamina plus four times level,
	/// using the static tempPower field as the accumulator. For example, HP 50, attack 6, speed 3,
	/// defense 4, stamina 10 and level 2 give 50 + 18 + 4 + 10 + 8 = 90.
	/// </summary>
	public static int UnitPower(System.Object unit) {
		tempPower = 0;
		tempPower += WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_hp];
		tempPower += (WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_atk] * WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_spd]);
		tempPower += WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_def];
		tempPower += WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_stm];
		tempPower += WorldMapClick.UnitList[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(unit), u_lvl] * 4;
		return tempPower;
	}
	/// <summary>
	/// Increments the static systemMessage counter and returns the new value, so successive calls
	/// yield increasing ids, starting at 1 from a counter of 0.
	/// </summary>
	public static int SM() {
		systemMessage++;
		return systemMessage;
	}
}
