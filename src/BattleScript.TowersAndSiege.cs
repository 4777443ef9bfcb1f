/*
 * Runs unit deployment and single-target or area damage for a battle in which, going by the slots
 * the attacks target, slots 1 to 6 belong to the hero's side and slots 7 to 12 to the villain's
 * side. Deploy_Turtle places an Army1 unit into the selected slot, while Deploy_Owl and SelectOwl
 * choose a living, undeployed Army2 unit for a given slot, preferring melee or ranged by slot
 * number. The attack methods share the tempArray and tempInt fields: each clears the list, fills
 * it with the occupied slots on one side plus -1 for that side's hero or villain, draws one entry
 * at random and applies damage and an effect to it. PositionObject, FormationVector and
 * RotationVector are all indexed by the same slot number, so a slot's spawned object, position and
 * rotation always line up.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
    /// <summary>
    /// turtle indexes Army1 and A1Deploy, and the target slot is the current SelectedFormation.
    /// Once startFight is true, an occupied slot from 1 to 6 cannot be replaced: the call raises
    /// cantdeploy, sets deploybattle to 200 and spawns nothing. Before the fight starts, an
    /// occupied slot is replaced instead.
    /// </summary>
    public virtual void Deploy_Turtle(int turtle)
    {
        // b only holds true, so each check below amounts to startFight being true.
        bool b = true;
        // Reset on every call so that a refusal from an earlier call does not block this one.
        cantdeploy = false;
        Debug.Log("Deploy_Turtle fired. Turtle #" + turtle);
        // The six checks that follow run the same test for slots 1 to 6. A SelectedFormation
        // outside that range is never refused here, even after the fight has started.
        if (SelectedFormation == 4 && PositionObject[SelectedFormation] != null && startFight == b)
        {
            cantdeploy = true;
            deploybattle = 200;
        }

        if (SelectedFormation == 5 && PositionObject[SelectedFormation] != null && startFight == b)
        {
            cantdeploy = true;
            deploybattle = 200;
        }

        if (SelectedFormation == 6 && PositionObject[SelectedFormation] != null && startFight == b)
        {
            cantdeploy = true;
            deploybattle = 200;
        }

        if (SelectedFormation == 1 && startFight == b && PositionObject[SelectedFormation] != null)
        {
            deploybattle = 200;
            cantdeploy = true;
        }

        if (SelectedFormation == 2 && startFight == b && PositionObject[SelectedFormation] != null)
        {
            deploybattle = 200;
            cantdeploy = true;
        }

        if (SelectedFormation == 3 && startFight == b && PositionObject[SelectedFormation] != null)
        {
            deploybattle = 200;
            cantdeploy = true;
        }

        if (cantdeploy == false)
        {
            // When replacing a unit before the fight, every Army1 slot from 1 to 12 whose entry
            // equals the existing unit's myEntry goes to RemoveUnit(a, 1). If the same entry sits
            // in two slots, both are removed.
            if (PositionObject[SelectedFormation] != null)
            {
                for (int a = 1; a < 13; a++)
                    if (((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myEntry ==
                        Army1[a])
                        RemoveUnit(a, 1);
            }

            // Marking the Army1 slot as deployed is how the rest of the battle code can tell which
            // roster entries are already on the field.
            A1Deploy[turtle] = true;
            // The unit spawns 5 units toward -x from the formation point. The int overload of
            // Random.Range excludes its upper bound, so the z offset is an integer from -3 to 2,
            // while Location keeps the exact point. Example: a formation point at (20, 0, 10)
            // gives a spawn x of 15 and a z from 7 to 12.
            PositionObject[SelectedFormation] =
                (GameObject) UnityEngine.Object.Instantiate(
                    WorldMapClick.Unit[WorldMapClick.UnitList[Army1[turtle], u_class]].myObj,
                    new Vector3(FormationVector[SelectedFormation].x - 5f, 0, FormationVector[SelectedFormation].z +
                                                                              UnityEngine.Random
                                                                                  .Range(-3, 3)),
                    RotationVector[SelectedFormation]);
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Location =
                FormationVector[SelectedFormation];
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).MyRotation =
                RotationVector[SelectedFormation];
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Station =
                SelectedFormation;
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Squad = 1;
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).MyClass =
                WorldMapClick.Unit[WorldMapClick.UnitList[Army1[turtle], u_class]].myObj;
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myEntry =
                Army1[turtle];
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).mySpeed =
                WorldMapClick.UnitList[Army1[turtle], u_spd];
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).DamageType =
                WorldMapClick.Unit[WorldMapClick.UnitList[Army1[turtle], u_class]]
                    .damageType;
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).MagicType =
                WorldMapClick.Unit[
                        WorldMapClick.UnitList[Army1[turtle], u_class]]
                    .alignmentType;
            ((UnitScript) PositionObject[SelectedFormation].GetComponent(typeof(UnitScript)))
                .SpawnFollowers();
            // The deploy effect plays at the formation point itself with the identity rotation,
            // not at the offset spawn point.
            UnityEngine.Object.Instantiate(s_deploy, FormationVector[SelectedFormation],
                new Quaternion(0, 0, 0, 1));
        }
    }

    /// <summary>
    /// formation is a boxed slot number. The chosen Army2 slot is kept in the owlSlot field. When
    /// no candidate exists, owlSlot ends at 0 and nothing is spawned.
    /// </summary>
    public virtual void Deploy_Owl(object formation)
    {
        int a;
        // The Boo runtime compares the boxed value with 10. Formations below 10, such as 7 to 9,
        // prefer melee units, and 10 or above prefer ranged ones.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", formation, 10)))
        {
            // owlSlot is shared state, so it is reset here to keep a value from an earlier call
            // from being mistaken for a pick.
            owlSlot = 0;
            a = 1;
            // Only slots with a nonzero entry, HP above zero and A2Deploy false can be picked.
            // Every match ends with a break, so the lowest-numbered qualifying slot wins. Example:
            // if slot 2 is ranged and slots 5 and 9 are melee, all alive and undeployed, slot 5 is
            // chosen.
            for (; a < 13; a++)
                if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                {
                    if (owlSlot == 0 && A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].melee == true)
                    {
                        owlSlot = a;
                        Debug.Log("Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }

                    if (A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].melee ==
                        true && UnitPower(Army2[a]) >
                        UnitPower(Army2[owlSlot]))
                    {
                        owlSlot = a;
                        Debug.Log("Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }
                }

            // With no living undeployed melee unit, the role requirement is dropped and the first
            // living undeployed unit of any class is taken.
            if (owlSlot == 0)
            {
                a = 1;
                for (; a < 13; a++)
                    if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                    {
                        if (owlSlot == 0 && A2Deploy[a] == false)
                        {
                            owlSlot = a;
                            Debug.Log("No Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }

                        if (A2Deploy[a] == false && UnitPower(Army2[a]) >
                            UnitPower(Army2[owlSlot]))
                        {
                            owlSlot = a;
                            Debug.Log("No Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }
                    }
            }
        }
        else
        {
            // Formations of 10 or above use the same scan, but require the unit class to be
            // ranged.
            owlSlot = 0;
            a = 1;
            for (; a < 13; a++)
                if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                {
                    if (owlSlot == 0 && A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].ranged == true)
                    {
                        owlSlot = a;
                        Debug.Log("Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }

                    if (A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].ranged ==
                        true && UnitPower(Army2[a]) >
                        UnitPower(Army2[owlSlot]))
                    {
                        owlSlot = a;
                        Debug.Log("Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }
                }

            // The fallback for the ranged preference works like the melee fallback: any living
            // undeployed unit qualifies.
            if (owlSlot == 0)
            {
                a = 1;
                for (; a < 13; a++)
                    if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                    {
                        if (owlSlot == 0 && A2Deploy[a] == false)
                        {
                            owlSlot = a;
                            Debug.Log("No Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }

                        if (A2Deploy[a] == false && UnitPower(Army2[a]) >
                            UnitPower(Army2[owlSlot]))
                        {
                            owlSlot = a;
                            Debug.Log("No Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }
                    }
            }
        }

        // owlSlot is 0 only when both scans found nothing. PositionObject and A2Deploy then stay
        // unchanged.
        if (owlSlot != 0)
        {
            // Marking the slot as deployed makes later Deploy_Owl or SelectOwl scans skip this
            // unit.
            A2Deploy[owlSlot] = true;
            // The unit spawns at +5 x, the mirror of Army1's -5 offset, with the same random z.
            // Unlike Deploy_Turtle, this also copies Stamina, MaxStamina, HP and MaxHP from the
            // UnitList row, but it sets no DamageType or MagicType.
            PositionObject[RuntimeServices.UnboxInt32(formation)] =
                (GameObject) UnityEngine.Object.Instantiate(
                    WorldMapClick.Unit[WorldMapClick.UnitList[Army2[owlSlot], u_class]].myObj,
                    new Vector3(FormationVector[RuntimeServices.UnboxInt32(formation)].x + 5f, 0,
                        FormationVector[RuntimeServices.UnboxInt32(formation)].z +
                        UnityEngine.Random.Range(-3, 3)),
                    RotationVector[RuntimeServices.UnboxInt32(formation)]);
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                .Location = FormationVector[RuntimeServices.UnboxInt32(formation)];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .MyRotation =
                RotationVector[RuntimeServices.UnboxInt32(formation)];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .Station =
                RuntimeServices.UnboxInt32(formation);
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                .Squad = 1;
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .MyClass =
                WorldMapClick.Unit[WorldMapClick.UnitList[Army2[owlSlot], u_class]].myObj;
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .myEntry =
                Army2[owlSlot];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .mySpeed =
                WorldMapClick.UnitList[Army2[owlSlot], u_spd];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .Stamina =
                WorldMapClick.UnitList[Army2[owlSlot], u_stm];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .MaxStamina =
                WorldMapClick.UnitList[Army2[owlSlot], u_mstm];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript))).HP =
                WorldMapClick.UnitList[Army2[owlSlot], u_hp];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                    .MaxHP =
                WorldMapClick.UnitList[Army2[owlSlot], u_mhp];
            ((UnitScript) PositionObject[RuntimeServices.UnboxInt32(formation)].GetComponent(typeof(UnitScript)))
                .SpawnFollowers();
        }
    }

    /// <summary>
    /// Makes the same choice as Deploy_Owl for a formation without spawning anything or touching
    /// A2Deploy. It still overwrites the owlSlot field and writes the same log lines. The result is
    /// 0 when no unit qualifies, otherwise an Army2 slot from 1 to 12.
    /// </summary>
    public virtual int SelectOwl(object formation)
    {
        int a;
        // The boundary is the same as in Deploy_Owl: below 10 prefers melee, 10 or above prefers
        // ranged.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", formation, 10)))
        {
            owlSlot = 0;
            a = 1;
            for (; a < 13; a++)
                if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                {
                    if (owlSlot == 0 && A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].melee == true)
                    {
                        owlSlot = a;
                        Debug.Log("Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }

                    if (A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].melee ==
                        true && UnitPower(Army2[a]) >
                        UnitPower(Army2[owlSlot]))
                    {
                        owlSlot = a;
                        Debug.Log("Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }
                }

            // If no melee unit qualifies, the first living undeployed unit of any class is
            // returned.
            if (owlSlot == 0)
            {
                a = 1;
                for (; a < 13; a++)
                    if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                    {
                        if (owlSlot == 0 && A2Deploy[a] == false)
                        {
                            owlSlot = a;
                            Debug.Log("No Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }

                        if (A2Deploy[a] == false && UnitPower(Army2[a]) >
                            UnitPower(Army2[owlSlot]))
                        {
                            owlSlot = a;
                            Debug.Log("No Melee: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }
                    }
            }
        }
        else
        {
            // The ranged branch of the selection, for formations of 10 or above.
            owlSlot = 0;
            a = 1;
            for (; a < 13; a++)
                if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                {
                    if (owlSlot == 0 && A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].ranged == true)
                    {
                        owlSlot = a;
                        Debug.Log("Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }

                    if (A2Deploy[a] == false &&
                        WorldMapClick.Unit[WorldMapClick.UnitList[Army2[a], u_class]].ranged ==
                        true && UnitPower(Army2[a]) >
                        UnitPower(Army2[owlSlot]))
                    {
                        owlSlot = a;
                        Debug.Log("Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                  owlSlot + ". " + SM());
                        break;
                    }
                }

            // If no ranged unit qualifies, the first living undeployed unit of any class is
            // returned.
            if (owlSlot == 0)
            {
                a = 1;
                for (; a < 13; a++)
                    if (Army2[a] != 0 && WorldMapClick.UnitList[Army2[a], u_hp] > 0)
                    {
                        if (owlSlot == 0 && A2Deploy[a] == false)
                        {
                            owlSlot = a;
                            Debug.Log("No Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }

                        if (A2Deploy[a] == false && UnitPower(Army2[a]) >
                            UnitPower(Army2[owlSlot]))
                        {
                            owlSlot = a;
                            Debug.Log("No Ranged: Unit List #" + Army2[owlSlot] + ". Slot #" +
                                      owlSlot + ". " + SM());
                            break;
                        }
                    }
            }
        }

        // This returns the field itself, so owlSlot keeps the value after the call.
        return owlSlot;
    }

    /// <summary>
    /// A tower on the hero's side fires one shot at a random occupied slot from 7 to 12 or at the
    /// villain, dealing TowerPower damage.
    /// </summary>
    public virtual void TowerAttack()
    {
        // The tower does nothing when TowerPower is zero or less, or when Shroud_Of_Darkness is
        // set for the current Battleground.
        if (TowerPower > 0 && WorldMapClick.Shroud_Of_Darkness[Battleground] == false)
        {
            // tempArray is a shared scratch list, so it must be cleared before it is filled, or
            // targets from an earlier call would remain.
            tempArray.Clear();
            for (int a = 7; a < 13; a++)
            {
                if (PositionObject[a] != null) tempArray.Add(a);
            }

            // -1 stands for the villain. It is added only while CurrentVillain is nonzero, so the
            // villain is just one more equally weighted target.
            if (CurrentVillain != 0) tempArray.Add(-1);
            // Each entry is equally likely to be drawn. Example: with slots 8 and 11 occupied and
            // a villain present, the list is [8, 11, -1] and each target has a one-in-three
            // chance.
            tempInt = RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
            if (tempInt == -1)
            {
                // The villain takes the full TowerPower, and the effect plays at VillainObject's
                // current transform rather than at a formation point.
                DamageVillain(CurrentVillain, TowerPower);
                UnityEngine.Object.Instantiate(TowerEffect, VillainObject.transform.position,
                    VillainObject.transform.rotation);
            }
            else
            {
                if (PositionObject[tempInt] != null)
                {
                    // A unit target takes damage by slot number, and the effect plays at that
                    // slot's formation point and rotation.
                    DamageUnit(tempInt, TowerPower);
                    UnityEngine.Object.Instantiate(TowerEffect, FormationVector[tempInt],
                        RotationVector[tempInt]);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same target draw as TowerAttack over slots 7 to 12 and the villain, but always
    /// deals a fixed 15 damage and has no power or shroud condition.
    /// </summary>
    public virtual void ArcaneArrows()
    {
        tempArray.Clear();
        for (int a = 7; a < 13; a++)
        {
            if (PositionObject[a] != null) tempArray.Add(a);
        }

        if (CurrentVillain != 0) tempArray.Add(-1);
        tempInt = RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
        if (tempInt == -1)
        {
            DamageVillain(CurrentVillain, 15);
            UnityEngine.Object.Instantiate(ArcaneArrow, VillainObject.transform.position,
                VillainObject.transform.rotation);
        }
        else
        {
            if (PositionObject[tempInt] != null)
            {
                DamageUnit(tempInt, 15);
                UnityEngine.Object.Instantiate(ArcaneArrow, FormationVector[tempInt],
                    RotationVector[tempInt]);
            }
        }
    }

    /// <summary>
    /// Uses the same target draw as ArcaneArrows, with a fixed 35 damage and the
    /// Shadows_Bane_Effect.
    /// </summary>
    public virtual void ShadowsBane()
    {
        tempArray.Clear();
        for (int a = 7; a < 13; a++)
        {
            if (PositionObject[a] != null) tempArray.Add(a);
        }

        if (CurrentVillain != 0) tempArray.Add(-1);
        tempInt = RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
        if (tempInt == -1)
        {
            DamageVillain(CurrentVillain, 35);
            UnityEngine.Object.Instantiate(Shadows_Bane_Effect, VillainObject.transform.position,
                VillainObject.transform.rotation);
        }
        else
        {
            if (PositionObject[tempInt] != null)
            {
                DamageUnit(tempInt, 35);
                UnityEngine.Object.Instantiate(Shadows_Bane_Effect, FormationVector[tempInt],
                    RotationVector[tempInt]);
            }
        }
    }

    /// <summary>
    /// The mirror of TowerAttack: a tower on the villain's side fires at slots 1 to 6 or at the
    /// hero for EnemyPower damage.
    /// </summary>
    public virtual void EnemyTowerAttack()
    {
        // A positive g_coveringFire suppresses the shot, as does an EnemyPower of zero or less.
        if (EnemyPower > 0 && g_coveringFire <= 0)
        {
            tempArray.Clear();
            for (int a = 1; a < 7; a++)
            {
                if (PositionObject[a] != null) tempArray.Add(a);
            }

            // Here -1 stands for the hero, added only while CurrentHero is nonzero.
            if (CurrentHero != 0) tempArray.Add(-1);
            tempInt = RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
            if (tempInt == -1)
            {
                DamageHero(CurrentHero, EnemyPower);
                UnityEngine.Object.Instantiate(TowerEffect, HeroObject.transform.position,
                    HeroObject.transform.rotation);
            }
            else
            {
                if (PositionObject[tempInt] != null)
                {
                    DamageUnit(tempInt, EnemyPower);
                    UnityEngine.Object.Instantiate(TowerEffect, FormationVector[tempInt],
                        RotationVector[tempInt]);
                }
            }
        }
    }

    /// <summary>
    /// Siege fire from the villain's side deals EvilSiegePower to a random occupied slot from 1 to
    /// 6 or to the hero. It is blocked only by a positive g_coveringFire.
    /// </summary>
    public virtual void EvilAttackSiege()
    {
        if (g_coveringFire <= 0)
        {
            tempArray.Clear();
            for (int a = 1; a < 7; a++)
            {
                if (PositionObject[a] != null) tempArray.Add(a);
            }

            // As in EnemyTowerAttack, the hero joins the draw as -1 only while CurrentHero is
            // nonzero.
            if (CurrentHero != 0) tempArray.Add(-1);
            tempInt = RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
            if (tempInt == -1)
            {
                DamageHero(CurrentHero, EvilSiegePower);
                UnityEngine.Object.Instantiate(evilSiegeEffect, HeroObject.transform.position,
                    HeroObject.transform.rotation);
            }
            else
            {
                if (PositionObject[tempInt] != null)
                {
                    DamageUnit(tempInt, EvilSiegePower);
                    UnityEngine.Object.Instantiate(evilSiegeEffect, FormationVector[tempInt],
                        RotationVector[tempInt]);
                }
            }
        }
    }

    /// <summary>
    /// Siege fire from the hero's side deals GoodSiegePower to a random occupied slot from 7 to 12
    /// or to the villain. It has no condition at all.
    /// </summary>
    public virtual void GoodAttackSiege()
    {
        tempArray.Clear();
        for (int a = 7; a < 13; a++)
        {
            if (PositionObject[a] != null) tempArray.Add(a);
        }

        if (CurrentVillain != 0) tempArray.Add(-1);
        tempInt = RuntimeServices.UnboxInt32(tempArray[UnityEngine.Random.Range(0, tempArray.length)]);
        if (tempInt == -1)
        {
            DamageVillain(CurrentVillain, GoodSiegePower);
            UnityEngine.Object.Instantiate(goodSiegeEffect, VillainObject.transform.position,
                VillainObject.transform.rotation);
        }
        else
        {
            if (PositionObject[tempInt] != null)
            {
                DamageUnit(tempInt, GoodSiegePower);
                UnityEngine.Object.Instantiate(goodSiegeEffect, FormationVector[tempInt],
                    RotationVector[tempInt]);
            }
        }
    }

    /// <summary>
    /// Damages every occupied slot from 7 to 12 at once, with no random pick and no villain damage.
    /// Each unit takes twice Hero[2].Ability1, so an Ability1 of 4 deals 8 to each unit.
    /// </summary>
    public virtual void MagnusSwarm()
    {
        // A UnityEngine.Object used as a condition is true only while the reference is assigned
        // and the object has not been destroyed.
        for (int a = 7; a < 13; a++)
            if (PositionObject[a])
                DamageUnit(a, WorldMapClick.Hero[2].Ability1 * 2);
        // A single swarm effect plays at slot 11's formation point, however many units were hit.
        UnityEngine.Object.Instantiate(beeSwarm, FormationVector[11], new Quaternion(0, 0, 0, 1));
    }

    /// <summary>
    /// Hits one random occupied slot from 7 to 12 for Hero[3].Ability2 damage. The villain is never
    /// a target here.
    /// </summary>
    public virtual void UlfvaldrFrenzy()
    {
        tempArray.Clear();
        for (int a = 7; a <= 12; a++)
            if (PositionObject[a] != null)
                tempArray.Add(a);
        // With no occupied slot, the list stays empty and the call does nothing.
        if (tempArray.length > 0)
        {
            // tempInt holds a list index here, not a slot number. The slot is read from tempArray
            // at that index.
            tempInt = UnityEngine.Random.Range(0, tempArray.length);
            DamageUnit(RuntimeServices.UnboxInt32(tempArray[tempInt]),
                WorldMapClick.Hero[3].Ability2);
        }
    }
}
