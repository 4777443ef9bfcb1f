/*
 * Applies combat results to the twelve formation slots and to the hero and villain records, and
 * moves units between slots. DamageUnit turns a raw damage number into HP loss. It rolls a
 * critical hit and a randomized defense, scales that defense by the target's state, formation
 * status and weather, then spawns a floating counter and ticks down the target's hit-counted
 * statuses. DamageHero and DamageVillain do a flat defense subtraction on the world-map records,
 * and HealUnit caps healing at MaxHP. All of them share class-level statics such as
 * PositionObject, FormationVector, DC and the damage totals, and SuperSwap, SwapRight and SwapLeft
 * keep each unit's Station, Location and MyRotation in step with the slot it lands in.
 */
using System;
using Boo.Lang.Runtime;

public partial class BattleScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Slots 1–6 and 7–12 form the two sides. The target's UnitScript is read before any null
    /// check, so hurtUnit must hold a unit. Every call grants 5 experience, drains 2 stamina and
    /// consumes one charge of several statuses, even when the hit deals nothing.
    /// </summary>
    public static void DamageUnit(int hurtUnit, int thisDamage)
    {
        // Random.Range with ints excludes the upper bound, so 0 comes up one time in 20. A crit
        // multiplies damage by 1.5 and truncates: 15 becomes 22. criticalHit is a shared static
        // that the damage counters read further down and that is cleared at the end.
        if (UnityEngine.Random.Range(0, 20) == 0)
        {
            criticalHit = true;
            thisDamage = (int)(thisDamage * 1.5F);
        }
        // Always allow some variance in defense!
        thisDefense = UnityEngine.Random.Range(1, DefenseFormation[hurtUnit] + BonusDefense[hurtUnit]);
        // Stamina at or below 0 and faltering each halve defense, and they stack: a rolled 8 drops
        // to 2 when both hold. A positive a_cleaved status then overrides everything to 0.
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Stamina <= 0)
            thisDefense *= 0.5F;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Faltering > 0)
            thisDefense *= 0.5F;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_cleaved] > 0)
            thisDefense = 0;
        // Formation status only scales a positive defense. Status 3 halves it and status 4 doubles
        // it, so 6 becomes 3 or 12.
        if (thisDefense > 0)
        {
            if (StatusFormation[hurtUnit] == 3)
                thisDefense -= (thisDefense * 0.5F);
            if (StatusFormation[hurtUnit] == 4)
                thisDefense += thisDefense;
        }
        // Weather counts if either the battleground's map weather or WorldStats.battleWeather
        // matches. Codes 2 and 4 touch only slots 7–12, and codes 5 and 6 only slots 1–6, in each
        // case only ranged units whose DamageType is not 0. Codes 2 and 5 cut defense by a
        // truncated third, and 4 and 6 by a truncated half. Example: defense 10 under code 2 loses
        // (int)3.3 = 3 and ends at 7.
        if (WorldMapClick.Weather[Battleground] == 2 || WorldStats.battleWeather == 2)
            if (hurtUnit > 6 && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Ranged && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).DamageType != 0) 
                thisDefense -= (int)(thisDefense * 0.33F);
                
        if (WorldMapClick.Weather[Battleground] == 5 || WorldStats.battleWeather == 5)
            if (hurtUnit < 7 && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Ranged && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).DamageType != 0) 
                thisDefense -= (int)(thisDefense * 0.33F);

        if (WorldMapClick.Weather[Battleground] == 4 || WorldStats.battleWeather == 4)
            if (hurtUnit > 6 && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Ranged && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).DamageType != 0) 
                thisDefense -= (int)(thisDefense * 0.5F);

        if (WorldMapClick.Weather[Battleground] == 6 || WorldStats.battleWeather == 6)
            if (hurtUnit < 7 && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Ranged && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).DamageType != 0) 
                thisDefense -= (int)(thisDefense * 0.5F);

        // The flat ReduceDamage comes off the damage, not the defense. If it brings damage to 0 or
        // below, neither the normal hit, the one-point minimum nor the undefended branch applies
        // anything.
        thisDamage -= ReduceDamage[hurtUnit];
        // A positive a_skirmish status zeroes the damage, so the hit changes no HP but still runs
        // the bookkeeping at the end.
        if (PositionObject[hurtUnit] != null && ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_skirmish] > 0)
            thisDamage = 0;

        // Fractional defense is rounded up, so a rolled 1 that was quartered to 0.25 still counts
        // as 1 and keeps the hit on the defended path. A zero, as from a_cleaved, reaches the
        // undefended branch.
        thisDefense = UnityEngine.Mathf.CeilToInt(thisDefense);

        if (thisDefense > 0)
        {
            // While g_shieldFaith is positive, damage to slots 1–6 is halved and truncated before
            // it is compared with defense: 20 against 7 becomes 10 − 7 = 3.
            if (hurtUnit < 7 && g_shieldFaith > 0)
                thisDamage = (int)(thisDamage * 0.5F);
            // Normal hit: HP drops by the excess of damage over defense, for example 20 − 7 = 13.
            // The same amount goes into the totals and onto a counter spawned at the slot's
            // formation position. The log line ends in a random number from 1 to 9999.
            if (thisDamage - thisDefense > 0 && PositionObject[hurtUnit] != null)
            {
                UnityEngine.Debug.Log(RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(thisDamage.ToString(), 
                        " damage is reduced by "), 
                        thisDefense.ToString()), 
                        " and hits Slot "), 
                        hurtUnit.ToString()), 
                        " causing "), 
                        (thisDamage - thisDefense).ToString()), 
                        " damage. "), 
                        UnityEngine.Random.Range(1, 10000).ToString()));
                ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).HP = (int)(((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).HP - (thisDamage - thisDefense));
                // A hit on slots 7–12 is added to turtleDamage and a hit on 1–6 to owlDamage,
                // besides totalDamage.
                totalDamage += thisDamage - thisDefense;
                if (hurtUnit > 6)
                    turtleDamage += thisDamage - thisDefense;
                else 
                    owlDamage += thisDamage - thisDefense;
                // DC holds the newest spawned counter. Its amount, and Crit on a critical hit, are
                // filled right after Instantiate.
                DC = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(damageCounter, FormationVector[hurtUnit], new UnityEngine.Quaternion(0, 0, 0, 1)));
                ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).amount = (int)(thisDamage - thisDefense);
                if (criticalHit)
                            ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).Crit = true;
            }
            // Minimum-damage rule: when positive damage does not exceed defense, the unit still
            // loses exactly 1 HP. For example, 5 damage against 9 defense deals 1.
            if (thisDamage > 0 && !(thisDamage - thisDefense > 0) && PositionObject[hurtUnit] != null)
            {
                UnityEngine.Debug.Log(RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition("1", 
                        " damage hits Slot "), 
                        hurtUnit.ToString()), 
                        " because some damage must be done. "),
                        UnityEngine.Random.Range(1, 10000).ToString()));
                ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).HP - 1;
                totalDamage += 1;
                if (hurtUnit > 6)
                    turtleDamage += 1;
                else 
                    owlDamage += 1;
                DC = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(damageCounter, FormationVector[hurtUnit], new UnityEngine.Quaternion(0, 0, 0, 1)));
                ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).amount = 1;
                if (criticalHit)
                            ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).Crit = true;
            }
        }
        // Defense is negative or zero result
        else if (thisDamage > 0 && PositionObject[hurtUnit] != null)
        {
            // Undefended path: the whole damage is applied with no one-point floor. The outer test
            // already required damage to be positive.
            UnityEngine.Debug.Log(RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(thisDamage.ToString(), 
                    " damage is not reduced by unit's defense and hits Slot "), 
                    hurtUnit.ToString()), 
                    " causing "), 
                    (thisDamage - thisDefense).ToString()), 
                    " damage. "), 
                    UnityEngine.Random.Range(1, 10000).ToString()));

            // The same g_shieldFaith halving as on the defended path, for slots 1–6: 25 becomes
            // 12, and 1 becomes 0.
            if (hurtUnit < 7 && g_shieldFaith > 0)
                thisDamage = (int)(thisDamage * 0.5F);

            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).HP - thisDamage;
            // HP, the totals and the counter all receive the value after halving.
            totalDamage += thisDamage;
            if (hurtUnit > 6)
                turtleDamage += thisDamage;
            else 
                owlDamage += thisDamage;
            DC = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(damageCounter, FormationVector[hurtUnit], new UnityEngine.Quaternion(0, 0, 0, 1)));
            ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).amount = thisDamage;
            if (criticalHit)
                        ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).Crit = true;  
            
        }
        // Bookkeeping runs whatever damage landed. The UnitList row chosen by the unit's myEntry
        // gains 5 in the u_exp column, and Stamina falls by 2, so repeated hits drive Stamina to 0
        // and halve defense on later hits.
        WorldMapClick.UnitList[((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myEntry , u_exp] += 5;
        ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Stamina = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).Stamina - 2;
        // NaturesAided is counted in hits per slot, and g_boneWall loses one charge for each hit
        // on slots 7–12.
        if (NaturesAided[hurtUnit] > 0)
            NaturesAided[hurtUnit] = NaturesAided[hurtUnit] - 1;
        if (g_boneWall > 0 && hurtUnit > 6)
            g_boneWall--;
        // Each of these statuses loses one charge per hit taken, down to 0. Because a_skirmish and
        // a_cleaved were read earlier in this call, the hit that spends the last charge still gets
        // its effect.
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_skirmish] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_skirmish] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_skirmish] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_cleaved] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_cleaved] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_cleaved] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_arcaneTorrent] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_arcaneTorrent] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_arcaneTorrent] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_meleeStance] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_meleeStance] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_meleeStance] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_shieldwall] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_shieldwall] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_shieldwall] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_shieldSpell] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_shieldSpell] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_shieldSpell] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_hide] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_hide] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_hide] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_unbreaking] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_unbreaking] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_unbreaking] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_dancingBlades] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_dancingBlades] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_dancingBlades] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_feignRetreat] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_feignRetreat] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_feignRetreat] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_finesse] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_finesse] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_finesse] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_illusion] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_illusion] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_illusion] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_ironWall] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_ironWall] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_ironWall] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_deception] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_deception] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_deception] - 1;
        if (((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_runeguard] > 0)
            ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_runeguard] = ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).myStatus[a_runeguard] - 1;
        ((UnitScript)PositionObject[hurtUnit].GetComponent(typeof(UnitScript))).CheckFalter();
        // Clearing the shared crit flag makes the next call start unflagged. The counters above
        // have already copied it.
        criticalHit = false;
    }

    /// <summary>
    /// hero and damage arrive as object, so the Boo runtime performs the subtraction and comparison
    /// dynamically, and the index is unboxed as an int. Nothing happens while HeroObject is
    /// missing. When it is present, HP drops by damage minus the hero record's Defense if that is
    /// positive (15 against 4 costs 11), otherwise by exactly 1, and the same amount is added to
    /// owlDamage.
    /// </summary>
    public static void DamageHero(object hero, object damage)
    {
        if (HeroObject)
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", damage, WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].Defense), 0)))
            {
                WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].HP = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].HP, RuntimeServices.InvokeBinaryOperator("op_Subtraction", damage, WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].Defense)));
                owlDamage = RuntimeServices.UnboxSingle((RuntimeServices.InvokeBinaryOperator("op_Addition", owlDamage, RuntimeServices.InvokeBinaryOperator("op_Subtraction", damage, WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].Defense))));
            }
        else
            {
                WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].HP = WorldMapClick.Hero[RuntimeServices.UnboxInt32(hero)].HP - 1;
                owlDamage += 1;
                
            }
        
    }

    /// <summary>
    /// Mirrors DamageHero for the villain record. It requires VillainObject, subtracts either
    /// damage minus Defense or a minimum of 1 from WorldMapClick.Villain, and adds the amount to
    /// turtleDamage.
    /// </summary>
    public static void DamageVillain(object villain, object damage)
    {
        if (VillainObject)
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", damage, WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].Defense), 0)))
            {
                WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].HP = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].HP, RuntimeServices.InvokeBinaryOperator("op_Subtraction", damage, WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].Defense)));
                turtleDamage = RuntimeServices.UnboxSingle((RuntimeServices.InvokeBinaryOperator("op_Addition", turtleDamage, RuntimeServices.InvokeBinaryOperator("op_Subtraction", damage, WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].Defense))));
            }
        else
            {
                WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].HP = WorldMapClick.Villain[RuntimeServices.UnboxInt32(villain)].HP - 1;
                turtleDamage += 1;
                
            }
    }

    /// <summary>
    /// unit and health are boxed, so the unboxing and the health arithmetic go through the Boo
    /// runtime.
    /// </summary>
    public static void HealUnit(object unit, object health)
    {
        // Acts only when the unit is below MaxHP. If HP plus health stays strictly under the cap,
        // the full amount is added; otherwise the counter shows only the missing HP and HP is set
        // to MaxHP. Example: HP 90 of 100 healed by 15 shows 10 and ends at 100. Both paths flag
        // the counter with heals.
        if (((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).HP < ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).MaxHP)
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.InvokeBinaryOperator("op_Addition", ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).HP, health), ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).MaxHP))){
                ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).HP = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).HP, health));
                DC = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(damageCounter, FormationVector[RuntimeServices.UnboxInt32(unit)], new UnityEngine.Quaternion(0, 0, 0, 1)));
                ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).amount = RuntimeServices.UnboxInt32(health);
                ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).heals = true;
            }
        else
            {
                // The shown amount is computed from the old HP before the assignment below raises
                // HP to the cap. Putting the assignment first would always show 0.
                DC = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(damageCounter, FormationVector[RuntimeServices.UnboxInt32(unit)], new UnityEngine.Quaternion(0, 0, 0, 1)));
                ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).amount = ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).MaxHP - ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).HP;
                ((DamageSpawnScript)DC.GetComponent(typeof(DamageSpawnScript))).heals = true;
                ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[RuntimeServices.UnboxInt32(unit)].GetComponent(typeof(UnitScript))).MaxHP;
            }
    }

    /// <summary>
    /// Moves the unit in slot unit to slot dest, exchanging it with whatever is there, and points
    /// each moved unit's Station, Location and MyRotation at its new slot. It accepts any two slots
    /// and checks Faltering, where SwapRight and SwapLeft check stun. A refusal posts an error to
    /// WorldStats with TimeError 200 and leaves the slots as they were. SelectedFormation becomes
    /// dest in every case, including a refusal.
    /// </summary>
    public static void SuperSwap(int unit, int dest)
    {
        if (PositionObject[unit] && PositionObject[dest])
            if (!(((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).Faltering > 0) && !(((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).Faltering > 0))
            {
                // tempObject is a shared static used as scratch. The dest unit's fields are
                // written through PositionObject[dest] before that slot is overwritten with
                // tempObject, so this order must be kept.
                tempObject = PositionObject[unit];
                ((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).Station = dest;
                ((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).Location = FormationVector[dest];
                ((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[dest];
                PositionObject[unit] = PositionObject[dest];
                ((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).Station = unit;
                ((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).Location = FormationVector[unit];
                ((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[unit];
                PositionObject[dest] = tempObject;
            }
            else
            {
                WorldStats.Error = "You can\'t swap faltering units.";
                WorldStats.TimeError = 200;
            }
        else
            if (PositionObject[unit])
                if (!(((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).Faltering > 0))
                {
                    ((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).Station = dest;
                    ((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).Location = FormationVector[dest];
                    ((UnitScript)PositionObject[unit].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[dest];
                    // Only the source is occupied: it moves to dest and its old slot is emptied.
                    PositionObject[dest] = PositionObject[unit];
                    PositionObject[unit] = null;
                }
                else
                {
                    WorldStats.Error = "You can\'t swap faltering units.";
                    WorldStats.TimeError = 200;
                }
            else
                if (!(((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).Faltering > 0))
                {
                    ((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).Station = unit;
                    ((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).Location = FormationVector[unit];
                    ((UnitScript)PositionObject[dest].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[unit];
                    // Only dest is occupied: it moves into slot unit and dest is emptied.
                    PositionObject[unit] = PositionObject[dest];
                    PositionObject[dest] = null;
                }
                else
                {
                    WorldStats.Error = "You can\'t swap faltering units.";
                    WorldStats.TimeError = 200;
                }
        SelectedFormation = dest;
    }

    /// <summary>
    /// Moves the unit in swapUnit one place right within its row of three (1–3, 4–6, 7–9, 10–12).
    /// The rightmost slots 3, 6, 9 and 12 match no case, so nothing happens for them. A unit with a
    /// nonzero a_stun or a p_deathmatch flag blocks the move, on either side when the neighbour is
    /// occupied. swapUnit itself is read without a null check.
    /// </summary>
    public virtual void SwapRight(int swapUnit)
    {
        switch (swapUnit)
        {	
        case 1:		
        case 2:		
        case 4:		
        case 5:		
        case 7:		
        case 8:		
        case 10:		
        case 11:
            if (PositionObject[swapUnit + 1] != null)
                if (((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0 && ((UnitScript)PositionObject[swapUnit + 1].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0 && !p_deathmatch[swapUnit] && !p_deathmatch[swapUnit + 1])
                    {
                        // Same exchange order as SuperSwap: the moving unit's fields are set
                        // first, then the neighbour's fields through PositionObject[swapUnit + 1]
                        // before that slot is overwritten.
                        tempObject = PositionObject[swapUnit];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Station = swapUnit + 1;
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Location = FormationVector[swapUnit + 1];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[swapUnit + 1];
                        PositionObject[swapUnit] = PositionObject[swapUnit + 1];
                        ((UnitScript)PositionObject[swapUnit + 1].GetComponent(typeof(UnitScript))).Station = swapUnit;
                        ((UnitScript)PositionObject[swapUnit + 1].GetComponent(typeof(UnitScript))).Location = FormationVector[swapUnit];
                        ((UnitScript)PositionObject[swapUnit + 1].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[swapUnit];
                        PositionObject[swapUnit + 1] = tempObject;
                        PositionObject[swapUnit + 1] = tempObject;
                    }
                else
                    {
                        WorldStats.Error = "You can\'t swap stunned units!";
                        WorldStats.TimeError = 200;
                    }
            else
                if (((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0 && !p_deathmatch[swapUnit])
                    {
                        // The neighbour slot is empty, so the unit moves right and its old slot
                        // takes the null from swapUnit + 1.
                        tempObject = PositionObject[swapUnit];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Station = swapUnit + 1;
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Location = FormationVector[swapUnit + 1];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[swapUnit + 1];
                        PositionObject[swapUnit] = PositionObject[swapUnit + 1];
                        PositionObject[swapUnit + 1] = tempObject;
                    }
                else
                    {
                        WorldStats.Error = "You can\'t swap stunned units!";
                        WorldStats.TimeError = 200;
                    }
            break;
        }
    }

    /// <summary>
    /// Mirrors SwapRight, moving one place left. The accepted slots are 2, 3, 5, 6, 8, 9, 11 and
    /// 12, so the leftmost 1, 4, 7 and 10 are ignored. The same stun and p_deathmatch rules apply.
    /// </summary>
    public virtual void SwapLeft(int swapUnit)
    {
        switch (swapUnit)
        {	
        case 3:		
        case 2:		
        case 6:		
        case 5:		
        case 9:		
        case 8:		
        case 12:		
        case 11:
            if (PositionObject[swapUnit - 1] != null)
                if (((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0 && ((UnitScript)PositionObject[swapUnit - 1].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0 && !p_deathmatch[swapUnit] && !p_deathmatch[swapUnit - 1])
                    {
                        // The neighbour's fields are set through PositionObject[swapUnit - 1]
                        // before that slot receives tempObject.
                        tempObject = PositionObject[swapUnit];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Station = swapUnit - 1;
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Location = FormationVector[swapUnit - 1];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[swapUnit - 1];
                        PositionObject[swapUnit] = PositionObject[swapUnit - 1];
                        ((UnitScript)PositionObject[swapUnit - 1].GetComponent(typeof(UnitScript))).Station = swapUnit;
                        ((UnitScript)PositionObject[swapUnit - 1].GetComponent(typeof(UnitScript))).Location = FormationVector[swapUnit];
                        ((UnitScript)PositionObject[swapUnit - 1].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[swapUnit];
                        PositionObject[swapUnit - 1] = tempObject;
                        PositionObject[swapUnit - 1] = tempObject;
                    }
                else
                    {
                        WorldStats.Error = "You can\'t swap stunned units!";
                        WorldStats.TimeError = 200;
                    }
            else
                if (((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0 && !p_deathmatch[swapUnit])
                    {
                        // The neighbour slot is empty, so the unit moves left and swapUnit
                        // receives the null.
                        tempObject = PositionObject[swapUnit];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Station = swapUnit - 1;
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).Location = FormationVector[swapUnit - 1];
                        ((UnitScript)PositionObject[swapUnit].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[swapUnit - 1];
                        PositionObject[swapUnit] = PositionObject[swapUnit - 1];
                        PositionObject[swapUnit - 1] = tempObject;
                    }
                else
                    {
                        WorldStats.Error = "You can\'t swap stunned units!";
                        WorldStats.TimeError = 200;
                    }
            break;
        }
    }
}
