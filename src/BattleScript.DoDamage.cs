/*
 * Runs one combat round across twelve formation slots, where slots 1–6 attack slots 7–12 and slots
 * 7–12 attack slots 1–6. Each slot whose StatusFormation value is at least 2 picks a target in a
 * fixed or coin-flipped priority order, or -1 when no opposing slot qualifies. CheckBonuses then
 * runs, and each attacker's rolled damage is summed per target in AllDamage. A final pass applies
 * that damage through DamageUnit, sends -1 attacks to the opposing commander through DamageVillain
 * or DamageHero, and applies each attacker's own ExtraDamage. Targets, AllDamage, ExtraDamage,
 * BonusAttack, StatusFormation and the temp fields are shared class state and are indexed 1 to 12,
 * so each array needs at least 13 entries.
 */
using UnityEngine;
using System.Xml.Serialization;

public partial class BattleScript : MonoBehaviour 
{
 /// <summary>
 /// Called once per round. Target selection must finish before CheckBonuses and the damage loop,
 /// because both read Targets.
 /// </summary>
 public virtual void DoDamage()
 {
  // The log shows the round number before the increment, so the first call logs the starting value
  // of CombatRound.
  Debug.Log("Combat Round "+CombatRound.ToString()+".");
  CombatRound++;
  // A missing or inactive commander resets its slot index to 0, and the villain line below does
  // the same for its side.
  if (CurrentHero == 0 || !HeroActive) HeroSlot = 0;
  if (CurrentVillain == 0 || !VillainActive) VillainSlot = 0;

  // BATTLE FORMATIONS ///////////////////////////////////////////////////////////////////////////////////
  for(int i = 1; i <= 12; i++) Targets[i] = 0; // 0 - None.

  // StatusFormation of 2 or more marks a slot as able to fight. Slot 1 looks at 7, 10, 11, 8, 12,
  // 9 in that order and takes the first eligible one. tempBool is a shared field that blocks later
  // matches once a target is set. If no slot matches, Targets[1] becomes -1, which the final loop
  // turns into an attack on the opposing commander.
  if (StatusFormation[1] >= 2)
  {
   tempBool = false;
   if (StatusFormation[7] >= 2) { Targets[1] = 7; tempBool = true; }
   if (StatusFormation[10] >= 2 && !tempBool) { Targets[1] = 10; tempBool = true; }
   if (StatusFormation[11] >= 2 && !tempBool) { Targets[1] = 11; tempBool = true; }
   if (StatusFormation[8] >= 2 && !tempBool) { Targets[1] = 8; tempBool = true; }
   if (StatusFormation[12] >= 2 && !tempBool) { Targets[1] = 12; tempBool = true; }
   if (StatusFormation[9] >= 2 && !tempBool) { Targets[1] = 9; tempBool = true; }
   if (!tempBool) Targets[1] = -1;
  }

  // Slot 4 uses the same priority order as slot 1, so both favour 7 and 10 first.
  if (StatusFormation[4] >= 2)
  {
   tempBool = false;
   if (StatusFormation[7] >= 2) { Targets[4] = 7; tempBool = true; }
   if (StatusFormation[10] >= 2 && !tempBool) { Targets[4] = 10; tempBool = true; }
   if (StatusFormation[11] >= 2 && !tempBool) { Targets[4] = 11; tempBool = true; }
   if (StatusFormation[8] >= 2 && !tempBool) { Targets[4] = 8; tempBool = true; }
   if (StatusFormation[12] >= 2 && !tempBool) { Targets[4] = 12; tempBool = true; }
   if (StatusFormation[9] >= 2 && !tempBool) { Targets[4] = 9; tempBool = true; }
   if (!tempBool) Targets[4] = -1;
  }

  // Slots 3 and 6 use the mirrored order 9, 12, 11, 8, 10, 7.
  if (StatusFormation[3] >= 2)
  {
   tempBool = false;
   if (StatusFormation[9] >= 2) { Targets[3] = 9; tempBool = true; }
   if (StatusFormation[12] >= 2 && !tempBool) { Targets[3] = 12; tempBool = true; }
   if (StatusFormation[11] >= 2 && !tempBool) { Targets[3] = 11; tempBool = true; }
   if (StatusFormation[8] >= 2 && !tempBool) { Targets[3] = 8; tempBool = true; }
   if (StatusFormation[10] >= 2 && !tempBool) { Targets[3] = 10; tempBool = true; }
   if (StatusFormation[7] >= 2 && !tempBool) { Targets[3] = 7; tempBool = true; }
   if (!tempBool) Targets[3] = -1;
  }

  if (StatusFormation[6] >= 2)
  {
   tempBool = false;
   if (StatusFormation[9] >= 2) { Targets[6] = 9; tempBool = true; }
   if (StatusFormation[12] >= 2 && !tempBool) { Targets[6] = 12; tempBool = true; }
   if (StatusFormation[11] >= 2 && !tempBool) { Targets[6] = 11; tempBool = true; }
   if (StatusFormation[8] >= 2 && !tempBool) { Targets[6] = 8; tempBool = true; }
   if (StatusFormation[10] >= 2 && !tempBool) { Targets[6] = 10; tempBool = true; }
   if (StatusFormation[7] >= 2 && !tempBool) { Targets[6] = 7; tempBool = true; }
   if (!tempBool) Targets[6] = -1;
  }

  // Slot 2 tries 8, then 11. If both are empty, a coin flip decides whether 12/9 or 10/7 is
  // checked first.
  if (StatusFormation[2] >= 2)
  {
   tempBool = false;
   if (StatusFormation[8] >= 2) { Targets[2] = 8; tempBool = true; }
   if (StatusFormation[11] >= 2 && !tempBool) { Targets[2] = 11; tempBool = true; }
   // The integer overload of Random.Range excludes its maximum, so this yields only 0 or 1, a
   // 50/50 split.
   if (Random.Range(0,2) == 0)
   {
    if (StatusFormation[12] >= 2 && !tempBool) { Targets[2] = 12; tempBool = true; }
    if (StatusFormation[9] >= 2 && !tempBool) { Targets[2] = 9; tempBool = true; }
    if (StatusFormation[10] >= 2 && !tempBool) { Targets[2] = 10; tempBool = true; }
    if (StatusFormation[7] >= 2 && !tempBool) { Targets[2] = 7; tempBool = true; }
   }
   else
   {
    if (StatusFormation[10] >= 2 && !tempBool) { Targets[2] = 10; tempBool = true; }
    if (StatusFormation[7] >= 2 && !tempBool) { Targets[2] = 7; tempBool = true; }
    if (StatusFormation[12] >= 2 && !tempBool) { Targets[2] = 12; tempBool = true; }
    if (StatusFormation[9] >= 2 && !tempBool) { Targets[2] = 9; tempBool = true; }
   }
   if (!tempBool) Targets[2] = -1;
  }

  // Slot 5 uses the same rules as slot 2, with its own independent coin flip.
  if (StatusFormation[5] >= 2)
  {
   tempBool = false;
   if (StatusFormation[8] >= 2) { Targets[5] = 8; tempBool = true; }
   if (StatusFormation[11] >= 2 && !tempBool) { Targets[5] = 11; tempBool = true; }
   if (Random.Range(0,2) == 0)
   {
    if (StatusFormation[12] >= 2 && !tempBool) { Targets[5] = 12; tempBool = true; }
    if (StatusFormation[9] >= 2 && !tempBool) { Targets[5] = 9; tempBool = true; }
    if (StatusFormation[10] >= 2 && !tempBool) { Targets[5] = 10; tempBool = true; }
    if (StatusFormation[7] >= 2 && !tempBool) { Targets[5] = 7; tempBool = true; }
   }
   else
   {
    if (StatusFormation[10] >= 2 && !tempBool) { Targets[5] = 10; tempBool = true; }
    if (StatusFormation[7] >= 2 && !tempBool) { Targets[5] = 7; tempBool = true; }
    if (StatusFormation[12] >= 2 && !tempBool) { Targets[5] = 12; tempBool = true; }
    if (StatusFormation[9] >= 2 && !tempBool) { Targets[5] = 9; tempBool = true; }
   }
   if (!tempBool) Targets[5] = -1;
  }

  // The second side mirrors the first. Slots 7 and 10 try 1, 4, 5, 2, 6, 3.
  if (StatusFormation[7] >= 2)
  {
   tempBool = false;
   if (StatusFormation[1] >= 2) { Targets[7] = 1; tempBool = true; }
   if (StatusFormation[4] >= 2 && !tempBool) { Targets[7] = 4; tempBool = true; }
   if (StatusFormation[5] >= 2 && !tempBool) { Targets[7] = 5; tempBool = true; }
   if (StatusFormation[2] >= 2 && !tempBool) { Targets[7] = 2; tempBool = true; }
   if (StatusFormation[6] >= 2 && !tempBool) { Targets[7] = 6; tempBool = true; }
   if (StatusFormation[3] >= 2 && !tempBool) { Targets[7] = 3; tempBool = true; }
   if (!tempBool) Targets[7] = -1; 
  }

  if (StatusFormation[10] >= 2)
  {
   tempBool = false;
   if (StatusFormation[1] >= 2) { Targets[10] = 1; tempBool = true; }
   if (StatusFormation[4] >= 2 && !tempBool) { Targets[10] = 4; tempBool = true; }
   if (StatusFormation[5] >= 2 && !tempBool) { Targets[10] = 5; tempBool = true; }
   if (StatusFormation[2] >= 2 && !tempBool) { Targets[10] = 2; tempBool = true; }
   if (StatusFormation[6] >= 2 && !tempBool) { Targets[10] = 6; tempBool = true; }
   if (StatusFormation[3] >= 2 && !tempBool) { Targets[10] = 3; tempBool = true; }
   if (!tempBool) Targets[10] = -1; 
  }

  // Slots 9 and 12 try 3, 6, 5, 2, 4, 1.
  if (StatusFormation[9] >= 2)
  {
   tempBool = false;
   if (StatusFormation[3] >= 2) { Targets[9] = 3; tempBool = true; }
   if (StatusFormation[6] >= 2 && !tempBool) { Targets[9] = 6; tempBool = true; }
   if (StatusFormation[5] >= 2 && !tempBool) { Targets[9] = 5; tempBool = true; }
   if (StatusFormation[2] >= 2 && !tempBool) { Targets[9] = 2; tempBool = true; }
   if (StatusFormation[4] >= 2 && !tempBool) { Targets[9] = 4; tempBool = true; }
   if (StatusFormation[1] >= 2 && !tempBool) { Targets[9] = 1; tempBool = true; }
   if (!tempBool) Targets[9] = -1; 
  }

  if (StatusFormation[12] >= 2)
  {
   tempBool = false;
   if (StatusFormation[3] >= 2) { Targets[12] = 3; tempBool = true; }
   if (StatusFormation[6] >= 2 && !tempBool) { Targets[12] = 6; tempBool = true; }
   if (StatusFormation[5] >= 2 && !tempBool) { Targets[12] = 5; tempBool = true; }
   if (StatusFormation[2] >= 2 && !tempBool) { Targets[12] = 2; tempBool = true; }
   if (StatusFormation[4] >= 2 && !tempBool) { Targets[12] = 4; tempBool = true; }
   if (StatusFormation[1] >= 2 && !tempBool) { Targets[12] = 1; tempBool = true; }
   if (!tempBool) Targets[12] = -1; 
  }

  // Slots 8 and 11 try 2, then 5, then a coin flip orders the 4/1 pair against the 6/3 pair.
  if (StatusFormation[8] >= 2)
  {
   tempBool = false;
   if (StatusFormation[2] >= 2) { Targets[8] = 2; tempBool = true; }
   if (StatusFormation[5] >= 2 && !tempBool) { Targets[8] = 5; tempBool = true; }
   if (Random.Range(0,2) == 0)
   {
    if (StatusFormation[4] >= 2 && !tempBool) { Targets[8] = 4; tempBool = true; }
    if (StatusFormation[1] >= 2 && !tempBool) { Targets[8] = 1; tempBool = true; }
    if (StatusFormation[6] >= 2 && !tempBool) { Targets[8] = 6; tempBool = true; }
    if (StatusFormation[3] >= 2 && !tempBool) { Targets[8] = 3; tempBool = true; }
   }
   else
   {
    if (StatusFormation[6] >= 2 && !tempBool) { Targets[8] = 6; tempBool = true; }
    if (StatusFormation[3] >= 2 && !tempBool) { Targets[8] = 3; tempBool = true; }
    if (StatusFormation[4] >= 2 && !tempBool) { Targets[8] = 4; tempBool = true; }
    if (StatusFormation[1] >= 2 && !tempBool) { Targets[8] = 1; tempBool = true; }
   }
   if (!tempBool) Targets[8] = -1; 
  }

  if (StatusFormation[11] >= 2)
  {
   tempBool = false;
   if (StatusFormation[2] >= 2) { Targets[11] = 2; tempBool = true; }
   if (StatusFormation[5] >= 2 && !tempBool) { Targets[11] = 5; tempBool = true; }
   if (Random.Range(0,2) == 0)
   {
    if (StatusFormation[4] >= 2 && !tempBool) { Targets[11] = 4; tempBool = true; }
    if (StatusFormation[1] >= 2 && !tempBool) { Targets[11] = 1; tempBool = true; }
    if (StatusFormation[6] >= 2 && !tempBool) { Targets[11] = 6; tempBool = true; }
    if (StatusFormation[3] >= 2 && !tempBool) { Targets[11] = 3; tempBool = true; }
   }
   else
   {
    if (StatusFormation[6] >= 2 && !tempBool) { Targets[11] = 6; tempBool = true; }
    if (StatusFormation[3] >= 2 && !tempBool) { Targets[11] = 3; tempBool = true; }
    if (StatusFormation[4] >= 2 && !tempBool) { Targets[11] = 4; tempBool = true; }
    if (StatusFormation[1] >= 2 && !tempBool) { Targets[11] = 1; tempBool = true; }
   }
   if (!tempBool) Targets[11] = -1; 
  }

  // CHECK STATUSES BONUS ATTACK
  CheckBonuses();

  // AllDamage is cleared because it accumulates the damage of every attacker that picks the same
  // target.
  for(int i = 1; i <= 12; i++) AllDamage[i] = 0;

  for(int i = 1; i <= 12; i++)
  {
   // A stunned unit loses its target, so it deals no damage this round and cannot fall through to
   // the commander attack, which needs -1. Its ExtraDamage is still applied in the final loop.
   if (PositionObject[i] != null && ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).myStatus[a_stun] > 0) Targets[i] = 0;

   if (Targets[i] > 0)
   {
    // tempInt holds the rolled damage. It is reset so a slot with no unit object contributes 0.
    tempInt = 0;
    if (PositionObject[i] != null)
    {
     // TypeDamage and AlignmentDamage are fields. When the slot has no object, they keep the
     // values from the previous attacker.
     TypeDamage = ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).DamageType;
     AlignmentDamage = ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).MagicType;
    }
    // Likewise, TargetType and TargetAlign keep earlier values when the target slot has no object.
    if (PositionObject[Targets[i]] != null)
    {
     TargetType = ((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).DamageType;
     TargetAlign = ((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).MagicType; 
    }
    // alignsDB and damagesDB are indexed directly by the alignment and damage type values, so they
    // must cover every value a unit can hold.
    dbString += alignsDB[AlignmentDamage];
    dbString += damagesDB[TypeDamage];
    dbString += "is generated by Unit ";
    dbString += i + " ";

    if (PositionObject[i] != null)
    {
    switch (i)
    {
     // REAR POSITION
     case 1:
     case 2:
     case 3:
     case 7:
     case 8:
     case 9:
      // The roll is in [Attack/2, Attack). For example, Attack 40 gives 20–39. Say 30, with
      // BonusAttack 0 and status 3, gives 45. Type 1 against type 2 adds 45/2 to make 67.
      // Alignment 1 against 3 takes 67 − 16.75, which truncates to 50.
      tempInt = Random.Range((int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack/2, (int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack); // 20
      // BONUS ATTACK
      tempInt = (int)(tempInt + BonusAttack[i]);
      // Status 3 adds 50% and status 4 removes 50%. The int cast truncates, so 15 with status 4
      // becomes 7.
      if (StatusFormation[i] == 3) tempInt = (int)(tempInt + tempInt * 0.5f); // 30
      if (StatusFormation[i] == 4) tempInt = (int)(tempInt - tempInt * 0.5f);
      // STRONG/WEAK ATTACK TYPES
      if (TypeDamage == 1 && TargetType == 2) tempInt = tempInt + tempInt/2;  // 45
      // Damage types form a cycle: 1 beats 2, 2 beats 3, 3 beats 1. Each match adds half using
      // integer division. Type 0 never gets this bonus.
      if (TypeDamage == 2 && TargetType == 3) tempInt = tempInt + tempInt/2;
      if (TypeDamage == 3 && TargetType == 1) tempInt = tempInt + tempInt/2;  
      // STRONG/WEAK ATTACK ALIGNMENT
      if (AlignmentDamage == 1 && TargetAlign == 3) tempInt = (int)(tempInt - tempInt * 0.25f); // 33    
      // Alignments form a cycle: 1 against 3, 3 against 2, 2 against 1. Each match cuts damage by
      // a quarter, truncated.
      if (AlignmentDamage == 3 && TargetAlign == 2) tempInt = (int)(tempInt - tempInt * 0.25f);
      if (AlignmentDamage == 2 && TargetAlign == 1) tempInt = (int)(tempInt - tempInt * 0.25f);
      // EXTRA UNIT DAMAGE
      if (PositionObject[Targets[i]] != null)
      {
       // These bonuses go into ExtraDamage of the attacker i, not the target, and only for
       // non-ranged attackers. The final loop applies them to slot i itself. Pikewall costs
       // Attack/2, standFast 3, scorched earth 10, gPikewall the full Attack, and rampage
       // Attack/2. They add up, so a melee attacker with Attack 20 hitting a pikewall and
       // standFast target takes 13.
       if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_pikewall] > 0 && !((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       ExtraDamage[i] = ExtraDamage[i] + ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack/2;
       if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_standFast] > 0 && !((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       ExtraDamage[i] = ExtraDamage[i] + 3; // Extra 3
       if (EarthScorched[Targets[i]] > 0 && !((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       ExtraDamage[i] = ExtraDamage[i] + 10; // Extra 10
       if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_gPikewall] > 0 && !((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       ExtraDamage[i] = ExtraDamage[i] + ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack;
       if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_rampage] > 0 && !((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       ExtraDamage[i] = ExtraDamage[i] + ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack/2;
       // A poisoned weapon sets the target's poisonWeapon status to 3 whether or not the hit is
       // later blocked.
       if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).myStatus[a_weapPoison] > 0)
       ((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] = 3;
      }
      // EXTRA DEFENSE by STATUS
      tempBool = true;
      // Runeguard blocks hits of damage type 0 and hits from ranged attackers.
      if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_runeguard] > 0)
      if (TypeDamage == 0 || ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
      tempBool = false;
      // A rampaging target blocks every hit here, on top of the ExtraDamage it inflicts on melee
      // attackers.
      if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_rampage] > 0)
      tempBool = false;
      // The first else binds to the inner if: while g_fireShield is active, melee attackers are
      // blocked and ranged attackers take 10 ExtraDamage. The second else binds to the outer if:
      // when g_fireShield is 0 or less, the g_shieldFire object is destroyed if it exists. The
      // shield is one global value, so it affects attackers on both sides.
      if (g_fireShield > 0)
      if (!((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
      tempBool = false;
      else ExtraDamage[i] = ExtraDamage[i] + 10;
      else if (g_shieldFire) Destroy(g_shieldFire);
      // While g_stormCrow is active, ranged attacks from these slots are blocked.
      if (g_stormCrow > 0)
      if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
      tempBool = false;

      // Only unblocked hits are added. Several attackers on one target sum, so 20 and 15 both
      // aimed at slot 7 leave AllDamage[7] at 35.
      if (tempBool)
      {
       AllDamage[Targets[i]] = AllDamage[Targets[i]] + tempInt;
       dbString = string.Empty;
       dbString += tempInt + " ";
       dbString += alignsDB[AlignmentDamage];
       dbString += damagesDB[TypeDamage];
       dbString += "is generated by Unit ";
       dbString += i + " ";
       dbString += "and lands on ";
       dbString += alignsDB[TargetAlign];
       dbString += damagesDB[TargetType];
       dbString += "Unit "+ Targets[i] + ". ";
       dbString += Random.Range(0,999999);
      }
      else
      {
       dbString = "Damage stopped by unit ability!";
       Debug.Log(dbString);
      }
     break;

     // FRONT POSITION
     case 4:
     case 5:
     case 6:
     case 10:
     case 11:
     case 12:
      // A slot in 4–6 or 10–12 attacks only when the slot three below it (for example, 1 behind 4)
      // is empty, or when its own status is 5. Otherwise it deals nothing this round.
      if (StatusFormation[i] == 5 || PositionObject[i-3] == null)
      { // FULL DAMAGE
       // Same roll and modifiers as the slots 1–3 and 7–9 branch, but without pikewall, standFast,
       // scorched earth, rampage bonus or storm crow effects.
       tempInt = Random.Range((int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack/2, (int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack); // 20
       // BONUS ATTACK
       tempInt = (int)(tempInt + BonusAttack[i]);
       if (StatusFormation[i] == 3) tempInt = (int)(tempInt + tempInt * 0.5f); // 30
       if (StatusFormation[i] == 4) tempInt = (int)(tempInt - tempInt * 0.5f);
       // STRONG/WEAK ATTACK TYPES
       if (TypeDamage == 1 && TargetType == 2) tempInt = tempInt + tempInt/2;  // 45
       if (TypeDamage == 2 && TargetType == 3) tempInt = tempInt + tempInt/2;
       if (TypeDamage == 3 && TargetType == 1) tempInt = tempInt + tempInt/2;  
       // STRONG/WEAK ATTACK ALIGNMENT
       if (AlignmentDamage == 1 && TargetAlign == 3) tempInt = (int)(tempInt - tempInt * 0.25f); // 33    
       if (AlignmentDamage == 3 && TargetAlign == 2) tempInt = (int)(tempInt - tempInt * 0.25f);
       if (AlignmentDamage == 2 && TargetAlign == 1) tempInt = (int)(tempInt - tempInt * 0.25f);
       // WEAPON POISON
       if (PositionObject[Targets[i]] != null && ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).myStatus[a_weapPoison] > 0)
       ((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] = 3;
       // EXTRA DEFENSE by STATUS
       tempBool = true;
       if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_runeguard] > 0)
       if (TypeDamage == 0 || ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       tempBool = false;
       if (((UnitScript)PositionObject[Targets[i]].GetComponent(typeof(UnitScript))).myStatus[a_rampage] > 0)
       tempBool = false;
       // Here the branches are reversed from the slots 1–3 and 7–9 branch: ranged attackers are
       // blocked and melee attackers take 10 ExtraDamage. Nothing destroys g_shieldFire in this
       // branch.
       if (g_fireShield > 0)
       if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Ranged)
       tempBool = false;
       else ExtraDamage[i] = ExtraDamage[i] + 10;

       // Same accumulation as the other branch. The debug text differs only by the word "a".
       if (tempBool)
       {
        AllDamage[Targets[i]] = AllDamage[Targets[i]] + tempInt;
        dbString = string.Empty;
        dbString += tempInt + " ";
        dbString += alignsDB[AlignmentDamage];
        dbString += damagesDB[TypeDamage];
        dbString += "is generated by Unit ";
        dbString += i + " ";
        dbString += "and lands on a ";
        dbString += alignsDB[TargetAlign];
        dbString += damagesDB[TargetType];
        dbString += "Unit "+ Targets[i] + ". ";
        dbString += Random.Range(0,999999);
       }
       else
       {
        dbString = "Damage stopped by unit ability!";
        Debug.Log(dbString);
       }
      }
     break;
    }
    }

   }
  }

  // Applies the accumulated damage, commander hits and self damage, in slot order 1 to 12.
  for(int i = 1; i <= 12; i++)
  {
   if (Targets[i] > 0)
   {
    // The total is applied when the first attacker of that target is reached, then zeroed. For
    // example, slots 1 and 4 aiming at 7 with 35 in total apply 35 once at i = 1, and i = 4 sees 0
    // and skips it.
    if (AllDamage[Targets[i]] > 0) DamageUnit(Targets[i], AllDamage[Targets[i]]);
    AllDamage[Targets[i]] = 0;
   }
   // -1 means no opposing slot could fight. An occupied slot 1–6 then hits the villain, and an
   // occupied slot 7–12 hits the hero.
   if (Targets[i] == -1 && PositionObject[i] != null)
   { // Defeat defender HP.
    if (i < 7 && CurrentVillain != 0)
    {
     tempInt = Random.Range((int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack/2, (int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack);
     // Net damage is the attack roll in [Attack/2, Attack) minus the defense roll in [Defense/2,
     // Defense), with a minimum of 1. For example, 18 − 7 gives 11, and 8 − 9 gives 1.
     temp2Int = Random.Range(WorldMapClick.Villain[CurrentVillain].Defense/2, WorldMapClick.Villain[CurrentVillain].Defense);
     if (tempInt - temp2Int > 0) DamageVillain(CurrentVillain, tempInt - temp2Int);
     else DamageVillain(CurrentVillain, 1);
    }
    // Mirrors the villain case, and only runs when a hero is set.
    if (i > 6 && CurrentHero != 0)
    {
     tempInt = Random.Range((int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack/2, (int)((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).Attack);
     temp2Int = Random.Range(WorldMapClick.Hero[CurrentHero].Defense/2, WorldMapClick.Hero[CurrentHero].Defense);
     if (tempInt - temp2Int > 0) DamageHero(CurrentHero, tempInt - temp2Int);
     else DamageHero(CurrentHero, 1);
    }
   } // End of Defeat
   // Each slot takes its own ExtraDamage after its target's damage is applied. This method never
   // clears ExtraDamage.
   if (ExtraDamage[i] > 0) DamageUnit(i, ExtraDamage[i]);
  }

 }

 /// <summary>
 /// Empty virtual body that ignores slot. A subclass can override it to supply behaviour.
 /// </summary>
 public virtual void ReinforceFormation(int slot)
 {}
}
