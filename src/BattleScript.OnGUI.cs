/*
 * Draws the battle screen's immediate-mode GUI on every OnGUI pass and applies the player's clicks
 * and key presses to the battle state shared with the rest of BattleScript. The pass runs in a
 * fixed order. First come the pause box and balance bar, then the in-battle HUD with crop buttons,
 * the hero panel, the floating stat bars and the formation panel bars. Next come the win, lose and
 * draw banners, then the between-rounds order prompts, the formation grid with stance and spell
 * buttons, the hero and reserve deploy rows, and the hovered tooltip last. Buttons change fields
 * such as aiMood, BattlePosition, PlayerScore, SelectedFormation and the win, lose and draw flags.
 * They also call freshRound, DamageUnit, Cast_Spell, SuperSwap, Deploy_Turtle, RemoveUnit and
 * EndBattle, and later passes read the new state back to choose what to draw.
 */
using System;

using UnityEngine;
using Boo.Lang.Runtime;

using UnityScript.Lang;

public partial class BattleScript : MonoBehaviour
{
    /// <summary>
    /// Unity calls this several times per frame, once for each GUI event such as layout, repaint
    /// and mouse input. So every widget must be issued in the same order on each call, and a
    /// button's click body runs only on the pass where GUI.Button returns true. Nearly all the work
    /// here reads or writes fields of the partial class, static fields on WorldStats and
    /// WorldMapClick, and components on the battle's GameObjects. There is no return value.
    /// </summary>
    public virtual void OnGUI()
    {
        // This local is set true and never reassigned in the method, so every comparison "== y"
        // below just tests the other operand as a plain boolean.
        bool y = true;
        int a, b, g;
        // This flag records whether any between-rounds prompt was drawn on this pass. If it is
        // still false at the end of that section, the default "Charge!" prompt is shown instead,
        // so the player is never left without a way to start the next round.
        bool h = default(bool);
        // While the boss vortex win state is set, the whole GUI is skipped, including the tooltip
        // and the message counters at the end, so none of their values change on those passes.
        if (!BossVortexScript.isWinning)
        {
            // Every panel below starts from this skin. It is set again before each section because
            // the spell buttons later switch to BattleGUI, and the next OnGUI call must not
            // inherit that skin.
            GUI.skin = defaultTurtleSkin;
            // The pause box is only drawn. Nothing here stops input, so the buttons below still
            // respond while pausefight is set.
            if (pausefight == y)
                GUI.Box(new Rect(-75 + Screen.width / 2, -36 + Screen.height / 2, 150, 75), "Game Paused", "Tooltip");
            // These three values are recomputed on every GUI pass and stored in fields, so other
            // parts of the class see the balance from the latest draw. damageRatio is the player's
            // share of all damage dealt. A turtleDamage of 30 against an owlDamage of 10 gives
            // three quarters of the total.
            totalDamage = turtleDamage + owlDamage;
            damageRatio = turtleDamage / totalDamage;
            EnemyScale = CurrentTroops / TotalTroops;
            // The balance bar appears only once some damage has been dealt. With a total of zero,
            // both the heading and the two bar layers are skipped.
            if (!(totalDamage <= 0))
            {
                GUI.Label(new Rect(-80 + Screen.width / 2, 1, 160, 50), "Balance of Power", "High Scroll");
                GUI.Label(new Rect(-60 + Screen.width / 2, 30, 120, 8), string.Empty, "AggroHealth");
                // The coloured layer is drawn over a full-width 120-pixel backdrop, and its width
                // scales with damageRatio. A ratio of 0.75 fills 90 pixels, so the remaining 30
                // pixels of the backdrop show the enemy's share.
                GUI.Label(new Rect(-60 + Screen.width / 2, 30, 120 * damageRatio, 8), string.Empty, "Healthbar");
            }
            // Everything inside this block is the live battle HUD. It disappears as soon as any of
            // win, lose or draw is set, so only the result banners below remain on screen.
            if (!win && !lose && !draw)
            {
                GUI.DrawTexture(new Rect(0, -225 + Screen.height, 272, 225), BigBattleGUI);
                startx = 10;
                // myWidth is assigned from Screen.width further down in this same method. This
                // line therefore uses the value stored by the previous OnGUI call. With a width of
                // 1050, the icon row sits 300 pixels above the bottom of the screen.
                starty = (int)(Screen.height - myWidth / 3.5f);
                // Each crop effect with a positive active count and an assigned icon adds one
                // 50-pixel icon, packed left to right from x = 10. Inactive effects leave no gap,
                // so an icon's position depends on how many active effects come before it.
                for (a = 0; a < Crop_Active_Effect.Length; a++)
                    if ((UnityEngine.Object)Crop_Effect_Icons[a] != (UnityEngine.Object)null && Crop_Active_Effect[a] > 0)
                    {
                        GUI.DrawTexture(new Rect(startx, starty, 50, 50), Crop_Effect_Icons[a]);
                        startx += 50;
                    }
                // The crop buttons form a vertical column at x = 25. They start 200 pixels above
                // the screen's middle, and starty moves down 50 pixels after the tomato row, so
                // the pumpkin button sits directly below it when both crops are present.
                startx = 25;
                starty = -200 + Screen.height / 2;
                GUI.skin = defaultTurtleSkin;
                // The crop buttons exist only while a round is being fought. During deployment and
                // between rounds they are not drawn at all, so they cannot be clicked.
                if (startFight == y)
                {
                    if (HasTomatoes)
                    {
                        // The normal icon shows only when the crop can be used right now: no
                        // cooldown running and at least one left. Either a running cooldown or an
                        // empty stock shows the crossed-out icon.
                        if (!(TomCool > 0) && Tomatoes > 0)
                            GUI.DrawTexture(new Rect(startx, starty, 50, 50), WorldStats.Crops[2].Icon);
                        else
                            GUI.DrawTexture(new Rect(startx, starty, 50, 50), WorldStats.Crops[2].XIcon);
                        // Three cases share the same 50-pixel square. With stock and no cooldown,
                        // it is the usable heal button. With stock and a cooldown, the button
                        // shows the rounded seconds left. With no stock, an "X" button sets the
                        // shared error message when clicked.
                        if (Tomatoes > 0)
                        {
                            if (!(TomCool > 0))
                            {
                                // The button uses an empty label and a tooltip. The visible image
                                // is the texture drawn just above, and the "Crop_Highlight" style
                                // only adds the hover and press look on top of it.
                                if (GUI.Button(new Rect(startx, starty, 50, 50), new GUIContent(string.Empty, "Restore 25% of all units HP."), "Crop_Highlight"))
                                {
                                    b = 1;
                                    // Slots 1 to 6 of PositionObject hold the player's deployed
                                    // units. Empty slots are skipped, so the heal and the visual
                                    // effect apply only to units actually on the field.
                                    for (; b < 7; b++)
                                        if ((UnityEngine.Object)PositionObject[b])
                                        {
                                            ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).HP + ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).MaxHP / 4;
                                            // A unit gains a quarter of its MaxHP and is then
                                            // capped at MaxHP. With a MaxHP of 100, a unit at 30
                                            // rises to 55, while a unit at 90 would reach 115 and
                                            // is cut back to 100.
                                            if (((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).HP > ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).MaxHP)
                                                ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).HP = ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).MaxHP;
                                            // One effect object is spawned per healed unit. Every
                                            // copy appears at the same spot, 3 units toward the
                                            // camera from AllPosition rather than at the unit, so
                                            // several heals stack in one place.
                                            UnityEngine.Object.Instantiate(tomato_effect, AllPosition.transform.position + new Vector3(0, 0, -3), new Quaternion(0, 0, 0, 1));
                                        }
                                    // The cooldown is set only when stock remains. After the last
                                    // tomato is used, the button drops straight to the "X" state,
                                    // so no countdown is shown.
                                    Tomatoes--;
                                    if (Tomatoes > 0)
                                        TomCool = 10;
                                    // The click clip is stopped before Play so that rapid clicks
                                    // restart the sound from the beginning rather than being
                                    // ignored while it is still playing. The same pair of calls
                                    // follows every button in this method.
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                            }
                            else if (GUI.Button(new Rect(startx, starty, 50, 50), new GUIContent(Mathf.RoundToInt(TomCool).ToString(), "Cooldown not expired."), "Crop_Highlight"))
                            {
                            }
                        }
                        else if (GUI.Button(new Rect(startx, starty, 50, 50), new GUIContent("X", "You have no more of those..."), "Crop_Highlight"))
                        {
                            // WorldStats.Error and TimeError are a shared message slot with a
                            // countdown. Code outside this method is expected to show the text
                            // while TimeError stays above zero. Writing here replaces any message
                            // already showing.
                            WorldStats.Error = "You have no more of those...";
                            WorldStats.TimeError = 200;
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                        // The column moves down only when the tomato row was drawn. Without
                        // tomatoes, the pumpkin button takes the top position.
                        starty += 50;
                    }
                    if (HasPumpkins)
                    {
                        // This works the same way as the tomato logic above, but uses crop entry
                        // 10's icons and the PumpCool and Pumpkins counters.
                        if (!(PumpCool > 0) && Pumpkins > 0)
                            GUI.DrawTexture(new Rect(startx, starty, 50, 50), WorldStats.Crops[10].Icon);
                        else
                            GUI.DrawTexture(new Rect(startx, starty, 50, 50), WorldStats.Crops[10].XIcon);
                        if (Pumpkins > 0)
                        {
                            if (!(PumpCool > 0))
                            {
                                if (GUI.Button(new Rect(startx, starty, 50, 50), new GUIContent(string.Empty, "30 Damage & Stun for all enemies."), "Crop_Highlight"))
                                {
                                    // Slots 7 to 12 of PositionObject hold the enemy units. Every
                                    // occupied enemy slot takes the pumpkin effect, and empty ones
                                    // are skipped.
                                    b = 7;
                                    for (; b < 13; b++)
                                        if ((UnityEngine.Object)PositionObject[b])
                                        {
                                            // DamageUnit applies the 30 points of damage. Setting
                                            // the stun entry of myStatus to 1 then marks the unit
                                            // as stunned. The hero and formation buttons test this
                                            // same entry through their "myStatus[a_stun] <= 0" and
                                            // "== 0" checks.
                                            DamageUnit(b, 30);
                                            ((UnitScript)PositionObject[b].GetComponent(typeof(UnitScript))).myStatus[a_stun] = 1;
                                            // This spawns one projectile effect per enemy hit, 5
                                            // units behind AllPosition, using the rotation stored
                                            // in RotationVector[8].
                                            UnityEngine.Object.Instantiate(Punkin_Chunkin, AllPosition.transform.position + new Vector3(0, 0, 5), RotationVector[8]);
                                        }
                                    // As with tomatoes, the 10-second cooldown starts only when
                                    // pumpkins remain.
                                    Pumpkins--;
                                    if (Pumpkins > 0)
                                        PumpCool = 10;
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                            }
                            else if (GUI.Button(new Rect(startx, starty, 50, 50), new GUIContent(Mathf.RoundToInt(PumpCool).ToString(), "Cooldown not expired."), "Crop_Highlight"))
                            {
                            }
                        }
                        else if (GUI.Button(new Rect(startx, starty, 50, 50), new GUIContent("X", "You have no more of those..."), "Crop_Highlight"))
                        {
                            WorldStats.Error = "You have no more of those...";
                            WorldStats.TimeError = 200;
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                    }
                }
                // The skin is reset before the hero panel so that it does not depend on what the
                // crop section left in place.
                GUI.skin = defaultTurtleSkin;
                // A CurrentHero of 0 means no hero is deployed. The whole hero panel, including
                // its return button, is skipped until DeployHero puts a hero on the field.
                if (CurrentHero > 0)
                {
                    GUI.DrawTexture(new Rect(-175 + Screen.width, -145 + Screen.height, 175, 145), HeroGUI);
                    temp2Float = WorldMapClick.Hero[CurrentHero].HP;
                    temp3Float = WorldMapClick.Hero[CurrentHero].MaxHP;
                    // The health bar width is HP over MaxHP, scaled to 91 pixels. A hero at 40 of
                    // 80 HP gets a 45.5-pixel bar.
                    tempFloat = temp2Float / temp3Float;
                    tempFloat = 91 * tempFloat;
                    GUI.Label(new Rect(-133 + Screen.width, -139 + Screen.height, tempFloat, 5), string.Empty, "Healthbar");
                    // GUI.Button is evaluated before the slot test. The button is therefore drawn
                    // and takes clicks in every slot, and the HeroSlot < 3 bound only stops the
                    // move. HeroSlot goes up from 1 to 3 as the hero moves left.
                    if (GUI.Button(new Rect(-129 + Screen.width, -129 + Screen.height, 25, 11), new GUIContent(string.Empty, "Move Hero left"), "TText") && HeroSlot < 3)
                    {
                        // A stunned hero cannot change position. The click still plays the sound
                        // and shows the error instead.
                        if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
                        {
                            HeroSlot++;
                            // Each slot maps to a fixed offset from AllPosition: slot 1 at z -5,
                            // slot 2 at z 0 and slot 3 at z +5, all at x -13. Moving left from
                            // slot 1 goes to slot 2, the centre.
                            if (HeroSlot == 2)
                                ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).Location = AllPosition.transform.position + new Vector3(-13, 0, 0);
                            if (HeroSlot == 3)
                                ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).Location = AllPosition.transform.position + new Vector3(-13, 0, 5);
                        }
                        else
                        {
                            WorldStats.Error = "Can't while stunned!";
                            WorldStats.TimeError = 200;
                        }
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                    // This mirrors the left button: HeroSlot drops by one, with a lower bound of
                    // 1. Clicks at slot 1 still draw and sound but move nothing.
                    if (GUI.Button(new Rect(-71 + Screen.width, -129 + Screen.height, 25, 11), new GUIContent(string.Empty, "Move Hero right"), "TText") && HeroSlot > 1)
                    {
                        if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
                        {
                            // After the decrement, the new slot picks its offset. Slot 2 returns
                            // to the centre and slot 1 goes to z -5.
                            HeroSlot--;
                            if (HeroSlot == 2)
                                ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).Location = AllPosition.transform.position + new Vector3(-13, 0, 0);
                            if (HeroSlot == 1)
                                ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).Location = AllPosition.transform.position + new Vector3(-13, 0, -5);
                        }
                        else
                        {
                            WorldStats.Error = "Can't while stunned!";
                            WorldStats.TimeError = 200;
                        }
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                    // HeroActive picks which of the two stance squares gets the red highlight.
                    // Only the other square is a button, so clicking the stance that is already
                    // chosen does nothing.
                    if (HeroActive)
                    {
                        // When the hero is active, the left square is highlighted and the right
                        // square becomes the button that switches the hero to passive.
                        GUI.Label(new Rect(-153 + Screen.width, -108 + Screen.height, 24, 24), string.Empty, "Red_Highlight");
                        if (GUI.Button(new Rect(-42 + Screen.width, -107 + Screen.height, 24, 24), new GUIContent(string.Empty, "Change Hero stance to Passive."), "TText"))
                        {
                            if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
                            {
                                // A passive hero moves 3 units further back than the active row,
                                // to x -16 with no z offset. HeroSlot is left unchanged, so it
                                // still holds the last active slot.
                                HeroActive = false;
                                ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).Location = AllPosition.transform.position + new Vector3(-16, 0, 0);
                            }
                            else
                            {
                                WorldStats.Error = "Can't while stunned!";
                                WorldStats.TimeError = 200;
                            }
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        GUI.Label(new Rect(-42 + Screen.width, -107 + Screen.height, 24, 24), string.Empty, "Red_Highlight");
                        if (GUI.Button(new Rect(-153 + Screen.width, -108 + Screen.height, 24, 24), new GUIContent(string.Empty, "Change Hero Stance to Active."), "TText"))
                        {
                            if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
                            {
                                // Switching to active always puts the hero in the centre slot, at
                                // x -13 and z 0. HeroSlot is reset to 2 to match, whatever slot
                                // the hero held before turning passive.
                                HeroActive = true;
                                ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).Location = AllPosition.transform.position + new Vector3(-13, 0, 0);
                                HeroSlot = 2;
                            }
                            else
                            {
                                WorldStats.Error = "Can't while stunned!";
                                WorldStats.TimeError = 200;
                            }
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                    }
                    // The label above each ability icon is the ability's numeric value from the
                    // hero record, turned into text. It is not a cooldown.
                    GUI.Label(new Rect(-153 + Screen.width, -80 + Screen.height, 23, 16), WorldMapClick.Hero[CurrentHero].Ability1.ToString(), "White Text");
                    GUI.DrawTexture(new Rect(-153 + Screen.width, -63 + Screen.height, 23, 34), WorldMapClick.Hero[CurrentHero].Icon1);
                    // At zero or below, the ability square is a highlighted button. While the
                    // cooldown is positive, a plain text button shows the remaining count, and
                    // clicking it only reports that the cooldown has not expired.
                    if (WorldMapClick.Hero[CurrentHero].A_Cooldown1 <= 0)
                    {
                        if (GUI.Button(new Rect(-153 + Screen.width, -63 + Screen.height, 23, 34), new GUIContent(string.Empty, WorldMapClick.Hero[CurrentHero].A_Tooltip1), "Red_Highlight"))
                        {
                            // For the first ability, only the passive case shows a message. A
                            // non-passive ability here produces nothing but the click sound.
                            if (!WorldMapClick.Hero[CurrentHero].A_Passive1)
                            {
                            }
                            else
                            {
                                WorldStats.Error = "This ability doesn't need to be cast to take effect.";
                                WorldStats.TimeError = 300;
                            }
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                    }
                    else if (GUI.Button(new Rect(-153 + Screen.width, -63 + Screen.height, 23, 34), new GUIContent(WorldMapClick.Hero[CurrentHero].A_Cooldown1.ToString(), WorldMapClick.Hero[CurrentHero].A_Tooltip1), "White Text"))
                    {
                        // This error and the matching one for the second ability run only when the
                        // cooldown button itself is clicked. The number on that button is the raw
                        // cooldown value, not rounded.
                        WorldStats.Error = "Cooldown not yet expired!";
                        WorldStats.TimeError = 200;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                    // The second ability uses the same layout as the first, 110 pixels to the
                    // right.
                    GUI.Label(new Rect(-43 + Screen.width, -80 + Screen.height, 23, 16), WorldMapClick.Hero[CurrentHero].Ability2.ToString(), "White Text");
                    GUI.DrawTexture(new Rect(-43 + Screen.width, -63 + Screen.height, 23, 34), WorldMapClick.Hero[CurrentHero].Icon2);
                    // The ready case below can change battle state. Only three hero numbers have
                    // an effect, and each applies its own stance or position rule.
                    if (WorldMapClick.Hero[CurrentHero].A_Cooldown2 <= 0)
                    {
                        if (GUI.Button(new Rect(-43 + Screen.width, -63 + Screen.height, 23, 34), new GUIContent(string.Empty, WorldMapClick.Hero[CurrentHero].A_Tooltip2), "Red_Highlight"))
                        {
                            // Here the click sound plays before any checks, so it also sounds when
                            // the ability is refused or when nothing happens outside a fight.
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                            if (!WorldMapClick.Hero[CurrentHero].A_Passive2)
                            {
                                // Casting has an effect only while a round is in progress.
                                // Clicking during deployment or between rounds does nothing beyond
                                // the sound.
                                if (startFight)
                                {
                                    // Hero 1 needs the passive stance. On success, g_valAmbush is
                                    // set to 4 and an 8-point cooldown starts. In the active
                                    // stance, only the error message is set and no cooldown
                                    // starts.
                                    if (CurrentHero == 1)
                                        if (!HeroActive)
                                        {
                                            g_valAmbush = 4;
                                            WorldMapClick.Hero[CurrentHero].A_Cooldown2 = 8;
                                        }
                                        else
                                        {
                                            WorldStats.Error = "Hero must be Passive to use this.";
                                            WorldStats.TimeError = 200;
                                        }
                                    // Hero 2 needs the active stance. It sets g_dueling to 3 and
                                    // starts a 6-point cooldown. Used while passive, it only
                                    // reports the error.
                                    if (CurrentHero == 2)
                                        if (HeroActive)
                                        {
                                            g_dueling = 3;
                                            WorldMapClick.Hero[CurrentHero].A_Cooldown2 = 6;
                                        }
                                        else
                                        {
                                            WorldStats.Error = "Hero must be Active to use this.";
                                            WorldStats.TimeError = 200;
                                        }
                                    // Hero 4's ability fires only after its HeroScript reports
                                    // inPosition. Before that, the click does nothing and the
                                    // cooldown is not started.
                                    if (CurrentHero == 4 && ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).inPosition)
                                    {
                                        UnityEngine.Object.Instantiate(ArchimedesBeam, HeroObject.transform.position, HeroObject.transform.rotation);
                                        // The hero's slot picks one enemy lane: slot 3 hits enemy
                                        // slots 7 and 10, slot 2 hits 8 and 11, and slot 1 hits 9
                                        // and 12. The villain is hit too when VillainSlot is 1, 2
                                        // or 3 respectively. Each hit deals twice hero 4's
                                        // Ability2 value, so a value of 7 deals 14 to each target
                                        // in the lane.
                                        if (HeroSlot == 3)
                                        {
                                            if ((UnityEngine.Object)PositionObject[7])
                                                DamageUnit(7, WorldMapClick.Hero[4].Ability2 * 2);
                                            if ((UnityEngine.Object)PositionObject[10])
                                                DamageUnit(10, WorldMapClick.Hero[4].Ability2 * 2);
                                            if (VillainSlot == 1 && (UnityEngine.Object)VillainObject)
                                                DamageVillain(CurrentVillain, WorldMapClick.Hero[4].Ability2 * 2);
                                        }
                                        if (HeroSlot == 2)
                                        {
                                            if ((UnityEngine.Object)PositionObject[8])
                                                DamageUnit(8, WorldMapClick.Hero[4].Ability2 * 2);
                                            if ((UnityEngine.Object)PositionObject[11])
                                                DamageUnit(11, WorldMapClick.Hero[4].Ability2 * 2);
                                            if (VillainSlot == 2 && (UnityEngine.Object)VillainObject)
                                                DamageVillain(CurrentVillain, WorldMapClick.Hero[4].Ability2 * 2);
                                        }
                                        if (HeroSlot == 1)
                                        {
                                            if ((UnityEngine.Object)PositionObject[9])
                                                DamageUnit(9, WorldMapClick.Hero[4].Ability2 * 2);
                                            if ((UnityEngine.Object)PositionObject[12])
                                                DamageUnit(12, WorldMapClick.Hero[4].Ability2 * 2);
                                            if (VillainSlot == 3 && (UnityEngine.Object)VillainObject)
                                                DamageVillain(CurrentVillain, WorldMapClick.Hero[4].Ability2 * 2);
                                        }
                                        // The 4-point cooldown is set on hero 4's record directly.
                                        // It starts even when the lane was empty and nothing took
                                        // damage.
                                        WorldMapClick.Hero[4].A_Cooldown2 = 4;
                                    }
                                }
                            }
                            else
                            {
                                // A passive second ability can still be clicked. It only shows a
                                // longer-lived message, with a timer of 300 rather than 200.
                                WorldStats.Error = "This ability doesn't need to be cast to take effect.";
                                WorldStats.TimeError = 300;
                            }
                        }
                    }
                    else if (GUI.Button(new Rect(-43 + Screen.width, -63 + Screen.height, 23, 34), new GUIContent(WorldMapClick.Hero[CurrentHero].A_Cooldown2.ToString(), WorldMapClick.Hero[CurrentHero].A_Tooltip2), "White Text"))
                    {
                        WorldStats.Error = "Cooldown not yet expired!";
                        WorldStats.TimeError = 200;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                    // With the stat overlay on, small bars float over the hero on screen: health
                    // with its HP number, and below it an attack readiness bar.
                    if (StatOverlay)
                    {
                        // myPos is read through late-bound property access, so its x and y are
                        // fetched by name at run time. WorldToScreenPoint measures y up from the
                        // bottom of the screen, while GUI rectangles measure y down from the top.
                        myPos = myCamera.camera.WorldToScreenPoint(HeroObject.transform.position);
                        temp2Float = WorldMapClick.Hero[CurrentHero].HP;
                        temp3Float = WorldMapClick.Hero[CurrentHero].MaxHP;
                        tempFloat = temp2Float / temp3Float;
                        tempFloat = 50 * tempFloat;
                        // The y position is Screen.height minus (y - 8), which turns screen y into
                        // GUI y and then moves 8 pixels down. The hero's health bar therefore sits
                        // just below the projected point, and it is 50 pixels wide, centred by the
                        // -25 on x.
                        GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "y"), 8))), 50, 6), string.Empty, "StatBackdrop");
                        GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "y"), 8))), tempFloat, 6), WorldMapClick.Hero[CurrentHero].HP.ToString(), "Healthbar");
                        // Readiness is the fraction of BattlePace not yet used by attackSpeed.
                        // With a BattlePace of 100 and an attackSpeed of 25, the bar is 0.75 × 50
                        // = 37.5 pixels. Its backdrop sits 14 pixels below the projected point.
                        temp2Float = ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).attackSpeed;
                        temp3Float = WorldStats.BattlePace;
                        tempFloat = (temp3Float - temp2Float) / temp3Float;
                        tempFloat = 50 * tempFloat;
                        GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "y"), 14))), 50, 6), string.Empty, "StatBackdrop");
                        // The fill is skipped at zero or below, so an attackSpeed at or above
                        // BattlePace leaves only the empty backdrop.
                        if (!(tempFloat <= 0))
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "y"), 14))), tempFloat, 6), string.Empty, "SpecialHealth");
                    }
                    // Experience progress is EXP over NextEXP. Below 1, it scales a 97-pixel
                    // strip, so 30 of 120 draws about 24 pixels. At 1 or more, the strip is drawn
                    // full width instead of overflowing.
                    temp2Float = WorldMapClick.Hero[CurrentHero].EXP;
                    temp3Float = WorldMapClick.Hero[CurrentHero].NextEXP;
                    tempFloat = temp2Float / temp3Float;
                    // When the ratio is zero or less, nothing is drawn at all, not even a
                    // zero-width strip.
                    if (!(tempFloat >= 1f))
                    {
                        if (!(tempFloat <= 0))
                            GUI.DrawTexture(new Rect(-135 + Screen.width, -8 + Screen.height, 97 * tempFloat, 6), HeroLevelUp, ScaleMode.ScaleAndCrop);
                    }
                    else
                        GUI.DrawTexture(new Rect(-135 + Screen.width, -8 + Screen.height, 97, 6), HeroLevelUp, ScaleMode.ScaleAndCrop);
                    // This button returns the hero to reserve. Destroying the hero object and
                    // clearing CurrentHero hides this panel from the next pass on. It also lets
                    // the hero deploy buttons further down appear again, because they require
                    // CurrentHero == 0.
                    if (GUI.Button(new Rect(-98 + Screen.width, -32 + Screen.height, 27, 23), new GUIContent(string.Empty, "Returns active hero to your reserves."), "TText"))
                    {
                        UnityEngine.Object.Destroy(HeroObject);
                        CurrentHero = 0;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                // The floating unit overlay draws player slots 1 to 6, the villain, and then enemy
                // slots 7 to 12. Each occupied slot gets three stacked bars and two type icons.
                // Each slot index, occupied or not, may also show a damage number.
                if (StatOverlay)
                {
                    // The loop variable g is declared at method scope and reused by this loop and
                    // the later ones, each of which sets its own start value first.
                    g = 1;
                    for (; g <= 6; g++)
                    {
                        // Only occupied slots get bars and icons. The damage number after this
                        // block is positioned from FormationVector and does not depend on the slot
                        // being occupied.
                        if ((UnityEngine.Object)PositionObject[g] != (UnityEngine.Object)null)
                        {
                            // All six stats are copied into fields first. The float division in
                            // the ratio steps depends on those field types.
                            myPos = myCamera.camera.WorldToScreenPoint(PositionObject[g].transform.position);
                            tempHP = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP;
                            tempMaxHP = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).MaxHP;
                            tempStamina = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).Stamina;
                            tempMaxStamina = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).MaxStamina;
                            tempTimer = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).attackTime;
                            tempMaxTimer = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).maxTimer;
                            // Each ratio is scaled to the 50-pixel bar width. Health at 30 of 60
                            // gives 25 pixels. Attack readiness grows as attackTime falls: with a
                            // maxTimer of 4 and an attackTime of 1, it is 3/4 × 50 = 37.5.
                            healthRatio = tempHP / tempMaxHP;
                            healthRatio = 50 * healthRatio;
                            // Readiness fills as attackTime counts down toward zero. A timer at
                            // its maximum gives an empty bar, and a timer at zero gives a full
                            // one.
                            attackRatio = (tempMaxTimer - tempTimer) / tempMaxTimer;
                            attackRatio = 50 * attackRatio;
                            staminaRatio = tempStamina / tempMaxStamina;
                            staminaRatio = 50 * staminaRatio;
                            // Here y is (Screen.height - y) minus an offset, so the rows stack
                            // upward. Attack sits 8 pixels above the unit's projected point,
                            // health 14 and stamina 20. All three backdrops are drawn first so the
                            // fills on top of them line up.
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 8)), 50, 6), string.Empty, "StatBackdrop");
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), 50, 6), string.Empty, "StatBackdrop");
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), 50, 6), string.Empty, "StatBackdrop");
                            // The attack and stamina fills are skipped when their width would be
                            // zero or negative, and only the backdrop stays visible.
                            if (!(attackRatio <= 0))
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 8)), attackRatio, 6), string.Empty, "SpecialHealth");
                            if (!(staminaRatio <= 0))
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), staminaRatio, 6), string.Empty, "StaminaBar");
                            // The health fill's style shows the unit's stance: 1 uses the plain
                            // health style, 2 the aggressive one and 3 the defensive one. Any
                            // other stance value leaves the health row as backdrop only.
                            if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 1)
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), healthRatio, 6), ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP.ToString(), "Healthbar");
                            if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 2)
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), healthRatio, 6), ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP.ToString(), "AggroHealth");
                            if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 3)
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), healthRatio, 6), ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP.ToString(), "DefendHealth");
                            // Two 24-pixel icons flank the stamina row, damage type on the left at
                            // x - 49 and alignment on the right at x + 25. Both are looked up
                            // through the unit's myEntry in UnitList, then its class in
                            // WorldMapClick.Unit.
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)49)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), 24, 24), string.Empty, DamageButton[WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myEntry, u_class]].damageType]);
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), 24, 24), string.Empty, AlignButton[WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myEntry, u_class]].alignmentType]);
                        }
                        // The damage number's anchor is the slot's fixed formation point, not the
                        // unit, so numbers stay readable after a unit dies or moves.
                        myPos = myCamera.camera.WorldToScreenPoint(FormationVector[g]);
                        // A number shows only while CounterDamage is above a third of BattlePace.
                        // With a BattlePace of 90, that threshold is 29.7. The label is pushed
                        // down by CounterDamage / 10, so it rises as the counter falls.
                        if (!(CounterDamage <= WorldStats.BattlePace * 0.33f) && PrintDamage[g] > 0)
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)38)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 32), CounterDamage / 10)), 32, 32), PrintDamage[g].ToString(), "Damage");
                        // Once CounterDamage drops below 10, the stored value is cleared. The
                        // number will not show again until something writes a new positive value
                        // into PrintDamage for that slot.
                        if (CounterDamage < 10)
                            PrintDamage[g] = 0;
                    }
                    // The villain's bars use y = Screen.height - (y + 24), which puts them 24 and
                    // 18 pixels above the projected point. The health fill always uses the
                    // aggressive style and carries the HP number as text.
                    if (CurrentVillain > 0)
                    {
                        myPos = myCamera.camera.WorldToScreenPoint(VillainObject.transform.position);
                        temp2Float = WorldMapClick.Villain[CurrentVillain].HP;
                        temp3Float = WorldMapClick.Villain[CurrentVillain].MaxHP;
                        tempFloat = temp2Float / temp3Float;
                        tempFloat = 50 * tempFloat;
                        GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(myPos, "y"), (float)24))), 50, 6), string.Empty, "StatBackdrop");
                        GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(myPos, "y"), (float)24))), tempFloat, 6), WorldMapClick.Villain[CurrentVillain].HP.ToString(), "AggroHealth");
                        // The villain object carries a HeroScript, so its readiness bar uses the
                        // same BattlePace formula as the hero's.
                        temp2Float = ((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).attackSpeed;
                        temp3Float = WorldStats.BattlePace;
                        tempFloat = (temp3Float - temp2Float) / temp3Float;
                        tempFloat = 50 * tempFloat;
                        GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(myPos, "y"), (float)18))), 50, 6), string.Empty, "StatBackdrop");
                        if (!(tempFloat <= 0))
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(myPos, "y"), (float)18))), tempFloat, 6), string.Empty, "SpecialHealth");
                    }
                    // Enemy slots 7 to 12 get exactly the same bars and icons as the player's
                    // slots. Only the damage number's base height differs.
                    g = 7;
                    for (; g < 13; g++)
                    {
                        if ((UnityEngine.Object)PositionObject[g] != (UnityEngine.Object)null)
                        {
                            myPos = myCamera.camera.WorldToScreenPoint(PositionObject[g].transform.position);
                            tempHP = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP;
                            tempMaxHP = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).MaxHP;
                            tempStamina = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).Stamina;
                            tempMaxStamina = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).MaxStamina;
                            tempTimer = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).attackTime;
                            tempMaxTimer = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).maxTimer;
                            healthRatio = tempHP / tempMaxHP;
                            healthRatio = 50 * healthRatio;
                            attackRatio = (tempMaxTimer - tempTimer) / tempMaxTimer;
                            attackRatio = 50 * attackRatio;
                            staminaRatio = tempStamina / tempMaxStamina;
                            staminaRatio = 50 * staminaRatio;
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 8)), 50, 6), string.Empty, "StatBackdrop");
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), 50, 6), string.Empty, "StatBackdrop");
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), 50, 6), string.Empty, "StatBackdrop");
                            if (!(attackRatio <= 0))
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 8)), attackRatio, 6), string.Empty, "SpecialHealth");
                            if (!(staminaRatio <= 0))
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), staminaRatio, 6), string.Empty, "StaminaBar");
                            if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 1)
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), healthRatio, 6), ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP.ToString(), "Healthbar");
                            if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 2)
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), healthRatio, 6), ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP.ToString(), "AggroHealth");
                            if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 3)
                                GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 14)), healthRatio, 6), ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP.ToString(), "DefendHealth");
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)49)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), 24, 24), string.Empty, DamageButton[WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myEntry, u_class]].damageType]);
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(myPos, "x"), (float)25)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 20)), 24, 24), string.Empty, AlignButton[WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myEntry, u_class]].alignmentType]);
                        }
                        myPos = myCamera.camera.WorldToScreenPoint(FormationVector[g]);
                        // Enemy damage numbers start 64 pixels above their formation point instead
                        // of 32, so they clear the taller bar stack and still rise as
                        // CounterDamage falls.
                        if (!(CounterDamage <= WorldStats.BattlePace * 0.33f) && PrintDamage[g] > 0)
                            GUI.Label(new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(myPos, "x"), (float)38)), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Screen.height, UnityRuntimeServices.GetProperty(myPos, "y")), 64), CounterDamage / 10)), 32, 32), PrintDamage[g].ToString(), "Damage");
                        if (CounterDamage < 10)
                            PrintDamage[g] = 0;
                    }
                }
                // The formation panel at the bottom left repeats the attack, stamina and health
                // bars for the player's six slots. These draw whether or not the stat overlay is
                // on. The positions come from the per-slot ui_at, ui_stm and ui_hp rectangles.
                g = 1;
                for (; g < 7; g++)
                    if ((UnityEngine.Object)PositionObject[g])
                    {
                        tempHP = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).HP;
                        tempMaxHP = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).MaxHP;
                        tempStamina = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).Stamina;
                        tempMaxStamina = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).MaxStamina;
                        tempTimer = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).attackTime;
                        tempMaxTimer = ((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).maxTimer;
                        // These bars scale to 70 pixels instead of 50. A unit at half health fills
                        // 35 pixels.
                        healthRatio = tempHP / tempMaxHP;
                        healthRatio = 70 * healthRatio;
                        attackRatio = (tempMaxTimer - tempTimer) / tempMaxTimer;
                        attackRatio = 70 * attackRatio;
                        staminaRatio = tempStamina / tempMaxStamina;
                        staminaRatio = 70 * staminaRatio;
                        // Only the x, y and height of each stored rectangle are used. The width
                        // always comes from the computed ratio.
                        if (!(attackRatio <= 0))
                            GUI.Label(new Rect(ui_at[g].x, ui_at[g].y, attackRatio, ui_at[g].height), string.Empty, "SpecialHealth");
                        if (!(staminaRatio <= 0))
                            GUI.Label(new Rect(ui_stm[g].x, ui_stm[g].y, staminaRatio, ui_stm[g].height), string.Empty, "StaminaBar");
                        // Like the floating overlay, the stance picks the health style, but this
                        // bar shows no HP number.
                        if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 1)
                            GUI.Label(new Rect(ui_hp[g].x, ui_hp[g].y, healthRatio, ui_hp[g].height), string.Empty, "Healthbar");
                        if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 2)
                            GUI.Label(new Rect(ui_hp[g].x, ui_hp[g].y, healthRatio, ui_hp[g].height), string.Empty, "AggroHealth");
                        if (((UnitScript)PositionObject[g].GetComponent(typeof(UnitScript))).myStance == 3)
                            GUI.Label(new Rect(ui_hp[g].x, ui_hp[g].y, healthRatio, ui_hp[g].height), string.Empty, "DefendHealth");
                    }
            }
            // When lose is set, a defeat banner slides into view and the battle ends once the
            // defeat music stops or the space key is released.
            if (lose)
            {
                // Clearing the selection stops the formation grid from acting on a unit after the
                // battle is decided.
                SelectedFormation = 0;
                // The banner waits until Time.time passes counter. Before that, only the music
                // check below runs.
                if (!(Time.time <= counter))
                {
                    // The banner's top edge moves down 80 pixels per second until it reaches
                    // Screen.height / 2 - 50. On a 600-pixel screen, starting from 0, it stops at
                    // 250 after about 3.1 seconds.
                    if (!(losetext >= Screen.height / 2 - 50))
                        losetext += 80 * Time.deltaTime;
                    GUI.Box(new Rect(Screen.width / 2 - 200, losetext, 400, 100), "You have been defeated...");
                    // BattleShape is set to 1 on every pass while the banner is shown.
                    BattleShape = 1;
                    // Continue only stops the music. The check just below then sees the music has
                    // stopped and calls EndBattle in the same pass.
                    if (GUI.Button(new Rect(-50 + Screen.width / 2, losetext + 70, 100, 30), "Continue"))
                    {
                        losemusic.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                // EndBattle runs once the music has finished or been stopped, or on the pass where
                // space is released. The defeat music is stopped first if it is still playing.
                if (!losemusic.GetComponent<AudioSource>().isPlaying || Input.GetKeyUp("space"))
                {
                    if (losemusic.GetComponent<AudioSource>().isPlaying)
                        losemusic.GetComponent<AudioSource>().Stop();
                    EndBattle();
                }
            }
            // Victory works exactly like defeat, but uses winmusic and its own banner position
            // field, wintext.
            if (win)
            {
                SelectedFormation = 0;
                if (!(Time.time <= counter))
                {
                    if (!(wintext >= Screen.height / 2 - 50))
                        wintext += 80 * Time.deltaTime;
                    GUI.Box(new Rect(Screen.width / 2 - 200, wintext, 400, 100), "Your forces have triumphed!");
                    BattleShape = 1;
                    if (GUI.Button(new Rect(-50 + Screen.width / 2, wintext + 70, 100, 30), "Continue"))
                    {
                        winmusic.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                // The result is left to EndBattle. This branch only manages the music and the
                // timing of the call.
                if (!winmusic.GetComponent<AudioSource>().isPlaying || Input.GetKeyUp("space"))
                {
                    if (winmusic.GetComponent<AudioSource>().isPlaying)
                        winmusic.GetComponent<AudioSource>().Stop();
                    EndBattle();
                }
            }
            // A draw has no music of its own. It waits on the two deployment tracks, and ends once
            // neither is playing or space is released.
            if (draw)
            {
                SelectedFormation = 0;
                if (!(Time.time <= counter))
                {
                    if (!(drawtext >= Screen.height / 2 - 50))
                        drawtext += 80 * Time.deltaTime;
                    GUI.Box(new Rect(Screen.width / 2 - 200, drawtext, 400, 100), "The battle has ended in stalemate...");
                    BattleShape = 1;
                    if (GUI.Button(new Rect(-50 + Screen.width / 2, drawtext + 70, 100, 30), "Continue"))
                    {
                        deploymusic.GetComponent<AudioSource>().Stop();
                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                // The && is grouped before the ||, so releasing space ends the draw even while
                // deploy music is still playing.
                if (!deploymusic.GetComponent<AudioSource>().isPlaying && !bossDeployMusic.GetComponent<AudioSource>().isPlaying || Input.GetKeyUp("space"))
                {
                    if (deploymusic.GetComponent<AudioSource>().isPlaying)
                        deploymusic.GetComponent<AudioSource>().Stop();
                    if (bossDeployMusic.GetComponent<AudioSource>().isPlaying)
                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                    EndBattle();
                }
            }
            // i and j anchor the formation panel, k drives the hero deploy loop, and l the reserve
            // loop.
            int i, j, k, l;
            // The remaining controls exist only while the battle is undecided. They cover the
            // between-rounds prompts, the formation grid, stances, spells and deploy rows.
            if (!win && !lose && !draw)
            {
                // While startFight is false, the game is either in initial deployment (round 0) or
                // paused between rounds waiting for an order.
                if (!startFight)
                {
                    GUI.skin = defaultTurtleSkin;
                    startx = Screen.width - 90;
                    starty = -200 + Screen.height / 2;
                    // Round 0 is deployment. The Fight button starts the first round through
                    // freshRound, but only once at least one player slot is filled.
                    if (currentRound == 0)
                    {
                        GUI.Box(new Rect(-100 + Screen.width / 2, 5, 200, 80), "Deployment Phase");
                        // tempBool becomes true when any of player slots 1 to 6 holds a unit. This
                        // decides whether the real Fight button or the greyed error button is
                        // shown.
                        tempBool = false;
                        b = 1;
                        for (; b < 7; b++)
                            if ((UnityEngine.Object)PositionObject[b])
                                tempBool = true;
                        if (tempBool)
                        {
                            // The greyed and live Fight buttons sit at the same place. Only the
                            // live one calls freshRound.
                            if (GUI.Button(new Rect(-25 + Screen.width / 2, 60, 50, 25), new GUIContent("Fight!", "Don't press this until your troops are deployed and you are ready for battle.")))
                            {
                                freshRound();
                                s_click.GetComponent<AudioSource>().Stop();
                                s_click.GetComponent<AudioSource>().Play();
                            }
                        }
                        else if (GUI.Button(new Rect(-25 + Screen.width / 2, 60, 50, 25), new GUIContent("Fight!", "Don't press this until your troops are deployed and you are ready for battle."), "WideGreyButton"))
                        {
                            WorldStats.Error = "You can't start the battle without any troops deployed.";
                            WorldStats.TimeError = 200;
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                        // A defender picks a starting line of -1, -2 or -3 with these buttons. An
                        // attacker has BattlePosition forced to 0 on every pass, so no choice is
                        // offered.
                        if (!Aggressor)
                        {
                            GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:SELECT POSITION TO DEPLOY YOUR ARMY:.\nYou must deploy your troops in defense of an enemy assault. The enemy will win if he drives your army from the field or slays all of your troops within 4 Rounds.");
                            // The buttons only set BattlePosition. Nothing starts until Fight is
                            // pressed, and pressing a different number before then replaces the
                            // choice.
                            if (GUI.Button(new Rect(5, -250 + Screen.height, 25, 25), "1"))
                            {
                                BattlePosition = -1;
                                s_click.GetComponent<AudioSource>().Stop();
                                s_click.GetComponent<AudioSource>().Play();
                            }
                            if (GUI.Button(new Rect(30, -250 + Screen.height, 25, 25), "2"))
                            {
                                BattlePosition = -2;
                                s_click.GetComponent<AudioSource>().Stop();
                                s_click.GetComponent<AudioSource>().Play();
                            }
                            if (GUI.Button(new Rect(55, -250 + Screen.height, 25, 25), "3"))
                            {
                                BattlePosition = -3;
                                s_click.GetComponent<AudioSource>().Stop();
                                s_click.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                            BattlePosition = 0;
                    }
                    else
                    {
                        // Order prompts between rounds appear while there is no battle timer or
                        // fewer than five rounds have passed. Otherwise the timed ending below
                        // decides the battle.
                        if (!WorldStats.BattleTimer || currentRound < 5)
                        {
                            // The flag is cleared each pass, and every prompt that draws sets it
                            // again.
                            h = false;
                            // aiMood values 10 to 13 are terminal outcomes and get their own
                            // prompts in the matching else branch. Any other mood is handled
                            // through the damage bands below.
                            if (aiMood != 10 && aiMood != 11 && aiMood != 12 && aiMood != 13)
                                if (!(damageRatio > 0.6f) && !(damageRatio < 0.4f))
                                {
                                    // Defenders get falling back, pursuing and drawing options.
                                    // Attackers in an even fight get only the aiMood 1 prompt.
                                    if (!Aggressor)
                                    {
                                        // In mood 1, a defender may fall back one line for a
                                        // defensive bonus. At -3 there is no line left, and the
                                        // second option becomes an outright retreat.
                                        if (aiMood == 1)
                                        {
                                            h = true;
                                            // Starting lines are -1 to -3, so a defender who
                                            // started at -1 can fall back twice before reaching
                                            // -3.
                                            if (BattlePosition > -3)
                                            {
                                                GUI.Box(new Rect(0, -375 + Screen.height, 375, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, if your troops fall back onto their defenses they will gain a slight Defense Bonus, if not the fight will simply continue.\n What are your orders?");
                                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Hold Fast!"))
                                                {
                                                    freshRound();
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                                if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Fall Back!"))
                                                {
                                                    // Falling back lowers BattlePosition, sets
                                                    // turtleStand and starts the next round straight
                                                    // away in one click.
                                                    BattlePosition--;
                                                    turtleStand = true;
                                                    freshRound();
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                            }
                                            else
                                            {
                                                GUI.Box(new Rect(0, -375 + Screen.height, 375, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and falling back is no longer an option, if we choose to withdraw we will lose, if not the fight will simply continue.\n What are your orders?");
                                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Hold Fast!"))
                                                {
                                                    freshRound();
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                                // Retreating from the last line sets lose and
                                                // battleOver. It starts no music here, unlike the
                                                // other defeat buttons.
                                                if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Retreat!"))
                                                {
                                                    lose = true;
                                                    battleOver = true;
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                            }
                                        }
                                        // In mood 3, the enemy falls back. Charging raises
                                        // BattlePosition and sets owlStand, while making camp ends
                                        // in a draw. At position 2 or more, charging only starts a
                                        // new round.
                                        if (aiMood == 3)
                                        {
                                            h = true;
                                            // Position 2 is the furthest a charge can push here.
                                            // At 1, one more charge reaches 2.
                                            if (BattlePosition < 2)
                                            {
                                                GUI.Box(new Rect(0, -375 + Screen.height, 375, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and the enemy is falling back on sturdier defenses, if you attack the enemy will have a Defense bonus, but if you do not follow the battle will result in a Draw.\n What are your orders?");
                                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                                {
                                                    // owlStand is set together with the advance. The
                                                    // prompt text calls it a defence bonus for the
                                                    // enemy.
                                                    BattlePosition++;
                                                    owlStand = true;
                                                    freshRound();
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                                if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                                {
                                                    // Setting draw hands control to the draw banner on
                                                    // the next part of this pass, which then ends the
                                                    // battle through EndBattle.
                                                    draw = true;
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                            }
                                            else
                                            {
                                                GUI.Box(new Rect(0, -375 + Screen.height, 375, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and the enemy does not seem eager to continue fighting, if you attack the fight will continue, but if you do not the battle will result in a Draw.\n What are your orders?");
                                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                                {
                                                    freshRound();
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                                if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                                {
                                                    draw = true;
                                                    s_click.GetComponent<AudioSource>().Stop();
                                                    s_click.GetComponent<AudioSource>().Play();
                                                }
                                            }
                                        }
                                        // Mood 5 offers a plain choice: continue with a new round
                                        // or accept a draw. Position is not changed.
                                        if (aiMood == 5)
                                        {
                                            h = true;
                                            GUI.Box(new Rect(0, -375 + Screen.height, 375, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and the enemy does not seem eager to continue fighting, if you fall back the battle will result in a Draw, otherwise the fight will continue.\n What are your orders?");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                            {
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                            {
                                                draw = true;
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                    }
                                    else if (aiMood == 1)
                                    {
                                        // An attacker in an even fight sees the fall-back prompt
                                        // only for mood 1, and falling back has no lower limit
                                        // here.
                                        h = true;
                                        GUI.Box(new Rect(0, -375 + Screen.height, 375, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, if your troops fall back onto their defenses they will gain a slight Defense Bonus, if not the fight will simply continue.\n What are your orders?");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Hold Fast!"))
                                        {
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Fall Back!"))
                                        {
                                            BattlePosition--;
                                            turtleStand = true;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                                else if (!(damageRatio < 0.5f))
                                    if (!Aggressor)
                                    {
                                        // When the player is winning (ratio above 0.6), mood 1
                                        // offers pursuit, while mood 4 means the enemy has fled
                                        // and a single button claims victory.
                                        if (aiMood == 1)
                                        {
                                            h = true;
                                            GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:YOUR ARMY AWAITS ORDERS:.\n The enemy is withdrawing in disarray, if we persue them our army will gain ground from the enemy and a slight Attack Bonus as well, if not the fight will simply continue.\n What are your orders?");
                                            // Pursuing moves the line forward and adds a point to
                                            // PlayerScore. The timed ending reads that score after
                                            // round 5.
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                            {
                                                BattlePosition++;
                                                PlayerScore++;
                                                // Only defenders gain turtleZeal when they charge.
                                                // The attacker's version below changes position and
                                                // score only.
                                                turtleZeal = true;
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Stand Fast!"))
                                            {
                                                // Standing fast still counts as a gain and adds to
                                                // PlayerScore, but it keeps the line where it is.
                                                startFight = true;
                                                PlayerScore++;
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                        // Victory here also sets aiMood to 11. Any later pass that
                                        // reaches the terminal prompts would then see the "beaten
                                        // back" mood.
                                        if (aiMood == 4)
                                        {
                                            h = true;
                                            GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:THE ENEMY HAS FLED:.\n The wrath of our warriors has descended upon the enemy and sundered their very spirits in twain! They flee to the hills and forsake all thought of contest. Victory is ours!");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                            {
                                                // Setting win stops this whole block from drawing on
                                                // later passes, and the victory banner takes over.
                                                win = true;
                                                aiMood = 11;
                                                deploymusic.GetComponent<AudioSource>().Stop();
                                                bossDeployMusic.GetComponent<AudioSource>().Stop();
                                                winmusic.GetComponent<AudioSource>().Play();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The attacker's winning prompt works like the defender's,
                                        // except that charging does not set turtleZeal.
                                        if (aiMood == 1)
                                        {
                                            h = true;
                                            GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:YOUR ARMY AWAITS ORDERS:.\n The enemy is withdrawing in disarray, if your troops persue them our army will gain ground from the enemy and a slight Attack Bonus as well, if not the fight will simply continue.\n What are your orders?");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                            {
                                                BattlePosition++;
                                                PlayerScore++;
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Stand Fast!"))
                                            {
                                                startFight = true;
                                                PlayerScore++;
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                        if (aiMood == 4)
                                        {
                                            h = true;
                                            GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:THE ENEMY HAS FLED:.\n The wrath of our warriors has descended upon the enemy and sundered their very spirits in twain! They flee to the hills and forsake all thought of contest. Victory is ours!");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                            {
                                                win = true;
                                                aiMood = 11;
                                                deploymusic.GetComponent<AudioSource>().Stop();
                                                bossDeployMusic.GetComponent<AudioSource>().Stop();
                                                winmusic.GetComponent<AudioSource>().Play();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                    }
                                else if (!Aggressor)
                                {
                                    // When the player is losing (ratio below 0.4) in mood 2,
                                    // rallying costs a line and a point of PlayerScore. Abandoning
                                    // sets lose and aiMood 10 and starts the defeat music.
                                    if (aiMood == 2)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:YOUR ARMY HAS BEEN ROUTED!:.\n The vile enemy has broken our lines, our warriors retreat in panic. If we rally our forces we will lose some ground and the enemy will have a slight Attack bonus, but if we withdraw the battle will be lost!\n What are your orders?");
                                        // Rallying does not check BattlePosition, so it can move
                                        // the line below -3.
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Steel Yourselves!"))
                                        {
                                            BattlePosition--;
                                            PlayerScore--;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Abandon Your Posts!"))
                                        {
                                            // Setting aiMood to 10 matches the "driven away"
                                            // terminal mood, in case the terminal prompt is drawn
                                            // before the lose banner takes over.
                                            lose = true;
                                            aiMood = 10;
                                            deploymusic.GetComponent<AudioSource>().Stop();
                                            bossDeployMusic.GetComponent<AudioSource>().Stop();
                                            losemusic.GetComponent<AudioSource>().Play();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                                else
                                {
                                    // An attacker who is losing can also be in mood 5, the failed
                                    // assault, where declining to attack again ends in a draw.
                                    if (aiMood == 2)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:YOUR ARMY HAS BEEN ROUTED!:.\n The vile enemy has broken our lines, our warriors retreat in panic. If we rally our forces we will lose some ground and the enemy will have a slight Attack bonus, but if we withdraw the battle will be lost!\n What are your orders?");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Steel Yourselves!"))
                                        {
                                            BattlePosition--;
                                            PlayerScore--;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Abandon Your Posts!"))
                                        {
                                            lose = true;
                                            aiMood = 10;
                                            deploymusic.GetComponent<AudioSource>().Stop();
                                            bossDeployMusic.GetComponent<AudioSource>().Stop();
                                            losemusic.GetComponent<AudioSource>().Play();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                    // Mood 5 while losing gives the same two choices as the even
                                    // fight, only with different text.
                                    if (aiMood == 5)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:YOUR ATTACK HAS FAILED!:.\n Our assault has been broken as water upon rock, and the enemy remain firmly upon their defenses. If we chose not to attack again the battle will result in a Draw. \n What are your orders?");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                        {
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                        {
                                            draw = true;
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                            else
                            {
                                // Terminal moods only confirm the result. Moods 10 and 13 lead to
                                // defeat and mood 12 to victory, while mood 11 depends on
                                // NoRetreat.
                                if (aiMood == 10)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:YOUR TROOPS HAVE BEEN DRIVEN AWAY!:.\n The field of battle is claimed by the enemy, they have broken our lines and given chase in persuit of our warriors, who now are seeking the nearest refuge.\n The battle is lost!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                    {
                                        lose = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                if (aiMood == 11)
                                {
                                    h = true;
                                    // With NoRetreat set, mood 11 does not end the battle. It
                                    // offers another charge, which keeps the fight going through
                                    // freshRound.
                                    if (!NoRetreat)
                                    {
                                        GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:THE ENEMY IS BEATEN BACK!:.\n Our relentless advance upon the enemy has broken their morale and even now they flee to whatever dark grotto they call their home.\n The day is ours!");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                        {
                                            win = true;
                                            deploymusic.GetComponent<AudioSource>().Stop();
                                            bossDeployMusic.GetComponent<AudioSource>().Stop();
                                            winmusic.GetComponent<AudioSource>().Play();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                    else
                                    {
                                        GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:OUR STUBBORN FOE REMAINS!:.\n In spite of our ferver, the enemy refuses to surrender the field, and rallys again to stand against us!\n Prepare to charge!");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                        {
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                                // Mood 12's victory button sets win and swaps to the victory
                                // music, without touching aiMood.
                                if (aiMood == 12)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:THE ENEMY IS VANQUISHED!:.\n The might of our warriors is without equal, and the enemy is utterly crushed, tales of our glorious conquest shall surely strike fear into the hearts of the Strigidae!\n Victory is ours!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                    {
                                        win = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        winmusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                // Mood 13 is the one the Withdraw button below sets, so after a
                                // withdraw this prompt shows the defeat text.
                                if (aiMood == 13)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 375, 150), ".:OUR ARMY IS SLAUGHTERED!:.\n The field of battle is littered with the bodies of our noble warriors, and the carrion birds shall grow fat off of our defeat. The treacherous enemy will sing songs of their triumph at their pagan ritual fires this night.\n The battle is lost...");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                    {
                                        lose = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                            // Withdraw is offered on every prompt in the round-limited branch,
                            // whatever the mood or balance. It ends the battle as a loss at once.
                            if (GUI.Button(new Rect(235, -260 + Screen.height, 100, 30), new GUIContent("Withdraw", "Use this option to retreat. NOTE: Wounded will be lost...")))
                            {
                                lose = true;
                                deploymusic.GetComponent<AudioSource>().Stop();
                                bossDeployMusic.GetComponent<AudioSource>().Stop();
                                losemusic.GetComponent<AudioSource>().Play();
                                s_click.GetComponent<AudioSource>().Stop();
                                s_click.GetComponent<AudioSource>().Play();
                                // aiMood is set last, after the music change. It takes effect only
                                // for terminal-mood checks made after this click.
                                aiMood = 13;
                            }
                        }
                        else if (WorldMapClick.TerrainDef[Battleground] != 5)
                            if (aiMood != 10 && aiMood != 11 && aiMood != 12 && aiMood != 13)
                            {
                                // Once the timer applies and round 5 is reached, the battle ends
                                // on points unless the terrain's defence value is 5 or a terminal
                                // mood already holds.
                                h = true;
                                // battleOver is raised on every pass this summary is shown, before
                                // the player clicks anything.
                                battleOver = true;
                                // PlayerScore above 1 is a win and below -1 is a loss. Scores from
                                // -1 to 1 end in a draw. A score of 2 wins, while -1 only draws.
                                if (PlayerScore > 1)
                                {
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE BATTLE DRAWS TO A CLOSE...:.\n After a long struggle, the enemy has lost the stomach to fight, and has surrendered the field to our warriors!\n Victory is ours!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                    {
                                        win = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        winmusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                if (PlayerScore < -1)
                                {
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE BATTLE DRAWS TO A CLOSE...:.\n Despite a long and valiant effort, the spirit of our warriors has failed, and even now they quit the field of battle.\n This day ends in defeat...");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                    {
                                        lose = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                // The three score ranges do not overlap, so exactly one result box
                                // is drawn.
                                if (PlayerScore >= -1 && PlayerScore <= 1)
                                {
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE BATTLE DRAWS TO A CLOSE...:.\n Much blood has been spilt, but neither we nor our enemies have gained a clear victory here. Both armies will make camp and tend to their wounded...\n This battle ends in a draw...");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Draw..."))
                                    {
                                        draw = true;
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                            else
                            {
                                // These terminal prompts act like the ones above for moods 10 to
                                // 13. Here they appear after the round limit when the terrain
                                // value is not 5.
                                if (aiMood == 10)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR TROOPS HAVE BEEN DRIVEN AWAY!:.\n The field of battle is claimed by the enemy, they have broken our lines and given chase in persuit of our warriors, who now are seeking the nearest refuge.\n The battle is lost!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                    {
                                        lose = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                if (aiMood == 11)
                                {
                                    h = true;
                                    if (!NoRetreat)
                                    {
                                        GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE ENEMY IS BEATEN BACK!:.\n Our relentless advance upon the enemy has broken their morale and even now they flee to whatever dark grotto they call their home.\n The day is ours!");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                        {
                                            win = true;
                                            deploymusic.GetComponent<AudioSource>().Stop();
                                            bossDeployMusic.GetComponent<AudioSource>().Stop();
                                            winmusic.GetComponent<AudioSource>().Play();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                    else
                                    {
                                        GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:OUR STUBBORN FOE REMAINS!:.\n In spite of our ferver, the enemy refuses to surrender the field, and rallys again to stand against us!\n Prepare to charge!");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                        {
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                                if (aiMood == 12)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE ENEMY IS VANQUISHED!:.\n The might of our warriors is without equal, and the enemy is utterly crushed, tales of our glorious conquest shall surely strike fear into the hearts of the Strigidae!\n Victory is ours!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                    {
                                        win = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        winmusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                if (aiMood == 13)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:OUR ARMY IS SLAUGHTERED!:.\n The field of battle is littered with the bodies of our noble warriors, and the carrion birds shall grow fat off of our defeat. The treacherous enemy will sing songs of their triumph at their pagan ritual fires this night.\n The battle is lost...");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                    {
                                        lose = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                        else if (aiMood != 10 && aiMood != 11 && aiMood != 12 && aiMood != 13)
                            if (!(damageRatio > 0.6f) && !(damageRatio < 0.4f))
                            {
                                // On terrain with a defence value of 5, the round limit has no
                                // effect. The same mood and damage prompts as the early rounds
                                // keep appearing, just in a narrower box and without the Withdraw
                                // button.
                                if (!Aggressor)
                                {
                                    if (aiMood == 1)
                                    {
                                        h = true;
                                        // The limit on falling back works as before: below -3 is
                                        // not allowed, and the retreat button at -3 ends the
                                        // battle as a loss.
                                        if (BattlePosition > -3)
                                        {
                                            GUI.Box(new Rect(0, -375 + Screen.height, 350, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, if your troops fall back onto their defenses they will gain a slight Defense Bonus, if not the fight will simply continue.\n What are your orders?");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Hold Fast!"))
                                            {
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Fall Back!"))
                                            {
                                                BattlePosition--;
                                                turtleStand = true;
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                        else
                                        {
                                            GUI.Box(new Rect(0, -375 + Screen.height, 350, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and falling back is no longer an option, if we choose to withdraw we will lose, if not the fight will simply continue.\n What are your orders?");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Hold Fast!"))
                                            {
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Retreat!"))
                                            {
                                                lose = true;
                                                battleOver = true;
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                    }
                                    if (aiMood == 3)
                                    {
                                        h = true;
                                        // As before, charging pushes the line forward only while
                                        // BattlePosition is below 2.
                                        if (BattlePosition < 2)
                                        {
                                            GUI.Box(new Rect(0, -375 + Screen.height, 350, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and the enemy is falling back on sturdier defenses, if you attack the enemy will have a Defense bonus, but if you do not follow the battle will result in a Draw.\n What are your orders?");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                            {
                                                BattlePosition++;
                                                owlStand = true;
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                            {
                                                draw = true;
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                        else
                                        {
                                            GUI.Box(new Rect(0, -375 + Screen.height, 350, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and the enemy does not seem eager to continue fighting, if you attack the fight will continue, but if you do not the battle will result in a Draw.\n What are your orders?");
                                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                            {
                                                freshRound();
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                            if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                            {
                                                draw = true;
                                                s_click.GetComponent<AudioSource>().Stop();
                                                s_click.GetComponent<AudioSource>().Play();
                                            }
                                        }
                                    }
                                    // The mood 5 prompt in an even fight on this terrain offers a
                                    // charge or a draw.
                                    if (aiMood == 5)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -375 + Screen.height, 350, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, and the enemy does not seem eager to continue fighting, if you fall back the battle will result in a Draw, otherwise the fight will continue.\n What are your orders?");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                        {
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                        {
                                            draw = true;
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                                else if (aiMood == 1)
                                {
                                    // The attacker's even-fight prompt on this terrain again has
                                    // only the mood 1 fall-back choice.
                                    h = true;
                                    GUI.Box(new Rect(0, -375 + Screen.height, 350, 125), ".:A HARD FIGHT:.\n Neither you nor your enemy has gained a clear advantage, if your troops fall back onto their defenses they will gain a slight Defense Bonus, if not the fight will simply continue.\n What are your orders?");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Hold Fast!"))
                                    {
                                        freshRound();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                    if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Fall Back!"))
                                    {
                                        BattlePosition--;
                                        turtleStand = true;
                                        freshRound();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                            else if (!(damageRatio < 0.5f))
                                if (!Aggressor)
                                {
                                    // The winning defender's prompts on this terrain: pursue or
                                    // stand fast in mood 1, immediate victory in mood 4.
                                    if (aiMood == 1)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR ARMY AWAITS ORDERS:.\n The enemy is withdrawing in disarray, if we persue them our army will gain ground from the enemy and a slight Attack Bonus as well, if not the fight will simply continue.\n What are your orders?");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                        {
                                            BattlePosition++;
                                            PlayerScore++;
                                            turtleZeal = true;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Stand Fast!"))
                                        {
                                            startFight = true;
                                            PlayerScore++;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                    if (aiMood == 4)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE ENEMY HAS FLED:.\n The wrath of our warriors has descended upon the enemy and sundered their very spirits in twain! They flee to the hills and forsake all thought of contest. Victory is ours!");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                        {
                                            win = true;
                                            aiMood = 11;
                                            deploymusic.GetComponent<AudioSource>().Stop();
                                            bossDeployMusic.GetComponent<AudioSource>().Stop();
                                            winmusic.GetComponent<AudioSource>().Play();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                                else
                                {
                                    // The winning attacker's prompts on this terrain match the
                                    // defender's, except that there is no turtleZeal.
                                    if (aiMood == 1)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR ARMY AWAITS ORDERS:.\n The enemy is withdrawing in disarray, if your troops persue them our army will gain ground from the enemy and a slight Attack Bonus as well, if not the fight will simply continue.\n What are your orders?");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                        {
                                            BattlePosition++;
                                            PlayerScore++;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                        if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Stand Fast!"))
                                        {
                                            startFight = true;
                                            PlayerScore++;
                                            freshRound();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                    if (aiMood == 4)
                                    {
                                        h = true;
                                        GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE ENEMY HAS FLED:.\n The wrath of our warriors has descended upon the enemy and sundered their very spirits in twain! They flee to the hills and forsake all thought of contest. Victory is ours!");
                                        if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                        {
                                            win = true;
                                            aiMood = 11;
                                            deploymusic.GetComponent<AudioSource>().Stop();
                                            bossDeployMusic.GetComponent<AudioSource>().Stop();
                                            winmusic.GetComponent<AudioSource>().Play();
                                            s_click.GetComponent<AudioSource>().Stop();
                                            s_click.GetComponent<AudioSource>().Play();
                                        }
                                    }
                                }
                            else if (!Aggressor)
                            {
                                // The losing defender in mood 2 on this terrain can rally, losing
                                // a line and a point, or abandon, which loses the battle.
                                if (aiMood == 2)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR ARMY HAS BEEN ROUTED!:.\n The vile enemy has broken our lines, our warriors retreat in panic. If we rally our forces we will lose some ground and the enemy will have a slight Attack bonus, but if you withdraw the battle will be lost!\n What are your orders?");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Steel Yourselves!"))
                                    {
                                        BattlePosition--;
                                        PlayerScore--;
                                        freshRound();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                    if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Abandon Your Posts!"))
                                    {
                                        lose = true;
                                        aiMood = 10;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                            else
                            {
                                // The losing attacker on this terrain also handles mood 5, the
                                // failed assault.
                                if (aiMood == 2)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR ARMY HAS BEEN ROUTED!:.\n The vile enemy has broken our lines, our warriors retreat in panic. If we rally our forces we will lose some ground and the enemy will have a slight Attack bonus, but if we withdraw the battle will be lost!\n What are your orders?");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Steel Yourselves!"))
                                    {
                                        BattlePosition--;
                                        PlayerScore--;
                                        freshRound();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                    if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Abandon Your Posts!"))
                                    {
                                        lose = true;
                                        aiMood = 10;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        losemusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                if (aiMood == 5)
                                {
                                    h = true;
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR ATTACK HAS FAILED!:.\n Our assault has been broken as water upon rock, and the enemy remain firmly upon their defenses. If we chose not to attack again the battle will result in a Draw. \n What are your orders?");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                    {
                                        freshRound();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                    if (GUI.Button(new Rect(125, -260 + Screen.height, 100, 30), "Make Camp..."))
                                    {
                                        draw = true;
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                        else
                        {
                            // On this terrain, terminal moods still need the player to confirm the
                            // result.
                            if (aiMood == 10)
                            {
                                h = true;
                                GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:YOUR TROOPS HAVE BEEN DRIVEN AWAY!:.\n The field of battle is claimed by the enemy, they have broken our lines and given chase in persuit of our warriors, who now are seeking the nearest refuge.\n The battle is lost!");
                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                {
                                    lose = true;
                                    deploymusic.GetComponent<AudioSource>().Stop();
                                    bossDeployMusic.GetComponent<AudioSource>().Stop();
                                    losemusic.GetComponent<AudioSource>().Play();
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                            }
                            if (aiMood == 11)
                            {
                                h = true;
                                if (!NoRetreat)
                                {
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE ENEMY IS BEATEN BACK!:.\n Our relentless advance upon the enemy has broken their morale and even now they flee to whatever dark grotto they call their home.\n The day is ours!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                    {
                                        win = true;
                                        deploymusic.GetComponent<AudioSource>().Stop();
                                        bossDeployMusic.GetComponent<AudioSource>().Stop();
                                        winmusic.GetComponent<AudioSource>().Play();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                                else
                                {
                                    GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:OUR STUBBORN FOE REMAINS!:.\n In spite of our ferver, the enemy refuses to surrender the field, and rallys again to stand against us!\n Prepare to charge!");
                                    if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                                    {
                                        freshRound();
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                }
                            }
                            if (aiMood == 12)
                            {
                                h = true;
                                GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:THE ENEMY IS VANQUISHED!:.\n The might of our warriors is without equal, and the enemy is utterly crushed, tales of our glorious conquest shall surely strike fear into the hearts of the Strigidae!\n Victory is ours!");
                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Victory!"))
                                {
                                    win = true;
                                    deploymusic.GetComponent<AudioSource>().Stop();
                                    bossDeployMusic.GetComponent<AudioSource>().Stop();
                                    winmusic.GetComponent<AudioSource>().Play();
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                            }
                            if (aiMood == 13)
                            {
                                h = true;
                                GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:OUR ARMY IS SLAUGHTERED!:.\n The field of battle is littered with the bodies of our noble warriors, and the carrion birds shall grow fat off of our defeat. The treacherous enemy will sing songs of their triumph at their pagan ritual fires this night.\n The battle is lost...");
                                if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Defeat..."))
                                {
                                    lose = true;
                                    deploymusic.GetComponent<AudioSource>().Stop();
                                    bossDeployMusic.GetComponent<AudioSource>().Stop();
                                    losemusic.GetComponent<AudioSource>().Play();
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                            }
                        }
                        // If no prompt above matched, for example an unhandled mood or an attacker
                        // in mood 3, this default charge box starts the next round. Without it,
                        // the game would wait with no button to press.
                        if (!h)
                        {
                            GUI.Box(new Rect(0, -400 + Screen.height, 350, 150), ".:OUR STUBBORN FOE REMAINS!:.\n In spite of our ferver, the enemy refuses to surrender the field, and rallys again to stand against us!\n Prepare to charge!");
                            if (GUI.Button(new Rect(15, -260 + Screen.height, 100, 30), "Charge!"))
                            {
                                freshRound();
                                s_click.GetComponent<AudioSource>().Stop();
                                s_click.GetComponent<AudioSource>().Play();
                            }
                        }
                        // Stuck calls freshRound directly, whatever mood or prompt is showing. It
                        // is drawn on every between-rounds pass after round 0, so it also skips
                        // any pending choice.
                        if (GUI.Button(new Rect(5, -440 + Screen.height, 100, 34), new GUIContent("Stuck", "Click this if the battle gets stuck in-between rounds, it should fix it.")))
                        {
                            freshRound();
                            s_click.GetComponent<AudioSource>().Stop();
                            s_click.GetComponent<AudioSource>().Play();
                        }
                    }
                    // These coordinates are reset but not used again in this branch. The reserve
                    // section sets its own before drawing.
                    startx = 10;
                    starty = -200 + Screen.height / 2;
                    GUI.skin = defaultTurtleSkin;
                }
                // This stores the current width for the crop icon row at the top of the next OnGUI
                // call.
                myWidth = Screen.width;
                // The formation panel is anchored 225 pixels above the bottom-left corner, the
                // same spot as the BigBattleGUI texture. All grid, stance and spell offsets below
                // are measured from this point.
                i = 0;
                j = -225 + Screen.height;
                // Each of the six slots is an invisible 70×21 button over its banner. When
                // occupied, it carries the unit's tooltip from getTT. When empty, it takes clicks
                // just the same, so an empty slot can be selected or swapped into.
                if ((UnityEngine.Object)PositionObject[1])
                {
                    // The keypad also picks slots in the layout of the banners: 7, 8 and 9 for the
                    // top row (slots 1 to 3), and 4, 5 and 6 for the bottom row (slots 4 to 6).
                    // GetKeyUp fires on the frame the key is released.
                    if (GUI.Button(new Rect(i + 28, j + 29, 70, 21), new GUIContent(string.Empty, getTT(((UnitScript)PositionObject[1].GetComponent(typeof(UnitScript))).myEntry)), "Invisible") || Input.GetKeyUp("[7]") == y)
                    {
                        // A right-button release while another slot is selected swaps the two
                        // through SuperSwap. Any other trigger just makes this slot the selection.
                        // Clicking slot 1 with 4 selected and the right button swaps slots 4 and
                        // 1.
                        if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                            SuperSwap(SelectedFormation, 1);
                        else
                            SelectedFormation = 1;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                else if (GUI.Button(new Rect(i + 28, j + 29, 70, 21), string.Empty, "Invisible") || Input.GetKeyUp("[7]") == y)
                {
                    // Empty slots follow the same select-or-swap rule, so a unit can be moved into
                    // an empty position.
                    if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                        SuperSwap(SelectedFormation, 1);
                    else
                        SelectedFormation = 1;
                    s_click.GetComponent<AudioSource>().Stop();
                    s_click.GetComponent<AudioSource>().Play();
                }
                // Slot 2 is the top-middle banner, 73 pixels right of slot 1, and keypad 8 selects
                // it.
                if ((UnityEngine.Object)PositionObject[2])
                {
                    if (GUI.Button(new Rect(i + 101, j + 29, 70, 21), new GUIContent(string.Empty, getTT(((UnitScript)PositionObject[2].GetComponent(typeof(UnitScript))).myEntry)), "Invisible") || Input.GetKeyUp("[8]") == y)
                    {
                        if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                            SuperSwap(SelectedFormation, 2);
                        else
                            SelectedFormation = 2;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                else if (GUI.Button(new Rect(i + 101, j + 29, 70, 21), string.Empty, "Invisible") || Input.GetKeyUp("[8]") == y)
                {
                    if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                        SuperSwap(SelectedFormation, 2);
                    else
                        SelectedFormation = 2;
                    s_click.GetComponent<AudioSource>().Stop();
                    s_click.GetComponent<AudioSource>().Play();
                }
                // Slot 3 is the top-right banner, and keypad 9 selects it.
                if ((UnityEngine.Object)PositionObject[3])
                {
                    if (GUI.Button(new Rect(i + 174, j + 29, 70, 21), new GUIContent(string.Empty, getTT(((UnitScript)PositionObject[3].GetComponent(typeof(UnitScript))).myEntry)), "Invisible") || Input.GetKeyUp("[9]") == y)
                    {
                        if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                            SuperSwap(SelectedFormation, 3);
                        else
                            SelectedFormation = 3;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                else if (GUI.Button(new Rect(i + 174, j + 29, 70, 21), string.Empty, "Invisible") || Input.GetKeyUp("[9]") == y)
                {
                    if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                        SuperSwap(SelectedFormation, 3);
                    else
                        SelectedFormation = 3;
                    s_click.GetComponent<AudioSource>().Stop();
                    s_click.GetComponent<AudioSource>().Play();
                }
                // Slot 4 starts the second row, 24 pixels lower, and keypad 4 selects it.
                if ((UnityEngine.Object)PositionObject[4])
                {
                    if (GUI.Button(new Rect(i + 28, j + 53, 70, 21), new GUIContent(string.Empty, getTT(((UnitScript)PositionObject[4].GetComponent(typeof(UnitScript))).myEntry)), "Invisible") || Input.GetKeyUp("[4]") == y)
                    {
                        if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                            SuperSwap(SelectedFormation, 4);
                        else
                            SelectedFormation = 4;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                else if (GUI.Button(new Rect(i + 28, j + 53, 70, 21), string.Empty, "Invisible") || Input.GetKeyUp("[4]") == y)
                {
                    if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                        SuperSwap(SelectedFormation, 4);
                    else
                        SelectedFormation = 4;
                    s_click.GetComponent<AudioSource>().Stop();
                    s_click.GetComponent<AudioSource>().Play();
                }
                // Slot 5 is the bottom-middle banner, and keypad 5 selects it.
                if ((UnityEngine.Object)PositionObject[5])
                {
                    if (GUI.Button(new Rect(i + 101, j + 53, 70, 21), new GUIContent(string.Empty, getTT(((UnitScript)PositionObject[5].GetComponent(typeof(UnitScript))).myEntry)), "Invisible") || Input.GetKeyUp("[5]") == y)
                    {
                        if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                            SuperSwap(SelectedFormation, 5);
                        else
                            SelectedFormation = 5;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                else if (GUI.Button(new Rect(i + 101, j + 53, 70, 21), string.Empty, "Invisible") || Input.GetKeyUp("[5]") == y)
                {
                    if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                        SuperSwap(SelectedFormation, 5);
                    else
                        SelectedFormation = 5;
                    s_click.GetComponent<AudioSource>().Stop();
                    s_click.GetComponent<AudioSource>().Play();
                }
                // Slot 6 is the bottom-right banner, and keypad 6 selects it.
                if ((UnityEngine.Object)PositionObject[6])
                {
                    if (GUI.Button(new Rect(i + 174, j + 53, 70, 21), new GUIContent(string.Empty, getTT(((UnitScript)PositionObject[6].GetComponent(typeof(UnitScript))).myEntry)), "Invisible") || Input.GetKeyUp("[6]") == y)
                    {
                        if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                            SuperSwap(SelectedFormation, 6);
                        else
                            SelectedFormation = 6;
                        s_click.GetComponent<AudioSource>().Stop();
                        s_click.GetComponent<AudioSource>().Play();
                    }
                }
                else if (GUI.Button(new Rect(i + 174, j + 53, 70, 21), string.Empty, "Invisible") || Input.GetKeyUp("[6]") == y)
                {
                    if (Input.GetMouseButtonUp(1) && SelectedFormation != 0)
                        SuperSwap(SelectedFormation, 6);
                    else
                        SelectedFormation = 6;
                    s_click.GetComponent<AudioSource>().Stop();
                    s_click.GetComponent<AudioSource>().Play();
                }
                // The selected unit's current stance is marked by drawing its icon over the
                // matching round button. Stance 2 goes on the left, 1 in the middle and 3 on the
                // right.
                if (SelectedFormation != 0 && (UnityEngine.Object)PositionObject[SelectedFormation])
                {
                    if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStance == 1)
                        GUI.DrawTexture(new Rect(i + 77, j + 136, 48, 49), Stance_N);
                    if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStance == 2)
                        GUI.DrawTexture(new Rect(i + 33, j + 136, 48, 49), Stance_A);
                    if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStance == 3)
                        GUI.DrawTexture(new Rect(i + 121, j + 136, 48, 49), Stance_D);
                }
                // The highlight box is 20 pixels larger than the slot button and offset by 10 on
                // each side, so it frames the banner. With no selection, no box is drawn.
                if (SelectedFormation == 1)
                    GUI.Box(new Rect(i + 18, j + 19, 90, 41), string.Empty, "BannerHighlight");
                if (SelectedFormation == 2)
                    GUI.Box(new Rect(i + 91, j + 19, 90, 41), string.Empty, "BannerHighlight");
                if (SelectedFormation == 3)
                    GUI.Box(new Rect(i + 164, j + 19, 90, 41), string.Empty, "BannerHighlight");
                if (SelectedFormation == 4)
                    GUI.Box(new Rect(i + 18, j + 42, 90, 41), string.Empty, "BannerHighlight");
                if (SelectedFormation == 5)
                    GUI.Box(new Rect(i + 91, j + 42, 90, 41), string.Empty, "BannerHighlight");
                if (SelectedFormation == 6)
                    GUI.Box(new Rect(i + 164, j + 42, 90, 41), string.Empty, "BannerHighlight");
                // The three round buttons, or keypad 1, 2 and 3, set the selected unit's stance to
                // 2, 1 or 3. These keys use GetKey, so they repeat on every pass while held, and
                // the march sound restarts each time.
                if (GUI.Button(new Rect(i + 37, j + 140, 41, 41), string.Empty, "Round_Highlight") || Input.GetKey("[1]") == y)
                    if ((UnityEngine.Object)PositionObject[SelectedFormation] != (UnityEngine.Object)null)
                    {
                        ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStance = 2;
                        // The march clip is optional. Without it, the stance still changes
                        // silently.
                        if ((UnityEngine.Object)WorldStats.s_march)
                        {
                            WorldStats.s_march.GetComponent<AudioSource>().Stop();
                            WorldStats.s_march.GetComponent<AudioSource>().Play();
                        }
                    }
                // The middle button and keypad 2 set stance 1, the one whose health bar uses the
                // plain style.
                if (GUI.Button(new Rect(i + 81, j + 140, 41, 41), string.Empty, "Round_Highlight") || Input.GetKey("[2]") == y)
                    if ((UnityEngine.Object)PositionObject[SelectedFormation] != (UnityEngine.Object)null)
                    {
                        ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStance = 1;
                        if ((UnityEngine.Object)WorldStats.s_march)
                        {
                            WorldStats.s_march.GetComponent<AudioSource>().Stop();
                            WorldStats.s_march.GetComponent<AudioSource>().Play();
                        }
                    }
                // The right button and keypad 3 set stance 3, the one drawn with the defensive
                // health style.
                if (GUI.Button(new Rect(i + 125, j + 140, 41, 41), string.Empty, "Round_Highlight") || Input.GetKey("[3]") == y)
                    if ((UnityEngine.Object)PositionObject[SelectedFormation] != (UnityEngine.Object)null)
                    {
                        ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStance = 3;
                        if ((UnityEngine.Object)WorldStats.s_march)
                        {
                            WorldStats.s_march.GetComponent<AudioSource>().Stop();
                            WorldStats.s_march.GetComponent<AudioSource>().Play();
                        }
                    }
                // The spell icons use the BattleGUI skin, which is switched back to the default
                // right after.
                GUI.skin = BattleGUI;
                // Spells are offered only for a selected, existing unit that has reached its
                // formation spot, as reported by inPosition.
                if (SelectedFormation > 0 && (UnityEngine.Object)PositionObject[SelectedFormation] != (UnityEngine.Object)null && ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).inPosition)
                {
                    // The first spell needs a non-empty name and unit level 3 or higher. If the
                    // spell uses ammo (Ammo1 in the lookup above 0), the unit also needs Ammo1
                    // left. In every case, the cooldown must be over and stamina must be at least
                    // 20% of the class's s_sta. With an s_sta of 50, the unit needs 10 stamina.
                    if (LookupSpell[UnitFormation[SelectedFormation]].Name1 != string.Empty && ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myLevel >= 3)
                        if (LookupSpell[UnitFormation[SelectedFormation]].Ammo1 > 0)
                            if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Ammo1 > 0 && ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Cooldown1 <= 0 && !(((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Stamina < WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myEntry, u_class]].s_sta * 0.2f))
                            {
                                GUI.DrawTexture(new Rect(i + 176, j + 75, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon1);
                                // The "a" key casts the same spell as clicking, and it repeats on
                                // every pass while held and allowed.
                                if (GUI.Button(new Rect(i + 176, j + 75, 64, 64), new GUIContent(string.Empty, LookupSpell[UnitFormation[SelectedFormation]].Name1), "Red_Highlight") || Input.GetKey("a") == y)
                                    if (startFight == y)
                                    {
                                        // A stunned unit cannot cast. The click still plays the
                                        // sound and shows the error.
                                        if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0)
                                        {
                                            // Cast_Spell gets the spell row for this formation
                                            // slot, the unit object, spell number 1 and the slot.
                                            // CheckField runs straight after so the field's state
                                            // reflects the cast at once.
                                            Cast_Spell(UnitFormation[SelectedFormation], PositionObject[SelectedFormation], 1, SelectedFormation);
                                            CheckField();
                                        }
                                        else
                                        {
                                            WorldStats.Error = "Unit is Stunned!";
                                            WorldStats.TimeError = 200;
                                        }
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                            }
                            else
                                GUI.DrawTexture(new Rect(i + 176, j + 75, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon1Off);
                        else if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Cooldown1 <= 0 && !(((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Stamina < WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myEntry, u_class]].s_sta * 0.2f))
                        {
                            // Spells without ammo skip the ammo test but still need the cooldown
                            // and the 20% stamina floor. When a test fails, the greyed Icon1Off
                            // texture is shown instead.
                            GUI.DrawTexture(new Rect(i + 176, j + 75, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon1);
                            if (GUI.Button(new Rect(i + 176, j + 75, 64, 64), new GUIContent(string.Empty, LookupSpell[UnitFormation[SelectedFormation]].Name1), "Red_Highlight") || Input.GetKey("a") == y)
                                if (startFight == y)
                                {
                                    if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0)
                                    {
                                        Cast_Spell(UnitFormation[SelectedFormation], PositionObject[SelectedFormation], 1, SelectedFormation);
                                        CheckField();
                                    }
                                    else
                                    {
                                        WorldStats.Error = "Unit is Stunned!";
                                        WorldStats.TimeError = 200;
                                    }
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                        }
                        else
                            GUI.DrawTexture(new Rect(i + 176, j + 75, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon1Off);
                    // The second spell needs level 6 and 40% of s_sta, so with an s_sta of 50 it
                    // needs 20 stamina. Otherwise it follows the same ammo, cooldown and stun
                    // rules as the first, using the "d" key and the slot below.
                    if (LookupSpell[UnitFormation[SelectedFormation]].Name2 != string.Empty && ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myLevel >= 6)
                        if (LookupSpell[UnitFormation[SelectedFormation]].Ammo2 > 0)
                            if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Ammo2 > 0 && ((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Cooldown2 <= 0 && !(((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Stamina < WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myEntry, u_class]].s_sta * 0.4f))
                            {
                                GUI.DrawTexture(new Rect(i + 176, j + 139, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon2);
                                // As with the first spell, holding "d" casts again on every pass
                                // that still meets the tests.
                                if (GUI.Button(new Rect(i + 176, j + 139, 64, 64), new GUIContent(string.Empty, LookupSpell[UnitFormation[SelectedFormation]].Name2), "Red_Highlight") || Input.GetKey("d") == y)
                                    if (startFight == y)
                                    {
                                        if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0)
                                        {
                                            Cast_Spell(UnitFormation[SelectedFormation], PositionObject[SelectedFormation], 2, SelectedFormation);
                                            CheckField();
                                        }
                                        else
                                        {
                                            WorldStats.Error = "Unit is Stunned!";
                                            WorldStats.TimeError = 200;
                                        }
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                            }
                            else
                                GUI.DrawTexture(new Rect(i + 176, j + 139, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon2Off);
                        else if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Cooldown2 <= 0 && !(((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).Stamina < WorldMapClick.Unit[WorldMapClick.UnitList[((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myEntry, u_class]].s_sta * 0.4f))
                        {
                            GUI.DrawTexture(new Rect(i + 176, j + 139, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon2);
                            if (GUI.Button(new Rect(i + 176, j + 139, 64, 64), new GUIContent(string.Empty, LookupSpell[UnitFormation[SelectedFormation]].Name2), "Red_Highlight") || Input.GetKey("d") == y)
                                if (startFight == y)
                                {
                                    if (((UnitScript)PositionObject[SelectedFormation].GetComponent(typeof(UnitScript))).myStatus[a_stun] == 0)
                                    {
                                        Cast_Spell(UnitFormation[SelectedFormation], PositionObject[SelectedFormation], 2, SelectedFormation);
                                        CheckField();
                                    }
                                    else
                                    {
                                        WorldStats.Error = "Unit is Stunned!";
                                        WorldStats.TimeError = 200;
                                    }
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                        }
                        else
                            GUI.DrawTexture(new Rect(i + 176, j + 139, 64, 64), LookupSpell[UnitFormation[SelectedFormation]].Icon2Off);
                }
                // The deploy rows start at x 275. Hero buttons go on the row 180 pixels above the
                // bottom, and reserve units go 60 pixels below that.
                GUI.skin = defaultTurtleSkin;
                startx = 275;
                starty = -180 + Screen.height;
                // On a real battleground, every hero of the engaged army is listed, plus the
                // skirmish hero in skirmish mode. Otherwise only the skirmish hero can appear.
                if (Battleground > 0)
                {
                    k = 1;
                    // The loop runs over hero numbers 1 to 9, but only numbers 1 to 4 have a
                    // button. Each button needs no hero already deployed and HP above 0, and each
                    // drawn button moves the row 40 pixels right.
                    for (; k < 10; k++)
                        if (WorldMapClick.Hero[k].myArmy == WorldMapClick.EngagedArmy1 || WorldStats.Skirmish && ArmySpawnScript.Hero == k)
                        {
                            // DeployHero is called only from these buttons. Once it sets
                            // CurrentHero, all of them disappear until the hero is returned to
                            // reserve.
                            if (k == 1 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Valbjorn"), "Valbjorn Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                            if (k == 2 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Magnus"), "Magnus Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                            if (k == 3 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Ulfvaldr"), "Ulfvaldr Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                            if (k == 4 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Archimedes"), "Archimedes Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                        }
                }
                else
                {
                    // Without a battleground, only the skirmish hero can be deployed, with the
                    // same alive and no-hero-deployed rules.
                    k = 1;
                    for (; k < 10; k++)
                        if (WorldStats.Skirmish && ArmySpawnScript.Hero == k)
                        {
                            if (k == 1 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Valbjorn"), "Valbjorn Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                            if (k == 2 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Magnus"), "Magnus Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                            if (k == 3 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Ulfvaldr"), "Ulfvaldr Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                            if (k == 4 && CurrentHero == 0 && WorldMapClick.Hero[k].HP > 0)
                            {
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent(string.Empty, "Archimedes"), "Archimedes Button"))
                                    DeployHero(k);
                                startx += 40;
                            }
                        }
                }
                // The reserve list shows only while a formation slot is selected or a quick-deploy
                // slot is waiting for a unit, with quickSelect at 0 or above.
                startx = 275;
                starty = -120 + Screen.height;
                if (SelectedFormation > 0 || quickSelect > -1)
                {
                    l = 1;
                    // Army1 has entries 1 to 12. A positive value is a UnitList row, and A1Deploy
                    // records whether that unit is already on the field.
                    for (; l <= 12; l++)
                        if (Army1[l] > 0)
                            if (!A1Deploy[l])
                            {
                                // Living reserves are labelled "Res." and can be deployed.
                                // Reserves at zero HP show "Wounded" only when their class has a
                                // button texture. Without one, they take no space in the row.
                                if (WorldMapClick.UnitList[Army1[l], u_hp] > 0)
                                {
                                    GUI.DrawTexture(new Rect(startx, starty, 40, 60), WorldMapClick.Unit[WorldMapClick.UnitList[Army1[l], u_class]].myButton);
                                    // In normal mode, the click deploys the unit with
                                    // Deploy_Turtle. In quick-select mode, it records the unit in
                                    // QuickDeploy and ends quick-select.
                                    if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent("Res.", getTT(Army1[l])), "Unit_Highlight"))
                                        if (quickSelect < 0)
                                            Deploy_Turtle(l);
                                        else
                                        {
                                            // Clearing quickSelect to -1 ends the assignment after
                                            // one pick, and hides the list again unless a
                                            // formation slot is also selected.
                                            QuickDeploy[quickSelect] = l;
                                            quickSelect = -1;
                                        }
                                    startx += 40;
                                    // Buttons wrap once startx reaches 120 pixels right of centre,
                                    // and the next row starts 120 pixels left of centre. At 1024
                                    // wide, the first row wraps after 9 buttons, at 635, and the
                                    // next row starts at 392.
                                    if (startx >= 120 + Screen.width / 2)
                                    {
                                        startx = -120 + Screen.width / 2;
                                        starty += 60;
                                    }
                                }
                                else if (Army1[l] > 0 && (UnityEngine.Object)WorldMapClick.Unit[WorldMapClick.UnitList[Army1[l], u_class]].myButton)
                                {
                                    // Wounded units only show the error. They cannot be deployed
                                    // from here.
                                    GUI.DrawTexture(new Rect(startx, starty, 40, 60), WorldMapClick.Unit[WorldMapClick.UnitList[Army1[l], u_class]].myButton);
                                    if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent("Wounded", getTT(Army1[l])), "Unit_Highlight"))
                                    {
                                        WorldStats.Error = "That unit has sustained grievous injuries and cannot be deployed.";
                                        WorldStats.TimeError = 200;
                                        s_click.GetComponent<AudioSource>().Stop();
                                        s_click.GetComponent<AudioSource>().Play();
                                    }
                                    startx += 40;
                                    if (startx >= 120 + Screen.width / 2)
                                    {
                                        startx = -120 + Screen.width / 2;
                                        starty += 60;
                                    }
                                }
                            }
                            else
                            {
                                // Units already on the field are labelled "Act.". Before the fight
                                // starts, clicking recalls them with RemoveUnit. During the fight,
                                // clicking only starts the 200-pass warning.
                                GUI.DrawTexture(new Rect(startx, starty, 40, 60), WorldMapClick.Unit[WorldMapClick.UnitList[Army1[l], u_class]].myButton);
                                if (GUI.Button(new Rect(startx, starty, 40, 60), new GUIContent("Act.", getTT(Army1[l])), "Unit_Highlight"))
                                {
                                    if (!startFight)
                                        RemoveUnit(l, 1);
                                    else
                                        deploybattle = 200;
                                    s_click.GetComponent<AudioSource>().Stop();
                                    s_click.GetComponent<AudioSource>().Play();
                                }
                                startx += 40;
                                if (startx >= 120 + Screen.width / 2)
                                {
                                    startx = -120 + Screen.width / 2;
                                    starty += 60;
                                }
                            }
                }
            }
            // deploywrong and deploybattle count down once per OnGUI call, not per frame. Since
            // Unity calls OnGUI several times per frame, their messages last fewer frames than
            // their starting values.
            if (deploywrong > 0)
            {
                GUI.Label(new Rect(50, 50, 200, 50), "Deploy forward troops\n before adding support!", "Black Scroll");
                deploywrong--;
            }
            // This is the warning started by clicking a deployed unit during battle.
            if (deploybattle > 0)
            {
                GUI.Label(new Rect(50, 50, 200, 50), "You can't recall troops\n during battle!", "Black Scroll");
                deploybattle--;
            }
            // The tooltip box is 200 by 250 pixels and sits up and to the left of the mouse,
            // clamped at 0 so it stays on screen. Mouse y is measured from the bottom, so it is
            // flipped with Screen.height. On a 768-pixel screen, a mouse at (150, 500) puts the
            // box at (0, 18).
            if (!(Input.mousePosition.x - 200 <= 0))
                startx = (int)(Input.mousePosition.x - 200);
            else
                startx = 0;
            // The vertical clamp keeps the box from going above the screen when the mouse is near
            // the top.
            if (!(Screen.height - Input.mousePosition.y - 250 <= 0))
                starty = (int)(Screen.height - Input.mousePosition.y - 250);
            else
                starty = 0;
            // GUI.tooltip holds the tooltip of the control under the mouse from the controls drawn
            // so far. Drawing this label last puts it on top of every other element.
            if (GUI.tooltip != string.Empty)
                GUI.Label(new Rect(startx, starty, 200, 250), GUI.tooltip, "BlackTooltip");
        }
    }
}
