/*
 * Draws the world-map interface with Unity's immediate-mode GUI and applies the player's clicks to
 * shared game state in the same pass. OnGUI branches on WorldStats flags. On the map it shows
 * battle-result popups and a battle notice. While newturn is 1 it runs an end-of-turn sequence
 * driven by turncounter, and while newturn is 0 it draws the regular tile, army, ration, spell and
 * building panels. State is read and written through fields of this class and WorldStats members:
 * the selections arm_sel, uni_sel, a_sel and u_sel, and per-tile arrays indexed by selectedtile
 * and targettile. Helpers such as ClickArmy, ClickUnit, CommandAI and EndTurn are called from
 * here. A click changes state mid-pass, so controls drawn later in the same call already see the
 * new values, and the tooltip box is drawn last.
 */
using UnityEngine;

public partial class WorldMapClick : MonoBehaviour
{
  /// <summary>
  /// Unity calls OnGUI once per GUI event, which can be several times in a frame (layout, repaint,
  /// input). Every counter step, Random draw and state change below therefore happens per call, not
  /// per frame.
  /// </summary>
  public virtual void OnGUI()
  {
    // an holds true and is only compared with ==, so tests such as WorldStats.inworldmap == an are
    // plain truth checks.
    var an = true;
    // GUI.skin only takes effect inside OnGUI, so it is set at the start of every call. Style
    // names passed to the controls below, such as "FinalButton", "EnemyButtonBright" or
    // "UnitHighlight", are looked up in this skin.
    GUI.skin = defaultTurtleSkin;
    if (WorldStats.inworldmap)
    {
      // The three auto-battle results share one 600x125 box anchored to the bottom centre of the
      // screen (x = width/2 - 300, y = height - 125) and one 100x30 dismiss button at its lower
      // right. Each box stays up for as long as its flag remains set.
      if (AutoVictory)
      {
        GUI.Box(new Rect(-300 + Screen.width / 2, -125 + Screen.height, 600, 125), "Your forces have triumphed!", "Box");
        // Dismissing clears both the result flag and BattleNotice, so the battle notice section
        // below is not drawn again for the same fight. The click sound is stopped before Play so
        // that quick repeated clicks restart it from the beginning instead of being ignored.
        if (GUI.Button(new Rect(200 + Screen.width / 2, -35 + Screen.height, 100, 30), "Huzzah!"))
        {
          AutoVictory = false;
          BattleNotice = false;
          WorldStats.s_click.audio.Stop();
          WorldStats.s_click.audio.Play();
        }
      }
      // Same rect and button as the victory box; if more than one result flag were set at once,
      // the boxes would be drawn over each other.
      if (AutoDefeat)
      {
        GUI.Box(new Rect(-300 + Screen.width / 2, -125 + Screen.height, 600, 125), "Your forces have been defeated!", "Box");
        if (GUI.Button(new Rect(200 + Screen.width / 2, -35 + Screen.height, 100, 30), "Alas!"))
        {
          AutoDefeat = false;
          BattleNotice = false;
          WorldStats.s_click.audio.Stop();
          WorldStats.s_click.audio.Play();
        }
      }
      if (AutoDraw)
      {
        GUI.Box(new Rect(-300 + Screen.width / 2, -125 + Screen.height, 600, 125), "The battle ends in stalemate...", "Box");
        if (GUI.Button(new Rect(200 + Screen.width / 2, -35 + Screen.height, 100, 30), "Troubling..."))
        {
          AutoDraw = false;
          BattleNotice = false;
          WorldStats.s_click.audio.Stop();
          WorldStats.s_click.audio.Play();
        }
      }
      // Battle notice: drawn only while BattleNotice is set, at least one army is selected and the
      // view is not zoomed into a tile (TileZoom <= 0). It lists the units of the two armies in
      // arm_sel side by side and offers the Fight and Auto buttons.
      if (BattleNotice && arm_sel.length > 0 && TileZoom <= 0)
      {
        tu = true;
        op = true;
        // Row positions for the notice: player units start at (tux + 15, tuy + 6) and move down
        // through tv2; units of the other army start at (opx + 15, opy + 6) and move down through
        // tv3. Each placed unit advances its own row value by 30, the height of one button.
        tv = tux + 15;
        tv2 = tuy + 6;
        tv3 = opy + 6;
        tv4 = opx + 15;
        // Two 155x410 panel backgrounds at fixed offsets left of screen centre. They are drawn
        // before the buttons so the buttons render on top of them.
        GUI.DrawTexture(new Rect(-369 + Screen.width / 2, 29, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(-188 + Screen.width / 2, 29, 155, 410), ArmyPanel);
        Debug.Log(tux + " Turtle X.  " + opx + " Owl X. ");
        // Only a pair that includes a player army (faction 1) is listed. Whichever of the two is
        // faction 1 goes in the left column with the Final styles, and the other goes in the right
        // column with the Enemy styles. Both arm_sel[0] and arm_sel[1] are read, so this section
        // expects two selected armies.
        if (ArmyFaction[arm_sel[0]] == 1 || ArmyFaction[arm_sel[1]] == 1)
        {
          if (ArmyFaction[arm_sel[0]] == 1)
          {
            // Slots 1 to 12 of ArmyList hold the unit ids of an army, and 0 marks an empty slot.
            // Empty slots are skipped, so each list closes up with no gaps. Both armies are walked
            // in the same loop, slot by slot, each using its own row value.
            for (var g = 1; g < 13; g++)
            {
              if (ArmyList[arm_sel[0], g] != 0)
              {
                // uselected comes from a linear scan of uni_sel, the multi-unit selection. A match
                // switches the button to the Bright style so that selected units stand out.
                uselected = false;
                if (uni_sel.length > 0)
                {
                  for (var h = 0; h < uni_sel.length; h++)
                  {
                    if (uni_sel[h] == ArmyList[arm_sel[0], g])
                    {
                      uselected = true;
                    }
                  }
                }
                if (uselected)
                {
                  // The label is the unit level from UnitList, followed by the class name taken
                  // from the Unit table at the unit's u_class column. A click hands the unit id to
                  // ClickUnit, which updates the selection that later passes read.
                  if (GUI.Button(new Rect(tv, tv2, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, "FinalButtonBright"))
                  {
                    ClickUnit(ArmyList[arm_sel[0], g]);
                  }
                  // The highlight label is drawn after the button on the same rect so it layers on
                  // top. Only the single unit in u_sel gets it, and only when that unit is also in
                  // uni_sel.
                  if (u_sel == ArmyList[arm_sel[0], g])
                  {
                    GUI.Label(new Rect(tv, tv2, 125, 30), "", "UnitHighlight");
                  }
                }
                else
                {
                  if (GUI.Button(new Rect(tv, tv2, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, "FinalButton"))
                  {
                    ClickUnit(ArmyList[arm_sel[0], g]);
                  }
                }
                // Only slots that produced a button move the row down, so the list of one army can
                // be shorter than the other's.
                tv2 = tv2 + 30;
              }
              // The second army of the pair goes to the right column with the Enemy styles, using
              // the same membership test against uni_sel.
              if (ArmyList[arm_sel[1], g] != 0)
              {
                uselected = false;
                if (uni_sel.length > 0)
                {
                  for (var h = 0; h < uni_sel.length; h++)
                  {
                    if (uni_sel[h] == ArmyList[arm_sel[1], g])
                    {
                      uselected = true;
                    }
                  }
                }
                if (uselected)
                {
                  if (GUI.Button(new Rect(tv4, tv3, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, "EnemyButtonBright"))
                  {
                    ClickUnit(ArmyList[arm_sel[1], g]);
                  }
                  if (u_sel == ArmyList[arm_sel[1], g])
                  {
                    GUI.Label(new Rect(tv4, tv3, 125, 30), "", "UnitHighlight");
                  }
                }
                else
                {
                  if (GUI.Button(new Rect(tv4, tv3, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, "EnemyButton"))
                  {
                    ClickUnit(ArmyList[arm_sel[1], g]);
                  }
                }
                tv3 = tv3 + 30;
              }
            }
          }
          else
          {
            // Here arm_sel[1] is the player army: arm_sel[0] is drawn in the right column and
            // arm_sel[1] in the left. The player's units therefore keep the left side whichever
            // order the pair was selected in. This branch draws no u_sel highlight.
            for (var g = 1; g < 13; g++)
            {
              if (ArmyList[arm_sel[0], g] != 0)
              {
                uselected = false;
                if (uni_sel.length > 0)
                {
                  for (var h = 0; h < uni_sel.length; h++)
                  {
                    if (uni_sel[h] == ArmyList[arm_sel[0], g])
                    {
                      uselected = true;
                    }
                  }
                }
                if (uselected)
                {
                  if (GUI.Button(new Rect(tv4, tv3, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, "EnemyButtonBright"))
                  {
                    ClickUnit(ArmyList[arm_sel[0], g]);
                  }
                }
                else
                {
                  if (GUI.Button(new Rect(tv4, tv3, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, "EnemyButton"))
                  {
                    ClickUnit(ArmyList[arm_sel[0], g]);
                  }
                }
                tv3 = tv3 + 30;
              }
              if (ArmyList[arm_sel[1], g] != 0)
              {
                uselected = false;
                if (uni_sel.length > 0)
                {
                  for (var h = 0; h < uni_sel.length; h++)
                  {
                    if (uni_sel[h] == ArmyList[arm_sel[1], g])
                    {
                      uselected = true;
                    }
                  }
                }
                if (uselected)
                {
                  if (GUI.Button(new Rect(tv, tv2, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, "FinalButtonBright"))
                  {
                    ClickUnit(ArmyList[arm_sel[1], g]);
                  }
                }
                else
                {
                  if (GUI.Button(new Rect(tv, tv2, 125, 30), "Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, "FinalButton"))
                  {
                    ClickUnit(ArmyList[arm_sel[1], g]);
                  }
                }
                tv2 = tv2 + 30;
              }
            }
          }
        }
        // The Fight and Auto buttons need canFight and exactly two selected armies. Entering
        // battle from the notice sets BattleScript.Aggressor to false; the manual Fight button
        // further down sets it to true.
        if (canFight && arm_sel.length == 2)
        {
          if (GUI.Button(new Rect(-221 + Screen.width / 2, 180, 40, 80), new GUIContent("", "Enter battle with selected armies."), "FightArmies"))
          {
            // ArmyBattle receives the pair in selection order. The notice flag is cleared after
            // the call, so the notice is not drawn again on the next pass.
            ArmyBattle(arm_sel[0], arm_sel[1]);
            BattleScript.Aggressor = false;
            BattleNotice = false;
            WorldStats.s_click.audio.Stop();
            WorldStats.s_click.audio.Play();
          }
          // Auto-resolve is offered on every tile except enemyCapital. On that tile a grey button
          // only posts an error and starts nothing.
          if (selectedtile != enemyCapital)
          {
            if (GUI.Button(new Rect(-221 + Screen.width / 2, 280, 40, 80), new GUIContent("", "Automatically resolve combat between selected armies."), "AutoFight"))
            {
              // AutoFight takes the player's army (faction 1) as its first argument, so the pair
              // is swapped when the player army was selected second. Emptying arm_sel afterwards
              // also ends the arm_sel.length > 0 condition that shows this notice.
              if (ArmyFaction[arm_sel[0]] == 1)
              {
                AutoFight(arm_sel[0], arm_sel[1]);
              }
              else
              {
                AutoFight(arm_sel[1], arm_sel[0]);
              }
              BattleNotice = false;
              arm_sel.Clear();
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
          }
          else
          {
            if (GUI.Button(new Rect(-221 + Screen.width / 2, 280, 40, 80), new GUIContent("", "Seriously? You want to take the easy way out of the Boss fight?"), "AutoFightGrey"))
            {
              // Errors are posted by setting WorldStats.Error together with WorldStats.TimeError.
              // This method uses 200 for short messages and 300 for longer ones.
              WorldStats.Error = "Not a chance. You have to fight this battle...";
              WorldStats.TimeError = 200;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
          }
        }
      }
    }
    else
    {
      // Off the world map the three result flags are dropped, so a pending victory, defeat or draw
      // box does not reappear when the player returns.
      AutoVictory = false;
      AutoDefeat = false;
      AutoDraw = false;
    }
    // End-of-turn sequence, which runs while newturn is 1 on the map. The counter checks, trade
    // rolls and hunting below run on every OnGUI call during it, while the banner phases move
    // forward through turncounter.
    if (WorldStats.newturn == 1 && WorldStats.inworldmap)
    {
      // When AggroCounter has run out, it is redrawn, OwlAggro rises by one, note 3 is posted and
      // LevelBarracks is called. With integer values, Random.Range excludes its upper bound, so
      // the + 1 makes Aggression itself reachable. For example, Aggression 10 gives a value from 5
      // to 10.
      if (AggroCounter <= 0)
      {
        AggroCounter = Random.Range(WorldStats.Aggression / 2, WorldStats.Aggression + 1);
        OwlAggro = OwlAggro + 1;
        WorldStats.AddNote(3);
        LevelBarracks();
      }
      // Toughness rises only while OwlToughness is below MeleeUnits.Length, which caps it at that
      // length. Every rise also takes one step off TierCounter.
      if (ToughnessCounter <= 0 && OwlToughness < MeleeUnits.Length)
      {
        // The redraw follows the same half-to-full range as the aggro counter, but based on
        // WorldStats.Difficulty.
        ToughnessCounter = Random.Range(WorldStats.Difficulty / 2, WorldStats.Difficulty + 1);
        OwlToughness = OwlToughness + 1;
        TierCounter = TierCounter - 1;
        WorldStats.AddNote(4);
        // When TierCounter reaches exactly 0 and OwlTier is below 7, the tier goes up and
        // TierCounter restarts at 3 (Difficulty 8 or lower) or at 2 (higher). For example, at
        // Difficulty 5 every third toughness rise also raises the tier, until tier 7.
        if (TierCounter == 0 && OwlTier < 7)
        {
          OwlTier = OwlTier + 1;
          WorldStats.AddNote(19);
          if (WorldStats.Difficulty <= 8)
          {
            TierCounter = 3;
          }
          else
          {
            TierCounter = 2;
          }
        }
      }
      // Trade offers at indexes 0 to 16 are re-rolled: TradeResource gets 1 to 4 and TradeGoods
      // gets 25 or 50. Because this runs on each call in the sequence, the values that remain are
      // those of the last call made in this phase.
      for (var j = 0; j <= 16; j++)
      {
        WorldStats.TradeResource[j] = Random.Range(1, 5);
        WorldStats.TradeGoods[j] = Random.Range(1, 3) * 25;
      }
      // Hunting pays out when tech 7 is researched and HuntFood is 0. Setting HuntFood to 300 at
      // the end keeps this block from paying again on the next call; nothing in this block lowers
      // it again.
      if (WorldStats.MyTechs[7].isResearched == an && WorldStats.HuntFood == 0)
      {
        // CountArmies fills TileArmies for the Enclave tile theglenspot. Each ranged unit whose
        // damageType is not 0 adds 20 to both RFood and HunterCollect; for example, three such
        // units spread over the armies there give 60 food.
        CountArmies(theglenspot);
        if (TileArmies.length > 0)
        {
          for (var k = 0; k < TileArmies.length; k++)
          {
            for (var g = 1; g < 13; g++)
            {
              if (ArmyList[TileArmies[k], g] != 0)
              {
                if (Unit[UnitList[ArmyList[TileArmies[k], g], u_class]].ranged && Unit[UnitList[ArmyList[TileArmies[k], g], u_class]].damageType != 0)
                {
                  WorldStats.RFood = WorldStats.RFood + 20;
                  WorldStats.HunterCollect = WorldStats.HunterCollect + 20;
                  Debug.Log("Hunter Unit " + TileArmies[k] + ", " + g);
                }
                else
                {
                  Debug.Log("Not Hunter Unit " + k + ", " + g);
                }
              }
            }
            Debug.Log("Scanned Army #" + k + " for hunters...");
          }
        }
        else
        {
          Debug.Log("No armies in Enclave!");
        }
        WorldStats.HuntFood = 300;
      }
      // Phase 1 (turncounter up to 5) shows the dusk banner. turncounter advances by twice
      // Time.deltaTime on each call.
      if (turncounter <= 5)
      {
        GUI.Box(new Rect(10, 10, 200, 150), "The suns light wanes, and the forces of the enemy are on the move...");
        turncounter = turncounter + Time.deltaTime * 2;
      }
      // Phase 2 (above 5 up to 10) is when the AI acts. turncounter stays where it is until
      // OwlsCommand is set, so this phase lasts as long as the AI armies take.
      if (turncounter > 5 && turncounter <= 10)
      {
        GUI.Box(new Rect(10, 10, 200, 150), "The suns light wanes, and the forces of the enemy are on the move...");
        // Set-up runs once per turn, guarded by GoalsMade. It restores stamina, rebuilds AllAIs,
        // resets the ten BarracksActed flags, and then calls CheckTowers, MakeGoals and
        // AttemptGoals in that order.
        if (!GoalsMade)
        {
          RestoreOwlStamina();
          // AllAIs is cleared before it is refilled, so ids from the previous turn do not carry
          // over. Only army ids 1 to 999 that have a position above 0 and a nonzero ArmyAI are
          // added.
          AllAIs.Clear();
          for (var l = 1; l < 1000; l++)
          {
            if (ArmyPos[l] > 0 && ArmyAI[l] != 0)
            {
              AllAIs.Add(l);
              Debug.Log("Army " + l + " is among the AI armies to be commanded" + Random.Range(0, 99999));
            }
          }
          for (var m = 0; m < 10; m++)
          {
            BarracksActed[m] = false;
          }
          CheckTowers();
          MakeGoals();
          AttemptGoals();
          GoalsMade = true;
          Debug.Log("Goals have been established..." + Random.Range(0, 99999));
        }
        // One AI army acts per call. CommandAI gets AllAIs[currentArmy], and currentArmy moves on
        // only when no battle popup is open, the view is not zoomed and the player is not heading
        // to town. A battle notice raised by an AI move therefore pauses the sequence until the
        // player dismisses it.
        if (GoalsMade && currentArmy < AllAIs.length && WorldStats.newturn == 1)
        {
          // UnderAttack is cleared before each AI army's step.
          UnderAttack = false;
          if (!BattleNotice && !AutoVictory && !AutoDefeat && !AutoDraw)
          {
            Debug.Log(currentArmy + " Army is taking it's turn");
          }
          if (AllAIs.length > 0 && currentArmy < AllAIs.length && WorldStats.inworldmap && TileZoom <= 0 && !BattleNotice && !AutoVictory && !AutoDefeat && !AutoDraw)
          {
            CommandAI(AllAIs[currentArmy]);
          }
          if (TileZoom <= 0 && WorldStats.newturn == 1 && !WorldStats.goingToTown && WorldStats.inworldmap && !AutoVictory && !AutoDefeat && !AutoDraw && !BattleNotice)
          {
            currentArmy = currentArmy + 1;
          }
        }
        else if (currentArmy >= AllAIs.length)
        {
          OwlsCommand = true;
          FinishSpells();
        }
        // From the moment OwlsCommand is set, the counter moves again and needs 5 more units to
        // reach the dawn phase.
        if (OwlsCommand)
        {
          turncounter = turncounter + Time.deltaTime * 2;
        }
      }
      // Phase 3 (above 10 up to 20) shows the dawn banner while the counter keeps rising.
      if (turncounter > 10 && turncounter <= 20)
      {
        GUI.Box(new Rect(10, 10, 200, 150), "All has become quiet as the sun creeps over the horizon... \n \n A new day dawns...");
        turncounter = turncounter + Time.deltaTime * 2;
      }
      // EndTurn takes over once turncounter passes 20.
      if (turncounter > 20)
      {
        EndTurn();
      }
    }
    // Regular map view, drawn only while no turn change is in progress.
    if (WorldStats.inworldmap == an && WorldStats.newturn == 0)
    {
      // Panel backgrounds for every column used below, plus the 256x256 tile info frame at (tix,
      // tiy), are drawn first so the buttons land on top. All of them are skipped while the view
      // is zoomed into a tile.
      if (TileZoom == 0)
      {
        GUI.DrawTexture(new Rect(tpx, tpy, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(tux, tuy, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(tux2, tuy2, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(opx, opy, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(oux, ouy, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(srx, sry, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(299 + Screen.width / 2, gsy, 155, 410), ArmyPanel);
        GUI.DrawTexture(new Rect(tix, tiy, 256, 256), TileUI);
      }
      // Spell targeting: a 32x32 marker follows the cursor. Input.mousePosition counts y from the
      // bottom of the screen while GUI counts from the top, so y becomes Screen.height - mouse.y,
      // and the -16 offsets centre the marker on the cursor.
      if (SpellSelected > 0)
      {
        GUI.DrawTexture(new Rect(-16 + Input.mousePosition.x, -16 + Screen.height - Input.mousePosition.y, 32, 32), SpellStrike, ScaleMode.StretchToFill, true, 0);
        GUI.Label(new Rect(10, Screen.height - 160, 150, 100), "Cast with right mouse button");
        // Holding the left button cancels the chosen spell and hides the magic overlay; this
        // method handles only that cancel click.
        if (Input.GetMouseButton(0))
        {
          SpellSelected = 0;
          HideMagic();
        }
      }
      // When no spell is being chosen or held, an overlay that is still revealed is hidden.
      if (!SelectingSpell && SpellSelected == 0 && MagicRevealed)
      {
        HideMagic();
      }
      // The spell list sits in the column at screen centre + 314, starting 6 pixels below gsy.
      // Each entry moves offy down by 17: a 16-pixel button plus a 1-pixel gap.
      offx = 314 + Screen.width / 2;
      offy = gsy + 6;
      if (SelectingSpell == an)
      {
        // Researched techs 8, 9 and 10 and goodie 3 unlock spells 2, 3, 4 and 6 each time the list
        // is open. These lines only ever set the flags to true.
        if (WorldStats.MyTechs[8].isResearched)
        {
          WorldStats.SpellDiscovered[2] = true;
        }
        if (WorldStats.MyTechs[9].isResearched)
        {
          WorldStats.SpellDiscovered[3] = true;
        }
        if (WorldStats.MyTechs[10].isResearched)
        {
          WorldStats.SpellDiscovered[4] = true;
        }
        if (HasGoodie[3])
        {
          WorldStats.SpellDiscovered[6] = true;
        }
        // Spells 1 to 29 are listed in id order, and only discovered ones appear. A click compares
        // Mana with SpellCost. With enough mana, the id is stored in SpellSelected, RevealMagic
        // gets the spell's level and id, and the list closes. With too little, the needed cost is
        // posted as an error.
        for (var n = 1; n <= 29; n++)
        {
          if (WorldStats.SpellDiscovered[n] == an)
          {
            if (GUI.Button(new Rect(offx, offy, 125, 16), new GUIContent(WorldStats.SpellName[n], WorldStats.SpellTT[n])))
            {
              tempVar = WorldStats.SpellCost[n];
              if (WorldStats.Mana >= tempVar)
              {
                SpellSelected = n;
                RevealMagic(WorldStats.SpellLevel[n], n);
                SelectingSpell = false;
              }
              else
              {
                WorldStats.Error = "Need " + tempVar + " Mana to cast...";
                WorldStats.TimeError = 300;
              }
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            offy = offy + 17;
          }
        }
      }
      // Tile panel for the selected tile, drawn only when a tile is selected and the view is not
      // zoomed.
      if (selectedtile > 0 && TileZoom == 0)
      {
        // Armies are listed only on visible tiles. Player armies (faction 1) go down the left
        // column from (tpx + 15, tpy + 6), and horde armies (faction 2) down the right column from
        // (opx + 15, opy + 6). Rows here are 31 pixels apart, one more than a button's height.
        if (Visible[selectedtile] && TileArmies.length > 0)
        {
          tempFloat = TileArmies.length / 3;
          tempVar = Mathf.CeilToInt(tempFloat);
          tempVar = tempVar * 45;
          tempInt = 0;
          tv = tpx + 15;
          tv2 = tpy + 6;
          tv3 = opy + 6;
          tv4 = opx + 15;
          // For each army, aselected comes from a scan of arm_sel, and selected armies get the
          // Bright style. The selected and unselected branches differ only in that style.
          for (var l = 0; l < TileArmies.length; l++)
          {
            aselected = false;
            if (arm_sel.length > 0)
            {
              for (var o = 0; o < arm_sel.length; o++)
              {
                if (TileArmies[l] == arm_sel[o])
                {
                  aselected = true;
                }
              }
            }
            if (aselected)
            {
              if (ArmyFaction[TileArmies[l]] == 1)
              {
                // The default label is the warband number. If a hero among Hero[1..8] has this
                // army, that hero's name replaces it, and the last match wins.
                tempString = "Warband " + TileArmies[l];
                for (var p = 1; p < 9; p++)
                {
                  if (Hero[p].myArmy == TileArmies[l])
                  {
                    tempString = Hero[p].myName;
                  }
                }
                tempRect = new Rect(tv, tv2, 125, 30);
                if (GUI.Button(tempRect, tempString, "FinalButtonBright"))
                {
                  // Army clicks are ignored while a battle notice is open, so the pair offered for
                  // battle cannot be changed under it.
                  if (!BattleNotice)
                  {
                    ClickArmy(TileArmies[l]);
                  }
                }
                if (a_sel == TileArmies[l])
                {
                  GUI.Label(tempRect, "", "ArmyHighlight");
                }
                // A 30x30 toggle sits left of each player army. If the army is not the tile's
                // TileDefender, a click makes it the defender; otherwise a plain label marks it as
                // the defender. Only one id is stored per tile, so choosing another army replaces
                // the previous one.
                if (TileDefender[selectedtile] != TileArmies[l])
                {
                  if (GUI.Button(new Rect(tv - 30, tv2, 30, 30), new GUIContent("", "This button will designate this army as the Tile Defender, and enemies attacking this tile will have to fight against this army."), "TileNotDefender"))
                  {
                    TileDefender[selectedtile] = TileArmies[l];
                  }
                }
                else
                {
                  GUI.Label(new Rect(tv - 30, tv2, 30, 30), new GUIContent("", "If enemies attack this tile, this is the army that will meet them in battle."), "TileDefender");
                }
                tv2 = tv2 + 31;
              }
              // Horde armies take their label from Villain[1..8] in the same way, and they have no
              // defender toggle.
              if (ArmyFaction[TileArmies[l]] == 2)
              {
                tempString = "Horde " + TileArmies[l];
                for (var p = 1; p < 9; p++)
                {
                  if (Villain[p].myArmy == TileArmies[l])
                  {
                    tempString = Villain[p].myName;
                  }
                }
                tempRect = new Rect(tv4, tv3, 125, 30);
                if (GUI.Button(tempRect, tempString, "EnemyButtonBright"))
                {
                  if (!BattleNotice)
                  {
                    ClickArmy(TileArmies[l]);
                  }
                }
                if (a_sel == TileArmies[l])
                {
                  GUI.Label(tempRect, "", "ArmyHighlight");
                }
                tv3 = tv3 + 31;
              }
            }
            else
            {
              if (ArmyFaction[TileArmies[l]] == 1)
              {
                tempString = "Warband " + TileArmies[l];
                for (var p = 1; p < 9; p++)
                {
                  if (Hero[p].myArmy == TileArmies[l])
                  {
                    tempString = Hero[p].myName;
                  }
                }
                tempRect = new Rect(tv, tv2, 125, 30);
                if (GUI.Button(tempRect, tempString, "FinalButton"))
                {
                  if (!BattleNotice)
                  {
                    ClickArmy(TileArmies[l]);
                  }
                }
                if (a_sel == TileArmies[l])
                {
                  GUI.Label(tempRect, "", "ArmyHighlight");
                }
                if (TileDefender[selectedtile] != TileArmies[l])
                {
                  if (GUI.Button(new Rect(tv - 30, tv2, 30, 30), new GUIContent("", "This button will designate this army as the Tile Defender, and enemies attacking this tile will have to fight against this army."), "TileNotDefender"))
                  {
                    TileDefender[selectedtile] = TileArmies[l];
                  }
                }
                else
                {
                  GUI.Label(new Rect(tv - 30, tv2, 30, 30), new GUIContent("", "If enemies attack this tile, this is the army that will meet them in battle."), "TileDefender");
                }
                tv2 = tv2 + 31;
              }
              if (ArmyFaction[TileArmies[l]] == 2)
              {
                tempString = "Horde " + TileArmies[l];
                for (var p = 1; p < 9; p++)
                {
                  if (Villain[p].myArmy == TileArmies[l])
                  {
                    tempString = Villain[p].myName;
                  }
                }
                tempRect = new Rect(tv4, tv3, 125, 30);
                if (GUI.Button(tempRect, tempString, "EnemyButton"))
                {
                  if (!BattleNotice)
                  {
                    ClickArmy(TileArmies[l]);
                  }
                }
                if (a_sel == TileArmies[l])
                {
                  GUI.Label(tempRect, "", "ArmyHighlight");
                }
                tv3 = tv3 + 31;
              }
            }
          }
        }
        // A 30-pixel gap follows, then the action buttons continue down the left column from where
        // the army list ended.
        tv2 = tv2 + 30;
        // Split and Disband need selected units and a player-owned a_sel. Split passes the tile to
        // SplitArmy, while Disband calls DisbandUnits and plays the march sound instead of the
        // click.
        if (uni_sel.length > 0 && ArmyFaction[a_sel] == 1)
        {
          if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("+Split", "Splits the selected units into a new Warband."), "FinalButton"))
          {
            SplitArmy(selectedtile);
            WorldStats.s_click.audio.Stop();
            WorldStats.s_click.audio.Play();
          }
          tv2 = tv2 + 30;
          if (uni_sel.length > 0)
          {
            if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("-Disband", "Removes selected units from play."), "FinalButton"))
            {
              DisbandUnits();
              WorldStats.s_march.audio.Stop();
              WorldStats.s_march.audio.Play();
            }
            tv2 = tv2 + 30;
          }
        }
        // With armies selected, the Rations button flips sr, which opens or closes the ration list
        // for a player-owned a_sel.
        if (arm_sel.length > 0)
        {
          if (ArmyFaction[a_sel] == 1)
          {
            // The Rations row is added for player armies only, and it takes a row in the left
            // column whether the list is open or closed.
            if (GUI.Button(new Rect(tv, tv2, 125, 30), "Rations"))
            {
              if (!sr)
              {
                sr = true;
              }
              else
              {
                sr = false;
              }
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            tv2 = tv2 + 30;
          }
          // The ration list needs a nonzero a_sel owned by the player and sr set. It has its own
          // column at srx, separate from the left column.
          if (a_sel != 0 && ArmyFaction[a_sel] == 1 && sr)
          {
            rby = sry + 6;
            // Structure slots 20 to 29 map to ration slots 0 to 9 through m - 20. A slot is shown
            // once its structure exists (StructureStat nonzero), has finished (StructureProgress
            // <= 0) and grows a crop marked isRation. Rows go down from sry + 6, 31 pixels apart.
            for (var m = 20; m <= 29; m++)
            {
              if (WorldStats.StructureStat[m] != 0 && WorldStats.StructureProgress[m] <= 0 && WorldStats.Crops[RID[m - 20]].isRation)
              {
                // RList holds the army each ration feeds, with 0 for none, and RTime counts the
                // days until it arrives. Assigning to an army away from the Enclave sets 2 days,
                // or 1 if that army's tile has a road. At the Enclave, RTime is left unchanged.
                if (RList[m - 20] == 0)
                {
                  if (GUI.Button(new Rect(srx + 15, rby, 125, 30), new GUIContent(WorldStats.Crops[RID[m - 20]].myName, WorldStats.Crops[RID[m - 20]].TT + "\n\n Click to assign this ration to the selected army. "), "FinalButton"))
                  {
                    RList[m - 20] = a_sel;
                    if (ArmyPos[a_sel] != theglenspot && !RoadBuilt[ArmyPos[a_sel]])
                    {
                      RTime[m - 20] = 2;
                    }
                    else if (ArmyPos[a_sel] != theglenspot)
                    {
                      RTime[m - 20] = 1;
                    }
                    WorldStats.s_click.audio.Stop();
                    WorldStats.s_click.audio.Play();
                  }
                }
                else if (RTime[m - 20] <= 0)
                {
                  tempBool = false;
                  for (var p = 1; p < 10; p++)
                  {
                    if (Hero[p].myArmy == RList[m - 20])
                    {
                      tempBool = true;
                      tempInt = p;
                    }
                  }
                  if (!tempBool)
                  {
                    if (GUI.Button(new Rect(srx + 15, rby, 125, 30), new GUIContent(WorldStats.Crops[RID[m - 20]].myName, "This ration is assigned to Warband " + RList[m - 20] + ". Click to re-assign to currently selected army."), "FinalButton"))
                    {
                      RList[m - 20] = a_sel;
                      if (ArmyPos[a_sel] != theglenspot && !RoadBuilt[ArmyPos[a_sel]])
                      {
                        RTime[m - 20] = 2;
                      }
                      else if (ArmyPos[a_sel] != theglenspot)
                      {
                        RTime[m - 20] = 1;
                      }
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                  }
                  else
                  {
                    if (GUI.Button(new Rect(srx + 15, rby, 125, 30), new GUIContent(WorldStats.Crops[RID[m - 20]].myName, "This ration is assigned to " + Hero[tempInt].myName + ". Click to re-assign to currently selected army."), "FinalButton"))
                    {
                      RList[m - 20] = a_sel;
                      if (ArmyPos[a_sel] != theglenspot && !RoadBuilt[ArmyPos[a_sel]])
                      {
                        RTime[m - 20] = 2;
                      }
                      else if (ArmyPos[a_sel] != theglenspot)
                      {
                        RTime[m - 20] = 1;
                      }
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                  }
                }
                // When the selected army already holds the ration, a second button and a highlight
                // are drawn over the same rect. Clicking only reports that the ration is in use,
                // or how many days remain while RTime is above 0.
                if (RList[m - 20] == a_sel)
                {
                  if (RTime[m - 20] <= 0)
                  {
                    if (GUI.Button(new Rect(srx + 15, rby, 125, 30), new GUIContent(WorldStats.Crops[RID[m - 20]].myName, "The selected army is already using this ration."), "FinalButton"))
                    {
                      WorldStats.Error = "That ration is already being used by the selected army...";
                      WorldStats.TimeError = 200;
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                    // The highlight overlays the ration's row so the held ration stands out from
                    // the rest of the column.
                    GUI.Label(new Rect(srx + 15, rby, 125, 30), "", "ArmyHighlight");
                  }
                  else
                  {
                    if (GUI.Button(new Rect(srx + 15, rby, 125, 30), new GUIContent(WorldStats.Crops[RID[m - 20]].myName, "The ration is on it's way to the selected army and will arrive in " + RTime[m - 20] + " day(s)."), "FinalButton"))
                    {
                      WorldStats.Error = "That ration is already being used by the selected army and will arrive shortly...";
                      WorldStats.TimeError = 200;
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                    GUI.Label(new Rect(srx + 15, rby, 125, 30), "", "ArmyHighlight");
                  }
                }
                else if (RTime[m - 20] > 0)
                {
                  if (GUI.Button(new Rect(srx + 15, rby, 125, 30), new GUIContent(WorldStats.Crops[RID[m - 20]].myName, "This ration is enroute to another army and cannot be re-assigned yet."), "WideGreyButton"))
                  {
                    WorldStats.Error = "That ration cannot be re-assigned until it arrives at it's destination...";
                    WorldStats.TimeError = 200;
                    WorldStats.s_click.audio.Stop();
                    WorldStats.s_click.audio.Play();
                  }
                }
                rby = rby + 31;
              }
            }
          }
          // Heal All is shown while someWounded is set, and its tooltip shows the precomputed
          // allWoundCost.
          if (someWounded)
          {
            if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Heal All", "Heals all units in all selected armies and deducts resources for healing them.\n \n Total Cost:\n" + allWoundCost), "FinalButton"))
            {
              // Healing is allowed only on the Enclave tile, on a tile with a citadel above 0, or
              // on a tile with a road. After healing, someWounded and both costs are recomputed at
              // once, so the buttons and tooltips match the new state from this point on.
              if (selectedtile == theglenspot || (CitadelStat[selectedtile] > 0 || RoadBuilt[selectedtile]))
              {
                DoHealAll();
                someWounded = CheckWounded();
                allWoundCost = HealAllCost();
                someWoundCost = UnitHealCost();
              }
              else
              {
                WorldStats.Error = "To replenish Unit HP the Army must be stationed within the Enclave, a friendly Citadel, or a tile containing a Road.";
                WorldStats.TimeError = 300;
              }
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            tv2 = tv2 + 30;
          }
        }
        // Heal Selected uses the same location rule but heals only the units in uni_sel, at the
        // cost from UnitHealCost.
        if (uni_sel.length > 0 && someWounded)
        {
          if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Heal Selected", "Only heals selected units rather than all the units in currently selected armies.\n \n Total Cost:\n" + someWoundCost), "FinalButton"))
          {
            if (selectedtile == theglenspot || (CitadelStat[selectedtile] > 0 || RoadBuilt[selectedtile]))
            {
              HealUnits();
              someWounded = CheckWounded();
              allWoundCost = HealAllCost();
              someWoundCost = UnitHealCost();
            }
            else
            {
              WorldStats.Error = "To replenish Unit HP the Army must be stationed within the Enclave, a friendly Citadel, or a tile containing a Road.";
              WorldStats.TimeError = 300;
            }
            WorldStats.s_click.audio.Stop();
            WorldStats.s_click.audio.Play();
          }
          tv2 = tv2 + 30;
        }
        // Unit lists for the selected armies reset the column positions. The left column starts at
        // (tux + 15, tuy + 6), the right at (oux + 15, ouy + 6), and a second left column a, b
        // starts at (tux2 + 15, tuy2 + 6) for a second player army.
        if (arm_sel.length > 0)
        {
          tv = tux + 15;
          tv2 = tuy + 6;
          tv3 = ouy + 6;
          tv4 = oux + 15;
          var a = tux2 + 15;
          var b = tuy2 + 6;
          // With anything other than two armies selected, only a_sel is listed. It goes on the
          // left with the Final styles if it is a player army, and on the right with the Enemy
          // styles otherwise. Each unit button takes its tooltip from UnitToolTip.
          if (arm_sel.length != 2)
          {
            if (a_sel != 0)
            {
              if (ArmyFaction[a_sel] == 1)
              {
                for (var g = 1; g < 13; g++)
                {
                  if (ArmyList[a_sel, g] != 0)
                  {
                    uselected = false;
                    if (uni_sel.length > 0)
                    {
                      for (var h = 0; h < uni_sel.length; h++)
                      {
                        if (uni_sel[h] == ArmyList[a_sel, g])
                        {
                          uselected = true;
                        }
                      }
                    }
                    if (uselected)
                    {
                      if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[a_sel, g], u_lvl] + "   " + Unit[UnitList[ArmyList[a_sel, g], u_class]].myName, UnitToolTip(ArmyList[a_sel, g])), "FinalButtonBright"))
                      {
                        ClickUnit(ArmyList[a_sel, g]);
                      }
                      if (u_sel == ArmyList[a_sel, g])
                      {
                        GUI.Label(new Rect(tv, tv2, 125, 30), "", "UnitHighlight");
                      }
                    }
                    else
                    {
                      if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[a_sel, g], u_lvl] + "   " + Unit[UnitList[ArmyList[a_sel, g], u_class]].myName, UnitToolTip(ArmyList[a_sel, g])), "FinalButton"))
                      {
                        ClickUnit(ArmyList[a_sel, g]);
                      }
                    }
                    tv2 = tv2 + 30;
                  }
                }
              }
              else
              {
                for (var g = 1; g < 13; g++)
                {
                  if (ArmyList[a_sel, g] != 0)
                  {
                    uselected = false;
                    if (uni_sel.length > 0)
                    {
                      for (var h = 0; h < uni_sel.length; h++)
                      {
                        if (uni_sel[h] == ArmyList[a_sel, g])
                        {
                          uselected = true;
                        }
                      }
                    }
                    if (uselected)
                    {
                      if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[a_sel, g], u_lvl] + "   " + Unit[UnitList[ArmyList[a_sel, g], u_class]].myName, UnitToolTip(ArmyList[a_sel, g])), "EnemyButtonBright"))
                      {
                        ClickUnit(ArmyList[a_sel, g]);
                      }
                      if (u_sel == ArmyList[a_sel, g])
                      {
                        GUI.Label(new Rect(tv4, tv3, 125, 30), "", "UnitHighlight");
                      }
                    }
                    else
                    {
                      if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[a_sel, g], u_lvl] + "   " + Unit[UnitList[ArmyList[a_sel, g], u_class]].myName, UnitToolTip(ArmyList[a_sel, g])), "EnemyButton"))
                      {
                        ClickUnit(ArmyList[a_sel, g]);
                      }
                    }
                    tv3 = tv3 + 30;
                  }
                }
              }
            }
          }
          else
          {
            // With two player armies, arm_sel[0] fills the first left column and arm_sel[1] the
            // tux2 column, both with the Final styles. This is the layout the unit exchange below
            // works on.
            if (ArmyFaction[arm_sel[0]] == 1 && ArmyFaction[arm_sel[1]] == 1)
            {
              for (var g = 1; g < 13; g++)
              {
                if (ArmyList[arm_sel[0], g] != 0)
                {
                  uselected = false;
                  if (uni_sel.length > 0)
                  {
                    for (var h = 0; h < uni_sel.length; h++)
                    {
                      if (uni_sel[h] == ArmyList[arm_sel[0], g])
                      {
                        uselected = true;
                      }
                    }
                  }
                  if (uselected)
                  {
                    if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[0], g])), "FinalButtonBright"))
                    {
                      ClickUnit(ArmyList[arm_sel[0], g]);
                    }
                    if (u_sel == ArmyList[arm_sel[0], g])
                    {
                      GUI.Label(new Rect(tv, tv2, 125, 30), "", "UnitHighlight");
                    }
                  }
                  else
                  {
                    if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[0], g])), "FinalButton"))
                    {
                      ClickUnit(ArmyList[arm_sel[0], g]);
                    }
                  }
                  tv2 = tv2 + 30;
                }
                if (ArmyList[arm_sel[1], g] != 0)
                {
                  uselected = false;
                  if (uni_sel.length > 0)
                  {
                    for (var h = 0; h < uni_sel.length; h++)
                    {
                      if (uni_sel[h] == ArmyList[arm_sel[1], g])
                      {
                        uselected = true;
                      }
                    }
                  }
                  if (uselected)
                  {
                    if (GUI.Button(new Rect(a, b, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[1], g])), "FinalButtonBright"))
                    {
                      ClickUnit(ArmyList[arm_sel[1], g]);
                    }
                    if (u_sel == ArmyList[arm_sel[1], g])
                    {
                      GUI.Label(new Rect(a, b, 125, 30), "", "UnitHighlight");
                    }
                  }
                  else
                  {
                    if (GUI.Button(new Rect(a, b, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[1], g])), "FinalButton"))
                    {
                      ClickUnit(ArmyList[arm_sel[1], g]);
                    }
                  }
                  // b advances separately from tv2, so the two player armies' lists grow
                  // independently of each other.
                  b = b + 30;
                }
              }
            }
            else if (ArmyFaction[arm_sel[0]] == 1 || ArmyFaction[arm_sel[1]] == 1)
            {
              if (ArmyFaction[arm_sel[0]] == 1)
              {
                for (var g = 1; g < 13; g++)
                {
                  if (ArmyList[arm_sel[0], g] != 0)
                  {
                    uselected = false;
                    if (uni_sel.length > 0)
                    {
                      for (var h = 0; h < uni_sel.length; h++)
                      {
                        if (uni_sel[h] == ArmyList[arm_sel[0], g])
                        {
                          uselected = true;
                        }
                      }
                    }
                    if (uselected)
                    {
                      if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[0], g])), "FinalButtonBright"))
                      {
                        ClickUnit(ArmyList[arm_sel[0], g]);
                      }
                      if (u_sel == ArmyList[arm_sel[0], g])
                      {
                        GUI.Label(new Rect(tv, tv2, 125, 30), "", "UnitHighlight");
                      }
                    }
                    else
                    {
                      if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[0], g])), "FinalButton"))
                      {
                        ClickUnit(ArmyList[arm_sel[0], g]);
                      }
                    }
                    tv2 = tv2 + 30;
                  }
                  if (ArmyList[arm_sel[1], g] != 0)
                  {
                    uselected = false;
                    if (uni_sel.length > 0)
                    {
                      for (var h = 0; h < uni_sel.length; h++)
                      {
                        if (uni_sel[h] == ArmyList[arm_sel[1], g])
                        {
                          uselected = true;
                        }
                      }
                    }
                    if (uselected)
                    {
                      if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[1], g])), "EnemyButtonBright"))
                      {
                        ClickUnit(ArmyList[arm_sel[1], g]);
                      }
                      if (u_sel == ArmyList[arm_sel[1], g])
                      {
                        GUI.Label(new Rect(tv4, tv3, 125, 30), "", "UnitHighlight");
                      }
                    }
                    else
                    {
                      if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[1], g])), "EnemyButton"))
                      {
                        ClickUnit(ArmyList[arm_sel[1], g]);
                      }
                    }
                    tv3 = tv3 + 30;
                  }
                }
              }
              else
              {
                for (var g = 1; g < 13; g++)
                {
                  if (ArmyList[arm_sel[0], g] != 0)
                  {
                    uselected = false;
                    if (uni_sel.length > 0)
                    {
                      for (var h = 0; h < uni_sel.length; h++)
                      {
                        if (uni_sel[h] == ArmyList[arm_sel[0], g])
                        {
                          uselected = true;
                        }
                      }
                    }
                    if (uselected)
                    {
                      if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[0], g])), "EnemyButtonBright"))
                      {
                        ClickUnit(ArmyList[arm_sel[0], g]);
                      }
                    }
                    else
                    {
                      if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[0], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[0], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[0], g])), "EnemyButton"))
                      {
                        ClickUnit(ArmyList[arm_sel[0], g]);
                      }
                    }
                    tv3 = tv3 + 30;
                  }
                  if (ArmyList[arm_sel[1], g] != 0)
                  {
                    uselected = false;
                    if (uni_sel.length > 0)
                    {
                      for (var h = 0; h < uni_sel.length; h++)
                      {
                        if (uni_sel[h] == ArmyList[arm_sel[1], g])
                        {
                          uselected = true;
                        }
                      }
                    }
                    if (uselected)
                    {
                      if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[1], g])), "FinalButtonBright"))
                      {
                        ClickUnit(ArmyList[arm_sel[1], g]);
                      }
                    }
                    else
                    {
                      if (GUI.Button(new Rect(tv, tv2, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[arm_sel[1], g], u_lvl] + "   " + Unit[UnitList[ArmyList[arm_sel[1], g], u_class]].myName, UnitToolTip(ArmyList[arm_sel[1], g])), "FinalButton"))
                      {
                        ClickUnit(ArmyList[arm_sel[1], g]);
                      }
                    }
                    tv2 = tv2 + 30;
                  }
                }
              }
            }
            else if (a_sel != 0)
            {
              for (var g = 1; g < 13; g++)
              {
                if (ArmyList[a_sel, g] != 0)
                {
                  uselected = false;
                  if (uni_sel.length > 0)
                  {
                    for (var h = 0; h < uni_sel.length; h++)
                    {
                      if (uni_sel[h] == ArmyList[a_sel, g])
                      {
                        uselected = true;
                      }
                    }
                  }
                  if (uselected)
                  {
                    if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[a_sel, g], u_lvl] + "   " + Unit[UnitList[ArmyList[a_sel, g], u_class]].myName, UnitToolTip(ArmyList[a_sel, g])), "EnemyButtonBright"))
                    {
                      ClickUnit(ArmyList[a_sel, g]);
                    }
                  }
                  else
                  {
                    if (GUI.Button(new Rect(tv4, tv3, 125, 30), new GUIContent("Lvl " + UnitList[ArmyList[a_sel, g], u_lvl] + "   " + Unit[UnitList[ArmyList[a_sel, g], u_class]].myName, UnitToolTip(ArmyList[a_sel, g])), "EnemyButton"))
                    {
                      ClickUnit(ArmyList[a_sel, g]);
                    }
                  }
                  tv3 = tv3 + 30;
                }
              }
            }
          }
          // Unit exchange between the two selected armies. su_sel holds the units leaving
          // arm_sel[0] and su2_sel the units leaving arm_sel[1]. canEx must be true for the swap
          // to run; otherwise a grey button explains the 12-unit limit.
          if (Managing)
          {
            if (canEx)
            {
              if (GUI.Button(new Rect(-221 + Screen.width / 2, 200, 40, 40), new GUIContent("", "Exchange selected units between selected armies."), "SwapUnits"))
              {
                // The march sound plays on the click itself, before any unit moves.
                WorldStats.s_march.audio.Stop();
                WorldStats.s_march.audio.Play();
                // Both armies' outgoing slots are zeroed first, and only then are units added, so
                // each army frees its slots before it receives any. For example, a full army of 12
                // that gives 2 and receives 2 never holds more than 12.
                if (su_sel.length > 0)
                {
                  for (var g = 0; g < su_sel.length; g++)
                  {
                    for (var q = 1; q < 13; q++)
                    {
                      if (ArmyList[arm_sel[0], q] == su_sel[g])
                      {
                        ArmyList[arm_sel[0], q] = 0;
                      }
                    }
                  }
                }
                if (su2_sel.length > 0)
                {
                  for (var g = 0; g < su2_sel.length; g++)
                  {
                    for (var q = 1; q < 13; q++)
                    {
                      if (ArmyList[arm_sel[1], q] == su2_sel[g])
                      {
                        ArmyList[arm_sel[1], q] = 0;
                      }
                    }
                  }
                }
                // Each moved unit's u_army column is pointed at its new army before AddToArmy
                // places it in a slot.
                if (su_sel.length > 0)
                {
                  for (var g = 0; g < su_sel.length; g++)
                  {
                    UnitList[su_sel[g], u_army] = arm_sel[1];
                    AddToArmy(su_sel[g], arm_sel[1]);
                  }
                }
                if (su2_sel.length > 0)
                {
                  for (var g = 0; g < su2_sel.length; g++)
                  {
                    UnitList[su2_sel[g], u_army] = arm_sel[0];
                    AddToArmy(su2_sel[g], arm_sel[0]);
                  }
                }
                // Every selection list and id is cleared, and canEx and Managing are cleared too,
                // ending the exchange mode. CheckArmies then runs, and CountArmies rebuilds
                // TileArmies for the selected tile.
                u_sel = 0;
                uni_sel.Clear();
                su_sel.Clear();
                su2_sel.Clear();
                arm_sel.Clear();
                a_sel = 0;
                canEx = false;
                Managing = false;
                CheckArmies();
                CountArmies(selectedtile);
              }
            }
            else
            {
              if (GUI.Button(new Rect(-221 + Screen.width / 2, 200, 40, 40), new GUIContent("", "You can't exchange these units since it would increase an army's unit count beyond 12."), "SwapUnitsGrey"))
              {
                WorldStats.Error = "No Army can exceed 12 units, deselect some or select more from the other army to exchange...";
                WorldStats.TimeError = 200;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
          }
          // Manual attack. i becomes true if any slot of a player army in the pair has a nonzero
          // u_fought. In that case both buttons turn grey and post the once-per-turn message.
          if (canFight && arm_sel.length == 2)
          {
            var i = false;
            if (ArmyFaction[arm_sel[0]] == 1)
            {
              for (var g = 1; g < 13; g++)
              {
                if (UnitList[ArmyList[arm_sel[0], g], u_fought] != 0)
                {
                  i = true;
                }
              }
            }
            if (ArmyFaction[arm_sel[1]] == 1)
            {
              for (var g = 1; g < 13; g++)
              {
                if (UnitList[ArmyList[arm_sel[1], g], u_fought] != 0)
                {
                  i = true;
                }
              }
            }
            if (!i)
            {
              if (GUI.Button(new Rect(-221 + Screen.width / 2, 180, 40, 80), new GUIContent("", "Enter battle with selected armies."), "FightArmies"))
              {
                ArmyBattle(arm_sel[0], arm_sel[1]);
                // Here the player starts the battle, so Aggressor is true; the battle notice path
                // sets it to false.
                BattleScript.Aggressor = true;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
              // Auto-resolve follows the same rules as in the battle notice: the faction 1 army
              // goes first, and it is refused on enemyCapital.
              if (selectedtile != enemyCapital)
              {
                if (GUI.Button(new Rect(-221 + Screen.width / 2, 280, 40, 80), new GUIContent("", "Automatically resolve combat between selected armies."), "AutoFight"))
                {
                  if (ArmyFaction[arm_sel[0]] == 1)
                  {
                    AutoFight(arm_sel[0], arm_sel[1]);
                  }
                  else
                  {
                    AutoFight(arm_sel[1], arm_sel[0]);
                  }
                  BattleNotice = false;
                  arm_sel.Clear();
                  WorldStats.s_click.audio.Stop();
                  WorldStats.s_click.audio.Play();
                }
              }
              else
              {
                if (GUI.Button(new Rect(-221 + Screen.width / 2, 280, 40, 80), new GUIContent("", "Seriously? You want to take the easy way out of the Boss fight?"), "AutoFightGrey"))
                {
                  WorldStats.Error = "Not a chance. You have to fight this battle...";
                  WorldStats.TimeError = 200;
                  WorldStats.s_click.audio.Stop();
                  WorldStats.s_click.audio.Play();
                }
              }
            }
            else
            {
              // Both greyed buttons post the same rest message, and no battle starts from either.
              if (GUI.Button(new Rect(-221 + Screen.width / 2, 180, 40, 80), new GUIContent("", "An army may only attack once per turn, select another army to attack with."), "FightArmiesGrey"))
              {
                WorldStats.Error = "Your army has already engaged today and must rest. Select another or wait until tommorrow.";
                WorldStats.TimeError = 200;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
              if (GUI.Button(new Rect(-221 + Screen.width / 2, 280, 40, 80), new GUIContent("", "An army may only attack once per turn, select another army to attack with."), "AutoFightGrey"))
              {
                WorldStats.Error = "Your army has already engaged today and must rest. Select another or wait until tommorrow.";
                WorldStats.TimeError = 200;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
          }
        }
        // Stats box for the single focused unit u_sel, built line by line from UnitList columns.
        // Damage and alignment names come from StringDamage and StringAlign, indexed by the
        // class's damageType and alignmentType. EXP is shown out of 100, and the last word is
        // Ranged or Melee from the class.
        if (u_sel > 0)
        {
          tempString = Unit[UnitList[u_sel, u_class]].myName + ":            ";
          tempString = tempString + ("Level . . . " + UnitList[u_sel, u_lvl] + "\n");
          tempString = tempString + ("Health . . . " + UnitList[u_sel, u_hp] + "/" + UnitList[u_sel, u_mhp] + "   ");
          tempString = tempString + ("Stamina . . . " + UnitList[u_sel, u_stm] + "\n");
          tempString = tempString + ("Attack . . . " + UnitList[u_sel, u_atk] + "   ");
          tempString = tempString + ("Defense . . . " + UnitList[u_sel, u_def] + "\n");
          tempString = tempString + ("Speed . . . " + UnitList[u_sel, u_spd] + "\n");
          tempString = tempString + (StringDamage[Unit[UnitList[u_sel, u_class]].damageType] + "/" + StringAlign[Unit[UnitList[u_sel, u_class]].alignmentType] + "\n");
          tempString = tempString + ("EXP . . . " + UnitList[u_sel, u_exp] + " / 100\n");
          if (Unit[UnitList[u_sel, u_class]].ranged)
          {
            tempString = tempString + " Ranged";
          }
          else
          {
            tempString = tempString + " Melee";
          }
          GUI.Box(new Rect(-509 + Screen.width / 2, 425, 292, 135), tempString);
        }
        // WorldToScreenPoint gives y from the bottom of the screen, so the icons below use
        // Screen.height - selectScreen.y to match GUI coordinates.
        selectScreen = Camera.main.WorldToScreenPoint(TileID[selectedtile].transform.position);
        // The tower support icon shows TileDefense as its text. The empty button body makes it a
        // hover target for its tooltip only.
        if (TileDefense[selectedtile] > 0)
        {
          if (GUI.Button(new Rect(selectScreen.x - 48, Screen.height - selectScreen.y + 16, 32, 32), new GUIContent(TileDefense[selectedtile].ToString(), "Damage dealt periodically to random enemy units during battle in this tile by nearby guard towers."), "FriendlySup"))
          {
          }
        }
        // On an enemy tile (TerrainStat 1) that is adjacent to a friendly tile or visible, the
        // panel shows one garrison icon per TerrainPresence point and one strength icon per
        // TerrainStrength point. Otherwise it shows a single unknown marker.
        if (TerrainStat[selectedtile] == 1)
        {
          if (AdjFriendly[selectedtile] || Visible[selectedtile])
          {
            if (TerrainPresence[selectedtile] > 0)
            {
              // Icons are 32 pixels wide but step by 16, so they overlap by half. The first one
              // starts 8 pixels left per icon; with 3 icons they start at x - 24, x - 8 and x + 8.
              offx = TerrainPresence[selectedtile] * 8;
              for (var q = 1; q <= TerrainPresence[selectedtile]; q++)
              {
                if (GUI.Button(new Rect(selectScreen.x - offx, Screen.height - selectScreen.y + 80, 32, 32), new GUIContent("", presenceString[TerrainPresence[selectedtile]]), "EnemyGarrison"))
                {
                }
                offx = offx - 16;
              }
              if (TerrainStrength[selectedtile] > 0)
              {
                offx = TerrainStrength[selectedtile] * 8;
                if (TileDamage[selectedtile] > 0)
                {
                  // The rampart damage icon sits 48 pixels left of the strength row, and it
                  // appears only while TileDamage is above 0.
                  if (GUI.Button(new Rect(selectScreen.x - offx - 48, Screen.height - selectScreen.y + 100, 32, 32), new GUIContent(TileDamage[selectedtile].ToString(), "Damage dealt periodically to random friendly units during battle in this tile by enemy ramparts."), "EnemySup"))
                  {
                  }
                }
                for (var q = 1; q <= TerrainStrength[selectedtile]; q++)
                {
                  if (GUI.Button(new Rect(selectScreen.x - offx, Screen.height - selectScreen.y + 48, 32, 32), new GUIContent("", strengthString[TerrainStrength[selectedtile]]), "EnemyStrength"))
                  {
                  }
                  offx = offx - 16;
                }
              }
            }
            // Viewing the tile this way with tech 39 researched marks it as scouted.
            if (WorldStats.MyTechs[39].isResearched)
            {
              Scouted[selectedtile] = true;
            }
          }
          else
          {
            if (GUI.Button(new Rect(selectScreen.x - 16, Screen.height - selectScreen.y + 16, 32, 32), "", "Unknown"))
            {
            }
          }
        }
        // On the Enclave tile (TerrainDef 6), the To Enclave button clears both tile selections
        // and loads the Inc incomes from the World* values. It also zeroes the housing figures and
        // clears SelectHeroes[1..9] and Movable[1..100]. Finally it sets goingToTown, sets
        // goingblack to 100 and clears worldmap.
        if (TerrainDef[selectedtile] == 6)
        {
          if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("To Enclave", "Return to the Enclave"), "WideFinalButton"))
          {
            selectedtile = 0;
            targettile = 0;
            WorldStats.IncLumber = 0 + WorldIncWood;
            WorldStats.IncStone = 0 + WorldIncStone;
            WorldStats.IncFood = 0 + WorldIncFood;
            WorldStats.IncMetal = 0 + WorldIncMetal;
            WorldStats.IncMagic = 0 + WorldIncMagic;
            WorldStats.RHousing = 0;
            WorldStats.MaxHousing = 0;
            for (var p = 1; p < 10; p++)
            {
              SelectHeroes[p] = false;
            }
            for (var r = 1; r <= 100; r++)
            {
              Movable[r] = false;
            }
            // goingToTown also holds back the end-of-turn AI step, which requires it to be false
            // before moving to the next army.
            WorldStats.goingToTown = true;
            WorldStats.goingblack = 100;
            worldmap = false;
            WorldStats.s_click.audio.Stop();
            WorldStats.s_click.audio.Play();
          }
          GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Turtle Enclave", "White Text");
          GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[10]);
        }
        // Magic tokens: one 16-pixel token per Magic level on the tile, 17 pixels apart, under a
        // transparent label that carries the tooltip.
        if (Magic[selectedtile] > 0)
        {
          GUI.Label(new Rect(tix + 158, tiy + 58, 67, 16), new GUIContent("", "This tile is within your Magical Influence, and can channel level " + Magic[selectedtile] + " Grand Spells."), "Clear");
          for (var s = 0; s < Magic[selectedtile]; s++)
          {
            GUI.DrawTexture(new Rect(tix + 158 + s * 17, tiy + 58, 16, 16), MagicToken);
          }
        }
        else
        {
          GUI.Label(new Rect(tix + 158, tiy + 58, 67, 16), new GUIContent("", "This tile is not within your Magical Influence, and cannot channel any Grand Spells."), "Clear");
        }
        // Everything below needs the tile to be visible. Active spell labels stack upward from tiy
        // - 40 at the right edge, 40 pixels per spell, each using its spell's name and tooltip
        // from WorldStats by id. The first active spell in check order sits lowest.
        if (Visible[selectedtile])
        {
          var t = Screen.width - 120;
          var u = tiy - 40;
          if (Shroud_Of_Darkness[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[29], WorldStats.SpellTT[29]), "ActiveSpell");
            u = u - 40;
          }
          if (Curse_Of_Malignancy[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[28], WorldStats.SpellTT[28]), "ActiveSpell");
            u = u - 40;
          }
          if (Rain_Of_Suffering[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[27], WorldStats.SpellTT[27]), "ActiveSpell");
            u = u - 40;
          }
          if (Torturous_Wrath[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[22], WorldStats.SpellTT[22]), "ActiveSpell");
            u = u - 40;
          }
          if (Briar_Blight[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[24], WorldStats.SpellTT[24]), "ActiveSpell");
            u = u - 40;
          }
          if (Smoldering_Blades[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[25], WorldStats.SpellTT[25]), "ActiveSpell");
            u = u - 40;
          }
          if (Firestorm[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[2], WorldStats.SpellTT[2]), "ActiveSpell");
            u = u - 40;
          }
          if (Gale_Of_Striking[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[3], WorldStats.SpellTT[3]), "ActiveSpell");
            u = u - 40;
          }
          if (Arcane_Shield[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[4], WorldStats.SpellTT[4]), "ActiveSpell");
            u = u - 40;
          }
          if (Plagued[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[6], WorldStats.SpellTT[6]), "ActiveSpell");
            u = u - 40;
          }
          if (Tempest[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[18], WorldStats.SpellTT[18]), "ActiveSpell");
            u = u - 40;
          }
          if (Fizzle[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[20], WorldStats.SpellTT[20]), "ActiveSpell");
            u = u - 40;
          }
          if (Flight_Foot[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[8], WorldStats.SpellTT[8]), "ActiveSpell");
            u = u - 40;
          }
          if (Cycloned[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[9], WorldStats.SpellTT[9]), "ActiveSpell");
            u = u - 40;
          }
          if (Light_Of_Purity[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[10], WorldStats.SpellTT[10]), "ActiveSpell");
            u = u - 40;
          }
          if (Hand_Of_Winter[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[12], WorldStats.SpellTT[12]), "ActiveSpell");
            u = u - 40;
          }
          if (Arcane_Arrows[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[19], WorldStats.SpellTT[19]), "ActiveSpell");
            u = u - 40;
          }
          // Vision and enlightenment are single flags rather than per-tile arrays, so they are
          // shown only on the Enclave tile.
          if (Vision_Content && selectedtile == theglenspot)
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[11], WorldStats.SpellTT[11]), "ActiveSpell");
            u = u - 40;
          }
          if (Arcane_Enlightened && selectedtile == theglenspot)
          {
            GUI.Label(new Rect(t, u - 40, 110, 40), new GUIContent(WorldStats.SpellName[14], WorldStats.SpellTT[14]), "ActiveSpell");
            u = u - 40;
          }
          if (Cleansing_Inferno[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[15], WorldStats.SpellTT[15]), "ActiveSpell");
            u = u - 40;
          }
          if (Celestial_Tears[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[16], WorldStats.SpellTT[16]), "ActiveSpell");
            u = u - 40;
          }
          if (Blade_Of_The_Reaper[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[17], WorldStats.SpellTT[17]), "ActiveSpell");
            u = u - 40;
          }
          if (Eye_Of_Elements[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[1], WorldStats.SpellTT[1]), "ActiveSpell");
            u = u - 40;
          }
          if (Shadows_Bane[selectedtile])
          {
            GUI.Label(new Rect(t, u, 110, 40), new GUIContent(WorldStats.SpellName[21], WorldStats.SpellTT[21]), "ActiveSpell");
            u = u - 40;
          }
          // A tile that cannot hold a citadel gets a grey Citadel button that only posts an error.
          if (CitadelStat[selectedtile] == 0 && !Buildable[selectedtile])
          {
            if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent("Citadel", "You can't build a citadel here."), "WideGreyButton"))
            {
              WorldStats.Error = "This tile cannot support a citadel.";
              WorldStats.TimeError = 200;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
          }
          // Each TerrainDef value has a friendly form (TerrainStat 2, or being purified) with
          // working harvest buttons. It also has a corrupted form with grey buttons and a
          // different name and picture. Value 0 is plains, 1 woodland, 2 mountain, 3 stream and 4
          // crystal.
          if (TerrainDef[selectedtile] == 0 && (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0)
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Food", "Harvest Food. Task consumes 10 Hours. Shift-Click to toggle Auto-Harvest."), "WideFinalButton"))
              {
                // A tile holds one harvest at a time, so TileHarvested must be 0. Food costs 10
                // AP, stores kind 1 and spawns its harvester prefab half a unit above the tile.
                // The kinds stored in TileHarvested and AutoHarvest run 1 food, 2 lumber, 3 stone,
                // 4 iron, 5 crystal and 6 stream food.
                if (TileHarvested[selectedtile] == 0)
                {
                  if (WorldStats.AP >= 10)
                  {
                    TileHarvested[selectedtile] = 1;
                    WorldStats.AP = WorldStats.AP - 10;
                    HarvesterObj[selectedtile] = (GameObject)Object.Instantiate(foodharvester, TileID[selectedtile].transform.position + new Vector3(0, 0.5f, 0), new Quaternion(0, 0, 0, 0));
                    WorldStats.g_harvest.audio.Stop();
                    WorldStats.g_harvest.audio.Play();
                  }
                  else
                  {
                    // When hours run short, WorldStats.tired is set to 300 and nothing is spent;
                    // the Shift toggle below still runs.
                    WorldStats.tired = 300;
                  }
                }
                  // Shift-click toggles AutoHarvest for the tile whether or not a harvest just
                  // started. A value of 0 or less becomes this kind, and a marker is spawned if
                  // none exists. Any other value is set to 0 and the marker is destroyed.
                  if (Input.GetKey("left shift") || Input.GetKey("right shift"))
                  {
                    if (AutoHarvest[selectedtile] <= 0)
                    {
                      AutoHarvest[selectedtile] = 1;
                      if (AutoObj[selectedtile] == null)
                      {
                        // AutoObj keeps one marker per tile, and the null check keeps a second one
                        // from being spawned when one is still there.
                        AutoObj[selectedtile] = (GameObject)Object.Instantiate(AHObj, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                      }
                    }
                    else
                    {
                      AutoHarvest[selectedtile] = 0;
                      if (AutoObj[selectedtile] != null)
                      {
                        // Once Unity has finished destroying the marker, its AutoObj entry
                        // compares equal to null, so a later enable spawns a fresh one.
                        Object.Destroy(AutoObj[selectedtile]);
                      }
                    }
                  }
                  // CheckIncome runs on every click of the button, including clicks that changed
                  // nothing.
                  StructureScript.CheckIncome();
              }
            }
            else
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Food", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
              {
                WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
            // The name and picture are drawn after the buttons. tIcon indexes 0 to 9 pick the
            // picture for each terrain form, and 10 is used for the Enclave.
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Fertile Plains", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[0]);
          }
          // The corrupted plains get only the grey Food button, which posts the purify message.
          if (TerrainDef[selectedtile] == 0 && !(TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Food", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
            {
              WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
              WorldStats.TimeError = 300;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Barren Desert", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[1]);
          }
          if (TerrainDef[selectedtile] == 1 && (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0)
            {
              // Lumber works the same way as food: 10 AP, kind 2, with the wood harvester spawned
              // half a unit above the tile.
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Lumber", "Harvest Lumber. Task consumes 10 Hours. Shift-Click to toggle Auto-Harvest."), "WideFinalButton"))
              {
                if (TileHarvested[selectedtile] == 0)
                {
                  if (WorldStats.AP >= 10)
                  {
                    WorldStats.w_harvest.audio.Stop();
                    WorldStats.w_harvest.audio.Play();
                    TileHarvested[selectedtile] = 2;
                    WorldStats.AP = WorldStats.AP - 10;
                    HarvesterObj[selectedtile] = (GameObject)Object.Instantiate(woodharvester, TileID[selectedtile].transform.position + new Vector3(0, 0.5f, 0), new Quaternion(0, 0, 0, 0));
                  }
                  else
                  {
                    WorldStats.tired = 300;
                  }
                }
                  if (Input.GetKey("left shift") || Input.GetKey("right shift"))
                  {
                    if (AutoHarvest[selectedtile] <= 0)
                    {
                      AutoHarvest[selectedtile] = 2;
                      if (AutoObj[selectedtile] == null)
                      {
                        AutoObj[selectedtile] = (GameObject)Object.Instantiate(AHObj, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                      }
                    }
                    else
                    {
                      AutoHarvest[selectedtile] = 0;
                      if (AutoObj[selectedtile] != null)
                      {
                        Object.Destroy(AutoObj[selectedtile]);
                      }
                    }
                  }
                  StructureScript.CheckIncome();
              }
            }
            else
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Lumber", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
              {
                WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Lush Woodlands", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[2]);
          }
          if (TerrainDef[selectedtile] == 1 && !(TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Lumber", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
            {
              WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
              WorldStats.TimeError = 300;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Haunted Forest", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[3]);
          }
          if (TerrainDef[selectedtile] == 2 && (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0)
            {
              // Mountains split the button slot into two 50-wide buttons. Stone costs 20 AP and
              // stores kind 3; iron costs 30 AP and stores kind 4. Both spawn their harvester 1.25
              // above the tile, and both share the tile's single TileHarvested slot.
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 50, 34), new GUIContent("Stone", "Harvest Stone. Task consumes 20 Hours. Shift-Click to toggle Auto-Harvest."), "WideFinalButton"))
              {
                if (TileHarvested[selectedtile] == 0)
                {
                  if (WorldStats.AP >= 20)
                  {
                    WorldStats.s_harvest.audio.Stop();
                    WorldStats.s_harvest.audio.Play();
                    TileHarvested[selectedtile] = 3;
                    WorldStats.AP = WorldStats.AP - 20;
                    HarvesterObj[selectedtile] = (GameObject)Object.Instantiate(stoneharvester, TileID[selectedtile].transform.position + new Vector3(0, 1.25f, 0), new Quaternion(0, 0, 0, 0));
                  }
                  else
                  {
                    WorldStats.tired = 300;
                  }
                }
                  if (Input.GetKey("left shift") || Input.GetKey("right shift"))
                  {
                    if (AutoHarvest[selectedtile] <= 0)
                    {
                      AutoHarvest[selectedtile] = 3;
                      if (AutoObj[selectedtile] == null)
                      {
                        AutoObj[selectedtile] = (GameObject)Object.Instantiate(AHObj, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                      }
                    }
                    else
                    {
                      AutoHarvest[selectedtile] = 0;
                      if (AutoObj[selectedtile] != null)
                      {
                        Object.Destroy(AutoObj[selectedtile]);
                      }
                    }
                  }
                  StructureScript.CheckIncome();
              }
              // The iron button runs its own Shift toggle and CheckIncome, independent of the
              // stone button beside it.
              if (GUI.Button(new Rect(tix + 191, tiy + 88, 50, 34), new GUIContent("Iron", "Harvest Iron. Task consumes 30 Hours. Shift-Click to toggle Auto-Harvest."), "WideFinalButton"))
              {
                if (TileHarvested[selectedtile] == 0)
                {
                  if (WorldStats.AP >= 30)
                  {
                    WorldStats.s_harvest.audio.Stop();
                    WorldStats.s_harvest.audio.Play();
                    TileHarvested[selectedtile] = 4;
                    WorldStats.AP = WorldStats.AP - 30;
                    HarvesterObj[selectedtile] = (GameObject)Object.Instantiate(metalharvester, TileID[selectedtile].transform.position + new Vector3(0, 1.25f, 0), new Quaternion(0, 0, 0, 0));
                  }
                  else
                  {
                    WorldStats.tired = 300;
                  }
                }
                  if (Input.GetKey("left shift") || Input.GetKey("right shift"))
                  {
                    if (AutoHarvest[selectedtile] <= 0)
                    {
                      AutoHarvest[selectedtile] = 4;
                      if (AutoObj[selectedtile] == null)
                      {
                        AutoObj[selectedtile] = (GameObject)Object.Instantiate(AHObj, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                      }
                    }
                    else
                    {
                      AutoHarvest[selectedtile] = 0;
                      if (AutoObj[selectedtile] != null)
                      {
                        Object.Destroy(AutoObj[selectedtile]);
                      }
                    }
                  }
                  StructureScript.CheckIncome();
              }
            }
            else
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 50, 34), new GUIContent("Stone", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
              {
                WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
              if (GUI.Button(new Rect(tix + 191, tiy + 88, 50, 34), new GUIContent("Iron", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
              {
                WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Snowy Mountain", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[4]);
          }
          // The corrupted peak greys both halves of the split button.
          if (TerrainDef[selectedtile] == 2 && !(TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (GUI.Button(new Rect(tix + 141, tiy + 88, 50, 34), new GUIContent("Stone", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
            {
              WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
              WorldStats.TimeError = 300;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            if (GUI.Button(new Rect(tix + 191, tiy + 88, 50, 34), new GUIContent("Iron", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
            {
              WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
              WorldStats.TimeError = 300;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Craggy Peak", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[5]);
          }
          if (TerrainDef[selectedtile] == 4 && (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0)
            {
              // Crystal costs 40 AP, the most of any harvest, stores kind 5 and spawns its
              // harvester 0.75 above the tile.
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Crystal", "Harvest Crystal. Task consumes 40 Hours. Shift-Click to toggle Auto-Harvest."), "WideFinalButton"))
              {
                if (TileHarvested[selectedtile] == 0)
                {
                  if (WorldStats.AP >= 40)
                  {
                    WorldStats.c_harvest.audio.Stop();
                    WorldStats.c_harvest.audio.Play();
                    TileHarvested[selectedtile] = 5;
                    WorldStats.AP = WorldStats.AP - 40;
                    HarvesterObj[selectedtile] = (GameObject)Object.Instantiate(magicharvester, TileID[selectedtile].transform.position + new Vector3(0, 0.75f, 0), new Quaternion(0, 0, 0, 0));
                  }
                  else
                  {
                    WorldStats.tired = 300;
                  }
                }
                  if (Input.GetKey("left shift") || Input.GetKey("right shift"))
                  {
                    if (AutoHarvest[selectedtile] <= 0)
                    {
                      AutoHarvest[selectedtile] = 5;
                      if (AutoObj[selectedtile] == null)
                      {
                        AutoObj[selectedtile] = (GameObject)Object.Instantiate(AHObj, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                      }
                    }
                    else
                    {
                      AutoHarvest[selectedtile] = 0;
                      if (AutoObj[selectedtile] != null)
                      {
                        Object.Destroy(AutoObj[selectedtile]);
                      }
                    }
                  }
                  StructureScript.CheckIncome();
              }
            }
            else
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Crystal", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
              {
                WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Crystal Grove", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[8]);
          }
          if (TerrainDef[selectedtile] == 4 && !(TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Crystal", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
            {
              WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
              WorldStats.TimeError = 300;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Blighted Crystals", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[9]);
          }
          if (TerrainDef[selectedtile] == 3 && (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0)
            {
              // Stream food costs 10 AP like plains food, but stores kind 6 and uses its own sound
              // and prefab.
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Food", "Harvest Food. Task consumes 10 Hours. Shift-Click to toggle Auto-Harvest."), "WideFinalButton"))
              {
                if (TileHarvested[selectedtile] == 0)
                {
                  if (WorldStats.AP >= 10)
                  {
                    WorldStats.f_harvest.audio.Stop();
                    WorldStats.f_harvest.audio.Play();
                    TileHarvested[selectedtile] = 6;
                    WorldStats.AP = WorldStats.AP - 10;
                    HarvesterObj[selectedtile] = (GameObject)Object.Instantiate(fishharvester, TileID[selectedtile].transform.position + new Vector3(0, 0.5f, 0), new Quaternion(0, 0, 0, 0));
                  }
                  else
                  {
                    WorldStats.tired = 300;
                  }
                }
                  if (Input.GetKey("left shift") || Input.GetKey("right shift"))
                  {
                    if (AutoHarvest[selectedtile] <= 0)
                    {
                      AutoHarvest[selectedtile] = 6;
                      if (AutoObj[selectedtile] == null)
                      {
                        AutoObj[selectedtile] = (GameObject)Object.Instantiate(AHObj, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                      }
                    }
                    else
                    {
                      AutoHarvest[selectedtile] = 0;
                      if (AutoObj[selectedtile] != null)
                      {
                        Object.Destroy(AutoObj[selectedtile]);
                      }
                    }
                  }
                  StructureScript.CheckIncome();
              }
            }
            else
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Food", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
              {
                WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Babbling Brook", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[6]);
          }
          if (TerrainDef[selectedtile] == 3 && !(TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0))
          {
            if (GUI.Button(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Food", "You can't harvest from enemy tiles, start purifying them first."), "WideGreyButton"))
            {
              WorldStats.Error = "Move troops to this tile to begin purifying it before gathering resources.";
              WorldStats.TimeError = 300;
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
            GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Plague Stream", "White Text");
            GUI.DrawTexture(new Rect(tix + 24, tiy + 67, 110, 140), tIcon[7]);
          }
          // Building options exist only on friendly or purifying tiles.
          if (TerrainStat[selectedtile] == 2 || Purifying[selectedtile] > 0)
          {
            // A road needs tech 2, no road yet, and a tile whose TerrainDef is neither 6 nor 5.
            // The checks run in order: CheckRoads(false, tile) must return true, then 50 AP, then
            // 200 stone. Each failure sets its own flag (noRoad, tired, notEnoughStuff) to 300,
            // and nothing is paid unless all three pass.
            if (WorldStats.MyTechs[2].isResearched && !RoadBuilt[selectedtile] && TerrainDef[selectedtile] != 6 && TerrainDef[selectedtile] != 5)
            {
              if (GUI.Button(new Rect(tix + 141, tiy + 123, 100, 34), new GUIContent("Road", "Construct Road:\n Costs 200 Stone, 50 Hours."), "WideFinalButton"))
              {
                WorldStats.Error = string.Empty;
                if (CheckRoads(false, selectedtile) == an)
                {
                  if (WorldStats.AP >= 50)
                  {
                    if (WorldStats.RStone >= 200)
                    {
                      RoadBuilt[selectedtile] = true;
                      WorldStats.RStone = WorldStats.RStone - 200;
                      WorldStats.AP = WorldStats.AP - 50;
                      BuildRoads(1);
                      WorldStats.s_road.audio.Stop();
                      WorldStats.s_road.audio.Play();
                    }
                    else
                    {
                      WorldStats.notEnoughStuff = 300;
                    }
                  }
                  else
                  {
                    WorldStats.tired = 300;
                  }
                }
                else
                {
                  WorldStats.noRoad = 300;
                }
              }
            }
            else
            {
              // The grey Road button tells a missing tech apart from a tile that cannot take a
              // road.
              if (GUI.Button(new Rect(tix + 141, tiy + 123, 100, 34), new GUIContent("Road", "Construct Road:\n Costs 200 Stone, 50 Hours."), "WideGreyButton"))
              {
                if (WorldStats.MyTechs[2].isResearched)
                {
                  WorldStats.Error = "You can't build a road here.";
                  WorldStats.TimeError = 200;
                }
                else
                {
                  WorldStats.Error = "You lack the required technology to build that...";
                  WorldStats.TimeError = 200;
                }
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
            // Citadels are never offered on the Enclave or enemyCapital tiles.
            if (theglenspot != selectedtile && enemyCapital != selectedtile)
            {
              // CitadelStat holds the build state. During construction it counts up from -50, or
              // from -35 with tech 42, toward -20; reaching -20 turns it into 1, and 1 to 4 are
              // the finished tiers. Any value from -19 to 0 on a buildable tile offers a new
              // build.
              if (CitadelStat[selectedtile] <= 0 && CitadelStat[selectedtile] > -20 && Buildable[selectedtile])
              {
                if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent("Citadel", "Timberhewn Citadel:\n Costs 500 Lumber, 200 Stone, 300 Hours."), "WideFinalButton"))
                {
                  WorldStats.Error = string.Empty;
                  // Both resource checks run, so the error lists every shortfall at once, for
                  // example "Need 200 Stone. Need 500 Lumber. ".
                  tempBool = true;
                  if (WorldStats.RStone < 200)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 200 Stone. ");
                    WorldStats.TimeError = 200;
                  }
                  if (WorldStats.RLumber < 500)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 500 Lumber. ");
                  }
                  if (tempBool == an)
                  {
                    // Tech 42 shortens construction. Starting at -50 gives 30 steps of 10 hours
                    // (300 hours), while starting at -35 gives 15 steps (150 hours). Resources are
                    // paid up front, and hours are paid step by step through Continue Building.
                    if (!WorldStats.MyTechs[42].isResearched)
                    {
                      CitadelStat[selectedtile] = -50;
                    }
                    else
                    {
                      CitadelStat[selectedtile] = -35;
                    }
                    WorldStats.RStone = WorldStats.RStone - 200;
                    WorldStats.RLumber = WorldStats.RLumber - 500;
                    // LiveCitObj holds the tile's construction object while CitadelStat is
                    // negative. It is destroyed and replaced by the wooden citadel when
                    // construction ends.
                    LiveCitObj[selectedtile] = (GameObject)Object.Instantiate(constructCitadel, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                    CheckBuildings();
                    WorldStats.s_build.audio.Stop();
                    WorldStats.s_build.audio.Play();
                  }
                }
              }
              else if (CitadelStat[selectedtile] < -20 && CitadelStat[selectedtile] >= -50)
              {
                // The label shows the remaining hours as (-20 - CitadelStat) * 10: 300 at -50, and
                // 30 at -23.
                if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent((((-20 - CitadelStat[selectedtile]) * 10)) + " Hours.", "Continue Building"), "WideFinalButton"))
                {
                  // One click tries WorldStats.multi steps. Each step adds 1 and costs 10 AP, and
                  // the inner test makes the remaining steps do nothing once AP drops below 10 or
                  // the count reaches -20.
                  for (var s = 1; s <= WorldStats.multi; s++)
                  {
                    WorldStats.Error = string.Empty;
                    if (WorldStats.AP >= 10 && CitadelStat[selectedtile] < -20)
                    {
                      CitadelStat[selectedtile] = CitadelStat[selectedtile] + 1;
                      WorldStats.AP = WorldStats.AP - 10;
                      WorldStats.s_build.audio.Stop();
                      WorldStats.s_build.audio.Play();
                      // On reaching -20, the construction object is replaced by the wooden
                      // citadel, and CheckBuildings runs with CitadelStat already at 1.
                      if (CitadelStat[selectedtile] == -20)
                      {
                        CitadelStat[selectedtile] = 1;
                        Object.Destroy(LiveCitObj[selectedtile]);
                        LiveCitObj[selectedtile] = (GameObject)Object.Instantiate(WoodCitadel, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                        CheckBuildings();
                      }
                    }
                  }
                }
              }
              // Upgrades need the previous tier finished and no upgrade in progress (CitadelBuild
              // <= 0). They also need a KeepLevel of at least 2 for stone, or 3 for iron and
              // arcane. CitadelBuild is set to 30 steps, or 15 with tech 42.
              if (CitadelStat[selectedtile] == 1 && CitadelBuild[selectedtile] <= 0 && WorldStats.KeepLevel >= 2)
              {
                if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent("Upgrade", "Stoneborne Citadel:\n Costs 500 Stone, 200 Lumber, 300 Hours.")))
                {
                  WorldStats.Error = string.Empty;
                  tempBool = true;
                  if (WorldStats.RStone < 500)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 500 Stone. ");
                    WorldStats.TimeError = 200;
                  }
                  if (WorldStats.RLumber < 200)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 200 Lumber. ");
                  }
                  if (tempBool == an)
                  {
                    if (WorldStats.MyTechs[42].isResearched)
                    {
                      CitadelBuild[selectedtile] = 15;
                    }
                    else
                    {
                      CitadelBuild[selectedtile] = 30;
                    }
                    WorldStats.RStone = WorldStats.RStone - 500;
                    WorldStats.RLumber = WorldStats.RLumber - 200;
                    // UpCitObj is separate from LiveCitObj, so the current citadel stays on the
                    // map during the upgrade. Both are destroyed when the upgrade finishes.
                    UpCitObj[selectedtile] = (GameObject)Object.Instantiate(constructCitadel, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                    CheckBuildings();
                    WorldStats.s_build.audio.Stop();
                    WorldStats.s_build.audio.Play();
                  }
                }
              }
              // The iron upgrade is paid in iron and stone, with the same shortfall listing as the
              // other citadel buttons.
              if (CitadelStat[selectedtile] == 2 && CitadelBuild[selectedtile] <= 0 && WorldStats.KeepLevel >= 3)
              {
                if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent("Upgrade", "Ironwrought Citadel:\n Costs 500 Iron, 200 Stone, 300 Hours.")))
                {
                  WorldStats.Error = string.Empty;
                  tempBool = true;
                  if (WorldStats.RMetal < 500)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 500 Iron. ");
                    WorldStats.TimeError = 200;
                  }
                  if (WorldStats.RStone < 200)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 200 Stone. ");
                  }
                  if (tempBool == an)
                  {
                    if (WorldStats.MyTechs[42].isResearched)
                    {
                      CitadelBuild[selectedtile] = 15;
                    }
                    else
                    {
                      CitadelBuild[selectedtile] = 30;
                    }
                    WorldStats.RMetal = WorldStats.RMetal - 500;
                    WorldStats.RStone = WorldStats.RStone - 200;
                    UpCitObj[selectedtile] = (GameObject)Object.Instantiate(constructCitadel, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                    CheckBuildings();
                    WorldStats.s_build.audio.Stop();
                    WorldStats.s_build.audio.Play();
                  }
                }
              }
              // The arcane upgrade is paid in crystal and iron and turns tier 3 into tier 4; no
              // further citadel upgrade follows it here.
              if (CitadelStat[selectedtile] == 3 && CitadelBuild[selectedtile] <= 0 && WorldStats.KeepLevel >= 3)
              {
                if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent("Upgrade", "Arcane Citadel:\n Costs 500 Crystal, 200 Iron, 300 Hours.")))
                {
                  WorldStats.Error = string.Empty;
                  tempBool = true;
                  if (WorldStats.RMagic < 500)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 500 Crystal. ");
                    WorldStats.TimeError = 200;
                  }
                  if (WorldStats.RMetal < 200)
                  {
                    tempBool = false;
                    WorldStats.Error = WorldStats.Error + ("Need 200 Iron. ");
                  }
                  if (tempBool == an)
                  {
                    if (WorldStats.MyTechs[42].isResearched)
                    {
                      CitadelBuild[selectedtile] = 15;
                    }
                    else
                    {
                      CitadelBuild[selectedtile] = 30;
                    }
                    WorldStats.RMagic = WorldStats.RMagic - 500;
                    WorldStats.RMetal = WorldStats.RMetal - 200;
                    UpCitObj[selectedtile] = (GameObject)Object.Instantiate(constructCitadel, TileID[selectedtile].transform.position, new Quaternion(0, 0, 0, 1));
                    CheckBuildings();
                    WorldStats.s_build.audio.Stop();
                    WorldStats.s_build.audio.Play();
                  }
                }
              }
              if (CitadelBuild[selectedtile] > 0)
              {
                // The label shows CitadelBuild * 10 hours left. Steps work as for construction: 10
                // AP each, repeated up to WorldStats.multi times per click.
                if (GUI.Button(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent((CitadelBuild[selectedtile] * 10) + " Hours", "Continue Upgrading"), "WideFinalButton"))
                {
                  for (var s = 1; s <= WorldStats.multi; s++)
                  {
                    WorldStats.Error = string.Empty;
                    if (WorldStats.AP >= 10 && CitadelBuild[selectedtile] > 0)
                    {
                      CitadelBuild[selectedtile] = CitadelBuild[selectedtile] - 1;
                      WorldStats.AP = WorldStats.AP - 10;
                      WorldStats.s_build.audio.Stop();
                      WorldStats.s_build.audio.Play();
                      if (CitadelBuild[selectedtile] == 0)
                      {
                        // Tiers are checked from 3 down to 1, so a citadel raised by one check is
                        // not matched again by the next in the same step. Testing 1 first would
                        // turn 1 into 2, and then 2 into 3, at once.
                        if (CitadelStat[selectedtile] == 3)
                        {
                          CitadelStat[selectedtile] = 4;
                          Object.Destroy(UpCitObj[selectedtile]);
                          Object.Destroy(LiveCitObj[selectedtile]);
                          LiveCitObj[selectedtile] = (GameObject)Object.Instantiate(RuneCitadel, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                          CheckBuildings();
                        }
                        if (CitadelStat[selectedtile] == 2)
                        {
                          CitadelStat[selectedtile] = 3;
                          Object.Destroy(UpCitObj[selectedtile]);
                          Object.Destroy(LiveCitObj[selectedtile]);
                          LiveCitObj[selectedtile] = (GameObject)Object.Instantiate(IronCitadel, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                          CheckBuildings();
                        }
                        if (CitadelStat[selectedtile] == 1)
                        {
                          CitadelStat[selectedtile] = 2;
                          Object.Destroy(UpCitObj[selectedtile]);
                          Object.Destroy(LiveCitObj[selectedtile]);
                          LiveCitObj[selectedtile] = (GameObject)Object.Instantiate(StoneCitadel, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                          CheckBuildings();
                        }
                      }
                    }
                  }
                }
              }
            }
            // A beacon is offered only on a tile already inside Magical Influence, other than the
            // Enclave, with none built. The AP check (100) comes first, then 100 lumber and 200
            // crystal.
            if (Magic[selectedtile] > 0 && BeaconStat[selectedtile] <= 0 && selectedtile != theglenspot)
            {
              if (GUI.Button(new Rect(tix + 148, tiy + 193, 86, 28), new GUIContent("Beacon", "Costs 100 Lumber, 200 Crystal, and 100 Hours. Increases Magical Range."), "WideFinalButton"))
              {
                if (WorldStats.AP >= 100)
                {
                  if (WorldStats.RLumber >= 100 && WorldStats.RMagic >= 200)
                  {
                    // CheckMagic runs once the beacon is recorded and paid for.
                    BeaconStat[selectedtile] = 1;
                    Beacon[selectedtile] = (GameObject)Object.Instantiate(WoodBeacon, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                    WorldStats.RLumber = WorldStats.RLumber - 100;
                    WorldStats.RMagic = WorldStats.RMagic - 200;
                    WorldStats.AP = WorldStats.AP - 100;
                    CheckMagic();
                    WorldStats.s_build.audio.Stop();
                    WorldStats.s_build.audio.Play();
                  }
                  else
                  {
                    WorldStats.Error = "Need 100 Lumber and 200 Crystal to build that...";
                    WorldStats.TimeError = 200;
                    WorldStats.s_click.audio.Stop();
                    WorldStats.s_click.audio.Play();
                  }
                }
                else
                {
                  WorldStats.Error = "You turtles are too tired to complete that task...";
                  WorldStats.TimeError = 200;
                  WorldStats.s_click.audio.Stop();
                  WorldStats.s_click.audio.Play();
                }
              }
            }
            else if (BeaconStat[selectedtile] > 0 && selectedtile != theglenspot)
            {
              // Beacon tiers go 1 wood, 2 stone, 3 iron and 4 rune. Each upgrade needs 100 AP, its
              // resources and a KeepLevel: above 1 for stone, above 2 for iron, and exactly 4 for
              // rune.
              if (BeaconStat[selectedtile] == 3 && WorldStats.KeepLevel == 4)
              {
                if (GUI.Button(new Rect(tix + 148, tiy + 193, 86, 28), new GUIContent("Upgrade", "Upgrade Beacon\n Costs 300 Crystal, and 100 Hours. Increases power of Beacon."), "WideFinalButton"))
                {
                  if (WorldStats.AP >= 100)
                  {
                    if (WorldStats.RMagic >= 300)
                    {
                      BeaconStat[selectedtile] = 4;
                      // The (bool) cast uses Unity's object test, which is false when the
                      // reference is missing or already destroyed. The old beacon is removed only
                      // if it still exists.
                      if ((bool)Beacon[selectedtile])
                      {
                        Object.Destroy(Beacon[selectedtile]);
                      }
                      Beacon[selectedtile] = (GameObject)Object.Instantiate(RuneBeacon, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                      WorldStats.RMagic = WorldStats.RMagic - 300;
                      WorldStats.AP = WorldStats.AP - 100;
                      CheckMagic();
                      WorldStats.s_build.audio.Stop();
                      WorldStats.s_build.audio.Play();
                    }
                    else
                    {
                      WorldStats.Error = "Need 300 Crystal to build that...";
                      WorldStats.TimeError = 200;
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                  }
                  else
                  {
                    WorldStats.Error = "You turtles are too tired to complete that task...";
                    WorldStats.TimeError = 200;
                    WorldStats.s_click.audio.Stop();
                    WorldStats.s_click.audio.Play();
                  }
                }
              }
              // The iron beacon upgrade pays 100 iron and 200 crystal and calls CheckMagic like
              // the others.
              if (BeaconStat[selectedtile] == 2 && WorldStats.KeepLevel > 2)
              {
                if (GUI.Button(new Rect(tix + 148, tiy + 193, 86, 28), new GUIContent("Upgrade", "Upgrade Beacon\n Costs 100 Iron, 200 Crystal, and 100 Hours. Increases power of Beacon."), "WideFinalButton"))
                {
                  if (WorldStats.AP >= 100)
                  {
                    if (WorldStats.RMetal >= 100 && WorldStats.RMagic >= 200)
                    {
                      BeaconStat[selectedtile] = 3;
                      if ((bool)Beacon[selectedtile])
                      {
                        Object.Destroy(Beacon[selectedtile]);
                      }
                      Beacon[selectedtile] = (GameObject)Object.Instantiate(IronBeacon, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                      WorldStats.RMetal = WorldStats.RMetal - 100;
                      WorldStats.RMagic = WorldStats.RMagic - 200;
                      WorldStats.AP = WorldStats.AP - 100;
                      CheckMagic();
                      WorldStats.s_build.audio.Stop();
                      WorldStats.s_build.audio.Play();
                    }
                    else
                    {
                      WorldStats.Error = "Need 100 Iron and 200 Crystal to build that...";
                      WorldStats.TimeError = 200;
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                  }
                  else
                  {
                    WorldStats.Error = "You turtles are too tired to complete that task...";
                    WorldStats.TimeError = 200;
                    WorldStats.s_click.audio.Stop();
                    WorldStats.s_click.audio.Play();
                  }
                }
              }
              // The stone beacon upgrade pays 100 stone and 200 crystal.
              if (BeaconStat[selectedtile] == 1 && WorldStats.KeepLevel > 1)
              {
                if (GUI.Button(new Rect(tix + 148, tiy + 193, 86, 28), new GUIContent("Upgrade", "Upgrade Beacon\n Costs 100 Stone, 200 Crystal, and 100 Hours. Increases power of Beacon."), "WideFinalButton"))
                {
                  if (WorldStats.AP >= 100)
                  {
                    if (WorldStats.RStone >= 100 && WorldStats.RMagic >= 200)
                    {
                      BeaconStat[selectedtile] = 2;
                      if ((bool)Beacon[selectedtile])
                      {
                        Object.Destroy(Beacon[selectedtile]);
                      }
                      Beacon[selectedtile] = (GameObject)Object.Instantiate(StoneBeacon, TilePosition[selectedtile], new Quaternion(0, 0, 0, 1));
                      WorldStats.RStone = WorldStats.RStone - 100;
                      WorldStats.RMagic = WorldStats.RMagic - 200;
                      WorldStats.AP = WorldStats.AP - 100;
                      CheckMagic();
                      WorldStats.s_build.audio.Stop();
                      WorldStats.s_build.audio.Play();
                    }
                    else
                    {
                      WorldStats.Error = "Need 100 Stone and 200 Crystal to build that...";
                      WorldStats.TimeError = 200;
                      WorldStats.s_click.audio.Stop();
                      WorldStats.s_click.audio.Play();
                    }
                  }
                  else
                  {
                    WorldStats.Error = "You turtles are too tired to complete that task...";
                    WorldStats.TimeError = 200;
                    WorldStats.s_click.audio.Stop();
                    WorldStats.s_click.audio.Play();
                  }
                }
              }
            }
            else
            {
              if (GUI.Button(new Rect(tix + 148, tiy + 193, 86, 28), new GUIContent("Beacon", "Beacons may only be built within the magical influence of your Sorcerer's Tower or another Beason."), "WideGreyButton"))
              {
                WorldStats.Error = "Beacons may only be built within the magical influence of your Sorcerer's Tower or another Beason.";
                WorldStats.TimeError = 300;
                WorldStats.s_click.audio.Stop();
                WorldStats.s_click.audio.Play();
              }
            }
          }
          else
          {
            // On an enemy tile that is not being purified, Road shows grey, with the tech message
            // when tech 2 is missing.
            if (GUI.Button(new Rect(tix + 141, tiy + 123, 100, 34), new GUIContent("Road", "You can't build a road on an enemy tile."), "WideGreyButton"))
            {
              if (WorldStats.MyTechs[2].isResearched)
              {
                WorldStats.Error = "You can't build a road here. Begin purifying the tile first.";
                WorldStats.TimeError = 200;
              }
              else
              {
                WorldStats.Error = "You lack the required technology to build that...";
                WorldStats.TimeError = 200;
              }
              WorldStats.s_click.audio.Stop();
              WorldStats.s_click.audio.Play();
            }
          }
        }
        else
        {
          // A tile that is not visible shows only disabled placeholder labels.
          GUI.Label(new Rect(tix + 40, tiy + 17, 176, 34), "Distant Lands...", "White Text");
          GUI.Label(new Rect(tix + 141, tiy + 88, 100, 34), new GUIContent("Harvest", "You can't harvest from this tile..."), "WideGreyButton");
          GUI.Label(new Rect(tix + 141, tiy + 123, 100, 34), new GUIContent("Road", "You can't build here..."), "WideGreyButton");
          GUI.Label(new Rect(tix + 141, tiy + 158, 100, 34), new GUIContent("Citadel", "You can't build here..."), "WideGreyButton");
        }
      }
      // The target tile panel lists the selected heroes and unit counts from the right edge,
      // starting at Screen.width - 210 and y 110, in 40x60 cells.
      if (targettile > 0 && TileZoom == 0)
      {
        leftpaneleft = Screen.width - 210;
        leftpanetop = 110;

        targetScreen = Camera.main.WorldToScreenPoint(TileID[targettile].transform.position);

        GUI.Label(new Rect(Screen.width - 210, 75, 200, 30), "Selected Units");

        if (TileDefense[targettile] > 0)
        {
          // This is the same tower icon as for the selected tile, placed from the target tile's
          // screen point.
          if (GUI.Button(new Rect(targetScreen.x - 48, Screen.height - targetScreen.y + 16, 32, 32), new GUIContent(TileDefense[targettile].ToString(), "Damage dealt twice each round by nearby guard towers to random enemy units during battle in this tile."), "FriendlySup"))
          {
          }
        }

        // A warning icon appears next to the target when the Enclave is the selected tile and
        // enemies are adjacent to it.
        if (selectedtile == theglenspot && AdjEnemy[theglenspot])
        {
          GUI.DrawTexture(new Rect(targetScreen.x + 32, Screen.height - targetScreen.y, 32, 32), WarningIcon);
          GUI.Label(new Rect(targetScreen.x + 32, Screen.height - targetScreen.y, 32, 32), new GUIContent("", "There are enemy forces near the Enclave, if they capture it we will be defeated! Ensure that deploying troops away from the Enclave will not endanger it."), "Blue_Highlight");
        }

        // The garrison, strength and rampart icons repeat the selected-tile layout for the target
        // tile, with the same tech 39 scouting rule.
        if (TerrainStat[targettile] == 1)
        {
          if (AdjFriendly[targettile] || Visible[targettile])
          {
            if (TerrainPresence[targettile] > 0)
            {
              offx = TerrainPresence[targettile] * 8;
              for (var q = 1; q <= TerrainPresence[targettile]; q++)
              {
                if (GUI.Button(new Rect(targetScreen.x - offx, Screen.height - targetScreen.y + 80, 32, 32), new GUIContent("", presenceString[TerrainPresence[targettile]]), "EnemyGarrison"))
                {
                }
                offx = offx - 16;
              }
              if (TerrainStrength[targettile] > 0)
              {
                offx = TerrainStrength[targettile] * 8;
                if (TileDamage[targettile] > 0)
                {
                  if (GUI.Button(new Rect(targetScreen.x - offx - 48, Screen.height - targetScreen.y + 100, 32, 32), new GUIContent(TileDamage[targettile].ToString(), "Damage dealt to twice by enemy ramparts twice each round to random friendly units during battle in this tile."), "EnemySup"))
                  {
                  }
                }
                for (var q = 1; q <= TerrainStrength[targettile]; q++)
                {
                  if (GUI.Button(new Rect(targetScreen.x - offx, Screen.height - targetScreen.y + 48, 32, 32), new GUIContent("", strengthString[TerrainStrength[targettile]]), "EnemyStrength"))
                  {
                  }
                  offx = offx - 16;
                }
              }
            }
            if (WorldStats.MyTechs[39].isResearched)
            {
              Scouted[targettile] = true;
            }
          }
          else
          {
            // An enemy target that is neither adjacent to a friendly tile nor visible shows only
            // the unknown marker.
            if (GUI.Button(new Rect(targetScreen.x - 16, Screen.height - targetScreen.y + 16, 32, 32), "", "Unknown"))
            {
            }
          }
        }

        // Each selected hero 1 to 4 gets a portrait button, and clicking it deselects that hero.
        // Heroes take the first cells in the row, before any units.
        if (SelectHeroes[1])
        {
          if (GUI.Button(new Rect(leftpaneleft, leftpanetop, 40, 60), "", "Valbjorn Button"))
          {
            SelectHeroes[1] = false;
          }
          leftpaneleft = leftpaneleft + 40;
        }

        if (SelectHeroes[2])
        {
          if (GUI.Button(new Rect(leftpaneleft, leftpanetop, 40, 60), "", "Magnus Button"))
          {
            SelectHeroes[2] = false;
          }
          leftpaneleft = leftpaneleft + 40;
        }

        if (SelectHeroes[3])
        {
          if (GUI.Button(new Rect(leftpaneleft, leftpanetop, 40, 60), "", "Ulfvaldr Button"))
          {
            SelectHeroes[3] = false;
          }
          leftpaneleft = leftpaneleft + 40;
        }

        if (SelectHeroes[4])
        {
          if (GUI.Button(new Rect(leftpaneleft, leftpanetop, 40, 60), "", "Archimedes Button"))
          {
            SelectHeroes[4] = false;
          }
          leftpaneleft = leftpaneleft + 40;
        }

        // Unit types 1 to 100 that have a positive count in SelectedUnits each get a cell.
        for (var g = 1; g <= 100; g++)
        {
          if (SelectedUnits[g] > 0)
          {
            // The tooltip is built from the prefab's UnitScript. It lists HP, attack and defense,
            // then the damage type (0 Magic, 1 Piercing, 2 Slashing, 3 Blunt) and the magic type 1
            // to 3. It ends with Melee when the unit is neither Ranged nor Support, or else Ranged
            // and/or Support.
            var v = Unit[g].myName + "\n ";
            v = v + ("STATS: " + ((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).MaxHP + "~HP ");
            v = v + (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).Attack + " ~ Attack ");
            v = v + (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).Defense + " ~ Defense ");
            v = v + "\n";
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).DamageType == 0)
            {
              v = v + "Magic/";
            }
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).DamageType == 1)
            {
              v = v + "Piercing/";
            }
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).DamageType == 2)
            {
              v = v + "Slashing/";
            }
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).DamageType == 3)
            {
              v = v + "Blunt/";
            }
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).MagicType == 1)
            {
              v = v + "Divine ";
            }
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).MagicType == 2)
            {
              v = v + "Dark ";
            }
            if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).MagicType == 3)
            {
              v = v + "Arcane ";
            }
            if (!((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).Ranged && !((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).Support)
            {
              v = v + "Melee";
            }
            else
            {
              if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).Ranged)
              {
                v = v + "Ranged";
              }
              if (((UnitScript)Unit[g].myObj.GetComponent(typeof(UnitScript))).Support)
              {
                v = v + "Support";
              }
            }
            GUI.DrawTexture(new Rect(leftpaneleft, leftpanetop, 40, 60), Unit[g].myButton);
            // The count is drawn as the button text over the unit picture. A click lowers the
            // count by up to WorldStats.multi, stopping at 0.
            if (GUI.Button(new Rect(leftpaneleft, leftpanetop, 40, 60), new GUIContent(SelectedUnits[g].ToString(), v), "Unit_Highlight"))
            {
              for (var s = 1; s <= WorldStats.multi; s++)
              {
                if (SelectedUnits[g] > 0)
                {
                  SelectedUnits[g] = SelectedUnits[g] - 1;
                }
              }
            }
            // Cells step 40 pixels. Once the next position reaches Screen.width - 10, the row
            // wraps back to Screen.width - 210, 60 pixels lower, so a row holds five cells.
            leftpaneleft = leftpaneleft + 40;
            if (leftpaneleft >= Screen.width - 10)
            {
              leftpaneleft = Screen.width - 210;
              leftpanetop = leftpanetop + 60;
            }
          }
        }
      }
    }
    // The tooltip is drawn last, so GUI.tooltip already holds the tip of whichever control drawn
    // earlier in this call is under the mouse. The 250x150 box sits 290 pixels left of and 150
    // above the cursor, clamped at 0 on both axes so it never starts past the left or top edge.
    if (WorldStats.inworldmap)
    {
      float w;
      float x;
      if (Input.mousePosition.x - 290 <= 0)
      {
        w = 0;
      }
      else
      {
        w = Input.mousePosition.x - 290;
      }
      if (Screen.height - Input.mousePosition.y - 150 <= 0)
      {
        x = 0;
      }
      else
      {
        x = Screen.height - Input.mousePosition.y - 150;
      }
      // GUI.depth sets the sorting depth of this script's GUI, and a lower value is drawn above
      // scripts with higher depth.
      GUI.depth = -5;
      if (GUI.tooltip != string.Empty)
      {
        GUI.Label(new Rect(w, x, 250, 150), GUI.tooltip, "BlackTooltip");
      }
    }
  }
}
