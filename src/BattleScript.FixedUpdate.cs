/*
 * Runs once per physics step to drive the battle loop. It crossfades deployment and battle music,
 * pans AllPosition toward the stop chosen by BattlePosition, refills slots 7–12 through
 * Deploy_Owl, offers a pre-round upgrade for them, and keeps per-slot effects attached. While the
 * fight runs unpaused, it advances per-step timers for abilities, towers, siege engines and hero
 * attacks, plus a longer sec3 tick that applies damage-over-time statuses and battlefield spells
 * through DamageUnit, DamageHero and DamageVillain. When CurrentTime reaches RoundTime the round
 * ends, AIDecide runs and the next step repeats the pre-round upgrade. An emptied side ends a
 * round early by pulling RoundTime down to CurrentTime.
 */
using UnityEngine;
 
public partial class BattleScript : MonoBehaviour
{
	// Note: avoid compiler warnings
	#pragma warning disable 414, 219
	private float g_shroudElapsed;
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step, so the rates below are per second of
	/// game time.
	/// </summary>
	public virtual void FixedUpdate ()
	{
		// userequal stays true, so the comparisons with it below just test for true.
		var userequal = true;
		// Volume moves 0.01 per step toward WorldStats.mus_vol, so a whole unit of volume takes
		// 100 steps. Terrain 5, on either the map or ArmySpawnScript.BG, selects the boss pair of
		// tracks.
		if (startFight && win == false && lose == false && draw == false) {
			if (WorldMapClick.TerrainDef[Battleground] != 5 && ArmySpawnScript.BG != 5) {
				if (deploymusic.audio.volume > 0) {
					deploymusic.audio.volume = deploymusic.audio.volume - 0.01f;
				}
				if (battlemusic.audio.volume < WorldStats.mus_vol) {
					battlemusic.audio.volume = battlemusic.audio.volume + 0.01f;
				}
			} else {
				if (bossDeployMusic.audio.volume > 0) {
					bossDeployMusic.audio.volume = bossDeployMusic.audio.volume - 0.01f;
				}
				if (bossBattleMusic.audio.volume < WorldStats.mus_vol) {
					bossBattleMusic.audio.volume = bossBattleMusic.audio.volume + 0.01f;
				}
			}
		} else {
			// Outside the fight, and until a win or loss, the deployment track fades back in and
			// the battle track fades out.
			if (win == false && lose == false) {
				if (WorldMapClick.TerrainDef[Battleground] != 5 && ArmySpawnScript.BG != 5) {
					if (deploymusic.audio.volume < WorldStats.mus_vol) {
						deploymusic.audio.volume = deploymusic.audio.volume + 0.01f;
					}
					if (battlemusic.audio.volume > 0) {
						battlemusic.audio.volume = battlemusic.audio.volume - 0.01f;
					}
				} else {
					if (bossDeployMusic.audio.volume < WorldStats.mus_vol) {
						bossDeployMusic.audio.volume = bossDeployMusic.audio.volume + 0.01f;
					}
					if (bossBattleMusic.audio.volume > 0) {
						bossBattleMusic.audio.volume = bossBattleMusic.audio.volume - 0.01f;
					}
				}
			}
		}
		// BattlePosition picks a stop at x = 20 × BattlePosition, from −60 to 40. AllPosition
		// moves toward it at 4 units/s at BattlePace 500, 8 at 250 and 16 at 125, so one stop of
		// 20 takes 5, 2.5 or 1.25 s. Any other pace leaves it where it is.
		if (BattlePosition == 0 && AllPosition.transform.position != new Vector3(0,0,0)) {
			if (WorldStats.BattlePace == 500) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(0,0,0), Time.deltaTime*4);
			}
			if (WorldStats.BattlePace == 250) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(0,0,0), Time.deltaTime*8);
			}
			if (WorldStats.BattlePace == 125) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(0,0,0), Time.deltaTime*16);
			}
		}
		if (BattlePosition == 1 && AllPosition.transform.position != new Vector3(20,0,0)) {
			if (WorldStats.BattlePace == 500) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(20,0,0), Time.deltaTime*4);
			}
			if (WorldStats.BattlePace == 250) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(20,0,0), Time.deltaTime*8);
			}
			if (WorldStats.BattlePace == 125) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(20,0,0), Time.deltaTime*16);
			}
		}
		if (BattlePosition == 2 && AllPosition.transform.position != new Vector3(40,0,0)) {
			if (WorldStats.BattlePace == 500) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(40,0,0), Time.deltaTime*4);
			}
			if (WorldStats.BattlePace == 250) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(40,0,0), Time.deltaTime*8);
			}
			if (WorldStats.BattlePace == 125) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(40,0,0), Time.deltaTime*16);
			}
		}
		if (BattlePosition == -1 && AllPosition.transform.position != new Vector3(-20,0,0)) {
			if (WorldStats.BattlePace == 500) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-20,0,0), Time.deltaTime*4);
			}
			if (WorldStats.BattlePace == 250) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-20,0,0), Time.deltaTime*8);
			}
			if (WorldStats.BattlePace == 125) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-20,0,0), Time.deltaTime*16);
			}
		}
		if (BattlePosition == -2 && AllPosition.transform.position != new Vector3(-40,0,0)) {
			if (WorldStats.BattlePace == 500) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-40,0,0), Time.deltaTime*4);
			}
			if (WorldStats.BattlePace == 250) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-40,0,0), Time.deltaTime*8);
			}
			if (WorldStats.BattlePace == 125) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-40,0,0), Time.deltaTime*16);
			}
		}
		if (BattlePosition == -3 && AllPosition.transform.position != new Vector3(-60,0,0)) {
			if (WorldStats.BattlePace == 500) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-60,0,0), Time.deltaTime*4);
			}
			if (WorldStats.BattlePace == 250) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-60,0,0), Time.deltaTime*8);
			}
			if (WorldStats.BattlePace == 125) {
				AllPosition.transform.position = Vector3.MoveTowards(AllPosition.transform.position, new Vector3(-60,0,0), Time.deltaTime*16);
			}
		}
		// FormationPosition copies the panned position on every step.
		FormationPosition = AllPosition.transform.position;
		var i = 1;
		int j;
		// Slot maintenance for slots 1–12. Refills and upgrades stop once win, lose or draw is set
		// or WorldStats.goingToWorld is true.
		while (i < 13) {
			if (win == false && draw == false && lose == false && WorldStats.goingToWorld == false) {
				// An empty slot has its StatusFormation cleared. On slots 7–12, Deploy_Owl is
				// called for it on every step while WorldStats.goingblack is 0.
				if (PositionObject[i] == null) {
					StatusFormation[i] = 0;
					if (i > 6 && WorldStats.goingblack == 0) {
						Deploy_Owl(i);
					}
				} else {
					// The pre-round upgrade runs only while owlSwapped is false. SelectOwl offers
					// a reserve for the slot, and a result of 0 skips it. If the reserve's
					// UnitPower is higher, every Army2 entry equal to the current unit's myEntry
					// is removed with RemoveUnit(j, 2) before Deploy_Owl is called for the slot.
					if (i > 6 && startFight == false && owlSwapped == false && PositionObject[i]) {
						owlReserve = SelectOwl(i);
						if (owlReserve > 0 && UnitPower(i) < UnitPower(owlReserve)) {
							j = 1;
							while (j < 13) {
								if (Army2[j] == ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).myEntry) {
									RemoveUnit(j, 2);
								}
								j++;
							}
							if (WorldStats.goingblack == 0) {
								Deploy_Owl(i);
							}
						}
					}
				}
			}
			// StickyEffect objects follow their unit and are destroyed once the slot empties. On a
			// plagued battleground, each occupied slot 7–12 without one gets a Plague_Effect.
			if (PositionObject[i] == null && StickyEffect[i] != null) {
				UnityEngine.Object.Destroy(StickyEffect[i]);
			}
			if (StickyEffect[i] != null && PositionObject[i] != null) {
				StickyEffect[i].transform.position = PositionObject[i].transform.position;
			}
			if (WorldMapClick.Plagued[Battleground] && i >= 7 && StickyEffect[i] == null && PositionObject[i] != null) {
				StickyEffect[i] = (GameObject)UnityEngine.Object.Instantiate(Plague_Effect, PositionObject[i].transform.position, new Quaternion(0,0,0,1));
			}
			i++;
		}
		// Setting owlSwapped here limits the pre-round upgrade to the first step after it is
		// cleared at round end.
		owlSwapped = true;
		// turtlesGone ends true only if slots 1–6 are all empty, and owlsGone the same for slots
		// 7–12. The checks that follow only ever clear lose or win: a side with units or a hero
		// (villain) left keeps the flag false while aiMood is not 10 or 13 (11 or 12) and
		// battleOver is false.
		turtlesGone = true;
		int l;
		for (l = 1; l <= 6; l++) {
			if (PositionObject[l] != null) {
				turtlesGone = false;
			}
		}
		if (turtlesGone == false && aiMood != 10 && aiMood != 13 && battleOver == false) {
			lose = false;
		}
		if (CurrentHero > 0 && aiMood != 10 && aiMood != 13 && battleOver == false) {
			lose = false;
		}
		owlsGone = true;
		l = 7;
		for (l = 7; l <= 12; l++) {
			if (PositionObject[l] != null) {
				owlsGone = false;
			}
		}
		if (owlsGone == false && aiMood != 11 && aiMood != 12 && battleOver == false) {
			win = false;
		}
		if (CurrentVillain > 0 && aiMood != 11 && aiMood != 12 && battleOver == false) {
			win = false;
		}
		// Everything below runs only while the fight is on and not paused.
		if (startFight == userequal && pausefight == false) {
			// g_shroudOfDarkness counts whole seconds. g_shroudElapsed collects deltaTime, and
			// each full second removes one count while the remainder is kept, so 1.3 s leaves 0.3.
			if (g_shroudOfDarkness > 0) {
				g_shroudElapsed += Time.deltaTime;
				if (g_shroudElapsed >= 1f) {
					g_shroudOfDarkness--;
					g_shroudElapsed -= 1f;
				}
			}
			// All 20 RCool cooldowns fall in seconds. The last subtraction is not clamped, so a
			// value can end slightly below 0.
			for (int a_cool = 0; a_cool < 20; a_cool++) {
				if (RCool[a_cool] > 0) {
					RCool[a_cool] = (float)(RCool[a_cool] - Time.deltaTime);
				}
			}
			// While HasCorn is set, every 2 s each occupied, damaged slot 1–6 regains 1 HP. HP is
			// written directly, so no heal counter appears.
			if (HasCorn) {
				Corntime -= Time.deltaTime;
				if (Corntime <= 0) {
					j = 1;
					while (j < 7) {
						if (PositionObject[j] && ((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).HP < ((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).MaxHP) {
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).HP = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).HP + 1);
						}
						j++;
					}
					Corntime = 2;
				}
			}
			if (HasLuna) {
				LunaTime -= Time.deltaTime;
				LunaBurn -= Time.deltaTime;
				// Every 3–6 s, a random occupied slot 7–12 takes LunaDamage through DamageUnit: 15
				// plus the myLevel of each MagicType 2 unit on that side, so levels 3 and 5 give
				// 23. With no target, LunaTime is not reset and the strike is tried again on the
				// next step.
				if (LunaTime <= 0) {
					tempArray.Clear();
					LunaDamage = 15;
					i = 7;
					while (i < 13) {
						if (PositionObject[i]) {
							tempArray.Add(i);
							if (((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).MagicType == 2) {
								LunaDamage = (int)(LunaDamage + ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).myLevel);
							}
						}
						i++;
					}
					if (tempArray.length > 0) {
						tempInt = Boo.Lang.Runtime.RuntimeServices.UnboxInt32((tempArray[Random.Range(0, tempArray.length)]));
						UnityEngine.Object.Instantiate(LunaStar, FormationVector[tempInt], RotationVector[tempInt]);
						DamageUnit(tempInt, LunaDamage);
						LunaTime = Random.Range(3f, 6f);
					}
				}
				// Every 1.5 s, each MagicType 2 unit in slots 7–12 loses 2 HP directly, bypassing
				// defense and DamageUnit's bookkeeping.
				if (LunaBurn <= 0) {
					i = 7;
					while (i < 13) {
						if (PositionObject[i] && ((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).MagicType == 2) {
							((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).HP = (int)(((UnitScript)PositionObject[i].GetComponent(typeof(UnitScript))).HP - 2);
						}
						i++;
					}
					LunaBurn = 1.5f;
				}
			}
			// g_dueling counts physics steps, not seconds. While it lasts and a hero is present,
			// VillainSlot follows HeroSlot, and the duel effect is parented to AllPosition so it
			// pans along with the formation.
			if (g_dueling > 0 && CurrentHero != 0) {
				VillainSlot = HeroSlot;
				g_dueling--;
				if (g_objDuel == null) {
					g_objDuel = (GameObject)UnityEngine.Object.Instantiate(DuelEffect, HeroObject.transform.position, new Quaternion(0,0,0,1));
				}
				g_objDuel.transform.parent = AllPosition.transform;
			} else {
				if (g_objDuel != null) {
					UnityEngine.Object.Destroy(g_objDuel);
				}
			}
			CheckField();
			if (startFight && pausefight == false) {
				// CurrentTime is the round clock that is compared with RoundTime below.
				CurrentTime = (float)(CurrentTime + Time.deltaTime);
				// abilityTime grows at 0.5, 1 or 2 times real time for BattleDiff 1, 2 or 3,
				// further scaled by BattlePace / 250, and it stops while g_interference is
				// positive. OwlAbility fires at 4, so difficulty 2 at pace 250 fires every 4 s and
				// at pace 500 every 2 s.
				if (g_interference <= 0) {
					if (WorldStats.BattleDiff == 1) {
						abilityTime = (float)(abilityTime + Time.deltaTime * 0.5f * (WorldStats.BattlePace / 250f));
					}
					if (WorldStats.BattleDiff == 2) {
						abilityTime = (float)(abilityTime + Time.deltaTime * (WorldStats.BattlePace / 250f));
					}
					if (WorldStats.BattleDiff == 3) {
						abilityTime = (float)(abilityTime + Time.deltaTime * 2 * (WorldStats.BattlePace / 250f));
					}
				}
				// These accumulators feed the interval checks further down. Trebuchets and towers
				// 3 and 4 stop accumulating while g_coveringFire is positive.
				secTime = (float)(secTime + Time.deltaTime);
				aTower1 = (float)(aTower1 + Time.deltaTime);
				aTower2 = (float)(aTower2 + Time.deltaTime);
				aBalista1 = (float)(aBalista1 + Time.deltaTime);
				aBalista2 = (float)(aBalista2 + Time.deltaTime);
				// Arcane_Arrows and Shadows_Bane are only read for a nonzero Battleground.
				if (Battleground != 0) {
					if (WorldMapClick.Arcane_Arrows[Battleground]) {
						arcArrow1 = (float)(arcArrow1 + Time.deltaTime);
						arcArrow2 = (float)(arcArrow2 + Time.deltaTime);
					}
					if (WorldMapClick.Shadows_Bane[Battleground]) {
						baneBlast = (float)(baneBlast + Time.deltaTime);
					}
				}
				if (g_coveringFire <= 0) {
					aTower3 = (float)(aTower3 + Time.deltaTime);
					aTower4 = (float)(aTower4 + Time.deltaTime);
					aTrebuchet1 = (float)(aTrebuchet1 + Time.deltaTime);
					aTrebuchet2 = (float)(aTrebuchet2 + Time.deltaTime);
				}
				aMagnusSwarm = (float)(aMagnusSwarm + Time.deltaTime);
				aUlfvaldrAttack = (float)(aUlfvaldrAttack + Time.deltaTime);
				if (TomCool > 0) {
					TomCool = (float)(TomCool - Time.deltaTime);
				}
				if (PumpCool > 0) {
					PumpCool = (float)(PumpCool - Time.deltaTime);
				}
			}
			// Round end: the fight stops, AIDecide runs, and owlSwapped is cleared so the next
			// step redoes the pre-round upgrade. The deployment track also restarts at full music
			// volume.
			if (CurrentTime >= RoundTime) {
				startFight = false;
				AIDecide();
				owlSwapped = false;
				if (WorldMapClick.TerrainDef[Battleground] != 5 && ArmySpawnScript.BG != 5) {
					deploymusic.audio.Stop();
					deploymusic.audio.Play();
					deploymusic.audio.volume = WorldStats.mus_vol;
				} else {
					bossDeployMusic.audio.Stop();
					bossDeployMusic.audio.Play();
					bossDeployMusic.audio.volume = WorldStats.mus_vol;
				}
			}
			Debug.Log(abilityTime);
			// abilityTime is reset to 0 rather than reduced by 4, so any overshoot is dropped.
			if (abilityTime >= 4) {
				OwlAbility();
				abilityTime = 0;
				Debug.Log("Abilitys used!");
			}
			// The sec3 tick repeats every 12, 6 or 3 s at BattlePace 500, 250 or 125. sec3
			// advances from its own value rather than from secTime, so a late tick does not shift
			// the later ones. Effects counted in ticks below last that many intervals.
			if (secTime > sec3) {
				if (g_coveringFire > 0) {
					g_coveringFire--;
				}
				if (WorldStats.BattlePace == 500) {
					sec3 = (float)(sec3 + 12);
				}
				if (WorldStats.BattlePace == 250) {
					sec3 = (float)(sec3 + 6);
				}
				if (WorldStats.BattlePace == 125) {
					sec3 = (float)(sec3 + 3);
				}
				CheckBonuses();
				// Per-slot effects for all twelve slots. Each damage-over-time hit goes through
				// DamageUnit, so it also costs the unit 2 Stamina and gives it 5 experience.
				j = 1;
				while (j < 13) {
					// Scorched deals 8 per tick and Briared 5. Briared on slots 1–6 also hits the
					// current hero for 1, which DamageHero turns into at least 1 HP lost while
					// HeroObject exists.
					if (Scorched[j] > 0) {
						Scorched[j] = (int)(Scorched[j] - 1);
						if (PositionObject[j]) {
							DamageUnit(j, 8);
						}
					}
					if (Briared[j] > 0) {
						if (PositionObject[j]) {
							DamageUnit(j, 5);
						}
						Briared[j] = (int)(Briared[j] - 1);
						if (CurrentHero != 0 && j < 7) {
							DamageHero(CurrentHero, 1);
						}
					}
					// EarthScorched only manages its visual, spawned 3 units right of the slot and
					// destroyed once the counter reaches 0.
					if (EarthScorched[j] > 0) {
						if (EarthEffectScorched[j] == null) {
							EarthEffectScorched[j] = (GameObject)UnityEngine.Object.Instantiate(LookupSpell[46].Effect1, FormationVector[j] + new Vector3(3,0,0), RotationVector[j]);
						}
						EarthScorched[j] = (int)(EarthScorched[j] - 1);
					} else {
						if (EarthEffectScorched[j] != null) {
							UnityEngine.Object.Destroy(EarthEffectScorched[j]);
						}
					}
					// Most status counters lose one per tick in which they deal damage.
					// a_skullCracked, a_heartstrike, a_rustyPikes, a_greatDecay and a_deathBreath
					// are not decremented here, so they strike on every tick while positive.
					if (PositionObject[j]) {
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blessed] > 0) {
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blessed] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blessed] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_koe] > 0) {
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_koe] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_koe] - 1);
						}
						// HealPosition is a per-slot heal applied on every tick through HealUnit,
						// so it is capped at MaxHP.
						if (HealPosition[j] > 0) {
							HealUnit(j, HealPosition[j]);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blinded] > 0) {
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blinded] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blinded] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_acid] > 0) {
							DamageUnit(j, 8);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_acid] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_acid] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_hurlPeasant] > 0) {
							DamageUnit(j, 10);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_hurlPeasant] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_hurlPeasant] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_rot] > 0) {
							DamageUnit(j, 6);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_rot] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_rot] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonBarrage] > 0) {
							DamageUnit(j, 6);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonBarrage] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonBarrage] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_barbedArrow] > 0) {
							DamageUnit(j, 6);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_barbedArrow] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_barbedArrow] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blight] > 0) {
							DamageUnit(j, 6);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blight] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_blight] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_decay] > 0) {
							DamageUnit(j, 8);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_decay] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_decay] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_dartPoison] > 0) {
							DamageUnit(j, 10);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_dartPoison] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_dartPoison] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] > 0) {
							DamageUnit(j, 10);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_poisonWeapon] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_skullCracked] > 0) {
							DamageUnit(j, 8);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_diviLight] > 0) {
							DamageUnit(j, 10);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_diviLight] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_diviLight] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_heartstrike] > 0) {
							DamageUnit(j, 10);
						}
						// Bombardment is called once for each unit carrying a_bombard.
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_bombard] > 0) {
							Bombardment();
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_bombard] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_bombard] - 1);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_rustyPikes] > 0) {
							DamageUnit(j, 10);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_chargeAxes] > 0) {
							if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_chargeAxes] > 0) {
								((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).DamageType = 0;
							} else {
								((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).DamageType = 2;
							}
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_greatDecay] > 0) {
							DamageUnit(j, 20);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_deathBreath] > 0) {
							DamageUnit(j, 20);
						}
						if (((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_fireballed] > 0) {
							DamageUnit(j, 10);
							((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_fireballed] = (int)(((UnitScript)PositionObject[j].GetComponent(typeof(UnitScript))).myStatus[a_fireballed] - 1);
						}
						// Firestorm, Hand_Of_Winter and Cleansing_Inferno each hit every occupied
						// slot 7–12 on every tick, and their damage stacks when several are
						// active.
						if (WorldMapClick.Firestorm[Battleground] && j > 6) {
							DamageUnit(j, 15);
						}
						if (WorldMapClick.Hand_Of_Winter[Battleground] && j > 6) {
							DamageUnit(j, 15);
						}
						if (WorldMapClick.Cleansing_Inferno[Battleground] && PositionObject[j] && j > 6) {
							DamageUnit(j, 25);
						}
					}
					j++;
				}
				if (g_fireWrath > 0) {
					WrathOfFire();
					g_fireWrath--;
				}
				if (g_hateSpirits > 0) {
					HatefulSpirits();
					g_hateSpirits--;
				}
				// Hand_Of_Winter also sets a_stun to 1 on up to two different random occupied
				// slots 7–12. RemoveAt drops the first pick, so the second pick cannot repeat it.
				if (WorldMapClick.Hand_Of_Winter[Battleground]) {
					tempArray.Clear();
					l = 7;
					while (l < 13) {
						if (PositionObject[l] != null) {
							tempArray.Add(l);
						}
						l++;
					}
					if (tempArray.length > 0) {
						tempInt = Random.Range(0, tempArray.length);
						((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32((tempArray[tempInt]))].GetComponent(typeof(UnitScript))).myStatus[a_stun] = 1;
						UnityEngine.Object.Instantiate(HandOfWinterStun, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32((tempArray[tempInt]))], new Quaternion(0,0,0,1));
						tempArray.RemoveAt(tempInt);
					}
					if (tempArray.length > 0) {
						tempInt = Random.Range(0, tempArray.length);
						((UnitScript)PositionObject[Boo.Lang.Runtime.RuntimeServices.UnboxInt32((tempArray[tempInt]))].GetComponent(typeof(UnitScript))).myStatus[a_stun] = 1;
						UnityEngine.Object.Instantiate(HandOfWinterStun, FormationVector[Boo.Lang.Runtime.RuntimeServices.UnboxInt32((tempArray[tempInt]))], new Quaternion(0,0,0,1));
						tempArray.RemoveAt(tempInt);
					}
				}
				if (HeroObject != null) {
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_rot] > 0) {
						DamageHero(CurrentHero, 3);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_rot] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_rot] - 1);
					}
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_poisonBarrage] > 0) {
						DamageHero(CurrentHero, 3);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_poisonBarrage] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_poisonBarrage] - 1);
					}
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_barbedArrow] > 0) {
						DamageHero(CurrentHero, 3);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_barbedArrow] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_barbedArrow] - 1);
					}
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_blight] > 0) {
						DamageHero(CurrentHero, 3);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_blight] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_blight] - 1);
					}
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_decay] > 0) {
						DamageHero(CurrentHero, 4);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_decay] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_decay] - 1);
					}
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_greatDecay] > 0) {
						DamageHero(CurrentHero, 20);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_greatDecay] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_greatDecay] - 1);
					}
					if (((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_deathBreath] > 0) {
						DamageHero(CurrentHero, 20);
						((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_deathBreath] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_deathBreath] - 1);
					}
					// g_impSwarm hits the hero for 15 on each tick. It is counted down further
					// below, together with its hits on slots 1–6.
					if (g_impSwarm > 0) {
						DamageHero(CurrentHero, 15);
					}
				}
				// The g_arcaneRage hit on the villain here happens before that counter is
				// decremented further down, so its last tick still reaches the villain.
				if (VillainObject != null) {
					if (WorldMapClick.Firestorm[Battleground]) {
						DamageVillain(CurrentVillain, 15);
					}
					if (((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_acid] > 0) {
						DamageVillain(CurrentVillain, 4);
						((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_acid] = (int)(((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_acid] - 1);
					}
					if (((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_hurlPeasant] > 0) {
						DamageVillain(CurrentVillain, 5);
						((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_hurlPeasant] = (int)(((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_hurlPeasant] - 1);
					}
					if (((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_dartPoison] > 0) {
						DamageVillain(CurrentVillain, 10);
						((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_dartPoison] = (int)(((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_dartPoison] - 1);
					}
					if (((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_diviLight] > 0) {
						DamageVillain(CurrentVillain, 5);
						((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_diviLight] = (int)(((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_diviLight] - 1);
					}
					if (g_arcaneRage > 0) {
						DamageVillain(CurrentVillain, 15);
					}
					if (WorldMapClick.Cleansing_Inferno[Battleground]) {
						DamageVillain(CurrentVillain, 25);
					}
				}
				// Random.Range(1, 7) picks a slot from 1 to 6. The meteor visual spawns even over
				// an empty slot, but damage needs a unit there.
				if (WorldMapClick.Rain_Of_Suffering[Battleground]) {
					tempInt = Random.Range(1, 7);
					UnityEngine.Object.Instantiate(Rain_O_S_Meteor, FormationVector[tempInt], Quaternion.Euler(0f, -90f, 0f));
					if (PositionObject[tempInt] != null) {
						DamageUnit(tempInt, 25);
					}
				}
				// Three lanes pair slots 10–12 with 7–9. Each lane hits its slot in 10–12 if
				// occupied, else the slot three lower, so with 11 empty and 8 occupied, 8 is hit.
				// The villain takes one extra hit.
				if (g_ambush > 0) {
					l = 10;
					while (l < 13) {
						if (PositionObject[l] != null) {
							DamageUnit(l, 15);
						} else {
							if (PositionObject[l - 3] != null) {
								DamageUnit(l - 3, 15);
							}
						}
						l++;
					}
					if (CurrentVillain != 0) {
						DamageVillain(CurrentVillain, 15);
					}
					if (obj_g_ambush == null) {
						obj_g_ambush = (GameObject)UnityEngine.Object.Instantiate(LookupSpell[57].Effect1, AllPosition.transform.position, new Quaternion(0,0,0,1));
					}
					obj_g_ambush.transform.parent = AllPosition.transform;
					g_ambush--;
				} else {
					if (obj_g_ambush != null) {
						UnityEngine.Object.Destroy(obj_g_ambush);
					}
				}
				// Same lanes checked from slots 7–9 first, else the slot three higher. A lane
				// empty at both slots hits the villain instead, so the villain can take up to
				// three hits per tick.
				if (g_conjureAuxiliaries > 0) {
					l = 7;
					while (l < 10) {
						if (PositionObject[l] != null) {
							DamageUnit(l, 15);
						} else {
							if (PositionObject[l + 3] != null) {
								DamageUnit(l + 3, 15);
							} else {
								if (CurrentVillain != 0) {
									DamageVillain(CurrentVillain, 15);
								}
							}
						}
						l++;
					}
					if (g_auxiliariesObj == null) {
						g_auxiliariesObj = (GameObject)UnityEngine.Object.Instantiate(LookupSpell[91].Effect1, AllPosition.transform.position, new Quaternion(0,0,0,1));
					}
					g_auxiliariesObj.transform.parent = AllPosition.transform;
					g_conjureAuxiliaries--;
				} else {
					if (g_auxiliariesObj != null) {
						UnityEngine.Object.Destroy(g_auxiliariesObj);
					}
				}
				// Counters like g_serpentSwarm last one tick per count. Their effect object is
				// spawned once and parented to AllPosition so it pans with the formation, then
				// destroyed when the counter runs out.
				if (g_serpentSwarm > 0) {
					l = 1;
					while (l < 4) {
						if (PositionObject[l] != null) {
							DamageUnit(l, 20);
						}
						l++;
					}
					if (g_objSerpents == null) {
						g_objSerpents = (GameObject)UnityEngine.Object.Instantiate(LookupSpell[92].Effect2, AllPosition.transform.position, new Quaternion(0,0,0,1));
					}
					g_objSerpents.transform.parent = AllPosition.transform;
					g_serpentSwarm--;
				} else {
					if (g_objSerpents != null) {
						UnityEngine.Object.Destroy(g_objSerpents);
					}
				}
				if (g_callOfUnderworld > 0) {
					l = 1;
					while (l < 7) {
						if (PositionObject[l] != null) {
							DamageUnit(l, 25);
						}
						l++;
					}
					if (g_objUnderworld == null) {
						g_objUnderworld = (GameObject)UnityEngine.Object.Instantiate(LookupSpell[96].Effect2, AllPosition.transform.position, new Quaternion(0,0,0,1));
					}
					g_objUnderworld.transform.parent = AllPosition.transform;
					g_callOfUnderworld--;
				} else {
					if (g_objUnderworld != null) {
						UnityEngine.Object.Destroy(g_objUnderworld);
					}
				}
				// g_stormCrow only manages its effect here; it is counted down near the end of the
				// tick.
				if (g_stormCrow > 0) {
					if (g_objCrows == null) {
						g_objCrows = (GameObject)UnityEngine.Object.Instantiate(LookupSpell[97].Effect1, AllPosition.transform.position, new Quaternion(0,0,0,1));
					}
					g_objCrows.transform.parent = AllPosition.transform;
				} else {
					if (g_objCrows != null) {
						UnityEngine.Object.Destroy(g_objCrows);
					}
				}
				// Uses the same lanes as g_ambush, with the damage taken from
				// WorldMapClick.Hero[1].Ability2.
				if (g_valAmbush > 0) {
					if (g_objAmbuscade == null) {
						g_objAmbuscade = (GameObject)UnityEngine.Object.Instantiate(AmbuscadeEffect, AllPosition.transform.position, new Quaternion(0,0,0,1));
					}
					g_objAmbuscade.transform.parent = AllPosition.transform;
					l = 10;
					while (l < 13) {
						if (PositionObject[l] != null) {
							DamageUnit(l, WorldMapClick.Hero[1].Ability2);
						} else {
							if (PositionObject[l - 3] != null) {
								DamageUnit(l - 3, WorldMapClick.Hero[1].Ability2);
							}
						}
						l++;
					}
					if (CurrentVillain != 0) {
						DamageVillain(CurrentVillain, WorldMapClick.Hero[1].Ability2);
					}
					g_valAmbush--;
				} else {
					if (g_objAmbuscade != null) {
						UnityEngine.Object.Destroy(g_objAmbuscade);
					}
				}
				// g_arcaneRage hits every occupied slot 7–12 for 15 on each tick. Its effect
				// object is only destroyed here, never spawned.
				if (g_arcaneRage > 0) {
					l = 7;
					while (l < 13) {
						if (PositionObject[l] != null) {
							DamageUnit(l, 15);
						}
						l++;
					}
					g_arcaneRage--;
				} else {
					if (g_objArcaneRage) {
						UnityEngine.Object.Destroy(g_objArcaneRage);
					}
				}
				if (g_impSwarm > 0) {
					l = 1;
					while (l < 7) {
						if (PositionObject[l] != null) {
							DamageUnit(l, 15);
						}
						l++;
					}
					g_impSwarm--;
				} else {
					if (g_imps) {
						UnityEngine.Object.Destroy(g_imps);
					}
				}
				// SwarmAttack steps 3 → 2 → 1, and on reaching 0 it is set back to 3 within the
				// same tick. After successive ticks it therefore reads 2, 1, 3, 2, … and is never
				// left at 0.
				if (SwarmAttack > 0) {
					SwarmAttack--;
				}
				if (SwarmAttack == 0) {
					SwarmAttack = 3;
				}
				StrikeOfTheReaper();
				// Tick-counted buffs expire after that many sec3 ticks; g_shieldFaith, for
				// example, halves damage to slots 1–6 inside DamageUnit until then.
				if (g_shieldFaith > 0) {
					g_shieldFaith--;
				}
				if (g_interference > 0) {
					g_interference--;
				}
				if (g_fireShield > 0) {
					g_fireShield--;
				}
				if (g_bloodRage > 0) {
					g_bloodRage--;
				}
				if (g_stormCrow > 0) {
					g_stormCrow--;
				}
				// Ability cooldowns of Hero records 1–9 fall by one per tick; index 0 is not
				// touched.
				for (int a_abil_sp_1 = 1; a_abil_sp_1 < 10; a_abil_sp_1++) {
					if (WorldMapClick.Hero[a_abil_sp_1].A_Cooldown1 > 0) {
						WorldMapClick.Hero[a_abil_sp_1].A_Cooldown1 = WorldMapClick.Hero[a_abil_sp_1].A_Cooldown1 - 1;
					}
					if (WorldMapClick.Hero[a_abil_sp_1].A_Cooldown2 > 0) {
						WorldMapClick.Hero[a_abil_sp_1].A_Cooldown2 = WorldMapClick.Hero[a_abil_sp_1].A_Cooldown2 - 1;
					}
				}
				if (HeroObject != null && ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] > 0) {
					((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] = (int)(((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] - 1);
				}
				if (VillainObject != null && ((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] > 0) {
					((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] = (int)(((HeroScript)VillainObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] - 1);
				}
				// Crop_Active_Effect is also walked from index 1.
				for (int a_crop_eff = 1; a_crop_eff < Crop_Active_Effect.Length; a_crop_eff++) {
					if (Crop_Active_Effect[a_crop_eff] > 0) {
						Crop_Active_Effect[a_crop_eff] = (int)(Crop_Active_Effect[a_crop_eff] - 1);
					}
				}
			}
			// timeFloat2 = BattlePace / 250 scales every interval below: 2 at pace 500, 1 at 250
			// and 0.5 at 125. An arcane-arrow gap of 2.5–3.5 s therefore becomes 5–7 s at pace
			// 500.
			timeFloat1 = WorldStats.BattlePace;
			timeFloat2 = 250;
			timeFloat2 = (float)(timeFloat1 / timeFloat2);
			// A schedule value of 0 disables its timer. Arcane arrows reschedule from their
			// accumulator, while baneTime advances from its own last value.
			if (arcArrow1 > arcTime1 && arcTime1 > 0) {
				ArcaneArrows();
				arcTime1 = (float)(arcArrow1 + Random.Range(2.5f, 3.5f) * timeFloat2);
			}
			if (arcArrow2 > arcTime2 && arcTime2 > 0) {
				ArcaneArrows();
				arcTime2 = (float)(arcArrow2 + Random.Range(2.5f, 3.5f) * timeFloat2);
			}
			if (baneBlast > baneTime && baneTime > 0) {
				ShadowsBane();
				baneTime = (float)(baneTime + Random.Range(2.5f, 3.5f) * timeFloat2);
			}
			// Tower 1 fires when BattlePosition is negative, or on a map battle when tech 32 is
			// researched, CitadelStat is positive or the battle is at theglenspot. Without
			// TowerPower it stays silent but still reschedules. When the position check fails
			// nothing is rescheduled, so it fires as soon as the condition holds again.
			if (aTower1 > tower1 && tower1 > 0) {
				if (Battleground != 0) {
					if (BattlePosition < 0 || WorldStats.MyTechs[32].isResearched || WorldMapClick.CitadelStat[Battleground] > 0 || Battleground == WorldMapClick.theglenspot) {
						if (TowerPower > 0) {
							TowerAttack();
						}
						tower1 = (float)(aTower1 + Random.Range(3.8f, 4.2f) * timeFloat2);
					}
				} else {
					if (BattlePosition < 0) {
						if (TowerPower > 0) {
							TowerAttack();
						}
						tower1 = (float)(aTower1 + Random.Range(3.8f, 4.2f) * timeFloat2);
					}
				}
			}
			// Tower 2 uses the same rule without the citadel and glen conditions.
			if (aTower2 > tower2 && tower2 > 0) {
				if (Battleground != 0) {
					if (BattlePosition < 0 || WorldStats.MyTechs[32].isResearched) {
						if (TowerPower > 0) {
							TowerAttack();
						}
						tower2 = (float)(aTower2 + Random.Range(3.8f, 4.2f) * timeFloat2);
					}
				} else {
					if (BattlePosition < 0) {
						if (TowerPower > 0) {
							TowerAttack();
						}
						tower2 = (float)(aTower2 + Random.Range(3.8f, 4.2f) * timeFloat2);
					}
				}
			}
			// Enemy towers 3 and 4 fire only when BattlePosition is 0 or more, and need EnemyPower
			// to attack.
			if (aTower3 > tower3 && tower3 > 0 && BattlePosition >= 0) {
				if (EnemyPower > 0) {
					EnemyTowerAttack();
				}
				tower3 = (float)(aTower3 + Random.Range(3.8f, 4.2f) * timeFloat2);
			}
			if (aTower4 > tower4 && tower4 > 0 && BattlePosition >= 0) {
				if (EnemyPower > 0) {
					EnemyTowerAttack();
				}
				tower4 = (float)(aTower4 + Random.Range(3.8f, 4.2f) * timeFloat2);
			}
			// Ballistas follow the same pattern with a base gap of 4.6–5.4 s.
			if (aBalista1 > balista1 && balista1 > 0) {
				if (GoodSiegePower > 0) {
					GoodAttackSiege();
				}
				balista1 = (float)(aBalista1 + Random.Range(4.6f, 5.4f) * timeFloat2);
			}
			if (aBalista2 > balista2 && balista2 > 0) {
				if (GoodSiegePower > 0) {
					GoodAttackSiege();
				}
				balista2 = (float)(aBalista2 + Random.Range(4.6f, 5.4f) * timeFloat2);
			}
			// Trebuchets use the same gap; their accumulators are frozen above while
			// g_coveringFire lasts.
			if (aTrebuchet1 > trebuchet1 && trebuchet1 > 0) {
				if (EvilSiegePower > 0) {
					EvilAttackSiege();
				}
				trebuchet1 = (float)(aTrebuchet1 + Random.Range(4.6f, 5.4f) * timeFloat2);
			}
			if (aTrebuchet2 > trebuchet2 && trebuchet2 > 0) {
				if (EvilSiegePower > 0) {
					EvilAttackSiege();
				}
				trebuchet2 = (float)(aTrebuchet2 + Random.Range(4.6f, 5.4f) * timeFloat2);
			}
			// These hero attacks compare against Time.time, which keeps running through pauses, so
			// an overdue schedule fires on the first unpaused step.
			if (CurrentHero == 2 && Time.time > swarmAttack && swarmAttack > 0) {
				MagnusSwarm();
				swarmAttack = (float)(Time.time + Random.Range(2.8f, 3.2f) * timeFloat2);
			}
			if (CurrentHero == 3 && Time.time > ulfvaldrAttack && ulfvaldrAttack > 0) {
				UlfvaldrFrenzy();
				ulfvaldrAttack = (float)(Time.time + Random.Range(3.8f, 4.2f) * timeFloat2);
			}
			// decideToSwap counts physics steps.
			if (decideToSwap > 0) {
				decideToSwap--;
			}
			// Unit cooldowns fall at 5 per second. Cast1 and Cast2 are truncated to int after each
			// subtraction, so with a 0.02 s step 10 − 0.1 = 9.9 becomes 9. Each step removes a
			// whole 1 while 5 × deltaTime stays below 1.
			l = 1;
			while (l <= 12) {
				if (PositionObject[l] != null) {
					if (((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cooldown1 > 0) {
						((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cooldown1 = (float)(((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cooldown1 - 5 * Time.deltaTime);
					}
					if (((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cooldown2 > 0) {
						((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cooldown2 = (float)(((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cooldown2 - 5 * Time.deltaTime);
					}
					if (((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cast1 > 0) {
						((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cast1 = (int)(((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cast1 - 5 * Time.deltaTime);
					}
					if (((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cast2 > 0) {
						((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cast2 = (int)(((UnitScript)PositionObject[l].GetComponent(typeof(UnitScript))).Cast2 - 5 * Time.deltaTime);
					}
				}
				l++;
			}
			// Early round end: slots 1–6 are empty with no hero while the other side still has
			// units or a villain, or slots 7–12 are empty with no villain. RoundTime is then
			// pulled down to CurrentTime so the round-end branch runs on the next step, and
			// BattleShape is set to 1.
			if (turtlesGone == userequal && CurrentHero == 0) {
				if (owlsGone == false || CurrentVillain > 0) {
					RoundTime = CurrentTime;
					BattleShape = 1;
				}
			}
			if (owlsGone == userequal && CurrentVillain <= 0) {
				RoundTime = CurrentTime;
				BattleShape = 1;
			}
		}
	}
}
