/*
 * Fills the enemy side of the battlefield: first with villains chosen from world-map or skirmish
 * state, then with roster units placed into empty slots 7 to 12. For each empty enemy slot, the
 * code scores the damage types in DFact and the alignment types in AFact. The scores come from
 * random noise plus bonuses and penalties read from the UnitScript components in slots 1 to 9, and
 * the highest scores become PrefDamage/SecDamage and PrefAlign/SecAlign. OwlsDeploy then draws a
 * random roster entry for each slot, while OwlsReDeploy searches the roster through a fixed order
 * of preference-based fallbacks. Both take units from the parallel EnemRoster and EnemNum lists,
 * so a unit type used up by one slot or call is gone for later ones.
 */
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
    public virtual void OwlsDeploy()
    {
        // The loop visits villain indices 1 to 9, and the branch taken depends on whether this is
        // a skirmish.
        for (int i = 1; i <= 9; i++) // Ancients
        {
            // In a campaign, the villain comes from WorldMapClick state: the Villain table, the
            // engaged armies and the enemy capital.
            if (!WorldStats.Skirmish)
            {
                // A villain counts only if its Status is above zero and CurrentVillain is still 0
                // when its turn in the loop comes.
                if (WorldMapClick.Villain[i].Status > 0 && CurrentVillain == 0)
                {
                    // A non-zero Battleground means the fight is on a map location. Zero takes the
                    // else branch, which checks ArmySpawnScript.BG instead.
                    if (Battleground != 0)
                    {
                        // When the battle is at the enemy capital, the code deploys villain 4
                        // whatever the current index i is.
                        if (Battleground != WorldMapClick.enemyCapital)
                        {
                            // Otherwise villain i is deployed only if its army is one of the two
                            // armies engaged in this battle.
                            if (WorldMapClick.EngagedArmy1 == WorldMapClick.Villain[i].myArmy || WorldMapClick.EngagedArmy2 == WorldMapClick.Villain[i].myArmy)
                            {
                                this.DeployVillain(i);
                            }
                        }
                        else
                        {
                            this.DeployVillain(4);
                        }
                    }//if Battle
                    else { if (ArmySpawnScript.BG == 5) { this.DeployVillain(4); } else { if (WorldMapClick.EngagedArmy1 == WorldMapClick.Villain[i].myArmy || WorldMapClick.EngagedArmy2 == WorldMapClick.Villain[i].myArmy) { this.DeployVillain(i); } } }
                }
            }
            else
            {
                // Skirmish mode ignores the world map and deploys the villain index stored in
                // ArmySpawnScript.Villain. A value of 0 means no villain.
                if (ArmySpawnScript.Villain != 0)
                {
                    DeployVillain(ArmySpawnScript.Villain);
                }
            }
        }//Main loop

        // Enemy slots run from 7 to 12. Slots 7 to 9 are scored from slots 1 to 6, and slots 10 to
        // 12 are scored from slots 1 to 9.
        for (int i = 7; i <= 12; i++) // Diss
        {
            // Only empty slots are scored and filled, so occupied slots keep their units.
            if (PositionObject[i] == null)
            {
                Filled = false;

                // Entries 0 to 3 of both arrays start as random noise from 0 to 19, which breaks
                // near-ties between the scores. Only entries 1 to 3 of DFact and 2 to 3 of AFact
                // are compared later.
                for (int j = 0; (j <= 3); j += 1)
                {
                    DFact[j] = Random.Range(0, 20);
                    AFact[j] = Random.Range(0, 20);
                }// (j)

                switch (i)
                {
                    case 7:
                    case 8:
                    case 9:
                        // Slots 7, 8 and 9 read slots 1, 2 and 3 first. If that slot is empty,
                        // slot i-3 (4 to 6) takes its place in the else branch.
                        if (PositionObject[i - 6] != null)
                        {
                            // A unit in slot i-6 with DamageType 1 raises DFact[3] by 150, type 2
                            // raises DFact[1], and type 3 raises DFact[2]. Each slot prefers a
                            // different damage score from the one the unit itself uses.
                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 1)
                            { DFact[3] = (DFact[3] + 150); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 2)
                            { DFact[1] = (DFact[1] + 150); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 3)
                            { DFact[2] = (DFact[2] + 150); }

                            // MagicType 1 raises AFact[3] by 125 and MagicType 3 raises AFact[2].
                            // MagicType 2 and any other value add nothing.
                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 1)
                            { AFact[3] = (AFact[3] + 125); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 3)
                            { AFact[2] = (AFact[2] + 125); }

                            // When slot i-3 is also occupied, its unit lowers the score that the
                            // same damage or magic type would raise via slot i-6, using a
                            // different index pattern.
                            if (PositionObject[i - 3] != null)
                            {
                                // A ranged unit in slot i-3 whose Attack is at least that of the
                                // unit in slot i-6 applies the full penalties of 100 and 80. Any
                                // other unit in slot i-3 applies half of them.
                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).Ranged && ((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).Attack >= ((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).Attack)
                                {
                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 1)
                                    { DFact[2] = (DFact[2] - 100); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 2)
                                    { DFact[3] = (DFact[3] - 100); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 3)
                                    { DFact[1] = (DFact[1] - 100); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 1)
                                    { AFact[2] = (AFact[2] - 80); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 3)
                                    { AFact[3] = (AFact[3] - 80); }
                                }
                                else
                                {
                                    // The halved penalties: 50 for damage scores and 40 for
                                    // alignment scores.
                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 1)
                                    { DFact[2] = (DFact[2] - 50); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 2)
                                    { DFact[3] = (DFact[3] - 50); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 3)
                                    { DFact[1] = (DFact[1] - 50); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 1)
                                    { AFact[2] = (AFact[2] - 40); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 3)
                                    { AFact[3] = (AFact[3] - 40); }
                                }
                            }
                        }
                        else
                        {
                            // With slot i-6 empty, the unit in slot i-3 gives the full +150 and
                            // +125 bonuses with the same type-to-index mapping, and no penalty is
                            // applied.
                            if (PositionObject[i - 3] != null)
                            {
                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 1)
                                { DFact[3] = (DFact[3] + 150); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 2)
                                { DFact[1] = (DFact[1] + 150); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 3)
                                { DFact[2] = (DFact[2] + 150); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 1)
                                { AFact[3] = (AFact[3] + 125); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 3)
                                { AFact[2] = (AFact[2] + 125); }
                            }
                        }

                        // Both alignment scores grow by a quarter for slots 7 to 9. For example,
                        // noise 8 plus a MagicType 3 bonus gives AFact[2] = 133, which becomes 133
                        // + 33 = 166.
                        AFact[2] = AFact[2] + (AFact[2] / 4);
                        AFact[3] = AFact[3] + (AFact[3] / 4);
                        break;
                    default:
                        // This inner switch handles only slots 10 to 12. The outer default reaches
                        // no other values because the loop stops at 12.
                        switch (i)
                        {
                            case 10:
                            case 11:
                            case 12:
                                // Slots 10, 11 and 12 look at slots 1, 2 and 3 first and fall back
                                // to slots 4, 5 and 6. Only one of the two adds bonuses, and
                                // neither applies penalties.
                                if (PositionObject[i - 9] != null)
                                {
                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).DamageType == 1)
                                    { DFact[3] = (DFact[3] + 150); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).DamageType == 2)
                                    { DFact[1] = (DFact[1] + 150); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).DamageType == 3)
                                    { DFact[2] = (DFact[2] + 150); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).MagicType == 1)
                                    { AFact[3] = (AFact[3] + 125); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).MagicType == 3)
                                    { AFact[2] = (AFact[2] + 125); }
                                }
                                else
                                {
                                    if (PositionObject[i - 6] != null)
                                    {
                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 1)
                                        { DFact[3] = (DFact[3] + 150); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 2)
                                        { DFact[1] = (DFact[1] + 150); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 3)
                                        { DFact[2] = (DFact[2] + 150); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 1)
                                        { AFact[3] = (AFact[3] + 125); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 3)
                                        { AFact[2] = (AFact[2] + 125); }
                                    }
                                }

                                // Slot i-3 here is 7, 8 or 9. Those slots may have been filled
                                // earlier in this same loop. If one is occupied, every damage
                                // score rises by half; if not, the alignment scores rise by a
                                // quarter instead.
                                if (PositionObject[i - 3] != null)
                                {
                                    DFact[1] = (DFact[1] + (DFact[1] / 2));
                                    DFact[2] = (DFact[2] + (DFact[2] / 2));
                                    DFact[3] = (DFact[3] + (DFact[3] / 2));
                                }
                                else
                                {
                                    AFact[2] = AFact[2] + (AFact[2] / 4);
                                    AFact[3] = AFact[3] + (AFact[3] / 4);
                                }
                                break;
                        }
                        break;
                }//i
                // The strictly highest DFact entry among 1 to 3 sets PrefDamage, and SecDamage
                // follows in the cycle 1→2→3→1. For example, DFact 40, 165 and 12 give PrefDamage
                // 2 and SecDamage 3. On a tie for the top, no block runs and both keep their
                // values from the previous slot or call.
                if ((DFact[1] > DFact[2]) && (DFact[1] > DFact[3]))
                {
                    PrefDamage = 1;
                    SecDamage = 2;
                }
                if ((DFact[2] > DFact[1]) && (DFact[2] > DFact[3]))
                {
                    PrefDamage = 2;
                    SecDamage = 3;
                }
                if ((DFact[3] > DFact[1]) && (DFact[3] > DFact[2]))
                {
                    PrefDamage = 3;
                    SecDamage = 1;
                }

                // The larger of AFact[2] and AFact[3] becomes PrefAlign and the other becomes
                // SecAlign. If they are equal, both keep their earlier values.
                if ((AFact[2]) > (AFact[3]))
                {
                    PrefAlign = 2;
                    SecAlign = 3;
                }
                if ((AFact[3]) > (AFact[2]))
                {
                    PrefAlign = 3;
                    SecAlign = 2;
                }

                DeploySelect = 0;
                // With units left in the roster, a random index is drawn. Random.Range with
                // integers excludes the upper bound, so the index always lies within the roster.
                if (EnemRoster.length > 0)
                {
                    DeploySelect = Random.Range(0, EnemRoster.length);
                    // DeployOwl receives the target slot and the unit id stored at the chosen
                    // roster entry.
                    DeployOwl(i, System.Convert.ToInt32(EnemRoster[DeploySelect]));

                    // EnemNum holds the remaining count for the EnemRoster entry at the same
                    // index, so deploying one unit reduces that count by one.
                    EnemNum[DeploySelect] = (int)EnemNum[DeploySelect] - 1;

                    if ((int)EnemNum[DeploySelect] <= 0)
                    {
                        // Both lists lose the same index together, which keeps each count aligned
                        // with its unit id for later draws.
                        EnemRoster.RemoveAt(DeploySelect);
                        EnemNum.RemoveAt(DeploySelect);
                    }

                }//EnemRoster

            }//if Filled
        }//Diss
        SelectedFormation = 0; //Clear the Player's Prev. Formation
    }


    /// <summary>
    /// Fills empty enemy slots with the same scoring as OwlsDeploy but chooses units through ranked
    /// fallbacks instead of a random draw. Villains are not handled here, and SelectedFormation is
    /// left unchanged.
    /// </summary>
    public virtual void OwlsReDeploy()
    {
        for (int i = 7; i <= 12; i++) // Diss
        {
            if (PositionObject[i] == null)
            {
                Filled = false;

                for (int j = 0; (j <= 3); j += 1)
                {
                    DFact[j] = Random.Range(0, 20);
                    AFact[j] = Random.Range(0, 20);
                }// (j)

                switch (i)
                {
                    case 7:
                    case 8:
                    case 9:
                        if (PositionObject[i - 6] != null)
                        {
                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 1)
                            { DFact[3] = (DFact[3] + 150); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 2)
                            { DFact[1] = (DFact[1] + 150); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 3)
                            { DFact[2] = (DFact[2] + 150); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 1)
                            { AFact[3] = (AFact[3] + 125); }

                            if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 3)
                            { AFact[2] = (AFact[2] + 125); }

                            if (PositionObject[i - 3] != null)
                            {
                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).Ranged && ((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).Attack >= ((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).Attack)
                                {
                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 1)
                                    { DFact[2] = (DFact[2] - 100); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 2)
                                    { DFact[3] = (DFact[3] - 100); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 3)
                                    { DFact[1] = (DFact[1] - 100); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 1)
                                    { AFact[2] = (AFact[2] - 80); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 3)
                                    { AFact[3] = (AFact[3] - 80); }
                                }
                                else
                                {
                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 1)
                                    { DFact[2] = (DFact[2] - 50); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 2)
                                    { DFact[3] = (DFact[3] - 50); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 3)
                                    { DFact[1] = (DFact[1] - 50); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 1)
                                    { AFact[2] = (AFact[2] - 40); }

                                    if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 3)
                                    { AFact[3] = (AFact[3] - 40); }
                                }
                            }
                        }
                        else
                        {
                            if (PositionObject[i - 3] != null)
                            {
                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 1)
                                { DFact[3] = (DFact[3] + 150); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 2)
                                { DFact[1] = (DFact[1] + 150); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).DamageType == 3)
                                { DFact[2] = (DFact[2] + 150); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 1)
                                { AFact[3] = (AFact[3] + 125); }

                                if (((UnitScript)PositionObject[i - 3].GetComponent(typeof(UnitScript))).MagicType == 3)
                                { AFact[2] = (AFact[2] + 125); }
                            }
                        }

                        AFact[2] = AFact[2] + (AFact[2] / 4);
                        AFact[3] = AFact[3] + (AFact[3] / 4);
                        break;
                    default:
                        switch (i)
                        {
                            case 10:
                            case 11:
                            case 12:
                                if (PositionObject[i - 9] != null)
                                {
                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).DamageType == 1)
                                    { DFact[3] = (DFact[3] + 150); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).DamageType == 2)
                                    { DFact[1] = (DFact[1] + 150); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).DamageType == 3)
                                    { DFact[2] = (DFact[2] + 150); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).MagicType == 1)
                                    { AFact[3] = (AFact[3] + 125); }

                                    if (((UnitScript)PositionObject[i - 9].GetComponent(typeof(UnitScript))).MagicType == 3)
                                    { AFact[2] = (AFact[2] + 125); }
                                }
                                else
                                {
                                    if (PositionObject[i - 6] != null)
                                    {
                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 1)
                                        { DFact[3] = (DFact[3] + 150); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 2)
                                        { DFact[1] = (DFact[1] + 150); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).DamageType == 3)
                                        { DFact[2] = (DFact[2] + 150); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 1)
                                        { AFact[3] = (AFact[3] + 125); }

                                        if (((UnitScript)PositionObject[i - 6].GetComponent(typeof(UnitScript))).MagicType == 3)
                                        { AFact[2] = (AFact[2] + 125); }
                                    }
                                }

                                if (PositionObject[i - 3] != null)
                                {
                                    DFact[1] = (DFact[1] + (DFact[1] / 2));
                                    DFact[2] = (DFact[2] + (DFact[2] / 2));
                                    DFact[3] = (DFact[3] + (DFact[3] / 2));
                                }
                                else
                                {
                                    AFact[2] = AFact[2] + (AFact[2] / 4);
                                    AFact[3] = AFact[3] + (AFact[3] / 4);
                                }
                                break;
                        }
                        break;
                }//i
                if ((DFact[1] > DFact[2]) && (DFact[1] > DFact[3]))
                {
                    PrefDamage = 1;
                    SecDamage = 2;
                }
                if ((DFact[2] > DFact[1]) && (DFact[2] > DFact[3]))
                {
                    PrefDamage = 2;
                    SecDamage = 3;
                }
                if ((DFact[3] > DFact[1]) && (DFact[3] > DFact[2]))
                {
                    PrefDamage = 3;
                    SecDamage = 1;
                }

                if ((AFact[2]) > (AFact[3]))
                {
                    PrefAlign = 2;
                    SecAlign = 3;
                }
                if ((AFact[3]) > (AFact[2]))
                {
                    PrefAlign = 3;
                    SecAlign = 2;
                }

                // -1 means no unit has been deployed for this slot yet. Each fallback below runs
                // only while it is still -1.
                DeploySelect = -1;
                if (EnemRoster.length > 0)
                {
                    // First choice: a unit whose damageType and alignmentType, as listed in
                    // WorldMapClick.Unit, both match the preferred ones.
                    for (int m = 0; (m <= (EnemRoster.length - 1)); m += 1)
                    {
                        // The DeploySelect check allows only one deployment per slot, even though
                        // the loop keeps scanning after a match.
                        if ((WorldMapClick.Unit[(int)EnemRoster[m]].damageType == PrefDamage) && (WorldMapClick.Unit[(int)EnemRoster[m]].alignmentType == PrefAlign) && DeploySelect == -1)
                        {
                            DeployOwl(i, System.Convert.ToInt32(EnemRoster[m]));

                            EnemNum[m] = (int)EnemNum[m] - 1;

                            if ((int)EnemNum[m] <= 0)
                            {
                                // RemoveAt shifts later entries down. The loop bound re-reads
                                // EnemRoster.length on every pass, so the scan stays inside the
                                // shrunken lists.
                                EnemRoster.RemoveAt(m);
                                EnemNum.RemoveAt(m);
                            }

                            DeploySelect = m;
                        }//unit
                    }

                    // Second choice: applies only when the preferred damage score beats the
                    // preferred alignment score. It keeps the preferred damage type and accepts
                    // the secondary alignment.
                    if ((DeploySelect == -1) && (DFact[PrefDamage] > AFact[PrefAlign]) && EnemRoster.length > 0)
                    {
                        for (int n = 0; (n <= (EnemRoster.length - 1)); n += 1)
                        {
                            if ((WorldMapClick.Unit[(int)EnemRoster[n]].damageType == PrefDamage) && (WorldMapClick.Unit[(int)EnemRoster[n]].alignmentType == SecAlign) && DeploySelect == -1)
                            {
                                DeployOwl(i, System.Convert.ToInt32(EnemRoster[n]));

                                EnemNum[n] = (int)EnemNum[n] - 1;

                                if ((int)EnemNum[n] <= 0)
                                {
                                    EnemRoster.RemoveAt(n);
                                    EnemNum.RemoveAt(n);
                                }

                                DeploySelect = n;
                            }//unit
                        }
                    }

                    // Third choice: applies when the alignment score is higher, keeping the
                    // preferred alignment and accepting the secondary damage type. If the two
                    // scores are equal, both this step and the previous one are skipped.
                    if ((DeploySelect == -1) && (DFact[PrefDamage] < AFact[PrefAlign]) && EnemRoster.length > 0)
                    {
                        for (int j = 0; (j <= (EnemRoster.length - 1)); j += 1)
                        {
                            if ((WorldMapClick.Unit[(int)EnemRoster[j]].damageType == SecDamage) && (WorldMapClick.Unit[(int)EnemRoster[j]].alignmentType == PrefAlign) && DeploySelect == -1)
                            {
                                DeployOwl(i, System.Convert.ToInt32(EnemRoster[j]));

                                EnemNum[j] = (int)EnemNum[j] - 1;

                                if ((int)EnemNum[j] <= 0)
                                {
                                    EnemRoster.RemoveAt(j);
                                    EnemNum.RemoveAt(j);
                                }

                                DeploySelect = j;
                            }//unit
                        }
                    }

                    // Fourth choice: matches the secondary alignment alone, with any damage type,
                    // when AFact[SecAlign] exceeds DFact[SecDamage].
                    if ((DeploySelect == -1) && (DFact[SecDamage] < AFact[SecAlign]) && EnemRoster.length > 0)
                    {
                        for (int k = 0; (k <= (EnemRoster.length - 1)); k += 1)
                        {
                            if ((WorldMapClick.Unit[(int)EnemRoster[k]].alignmentType == SecAlign) && DeploySelect == -1)
                            {
                                DeployOwl(i, System.Convert.ToInt32(EnemRoster[k]));

                                EnemNum[k] = (int)EnemNum[k] - 1;

                                if ((int)EnemNum[k] <= 0)
                                {
                                    EnemRoster.RemoveAt(k);
                                    EnemNum.RemoveAt(k);
                                }

                                DeploySelect = k;
                            }//unit
                        }
                    }

                    // Fifth choice: matches the secondary damage type alone, with any alignment,
                    // when DFact[SecDamage] exceeds AFact[SecAlign]. With equal scores neither
                    // this step nor the fourth runs.
                    if ((DeploySelect == -1) && (DFact[SecDamage] > AFact[SecAlign]) && EnemRoster.length > 0)
                    {
                        for (int l = 0; (l <= (EnemRoster.length - 1)); l += 1)
                        {
                            if ((WorldMapClick.Unit[(int)EnemRoster[l]].damageType == SecDamage) && DeploySelect == -1)
                            {
                                DeployOwl(i, System.Convert.ToInt32(EnemRoster[l]));

                                EnemNum[l] = (int)EnemNum[l] - 1;

                                if ((int)EnemNum[l] <= 0)
                                {
                                    EnemRoster.RemoveAt(l);
                                    EnemNum.RemoveAt(l);
                                }

                                DeploySelect = l;
                            }//unit
                        }
                    }

                    // Last resort: if no rule matched and units remain, a random roster entry is
                    // deployed just as in OwlsDeploy. A slot is left empty only when the roster is
                    // exhausted.
                    if ((DeploySelect == -1) && EnemRoster.length > 0)
                    {
                        DeploySelect = Random.Range(0, EnemRoster.length);
                        DeployOwl(i, System.Convert.ToInt32(EnemRoster[DeploySelect]));

                        EnemNum[DeploySelect] = (int)EnemNum[DeploySelect] - 1;

                        if ((int)EnemNum[DeploySelect] <= 0)
                        {
                            EnemRoster.RemoveAt(DeploySelect);
                            EnemNum.RemoveAt(DeploySelect);
                        }
                    }

                }//EnemRoster

            }//if Filled
        }//Diss
    }



    /// <summary>
    /// Chooses one of four plans at random and writes a value of 1 or 2 into PlanUnits for indices
    /// 1 to 6. Index 0 is not written here.
    /// </summary>
    public virtual void MakePlan()
    {
        // Integer Random.Range excludes its upper bound, so CurrentPlan is 1, 2, 3 or 4, each
        // equally likely, and exactly one block below runs.
        CurrentPlan = Random.Range(1, 5); //Select which plan

        if (CurrentPlan == 1)
        {
            // Plan 1 gives all six indices the value 1.
            for (int i = 1; (i <= 6); i++)
            {
                PlanUnits[i] = 1;
            }
        }
        if (CurrentPlan == 2)
        {
            // Plan 2 sets indices 1 to 3 to 1 and indices 4 to 6 to 2. Plan 3 below writes the
            // same values.
            PlanUnits[1] = 1;
            PlanUnits[2] = 1;
            PlanUnits[3] = 1;
            PlanUnits[4] = 2;
            PlanUnits[5] = 2;
            PlanUnits[6] = 2;
        }
        if (CurrentPlan == 3)
        {
            PlanUnits[1] = 1;
            PlanUnits[2] = 1;
            PlanUnits[3] = 1;
            PlanUnits[4] = 2;
            PlanUnits[5] = 2;
            PlanUnits[6] = 2;
        }
        if (CurrentPlan == 4)
        {
            // Plan 4 differs from plans 2 and 3 only at index 5, which gets 1 instead of 2.
            PlanUnits[1] = 1;
            PlanUnits[2] = 1;
            PlanUnits[3] = 1;
            PlanUnits[4] = 2;
            PlanUnits[5] = 1;
            PlanUnits[6] = 2;
        }
    }
    
    public virtual void DeployWhatever()
    {
    }
}
