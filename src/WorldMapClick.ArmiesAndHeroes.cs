/*
 * Runs the enemy side of the world map and fills the fixed hero and villain tables. AddAIUnits
 * grows an army with units drawn at random from the tier pools OT1 to OT4. Their number comes from
 * barracks and towers on the army's tile or, where there are none, from its distance to the enemy
 * capital. OwlFight picks which faction 1 army on an army's tile it will fight, and prepares the
 * battle through selectedtile, arm_sel and BattleNotice. All of this works on static tables shared
 * across the class, and each step is logged with a running number from SM.
 */
using UnityEngine;
using System;
using System.Runtime;
using Boo.Lang.Runtime;

public partial class WorldMapClick : MonoBehaviour {

  /// <summary>
  /// army and tile must hold integer values. army indexes ArmyPos, ArmyOP and ArmyList, and tile
  /// indexes TowerStat and is compared to BarracksLoc. bossArmy and aiTempUnits are reset first
  /// because they are static and outlive the call.
  /// </summary>
  public static void AddAIUnits(object army, object tile) {
    Debug.Log(((("Adding AI units to Army #" + army) + " at Tile #") + tile));
    bossArmy = false;
    aiTempUnits = 0;
    int tile_iter;
    // Each of the 10 barracks on this tile adds twice its stat, and a tower adds three times its
    // stat: barracks at 2 and a tower at 1 give 4 + 3 = 7 units.
    for (tile_iter = 0; tile_iter < 10; tile_iter++) 
      if (RuntimeServices.EqualityOperator(BarracksLoc[tile_iter], tile)) 
        aiTempUnits += (BarracksStat[tile_iter] * 2);
    
    if (TowerStat[RuntimeServices.UnboxInt32(tile)] > 0) 
      aiTempUnits += (TowerStat[RuntimeServices.UnboxInt32(tile)] * 3);
    
    int iter;
    if (aiTempUnits > 0) 
      if (ArmyStrength(army) + aiTempUnits <= ArmyOP[RuntimeServices.UnboxInt32(army), maxOP]) {
        Debug.Log((((((("Army Strength: " + ArmyStrength(army)) + " + aiTempUnits: ") + aiTempUnits) + " = ") + (ArmyStrength(army) + aiTempUnits))));
        iter = 1;
        for (; iter <= aiTempUnits; iter++) {
          // Odd tiers 1, 3, 5 and 7 draw from OT1, OT2, OT3 and OT4; even tiers 2, 4 and 6 pick
          // one of the two pools around them on a coin toss. A drawn 0 spawns nothing, so the
          // count is an upper bound.
          if (OwlTier == 1) 
            tv = OT1[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT1))];
          
          if (OwlTier == 2) 
            if (UnityEngine.Random.Range(0, 2) < 1) 
              tv = OT1[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT1))];
            else 
              tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
            
          
          if (OwlTier == 3) 
            tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
          
          if (OwlTier == 4) 
            if (UnityEngine.Random.Range(0, 2) < 1) 
              tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
            else 
              tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
            
          
          if (OwlTier == 5) 
            tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
          
          if (OwlTier == 6) 
            if (UnityEngine.Random.Range(0, 2) < 1) 
              tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
            else 
              tv = OT4[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT4))];
            
          
          if (OwlTier == 7) 
            tv = OT4[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT4))];
          
          // New units here get a level from 1 to 3.
          if (tv > 0) 
            GenerateUnit(ArmyPos[RuntimeServices.UnboxInt32(army)], tv, UnityEngine.Random.Range(1, 4), army);
          
        }
      }
      else {
        Debug.Log("Recieving Units would put Army #" + army + " over it's Max OP. " + SM());
        // Otherwise only the room left is filled, at level 1: strength 9, maxOP 12 and 7 units
        // give 16 > 12, so 3 units are made. A full army gets none.
        if (ArmyOP[RuntimeServices.UnboxInt32(army), maxOP] - ArmyStrength(army) > 0) {
          aiTempUnits = ArmyOP[RuntimeServices.UnboxInt32(army), maxOP] - ArmyStrength(army);
          iter = 0;
          for (; iter < aiTempUnits; iter++) {
            if (OwlTier == 1) 
              tv = OT1[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT1))];
            
            if (OwlTier == 2) 
              if (UnityEngine.Random.Range(0, 2) < 1) 
                tv = OT1[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT1))];
              else 
                tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
              
            
            if (OwlTier == 3) 
              tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
            
            if (OwlTier == 4) 
              if (UnityEngine.Random.Range(0, 2) < 1) 
                tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
              else 
                tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
              
            
            if (OwlTier == 5) 
              tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
            
            if (OwlTier == 6) 
              if (UnityEngine.Random.Range(0, 2) < 1) 
                tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
              else 
                tv = OT4[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT4))];
              
            
            if (OwlTier == 7) 
              tv = OT4[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT4))];
            
            if (tv > 0) 
              GenerateUnit(ArmyPos[RuntimeServices.UnboxInt32(army)], tv, 1, army);
            
          }
        }
      }
    else {
      // Without barracks or towers, the count and tier rise as the army nears enemyCapital. Beyond
      // 7 gives 3 tier 1 units, beyond 6 gives 4, beyond 5 gives 6 at tier 2, beyond 4 gives 8 at
      // tier 3 and beyond 3 gives 10 at tier 4. Within 3 gives 12 at tier 6. A distance of 6.5
      // fails the first test and passes the second, giving 4. The count here is not checked
      // against maxOP.
      if (!(UnityEngine.Vector3.Distance(TilePosition[ArmyPos[RuntimeServices.UnboxInt32(army)]], TilePosition[enemyCapital]) <= 7)) {
        aiTempUnits = 3;
        tempTier = 1;
      }
      else if (!(UnityEngine.Vector3.Distance(TilePosition[ArmyPos[RuntimeServices.UnboxInt32(army)]], TilePosition[enemyCapital]) <= 6)) {
        aiTempUnits = 4;
        tempTier = 1;
      }
      else if (!(UnityEngine.Vector3.Distance(TilePosition[ArmyPos[RuntimeServices.UnboxInt32(army)]], TilePosition[enemyCapital]) <= 5)) {
        aiTempUnits = 6;
        tempTier = 2;
      }
      else if (!(UnityEngine.Vector3.Distance(TilePosition[ArmyPos[RuntimeServices.UnboxInt32(army)]], TilePosition[enemyCapital]) <= 4)) {
        aiTempUnits = 8;
        tempTier = 3;
      }
      else if (!(UnityEngine.Vector3.Distance(TilePosition[ArmyPos[RuntimeServices.UnboxInt32(army)]], TilePosition[enemyCapital]) <= 3)) {
        aiTempUnits = 10;
        tempTier = 4;
      }
      else if (ArmyPos[RuntimeServices.UnboxInt32(army)] != enemyCapital) {
        aiTempUnits = 12;
        tempTier = 6;
      }
      else {
        // An army on the capital itself becomes the boss army: villain 4 is bound to it with
        // Status 1, and its units use tier 7 at levels 5 to 9.
        aiTempUnits = 12;
        Villain[4].myArmy = RuntimeServices.UnboxInt32(army);
        Villain[4].Status = 1;
        tempTier = 7;
        bossArmy = true;
      }
      Debug.Log((((((("Army Strength: " + ArmyStrength(army)) + " + aiTempUnits: ") + aiTempUnits) + " = ") + (ArmyStrength(army) + aiTempUnits))));
      iter = 1;
      for (; iter <= aiTempUnits; iter++) {
        if (tempTier == 1) 
          tv = OT1[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT1))];
        
        if (tempTier == 2) 
          if (UnityEngine.Random.Range(0, 2) < 1) 
            tv = OT1[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT1))];
          else 
            tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
          
        
        if (tempTier == 3) 
          tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
        
        if (tempTier == 4) 
          if (UnityEngine.Random.Range(0, 2) < 1) 
            tv = OT2[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT2))];
          else 
            tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
          
        
        if (tempTier == 5) 
          tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
        
        if (tempTier == 6) 
          if (UnityEngine.Random.Range(0, 2) < 1) 
            tv = OT3[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT3))];
          else 
            tv = OT4[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT4))];
          
        
        if (tempTier == 7) 
          tv = OT4[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((Array)OT4))];
        
        // Units of ordinary armies get levels 1 to 5.
        if (tv > 0 && tv > 0) 
          if (!bossArmy) 
            GenerateUnit(ArmyPos[RuntimeServices.UnboxInt32(army)], tv, UnityEngine.Random.Range(1, 6), army);
          else 
            GenerateUnit(ArmyPos[RuntimeServices.UnboxInt32(army)], tv, UnityEngine.Random.Range(5, 10), army);
          
        
      }
    }
  }

  /// <summary>
  /// Stores the tile and goal class in the first empty Goal slot from 1 to 99, with power 1. Slot 0
  /// is never used, and when every slot is taken nothing is stored and nothing is logged.
  /// </summary>
  public virtual void AssignGoal(object tile, object goalClass) {
    bool filled = false;
    for (int iter = 1; iter < 100; iter++) 
      if (Goal[iter] == 0 && !filled) {
        Goal[iter] = RuntimeServices.UnboxInt32(tile);
        GoalType[iter] = RuntimeServices.UnboxInt32(goalClass);
        GoalPower[iter] = 1;
        Debug.Log("Assigning Goal Class " + goalClass + " to Tile " + tile + ". Goal is stored in Goal Slot: " + iter + ", in the Goals Array. " + SM());
        filled = true;
      }
    
  }

  /// <summary>
  /// Counts the occupied slots 1 to 12 of the army, so the result is 0 to 12; the count is also
  /// left in the static tArmyStrength.
  /// </summary>
  public static int ArmyStrength(object army) {
    tArmyStrength = 0;
    for (int spot = 1; spot < 13; spot++) 
      if (ArmyList[RuntimeServices.UnboxInt32(army), spot] > 0) tArmyStrength++;
    
    return tArmyStrength;
  }

  /// <summary>
  /// Returns TotalArmyPower for the army and also keeps it in totalStrength.
  /// </summary>
  public virtual int ArmyStats(object army) {
    totalStrength = TotalArmyPower(army);
    return totalStrength;
  }

  /// <summary>
  /// Does nothing unless some faction 1 army on the tile becomes a candidate.
  /// </summary>
  public virtual void OwlFight(object army) {
    CountArmies(ArmyPos[RuntimeServices.UnboxInt32(army)]);
    turtleArmies.Clear();
    owlTargetArmy = 0;
    weakestTurtle = 0;
    strongestTurtle = 0;
    if (TileArmies.length > 0) {
      for (int tileSpot = 0; tileSpot < TileArmies.length; tileSpot++) 
        if (ArmyFaction[RuntimeServices.UnboxInt32(TileArmies[tileSpot])] == 1) {
          turtlePower = TotalArmyPower(TileArmies[tileSpot]);
          owlPower = TotalArmyPower(army);
          // A faction 1 army more than twice this army's power is a candidate only one time in
          // three: turtle 50 against owl 20 gives 50 > 40.
          if (turtlePower > owlPower * 2) {
            if (UnityEngine.Random.Range(0, 3) == 2) 
              turtleArmies.Add(TileArmies[tileSpot]);
            
          }
          else {
            turtleArmies.Add(TileArmies[tileSpot]);
          }
        }
      
    }
    if (turtleArmies.length > 0) {
      int turtleLoop;
      // A defender posted on the tile is always the target; the choosing below runs only when
      // TileDefender holds 0.
      if (TileDefender[ArmyPos[RuntimeServices.UnboxInt32(army)]] == 0) 
        if (turtleArmies.length > 1) {
          turtleLoop = 0;
          for (; turtleLoop < turtleArmies.length; turtleLoop++) 
            if (weakestTurtle == 0) {
              // weakestTurtle is first named only for a candidate whose power is at most three
              // quarters of some candidate's. Powers 10 and 20 name the first, since 10 > 15
              // fails; 18 and 20 name none, since 18 > 15 and 18 > 13.5. Once one is named, any
              // weaker later candidate replaces it.
              for (int twoCheck = 0; twoCheck < turtleArmies.length; twoCheck++) 
                if (!(TotalArmyPower(turtleArmies[turtleLoop]) > TotalArmyPower(turtleArmies[twoCheck]) * 0.75f)) weakestTurtle = RuntimeServices.UnboxInt32(turtleArmies[turtleLoop]);
              
            } 
            else if (TotalArmyPower(turtleArmies[turtleLoop]) < TotalArmyPower(weakestTurtle)) weakestTurtle = RuntimeServices.UnboxInt32(turtleArmies[turtleLoop]);
              
          
          // strongestTurtle starts at the first candidate and moves to any stronger one.
          turtleLoop = 0;
          for (; turtleLoop < turtleArmies.length; turtleLoop++) 
            if (strongestTurtle == 0) strongestTurtle = RuntimeServices.UnboxInt32(turtleArmies[0]);
            else if (TotalArmyPower(turtleArmies[turtleLoop]) > TotalArmyPower(strongestTurtle)) strongestTurtle = RuntimeServices.UnboxInt32(turtleArmies[turtleLoop]);
              
          // With at least 1.75 times the strongest candidate's power, this army targets that one,
          // as with 35 against 20. Otherwise it takes the weakest if one was named, or else a
          // random candidate.
          if (weakestTurtle == 0) 
            if (!(TotalArmyPower(army) < TotalArmyPower(strongestTurtle) * 1.75f)) {
              Debug.Log("Owl Army will crush the strongest Turtle Army #" + strongestTurtle + " with impunity! " + SM());
              owlTargetArmy = strongestTurtle;
            }
            else {
              owlTargetArmy = RuntimeServices.UnboxInt32(turtleArmies[UnityEngine.Random.Range(0, turtleArmies.length)]);
              Debug.Log("Owl Army will attack the random Turtle Army #" + owlTargetArmy + ". " + SM());
            }
          else {
            Debug.Log("Weakest Turtle Army has been determined to be Army #" + weakestTurtle + ". " + SM());
            if (!(TotalArmyPower(army) < TotalArmyPower(strongestTurtle) * 1.75f)) {
              Debug.Log("Owl Army will crush the strongest Turtle Army #" + strongestTurtle + " with impunity! " + SM());
              owlTargetArmy = strongestTurtle;
            }
            else {
              Debug.Log("Owl Army will crush the weakest Turtle Army #" + weakestTurtle + " with impunity! " + SM());
              owlTargetArmy = weakestTurtle;
            }
          }
        }
        else {
          Debug.Log("Only Turtle Army #" + turtleArmies[0] + " is present in the selected tile, the enemy will engage it. " + SM());
          owlTargetArmy = RuntimeServices.UnboxInt32(turtleArmies[0]);
        }
      else 
        owlTargetArmy = TileDefender[ArmyPos[RuntimeServices.UnboxInt32(army)]];
      
      if (owlTargetArmy != 0) {
        Debug.Log("Owl Army #" + army + " at Tile #" + ArmyPos[RuntimeServices.UnboxInt32(army)] + "is attempting to engage Turtle Army #" + owlTargetArmy + ". " + SM());
        bool aggro = false;
        // An army with any unit whose u_fought is above 0 has already fought and does not start
        // another battle.
        for (int fightSlot = 1; fightSlot < 13; fightSlot++) 
          if (UnitList[ArmyList[RuntimeServices.UnboxInt32(army), fightSlot], u_fought] > 0) 
            aggro = true;
        
        if (!aggro) {
          selectedtile = ArmyPos[RuntimeServices.UnboxInt32(army)];
          arm_sel.Clear();
          // arm_sel holds the target first and the attacking army second.
          arm_sel.Add(owlTargetArmy);
          arm_sel.Add(army);
          // A tower spell joins the battle only when the tile is in tower range and not shielded.
          // The first spell tile within 3 units of this tile that has a charge left in SpellsUsed
          // spends one and casts on the tile. SpellsUsed entries go through late-bound operators.
          if (inRange[selectedtile] && !Arcane_Shield[selectedtile]) {
            towerCast = -1;
            turtleLoop = 0;
            for (; turtleLoop < SpellTiles.length; turtleLoop++) {
              if (UnityEngine.Vector3.Distance(TileID[ArmyPos[RuntimeServices.UnboxInt32(army)]].transform.position, TileID[RuntimeServices.UnboxInt32(SpellTiles[turtleLoop])].transform.position) <= 3) 
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", SpellsUsed[turtleLoop], 0))) {
                  towerCast = turtleLoop;
                  Debug.Log((("Tower " + turtleLoop) + " is selected"));
                  break;
                }
              
              Debug.Log("Tower could not be found...");
            }
            if (towerCast != -1) {
              Debug.Log("Castable Tower in Range!");
              SpellsUsed[towerCast] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", SpellsUsed[towerCast], 1);
              CastBattleSpell(ArmyPos[RuntimeServices.UnboxInt32(army)]);
            }
            else Debug.Log("No tower found after all that searching...");
          }
          else Debug.Log("Tile not in range of Towers.");
          // The battle notice is raised whether or not a tower spell was cast.
          BattleNotice = true;
        }
        else 
          Debug.Log(("Owl Army has already engaged this turn and may not fight anymore today. " + SM()));
        
      }
      else 
        Debug.Log("No target has been found for Owl Army #" + army + " at Tile #" + ArmyPos[RuntimeServices.UnboxInt32(army)] + ". " + SM());
      
    }
  }

  /// <summary>
  /// Increments and returns a counter shared by all log lines, so each message carries a rising
  /// number.
  /// </summary>
  public static int SM() {
    systemMessage++;
    return systemMessage;
  }

  /// <summary>
  /// Replaces Hero 0 to 9 with new AllHeroes, dropping any earlier state, and fills heroes 1 to 4;
  /// heroesDefined records that this has run.
  /// </summary>
  public static void DefineHeroes() {
    
    WorldStats.heroesDefined = true;
    for (int lap = 0; lap <= 9; lap++) {
      Hero[lap] = new AllHeroes();
    }
    
    Hero[1].myName = "Valbjorn";
    Hero[1].Info = "Power: Added to the defense rating of all units during battle. Active/Passive.\n \n Energy: Damage dealt to Support units and Villain whenever Valbjorn calls in an Ambush, Passive.";
    Hero[1].A_Tooltip1 = "Good Ground:\n Power is added to all units Defense, Active/Passive.";
    Hero[1].A_Tooltip2 = "Ambuscade:\n Calls in ambush for 4 rounds, deals Energy in damage to enemy Support and Villain. Must be Passive.";
    Hero[1].A_Passive1 = true;
    // Each hero's icons come from this class's static textures, or from BattleScript's when the
    // first texture of the pair is null.
    if (goodGround == null) {
      Hero[1].Icon1 = BattleScript.goodGround;
      Hero[1].Icon2 = BattleScript.ambuscade;
    }
    else {
      Hero[1].Icon1 = goodGround;
      Hero[1].Icon2 = ambuscade;
    }
    
    Hero[2].myName = "Magnus";
    Hero[2].Info = "Power: Drone swarm deals Power x2 in damage to all enemies every third round in combat, Active/Passive.\n \n Energy: Adds additional damage while forcing one on one combat with an enemy Villain for 3 rounds, Active.";
    Hero[2].A_Tooltip1 = "Drone Swarm:\n Power dealt in damage every third round, Active/Passive.";
    Hero[2].A_Tooltip2 = "Duel:\n Energy added to Heroes Attack and locks enemy Villain in single combat with Hero. Must be Active.";
    Hero[2].A_Passive1 = true;
    if (droneSwarm == null) {
      Hero[2].Icon1 = BattleScript.droneSwarm;
      Hero[2].Icon2 = BattleScript.duel;
    }
    else {
      Hero[2].Icon1 = droneSwarm;
      Hero[2].Icon2 = duel;
    }
    
    Hero[3].myName = "Ulfvaldr";
    Hero[3].Info = "Power: Damage dealt by additional secondary attack to a random enemy unit, Active.\n \n Energy: Added to all melee troops Attack, Active.";
    Hero[3].A_Tooltip1 = "Ravage:\n Power dealt as damage each round against random foe. Must be Active.";
    Hero[3].A_Tooltip2 = "Inspiring Vigor:\n Energy added to all melee units Attack. Must be Active.";
    Hero[3].A_Passive1 = true;
    Hero[3].A_Passive2 = true;
    if (ravage == null) {
      Hero[3].Icon1 = BattleScript.ravage;
      Hero[3].Icon2 = BattleScript.inspiringVigor;
    }
    else {
      Hero[3].Icon1 = ravage;
      Hero[3].Icon2 = inspiringVigor;
    }
    
    Hero[4].myName = "Archimedes";
    Hero[4].Info = "Power: Added to the HP of all troops during battle, Active/Passive.\n Energy: Twice this number is dealt as damage against opposite Frontline, Support, and Villain, Active.";
    Hero[4].A_Tooltip1 = string.Empty;
    Hero[4].A_Tooltip2 = string.Empty;
    Hero[4].A_Passive1 = true;
    if (willToLive == null) {
      Hero[4].Icon1 = BattleScript.willToLive;
      Hero[4].Icon2 = BattleScript.archimedesBeam;
    }
    else {
      Hero[4].Icon1 = willToLive;
      Hero[4].Icon2 = archimedesBeam;
    }
  }
  
  /// <summary>
  /// Replaces Villain 0 to 10 with new AllVillains and fills 1 to 4, each starting at full HP.
  /// Villain 4 is the one that AddAIUnits binds to a boss army.
  /// </summary>
  public static void DefineVillains() {
    
    WorldStats.villainsDefined = true;
    for (int lap = 0; lap <= 10; lap++) {
      Villain[lap] = new AllVillains();
    }
    
    Villain[1].myName = "Orpheus";
    Villain[1].Damage = 15;
    Villain[1].Defense = 10;
    Villain[1].MaxHP = 65;
    Villain[1].HP = 65;
    Villain[1].Description = "A powerful mage of the highest order, his power relies on darkness and an evil aura of shadows goes before him into battle, protecting his troops from harm.";
    
    Villain[2].myName = "Mirrikh";
    Villain[2].Damage = 25;
    Villain[2].Defense = 15;
    Villain[2].MaxHP = 75;
    Villain[2].HP = 75;
    Villain[2].Description = "The eldest son of the Lord of the Strigidae attempted to slay his father and usurp the throne. As a reward for his treachery, he was slain and bound in undeath, cursed to serve the Horde for all eternity...";
    
    Villain[3].myName = "Carrion Lord";
    Villain[3].Damage = 35;
    Villain[3].Defense = 20;
    Villain[3].MaxHP = 150;
    Villain[3].HP = 150;
    Villain[3].Description = "Long have turtles hunted and raised worms for food and vital sustainance, this monster is the spirit of vengence that the Strigidae have conjured from the depths of the earth to exact it's revenge for the slaughter of it's kin.";
    
    Villain[4].myName = "Lophostrix";
    Villain[4].Damage = 75;
    Villain[4].Defense = 45;
    Villain[4].MaxHP = 350;
    Villain[4].HP = 350;
    Villain[4].Description = "Evil incarnate, commander of all things perverse and depraved, the Master of the Horde is believed to be the most evil being in the world. Having sold his soul to the dark powers of the ancient world, his power if terrifying and his strength is without bounds...";
  }
}
