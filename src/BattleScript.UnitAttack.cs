/*
 * Resolves one attack by the unit in a numbered formation slot. Slots 1 to 6 and slots 7 to 12
 * face each other. UnitAttack first picks a slot on the other side, using a fixed or coin-flipped
 * priority order, and stores it in the shared static targetSet. With a target, it builds a float
 * genDamage through a chain of adjustments: class data from WorldMapClick, stance, statuses,
 * weather and random spread. It then applies retaliation and on-hit effects, grants experience,
 * spends stamina, ticks down statuses and finally calls DamageUnit. With no target, an attacker in
 * slots 1 to 6 hits the villain and one in slots 7 to 12 hits the hero.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
    /// <summary>
    /// unit arrives boxed, so every comparison goes through the Boo RuntimeServices helpers;
    /// UnboxInt32 expects a boxed int. A value outside 1 to 12 matches none of the selection
    /// blocks, leaves targetSet at 0 and falls through to the villain or hero branch.
    /// </summary>
    public static  void  UnitAttack( object  unit ) {
        // An empty attacker slot ends the call with no effect at all, so callers may invoke this
        // for slots that have no unit in them.
        if (PositionObject[RuntimeServices.UnboxInt32(unit)])
        {
            // CheckBonuses runs before anything below is read, including BonusAttack, which is
            // added to the attack value further down.
            CheckBonuses();
            // targetSet is a shared static that doubles as the result of the search; 0 means no
            // target. Each later test depends on it starting at 0. A value left over from the
            // previous attack would skip the whole search and send this attack at the old slot.
            targetSet = 0;
            // Slot 1 tries slots 7, 10, 11, 8, 12, 9 in that order and stops at the first occupied
            // one. Each later test is guarded by targetSet == 0, so an earlier hit is never
            // overwritten. Example: with 7 and 10 empty and 11 occupied, targetSet becomes 11.
            if (RuntimeServices.EqualityOperator(unit, 1))
            {
                if (PositionObject[7] != null)
                {
                    targetSet = 7;
                }
                if (targetSet == 0 && PositionObject[10] != null)
                {
                    targetSet = 10;
                }
                if (targetSet == 0 && PositionObject[11] != null)
                {
                    targetSet = 11;
                }
                if (targetSet == 0 && PositionObject[8] != null)
                {
                    targetSet = 8;
                }
                if (targetSet == 0 && PositionObject[12] != null)
                {
                    targetSet = 12;
                }
                if (targetSet == 0 && PositionObject[9] != null)
                {
                    targetSet = 9;
                }
            }
            // Slot 2 tries slots 8 and then 11 first. Only if both are empty does it fall back to
            // the other four slots.
            if (RuntimeServices.EqualityOperator(unit, 2))
            {
                if (PositionObject[8])
                {
                    targetSet = 8;
                }
                if (targetSet == 0 && PositionObject[11])
                {
                    targetSet = 11;
                }
                if (targetSet == 0)
                {
                    // Random.Range with int arguments excludes the upper bound, so it yields 0 or
                    // 1 with equal odds. On 0 the order is 12, 9, 10, 7. On 1 it is 10, 7, 12, 9.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        if (targetSet == 0 && PositionObject[12])
                        {
                            targetSet = 12;
                        }
                        if (targetSet == 0 && PositionObject[9])
                        {
                            targetSet = 9;
                        }
                        if (targetSet == 0 && PositionObject[10])
                        {
                            targetSet = 10;
                        }
                        if (targetSet == 0 && PositionObject[7])
                        {
                            targetSet = 7;
                        }
                    }
                    else
                    {
                        if (targetSet == 0 && PositionObject[10])
                        {
                            targetSet = 10;
                        }
                        if (targetSet == 0 && PositionObject[7])
                        {
                            targetSet = 7;
                        }
                        if (targetSet == 0 && PositionObject[12])
                        {
                            targetSet = 12;
                        }
                        if (targetSet == 0 && PositionObject[9])
                        {
                            targetSet = 9;
                        }
                    }
                }
            }
            // Slot 3 mirrors slot 1: it tries 9, 12, 11, 8, 10, 7.
            if (RuntimeServices.EqualityOperator(unit, 3))
            {
                if (PositionObject[9] != null)
                {
                    targetSet = 9;
                }
                if (targetSet == 0 && PositionObject[12] != null)
                {
                    targetSet = 12;
                }
                if (targetSet == 0 && PositionObject[11] != null)
                {
                    targetSet = 11;
                }
                if (targetSet == 0 && PositionObject[8] != null)
                {
                    targetSet = 8;
                }
                if (targetSet == 0 && PositionObject[10] != null)
                {
                    targetSet = 10;
                }
                if (targetSet == 0 && PositionObject[7] != null)
                {
                    targetSet = 7;
                }
            }
            // Slots 4 to 6 use the same orders as slots 1 to 3, but only when they are allowed to
            // attack. That needs the class table's ranged flag, or an empty slot three below them
            // (1 for 4, 2 for 5, 3 for 6).
            if (RuntimeServices.EqualityOperator(unit, 4))
            {
                // The ranged flag is read through a chain: UnitScript.myEntry gives the row in
                // WorldMapClick.UnitList, column u_class of that row indexes WorldMapClick.Unit,
                // and that entry's ranged is used. This differs from the UnitScript.Ranged field
                // read later. A blocked unit here keeps targetSet at 0, and because slot 4 is
                // below 7, it then reaches the villain branch instead of doing nothing.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[4] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].ranged || !PositionObject[1])
                {
                    if (PositionObject[7] != null)
                    {
                        targetSet = 7;
                    }
                    if (targetSet == 0 && PositionObject[10] != null)
                    {
                        targetSet = 10;
                    }
                    if (targetSet == 0 && PositionObject[11] != null)
                    {
                        targetSet = 11;
                    }
                    if (targetSet == 0 && PositionObject[8] != null)
                    {
                        targetSet = 8;
                    }
                    if (targetSet == 0 && PositionObject[12] != null)
                    {
                        targetSet = 12;
                    }
                    if (targetSet == 0 && PositionObject[9] != null)
                    {
                        targetSet = 9;
                    }
                }
            }
            if (RuntimeServices.EqualityOperator(unit, 5))
            {
                // Same gate for slot 5: it needs the ranged class or an empty slot 2, then uses
                // slot 2's order: 8, 11, then the coin flip.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[5] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].ranged || !PositionObject[2])
                {
                    if (PositionObject[8])
                    {
                        targetSet = 8;
                    }
                    if (targetSet == 0 && PositionObject[11])
                    {
                        targetSet = 11;
                    }
                    if (targetSet == 0)
                    {
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            if (targetSet == 0 && PositionObject[12])
                            {
                                targetSet = 12;
                            }
                            if (targetSet == 0 && PositionObject[9])
                            {
                                targetSet = 9;
                            }
                            if (targetSet == 0 && PositionObject[10])
                            {
                                targetSet = 10;
                            }
                            if (targetSet == 0 && PositionObject[7])
                            {
                                targetSet = 7;
                            }
                        }
                        else
                        {
                            if (targetSet == 0 && PositionObject[10])
                            {
                                targetSet = 10;
                            }
                            if (targetSet == 0 && PositionObject[7])
                            {
                                targetSet = 7;
                            }
                            if (targetSet == 0 && PositionObject[12])
                            {
                                targetSet = 12;
                            }
                            if (targetSet == 0 && PositionObject[9])
                            {
                                targetSet = 9;
                            }
                        }
                    }
                }
            }
            if (RuntimeServices.EqualityOperator(unit, 6))
            {
                // Same gate for slot 6: it needs the ranged class or an empty slot 3, then uses
                // slot 3's order: 9, 12, 11, 8, 10, 7.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[6] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].ranged || !PositionObject[3])
                {
                    if (PositionObject[9] != null)
                    {
                        targetSet = 9;
                    }
                    if (targetSet == 0 && PositionObject[12] != null)
                    {
                        targetSet = 12;
                    }
                    if (targetSet == 0 && PositionObject[11] != null)
                    {
                        targetSet = 11;
                    }
                    if (targetSet == 0 && PositionObject[8] != null)
                    {
                        targetSet = 8;
                    }
                    if (targetSet == 0 && PositionObject[10] != null)
                    {
                        targetSet = 10;
                    }
                    if (targetSet == 0 && PositionObject[7] != null)
                    {
                        targetSet = 7;
                    }
                }
            }
            // Slots 7 to 9 attack into slots 1 to 6 with the mirror image of the orders above.
            // Slot 7 tries 1, 4, 5, 2, 6, 3.
            if (RuntimeServices.EqualityOperator(unit, 7))
            {
                if (PositionObject[1] != null)
                {
                    targetSet = 1;
                }
                if (targetSet == 0 && PositionObject[4] != null)
                {
                    targetSet = 4;
                }
                if (targetSet == 0 && PositionObject[5] != null)
                {
                    targetSet = 5;
                }
                if (targetSet == 0 && PositionObject[2] != null)
                {
                    targetSet = 2;
                }
                if (targetSet == 0 && PositionObject[6] != null)
                {
                    targetSet = 6;
                }
                if (targetSet == 0 && PositionObject[3] != null)
                {
                    targetSet = 3;
                }
            }
            // Slot 8 tries slots 2 and then 5 first. Only if both are empty does it fall back to
            // the other four slots.
            if (RuntimeServices.EqualityOperator(unit, 8))
            {
                if (PositionObject[2])
                {
                    targetSet = 2;
                }
                if (targetSet == 0 && PositionObject[5])
                {
                    targetSet = 5;
                }
                if (targetSet == 0)
                {
                    // On a roll of 0 the order is 4, 1, 6, 3. On 1 it is 6, 3, 4, 1.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        if (targetSet == 0 && PositionObject[4])
                        {
                            targetSet = 4;
                        }
                        if (targetSet == 0 && PositionObject[1])
                        {
                            targetSet = 1;
                        }
                        if (targetSet == 0 && PositionObject[6])
                        {
                            targetSet = 6;
                        }
                        if (targetSet == 0 && PositionObject[3])
                        {
                            targetSet = 3;
                        }
                    }
                    else
                    {
                        if (targetSet == 0 && PositionObject[6])
                        {
                            targetSet = 6;
                        }
                        if (targetSet == 0 && PositionObject[3])
                        {
                            targetSet = 3;
                        }
                        if (targetSet == 0 && PositionObject[4])
                        {
                            targetSet = 4;
                        }
                        if (targetSet == 0 && PositionObject[1])
                        {
                            targetSet = 1;
                        }
                    }
                }
            }
            // Slot 9 tries 3, 6, 5, 2, 4, 1.
            if (RuntimeServices.EqualityOperator(unit, 9))
            {
                if (PositionObject[3] != null)
                {
                    targetSet = 3;
                }
                if (targetSet == 0 && PositionObject[6] != null)
                {
                    targetSet = 6;
                }
                if (targetSet == 0 && PositionObject[5] != null)
                {
                    targetSet = 5;
                }
                if (targetSet == 0 && PositionObject[2] != null)
                {
                    targetSet = 2;
                }
                if (targetSet == 0 && PositionObject[4] != null)
                {
                    targetSet = 4;
                }
                if (targetSet == 0 && PositionObject[1] != null)
                {
                    targetSet = 1;
                }
            }
            if (RuntimeServices.EqualityOperator(unit, 10))
            {
                // Slot 10 attacks only with a ranged class or an empty slot 7. A blocked slot 10
                // keeps targetSet at 0 and, being above 6, reaches the hero branch.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[10] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].ranged || !PositionObject[7])
                {
                    if (PositionObject[1] != null)
                    {
                        targetSet = 1;
                    }
                    if (targetSet == 0 && PositionObject[4] != null)
                    {
                        targetSet = 4;
                    }
                    if (targetSet == 0 && PositionObject[5] != null)
                    {
                        targetSet = 5;
                    }
                    if (targetSet == 0 && PositionObject[2] != null)
                    {
                        targetSet = 2;
                    }
                    if (targetSet == 0 && PositionObject[6] != null)
                    {
                        targetSet = 6;
                    }
                    if (targetSet == 0 && PositionObject[3] != null)
                    {
                        targetSet = 3;
                    }
                }
            }
            if (RuntimeServices.EqualityOperator(unit, 11))
            {
                // Slot 11 needs a ranged class or an empty slot 8, then follows slot 8's order.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[11] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].ranged || !PositionObject[8])
                {
                    if (PositionObject[2])
                    {
                        targetSet = 2;
                    }
                    if (targetSet == 0 && PositionObject[5])
                    {
                        targetSet = 5;
                    }
                    if (targetSet == 0)
                    {
                        // Same coin flip as for slot 8: on 0 the order is 4, 1, 6, 3, and on 1 it
                        // is 6, 3, 4, 1.
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            if (targetSet == 0 && PositionObject[4])
                            {
                                targetSet = 4;
                            }
                            if (targetSet == 0 && PositionObject[1])
                            {
                                targetSet = 1;
                            }
                            if (targetSet == 0 && PositionObject[6])
                            {
                                targetSet = 6;
                            }
                            if (targetSet == 0 && PositionObject[3])
                            {
                                targetSet = 3;
                            }
                        }
                        else
                        {
                            if (targetSet == 0 && PositionObject[6])
                            {
                                targetSet = 6;
                            }
                            if (targetSet == 0 && PositionObject[3])
                            {
                                targetSet = 3;
                            }
                            if (targetSet == 0 && PositionObject[4])
                            {
                                targetSet = 4;
                            }
                            if (targetSet == 0 && PositionObject[1])
                            {
                                targetSet = 1;
                            }
                        }
                    }
                }
            }
            if (RuntimeServices.EqualityOperator(unit, 12))
            {
                // Slot 12 needs a ranged class or an empty slot 9, then follows slot 9's order: 3,
                // 6, 5, 2, 4, 1.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[12] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].ranged || !PositionObject[9])
                {
                    if (PositionObject[3] != null)
                    {
                        targetSet = 3;
                    }
                    if (targetSet == 0 && PositionObject[6] != null)
                    {
                        targetSet = 6;
                    }
                    if (targetSet == 0 && PositionObject[5] != null)
                    {
                        targetSet = 5;
                    }
                    if (targetSet == 0 && PositionObject[2] != null)
                    {
                        targetSet = 2;
                    }
                    if (targetSet == 0 && PositionObject[4] != null)
                    {
                        targetSet = 4;
                    }
                    if (targetSet == 0 && PositionObject[1] != null)
                    {
                        targetSet = 1;
                    }
                }
            }
            // From here on, the code looks up the attacker's and the target's UnitScript afresh on
            // each use. Both slots were occupied when the target was chosen.
            if (targetSet > 0)
            {
                // genDamage and finalDamage are shared statics, so they are reset before each
                // attack. genDamage is a float and is the value actually carried to DamageUnit.
                // finalDamage is its rounded-up copy, used for logging.
                genDamage = 0;
                finalDamage = 0;
                // The base value is the unit's own Attack plus the per-slot BonusAttack. Example:
                // Attack 10 with bonus 2 gives 12.
                genDamage += ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack;
                genDamage += BonusAttack[RuntimeServices.UnboxInt32(unit)];
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(genDamage, "d Generated. Based on Unit Strength and Bonuses. "), SM()));
                // The damage type and alignment of both units come from the class table. These are
                // not the UnitScript.DamageType field used by the weather checks.
                attackerType = WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].damageType;
                attackerAlign = WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].alignmentType;
                targetType = WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].damageType;
                targetAlign = WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].alignmentType;
                // The three damage types form a cycle: 1 beats 2, 2 beats 3, and 3 beats 1, each
                // for ×1.5. Example: 12 becomes 18. Type 0, or any matchup outside the cycle,
                // leaves the value unchanged.
                if (attackerType == 1 && targetType == 2)
                {
                    genDamage *= 1.5f;
                }
                if (attackerType == 2 && targetType == 3)
                {
                    genDamage *= 1.5f;
                }
                if (attackerType == 3 && targetType == 1)
                {
                    genDamage *= 1.5f;
                }
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(genDamage, "d Generated. After Damage Type. "), SM()));
                // Alignment is a cycle too, but it only penalises: 1 against 3, 2 against 1, and 3
                // against 2 each cut damage to ×0.75. Example: 18 becomes 13.5.
                if (attackerAlign == 1 && targetAlign == 3)
                {
                    genDamage *= 0.75f;
                }
                if (attackerAlign == 2 && targetAlign == 1)
                {
                    genDamage *= 0.75f;
                }
                if (attackerAlign == 3 && targetAlign == 2)
                {
                    genDamage *= 0.75f;
                }
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(genDamage, "d Generated. After Alignment. "), SM()));
                // Stance 2 boosts damage by ×1.5, or by ×2 when the target has a positive
                // Faltering. Example: 13.5 becomes 20.25, or 27 against a faltering target.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 2)
                {
                    if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Faltering <= 0)
                    {
                        genDamage *= 1.5f;
                    }
                    else
                    {
                        genDamage *= 2;
                    }
                }
                // Stance 3 cuts damage to ×0.75. No stance can be both 2 and 3, so at most one of
                // these two stance adjustments applies.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 3)
                {
                    genDamage *= 0.75f;
                }
                // Exhaustion and blindness each halve damage independently. A blinded unit with no
                // stamina deals a quarter.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina <= 0)
                {
                    genDamage *= 0.5f;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_blinded] > 0)
                {
                    genDamage *= 0.5f;
                }
                // The weather checks read both the battleground's map weather and
                // WorldStats.battleWeather. Each code has its own if, so if the two hold different
                // codes, both reductions apply. They only affect units whose UnitScript.Ranged is
                // set and whose DamageType is not 0. Code 1 removes 40%.
                if (WorldMapClick.Weather[Battleground] == 1 || WorldStats.battleWeather == 1)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.4f;
                    }
                }
                // Code 2 removes 20%.
                if (WorldMapClick.Weather[Battleground] == 2 || WorldStats.battleWeather == 2)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        // For slots 1 to 6 this reduction is skipped once WorldStats.MyTechs[41]
                        // is researched. Slots 7 to 12 always take it.
                        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", unit, 6)) || !WorldStats.MyTechs[41].isResearched)
                        {
                            genDamage -= genDamage * 0.2f;
                        }
                    }
                }
                // Code 3 removes 33%. There is no tech exemption for this code.
                if (WorldMapClick.Weather[Battleground] == 3 || WorldStats.battleWeather == 3)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.33f;
                    }
                }
                // Code 4 removes 40%, with the same tech-41 exemption for slots 1 to 6 as code 2.
                if (WorldMapClick.Weather[Battleground] == 4 || WorldStats.battleWeather == 4)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", unit, 6)) || !WorldStats.MyTechs[41].isResearched)
                        {
                            genDamage -= genDamage * 0.4f;
                        }
                    }
                }
                // Code 6 removes 40%. Code 5 has no check here, so it leaves damage unchanged.
                if (WorldMapClick.Weather[Battleground] == 6 || WorldStats.battleWeather == 6)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.4f;
                    }
                }
                // A faltering attacker loses half its damage. This check reads the attacker's
                // Faltering; the stance 2 and zeal checks read the target's.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Faltering > 0)
                {
                    genDamage -= genDamage * 0.5f;
                }
                // A zealous attacker gains more depending on the target's state. The target's
                // Faltering is checked first: +75% if it is faltering. Otherwise it is +50%
                // against stance 3 and +25% against any other stance. Example: 20 becomes 35, 30
                // or 25.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Zealous > 0)
                {
                    if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Faltering > 0)
                    {
                        genDamage += genDamage * 0.75f;
                    }
                    else if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance != 3)
                    {
                        genDamage += genDamage * 0.25f;
                    }
                    else
                    {
                        genDamage += genDamage * 0.5f;
                    }
                }
                // Only attackers in slots 7 to 12 call StanceCheck. It receives the target's type,
                // alignment and slot, and it runs before the random spread is rolled.
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", unit, 6)))
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).StanceCheck(targetType, targetAlign, targetSet);
                }
                // The random spread multiplies by a float in [0.75, 1.25]. Example: 20 with a roll
                // of 1.1 gives 22. Every adjustment above is multiplicative or proportional, so
                // their order does not change the result, except for float rounding.
                genDamage *= UnityEngine.Random.Range(0.75f, 1.25f);
                // CeilToInt rounds up, so 21.2 logs as 22. The damage applied later is
                // (int)genDamage, which is truncated, and the storm-crow and fire-shield checks
                // further down zero genDamage only after this log line. The logged figure can
                // therefore differ from what is dealt.
                finalDamage = Mathf.CeilToInt(genDamage);
                Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Unit in Formation #", unit), " has attacked Unit standing on Formation #"), targetSet), ". Generated Damage = "), finalDamage), ". "), SM()));
                // The retaliation checks below hurt the attacker through DamageUnit, and only when
                // it is melee (UnitScript.Ranged false). Each except scorched earth uses up one
                // charge of the target's status. Pikewall returns half the target's Attack.
                if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_pikewall] > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged == false)
                {
                    DamageUnit(RuntimeServices.UnboxInt32(unit), ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack / 2);
                    ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_pikewall] = ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_pikewall] - 1;
                }
                // Stand fast returns a flat 3 damage.
                if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_standFast] > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged == false)
                {
                    DamageUnit(RuntimeServices.UnboxInt32(unit), 3);
                    ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_standFast] = ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_standFast] - 1;
                }
                // Scorched earth is tied to the target's slot, not to the target unit. It deals 10
                // to every melee attacker and is never decremented here.
                if (EarthScorched[targetSet] > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged == false)
                {
                    DamageUnit(RuntimeServices.UnboxInt32(unit), 10);
                }
                // The greater pikewall returns the target's full Attack. If the target has several
                // of these statuses, they stack within a single attack.
                if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_gPikewall] > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged == false)
                {
                    DamageUnit(RuntimeServices.UnboxInt32(unit), ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack);
                    ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_gPikewall] = ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_gPikewall] - 1;
                }
                // Rampage returns half the target's Attack, like pikewall.
                if (((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_rampage] > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged == false)
                {
                    DamageUnit(RuntimeServices.UnboxInt32(unit), ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack / 2);
                    ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_rampage] = ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_rampage] - 1;
                }
                // Weapon poison on the attacker sets the target's a_poisonWeapon status to 3,
                // rather than adding to it, shows the dot popup over the target and spends one
                // charge.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_weapPoison] > 0)
                {
                    ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_poisonWeapon] = 3;
                    SpawnPopup(targetSet, p_dot);
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_weapPoison] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_weapPoison] - 1;
                }
                // The global g_stormCrow and g_fireShield counters cancel all damage from ranged
                // attackers (UnitScript.Ranged). This holds for both sides, since the attacker's
                // slot is not checked.
                if (g_stormCrow > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged)
                {
                    genDamage = 0;
                }
                if (g_fireShield > 0 && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged)
                {
                    genDamage = 0;
                }
                // The shade cloud applies only to attackers in slots 1 to 6 while HasShade is set.
                // It also needs a melee unit or a class damage type other than 0, so ranged units
                // of type 0 do not trigger it.
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", unit, 7)) && HasShade)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged == false || attackerType != 0)
                    {
                        // The cloud is spawned at the target slot's FormationVector with identity
                        // rotation. Its DOT deals a third of the attacker's Attack per tick, over
                        // 4 ticks, with a rate of 1.5. Example: Attack 12 gives 4 per tick.
                        tempObject = UnityEngine.Object.Instantiate(ShadeCloud, FormationVector[targetSet], new Quaternion(0, 0, 0, 1)) as GameObject;
                        (tempObject.GetComponent(typeof(DOT)) as DOT).damage = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack / 3;
                        (tempObject.GetComponent(typeof(DOT)) as DOT).rate = 1.5f;
                        (tempObject.GetComponent(typeof(DOT)) as DOT).ticks = 4;
                        (tempObject.GetComponent(typeof(DOT)) as DOT).target = targetSet;
                    }
                }
                // Smoldering blades on this battleground add an effect object aimed at the target,
                // but only for attackers in slots 7 to 12.
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", unit, 6)) && WorldMapClick.Smoldering_Blades[Battleground])
                {
                    tempObject = UnityEngine.Object.Instantiate(smoldering, FormationVector[targetSet], new Quaternion(0, 0, 0, 1)) as GameObject;
                    (tempObject.GetComponent(typeof(SmolderingWeapons)) as SmolderingWeapons).target = targetSet;
                }
                // Experience starts at 4 per attack. It grows by the level gap when the target's
                // level is higher, and by twice the tier gap when the target's tier is higher. No
                // bonus is given for a weaker target.
                genExp = 4;
                if (WorldMapClick.UnitList[((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_lvl] > WorldMapClick.UnitList[((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_lvl])
                {
                    tempInt = WorldMapClick.UnitList[((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_lvl] - WorldMapClick.UnitList[((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_lvl];
                    genExp += tempInt;
                }
                // Example: target level 5 against attacker level 3 adds 2, and tier 3 against tier
                // 2 adds 2. That gives 4 + 2 + 2 = 8.
                if (WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].s_tier > WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].s_tier)
                {
                    tempInt = WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].s_tier - WorldMapClick.Unit[WorldMapClick.UnitList[((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry,u_class]].s_tier;
                    genExp += tempInt * 2;
                }
                finalExp = (int)genExp;
                tempInt = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myEntry;
                // Experience is written straight into the attacker's UnitList row. It is granted
                // even if the damage ends up as 0.
                WorldMapClick.UnitList[tempInt,u_exp] += finalExp;
                // Stamina is spent after the damage is computed, so a unit that drops to zero or
                // below only takes the exhaustion halving on its next attack. Stance 1 costs 8,
                // stance 2 costs 16 and stance 3 costs 4. Any other stance costs nothing.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 1)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina - 8;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 2)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina - 16;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 3)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina - 4;
                }
                // The target slot is tested again before damage is applied. ZealCheck on the
                // attacker and CheckFalter on the target run before DamageUnit. Whatever they
                // change cannot alter this attack's genDamage, which is already fixed.
                if (PositionObject[targetSet])
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).ZealCheck();
                    ((PositionObject[targetSet] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).CheckFalter();
                    // The cast truncates toward zero, so 21.9 deals 21. A zeroed genDamage still
                    // calls DamageUnit, with 0.
                    DamageUnit(targetSet, (int)genDamage);
                }
                // The statuses below count down by one per attack the unit makes, not per turn or
                // per second. The > 0 test keeps each at or above 0.
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_stranMush] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_stranMush] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_stranMush] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_weapEnchant] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_weapEnchant] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_weapEnchant] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_berserk] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_berserk] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_berserk] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_raged] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_raged] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_raged] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_valor] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_valor] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_valor] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_herbs] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_herbs] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_herbs] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_zeal] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_zeal] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_zeal] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_firebrand] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_firebrand] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_firebrand] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_relentless] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_relentless] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_relentless] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_bloodRage] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_bloodRage] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_bloodRage] - 1;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_chargeAxes] > 0)
                {
                    ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_chargeAxes] = ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStatus[a_chargeAxes] - 1;
                }
            }
            else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", unit, 7)))
            {
                // An attacker in slots 1 to 6 with no target only acts when a villain is present.
                // With none, the attack is silently dropped.
                if (VillainObject)
                {
                    genDamage = 0;
                    finalDamage = 0;
                    // The villain attack uses a reduced formula: base attack and bonus, stance 2
                    // at ×1.5, stance 3 at ×0.75, halving on no stamina, and the random spread. It
                    // has no type, alignment, weather, status, experience or stamina-cost steps.
                    genDamage += ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack;
                    genDamage += BonusAttack[RuntimeServices.UnboxInt32(unit)];
                    Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(genDamage, "d Generated. Based on Unit Strength and Bonuses. "), SM()));
                    // Unlike the unit-against-unit path, stance 2 here is always ×1.5, because
                    // there is no target Faltering to check.
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 2)
                    {
                        genDamage *= 1.5f;
                    }
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 3)
                    {
                        genDamage *= 0.75f;
                    }
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina <= 0)
                    {
                        genDamage *= 0.5f;
                    }
                    genDamage *= UnityEngine.Random.Range(0.75f, 1.25f);
                    finalDamage = Mathf.CeilToInt(genDamage);
                    Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Unit in Formation #", unit), " has attacked the enemy Villain! Generated Damage = "), finalDamage), ". "), SM()));
                    // finalDamage is the rounded-up value, so any positive genDamage passes this
                    // test. Example: 0.3 rounds to 1 and deals 1.
                    if (finalDamage > 0)
                    {
                        DamageVillain(CurrentVillain, finalDamage);
                    }
                }
            }
            else if (HeroObject)
            {
                // An attacker in slots 7 to 12 with no target, including one blocked by an
                // occupied slot in front, hits the hero if one exists. It uses the same reduced
                // formula as the villain path, plus the weather reductions.
                genDamage = 0;
                finalDamage = 0;
                genDamage += ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Attack;
                genDamage += BonusAttack[RuntimeServices.UnboxInt32(unit)];
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(genDamage, "d Generated. Based on Unit Strength and Bonuses. "), SM()));
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 2)
                {
                    genDamage *= 1.5f;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).myStance == 3)
                {
                    genDamage *= 0.75f;
                }
                if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Stamina <= 0)
                {
                    genDamage *= 0.5f;
                }
                // The weather reductions mirror the unit path for codes 1, 2, 3, 4 and 6. Codes 2
                // and 4 have no tech-41 exemption here, since only slots 7 to 12 reach this
                // branch, and those never get the exemption anyway.
                if (WorldMapClick.Weather[Battleground] == 1 || WorldStats.battleWeather == 1)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.4f;
                    }
                }
                if (WorldMapClick.Weather[Battleground] == 2 || WorldStats.battleWeather == 2)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.2f;
                    }
                }
                if (WorldMapClick.Weather[Battleground] == 3 || WorldStats.battleWeather == 3)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.33f;
                    }
                }
                if (WorldMapClick.Weather[Battleground] == 4 || WorldStats.battleWeather == 4)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.4f;
                    }
                }
                if (WorldMapClick.Weather[Battleground] == 6 || WorldStats.battleWeather == 6)
                {
                    if (((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).Ranged && ((PositionObject[RuntimeServices.UnboxInt32(unit)] as GameObject).GetComponent(typeof(UnitScript)) as UnitScript).DamageType != 0)
                    {
                        genDamage -= genDamage * 0.4f;
                    }
                }
                // As in the villain path, the hero receives the rounded-up finalDamage. The unit
                // path applies the truncated genDamage instead.
                genDamage *= UnityEngine.Random.Range(0.75f, 1.25f);
                finalDamage = Mathf.CeilToInt(genDamage);
                Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Unit in Formation #", unit), " has attacked our noble champion! Generated Damage = "), finalDamage), ". "), SM()));
                // Damage goes to CurrentHero, and only when the rounded result is above 0.
                if (finalDamage > 0)
                {
                    DamageHero(CurrentHero, finalDamage);
                }
            }
        }
    }
}
