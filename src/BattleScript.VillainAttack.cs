/*
 * Runs the enemy side of a battle turn and sets up the player's formation: the villain picks a
 * row, then a formation slot, and strikes a unit (which hits back) or the hero. It also rebuilds
 * the ration flags from the engaged army's finished ration entries, auto-deploys that army into
 * slots 1–6, and spawns status popups. Everything works through shared static fields such as
 * PositionObject, VillainTarget, tempBool and the temp lists, so each method overwrites scratch
 * state left by the others. Slots 1–3 form the front row and 4–6 the row behind, paired by column
 * as i and i+3.
 */
using System;
using UnityScript;
using UnityScript.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class BattleScript : MonoBehaviour
{
    public static void VillainAttack(object villain)
    {
        // Random.Range on ints excludes the upper bound, so this rolls 0..ChangePosition and
        // passes only on the top value, a 1-in-(ChangePosition+1) chance. Just after a reset to 10
        // that is 1 in 11; each failed roll lowers the countdown, and at 0 the roll is Range(0,1),
        // which always passes.
        if (Random.Range(0, ChangePosition + 1) >= ChangePosition)
        {
            // Yields 1, 2 or 3, choosing which preference order the villain uses.
            VillainSlot = Random.Range(1, 4);
            ChangePosition = 10;
        }
        else
        {
            ChangePosition--;
        }
        // 0 means no target found yet; tempBool latches once a slot is taken, so each later check
        // in the chain is skipped and the first occupied slot in the order wins.
        VillainTarget = 0;
        tempBool = false;
        // Slot 1 order is 1, 4, 5, 2, 6, 3: it starts at slot 1 and its rear partner before moving
        // right.
        if (VillainSlot == 1)
        {
            if (PositionObject[1] && !tempBool)
            {
                VillainTarget = 1;
                tempBool = true;
            }
            if (PositionObject[4] && !tempBool)
            {
                VillainTarget = 4;
                tempBool = true;
            }
            if (PositionObject[5] && !tempBool)
            {
                VillainTarget = 5;
                tempBool = true;
            }
            if (PositionObject[2] && !tempBool)
            {
                VillainTarget = 2;
                tempBool = true;
            }
            if (PositionObject[6] && !tempBool)
            {
                VillainTarget = 6;
                tempBool = true;
            }
            if (PositionObject[3] && !tempBool)
            {
                VillainTarget = 3;
                tempBool = true;
            }
        }
        // Slot 2 takes 2 then 5, then a coin flip decides whether the right column (6, 3) or the
        // left (4, 1) comes next.
        if (VillainSlot == 2)
        {
            if (PositionObject[2] && !tempBool)
            {
                VillainTarget = 2;
                tempBool = true;
            }
            if (PositionObject[5] && !tempBool)
            {
                VillainTarget = 5;
                tempBool = true;
            }
            // Range(1,3) returns 1 or 2, so each branch has even odds.
            if (Random.Range(1, 3) == 2)
            {
                if (PositionObject[6] && !tempBool)
                {
                    VillainTarget = 6;
                    tempBool = true;
                }
                if (PositionObject[3] && !tempBool)
                {
                    VillainTarget = 3;
                    tempBool = true;
                }
                if (PositionObject[4] && !tempBool)
                {
                    VillainTarget = 4;
                    tempBool = true;
                }
                if (PositionObject[1] && !tempBool)
                {
                    VillainTarget = 1;
                    tempBool = true;
                }
            }
            else
            {
                if (PositionObject[4] && !tempBool)
                {
                    VillainTarget = 4;
                    tempBool = true;
                }
                if (PositionObject[1] && !tempBool)
                {
                    VillainTarget = 1;
                    tempBool = true;
                }
                if (PositionObject[6] && !tempBool)
                {
                    VillainTarget = 6;
                    tempBool = true;
                }
                if (PositionObject[3] && !tempBool)
                {
                    VillainTarget = 3;
                    tempBool = true;
                }
            }
        }
        // Slot 3 mirrors slot 1: 3, 6, 5, 2, 4, 1.
        if (VillainSlot == 3)
        {
            if (PositionObject[3] && !tempBool)
            {
                VillainTarget = 3;
                tempBool = true;
            }
            if (PositionObject[6] && !tempBool)
            {
                VillainTarget = 6;
                tempBool = true;
            }
            if (PositionObject[5] && !tempBool)
            {
                VillainTarget = 5;
                tempBool = true;
            }
            if (PositionObject[2] && !tempBool)
            {
                VillainTarget = 2;
                tempBool = true;
            }
            if (PositionObject[4] && !tempBool)
            {
                VillainTarget = 4;
                tempBool = true;
            }
            if (PositionObject[1] && !tempBool)
            {
                VillainTarget = 1;
                tempBool = true;
            }
        }

        // Reached when every slot in the chain was empty, which only matters while a villain is
        // active.
        if (VillainTarget == 0 && CurrentVillain != 0 && VillainActive == true)
        {
            tempArray.Clear();
            for (int i = 1; i <= 6; i++)
            {
                if (PositionObject[i] != null)
                {
                    tempArray.Add(i);
                }
            }
            if (tempArray.length > 0)
            {
                VillainTarget = (System.Int32)tempArray[Random.Range(0, tempArray.length)];
            }
            // A target of -1 sends the attack to the hero in the block further down.
            VillainTarget = -1;
        }
        // A stunned villain, judged by the stun status on its own HeroScript, does nothing this
        // turn.
        if (CurrentVillain != 0 && VillainActive == true && ((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
        {
            // Villain damage roll is Damage/2 up to Damage-1; Damage 10 gives 5..9. The same roll
            // is reused when the hero is the target.
            tempInt = Random.Range(WorldMapClick.Villain[CurrentVillain].Damage / 2, WorldMapClick.Villain[CurrentVillain].Damage);
            if (VillainTarget > 0 && PositionObject[VillainTarget] != null)
            {
                Debug.Log("Villain is attacking Unit at Formation #" + VillainTarget + ". " + SM());
                DamageUnit(VillainTarget, tempInt);
                // Checked again in case the hit emptied the slot, so a removed unit does not
                // strike back.
                if (PositionObject[VillainTarget] != null)
                {
                    // Counterattack: a unit attack roll of Attack/2..Attack-1 minus a villain
                    // defense roll of Defense/2..Defense-1. With Attack 12 and Defense 8, rolls of
                    // 9 and 5 deal 4; rolls of 6 and 7 give -1, so the floor of 1 applies.
                    tempInt = Random.Range(((UnitScript)PositionObject[VillainTarget].GetComponent(typeof(UnitScript))).Attack / 2, ((UnitScript)PositionObject[VillainTarget].GetComponent(typeof(UnitScript))).Attack);
                    temp2Int = Random.Range(WorldMapClick.Villain[CurrentVillain].Defense / 2, WorldMapClick.Villain[CurrentVillain].Defense);
                    if ((tempInt - temp2Int) > 0)
                    {
                        DamageVillain(CurrentVillain, tempInt - temp2Int);
                    }
                    else
                    {
                        DamageVillain(CurrentVillain, 1);
                    }
                }
                // Each villain index has its own hit effect, placed on the struck unit; indices 1
                // and 2 use a random quarter-turn rotation, while 3 uses the slot's stored
                // rotation.
                if (CurrentVillain == 1)
                {
                    Instantiate(MageVillainEffect, PositionObject[VillainTarget].transform.position, Quaternion.Euler(0, Random.Range(0, 5) * 90, 0));
                }
                if (CurrentVillain == 2)
                {
                    Instantiate(chains, PositionObject[VillainTarget].transform.position, Quaternion.Euler(0, Random.Range(0, 5) * 90, 0));
                }
                if (CurrentVillain == 3)
                {
                    Instantiate(Bile, PositionObject[VillainTarget].transform.position, RotationVector[VillainTarget]);
                }

            }
            // Only runs for the -1 target set above, and only if a hero is present and active.
            if (CurrentHero != 0 && VillainTarget == -1 && HeroActive == true && ((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
            {
                // Hero defense roll is Defense/2..Defense-1, subtracted from the villain roll from
                // above; as with units, at least 1 damage always lands.
                temp2Int = Random.Range(WorldMapClick.Hero[CurrentHero].Defense / 2, WorldMapClick.Hero[CurrentHero].Defense);
                if (CurrentVillain == 1)
                {
                    Instantiate(MageVillainEffect, HeroObject.transform.position, new Quaternion(0, 0, 0, 1));
                }
                if (CurrentVillain == 2)
                {
                    Instantiate(chains, HeroObject.transform.position, new Quaternion(0, 0, 0, 1));
                }
                if ((tempInt - temp2Int) > 0)
                {
                    DamageHero(CurrentHero, tempInt - temp2Int);
                    Debug.Log("Villain is attacking our Hero! " + SM());
                }
                else
                {
                    DamageHero(CurrentHero, 1);
                    Debug.Log("Villain is attacking our Hero! " + SM());
                }
            }
        }

    }

    /// <summary>
    /// Rebuilds the ration flags from scratch each call, so a ration that is gone or still pending
    /// leaves its flag false.
    /// </summary>
    public virtual void CompileRations()
    {
        HasTomatoes = false;
        HasMelons = false;
        HasCorn = false;
        HasCabbage = false;
        HasSpinach = false;
        HasGarlic = false;
        HasPumpkins = false;
        HasPeppers = false;
        HasLuna = false;
        HasShade = false;
        // Scans all 20 ration entries; an entry counts only if it belongs to the engaged army and
        // its RTime has run down to 0 or below. RSupply is zeroed for every entry either way.
        for (int i = 0; i < 20; i++)
        {
            RSupply[i] = 0;
            if (WorldMapClick.RList[i] == WorldMapClick.EngagedArmy1 && WorldMapClick.RTime[i] <= 0)
            {
                // Each RID value maps to one flag; only the tomato and pumpkin ids also set a
                // counter, both to 3.
                if (WorldMapClick.RID[i] == 2)
                {
                    HasTomatoes = true;
                    Tomatoes = 3;
                }
                if (WorldMapClick.RID[i] == 3)
                {
                    HasMelons = true;

                }
                if (WorldMapClick.RID[i] == 4)
                {
                    HasCorn = true;

                }
                if (WorldMapClick.RID[i] == 5)
                {
                    HasCabbage = true;

                }
                if (WorldMapClick.RID[i] == 6)
                {
                    HasSpinach = true;

                }
                if (WorldMapClick.RID[i] == 9)
                {
                    HasGarlic = true;

                }
                if (WorldMapClick.RID[i] == 10)
                {
                    HasPumpkins = true;
                    Pumpkins = 3;
                }
                if (WorldMapClick.RID[i] == 15)
                {
                    HasPeppers = true;
                }
                if (WorldMapClick.RID[i] == 16)
                {
                    HasLuna = true;
                }
                if (WorldMapClick.RID[i] == 17)
                {
                    HasShade = true;
                }
            }
        }
    }

    /// <summary>
    /// Fills formation slots 1–3 and then 4–6 from the army's occupied entries, preferring melee
    /// units in front and ranged behind, then tidies each column with swaps.
    /// </summary>
    public virtual void DeployTurtles()
    {
        int i;
        int j;

        Debug.Log("DeployTurtles fired.");
        turtleArmy = true;
        t_melee.Clear();
        t_ranged.Clear();
        t_total.Clear();
        // Army1 entries 1..12 with a nonzero value are the units available to place.
        for (i = 1; i < 13; i++)
        {
            if (Army1[i] > 0)
            {
                t_total.Add(i);
            }
        }
        if (t_total.length > 0)
        {
            // t_melee holds positions within t_total, not army indices, which is why it must be
            // rebuilt after every RemoveAt shifts t_total.
            for (j = 0; j < t_total.length; j++)
            {
                if (!WorldMapClick.Unit[WorldMapClick.UnitList[Army1[((System.Int32)t_total[j])], u_class]].ranged)
                {
                    t_melee.Add(j);
                }
            }
        }
        Debug.Log("Total Turtles = " + t_total.length);
        Debug.Log("Melee Turtles = " + t_melee.length);
        Debug.Log("Ranged Turtles = " + t_ranged.length);
        // The melee-first fill is used only when at least three melee units exist; otherwise the
        // front row takes random picks of any kind.
        if (t_melee.length >= 3)
        {
            Debug.Log("Deploying Melee");
            for (i = 1; i < 4; i++)
            {
                // SelectedFormation is set to the slot before each Deploy_Turtle call and cleared
                // to 0 when the method ends.
                SelectedFormation = i;
                tempTurtle = Random.Range(0, t_melee.length);
                Debug.Log(tempTurtle + " TempTurtle");
                Debug.Log(t_melee[tempTurtle] + " t_melee[tempTurtle]");
                Debug.Log(t_total.length + " t_total.length");
                Debug.Log("ID Being Fed to Deploy Turtle is " + Convert.ToInt32(((System.Int32)t_total[((System.Int32)t_melee[tempTurtle])])));
                // Example: t_total [2,5,7] with t_melee [0,2]; a pick of t_melee[1] = 2 deploys
                // army entry 7, t_total shrinks to [2,5], and t_melee is rebuilt over the new
                // positions.
                Deploy_Turtle(((System.Int32)t_total[((System.Int32)t_melee[tempTurtle])]));
                t_total.RemoveAt(((System.Int32)t_melee[tempTurtle]));
                t_melee.RemoveAt(tempTurtle);
                if (t_total.length > 0)
                {
                    t_melee.Clear();
                    for (j = 0; j < t_total.length; j++)
                    {
                        if (!WorldMapClick.Unit[WorldMapClick.UnitList[Army1[((System.Int32)t_total[j])], u_class]].ranged)
                        {
                            t_melee.Add(j);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("Deploying Whatever to frontline.");
            for (i = 1; i < 4; i++)
            {

                // Fewer than three units leaves the remaining front slots unfilled.
                if (t_total.length > 0)
                {
                    SelectedFormation = i;
                    tempTurtle = Random.Range(0, t_total.length);
                    Deploy_Turtle(((System.Int32)t_total[tempTurtle]));
                    t_total.RemoveAt(tempTurtle);
                }
            }
        }
        // t_ranged stays empty from the clear at the top when nothing is left, which sends the
        // support row down the random branch.
        if (t_total.length > 0)
        {
            t_ranged.Clear();
            for (j = 0; j < t_total.length; j++)
            {
                if (WorldMapClick.Unit[WorldMapClick.UnitList[Army1[((System.Int32)t_total[j])], u_class]].ranged)
                {
                    t_ranged.Add(j);
                }
            }
        }
        // Same scheme as the front row, for slots 4–6 and ranged units.
        if (t_ranged.length >= 3)
        {
            Debug.Log("Deploying Ranged");
            for (i = 4; i < 7; i++)
            {
                SelectedFormation = i;
                tempTurtle = Random.Range(0, t_ranged.length);
                Deploy_Turtle(((System.Int32)t_total[((System.Int32)t_ranged[tempTurtle])]));
                t_total.RemoveAt(((System.Int32)t_ranged[tempTurtle]));
                t_ranged.RemoveAt(tempTurtle);
                if (t_total.length > 0)
                {
                    t_ranged.Clear();
                    for (j = 0; j < t_total.length; j++)
                    {
                        if (WorldMapClick.Unit[WorldMapClick.UnitList[Army1[((System.Int32)t_total[j])], u_class]].ranged)
                        {
                            t_ranged.Add(j);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("Deploying Whatever to support");
            for (i = 4; i < 7; i++)
            {
                if (t_total.length > 0)
                {
                    SelectedFormation = i;
                    tempTurtle = Random.Range(0, t_total.length);
                    Deploy_Turtle(((System.Int32)t_total[tempTurtle]));
                    t_total.RemoveAt(tempTurtle);
                }
            }
        }
        // Column pass over pairs (1,4), (2,5), (3,6), run only when both slots are filled.
        for (i = 1; i < 4; i++)
        {
            if (PositionObject[i] && PositionObject[i + 3])
            {
                // With a non-ranged rear unit, a ranged front unit moves back; if neither is
                // ranged, the higher-defense unit moves to the front.
                if (!((UnitScript)PositionObject[i + 3].GetComponent(typeof(UnitScript))).Ranged)
                {
                    if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
                    {
                        SuperSwap(i, i + 3);
                        Debug.Log("Swapped " + i + " with " + (i + 3) + ". Because p3 wasn't ranged and p was.");
                    }
                    else
                    {
                        if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Defense < ((UnitScript)PositionObject[i + 3].GetComponent(typeof(UnitScript))).Defense)
                        {
                            SuperSwap(i, i + 3);
                            Debug.Log("Swapped " + i + " with " + (i + 3) + ". Because neither were ranged and p was weaker than p3.");
                        }

                    }
                }
                else
                {
                    // With a ranged rear unit, the units swap only if the front one is also ranged
                    // and has lower defense, putting the sturdier ranged unit forward.
                    if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Defense < ((UnitScript)PositionObject[i + 3].GetComponent(typeof(UnitScript))).Defense && ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
                    {
                        SuperSwap(i, i + 3);
                        Debug.Log("Swapped " + i + " with " + (i + 3) + ". Because p and p3 were ranged and p3 was stronger than p.");
                    }
                }
            }
        }
        SelectedFormation = 0;

    }

    /// <summary>
    /// Places a popup at the formation slot's stored position with identity rotation and gives it
    /// the status type; the new instance is kept in the shared tempObject.
    /// </summary>
    public static void SpawnPopup(int formation, int type)
    {
        tempObject = (GameObject)Instantiate(popup, FormationVector[formation], new Quaternion(0, 0, 0, 1));
        tempObject.GetComponent<PopupScript>().status = type;
    }
}
