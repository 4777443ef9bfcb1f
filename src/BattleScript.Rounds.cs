/*
 * Runs the battle round cycle. AIDecide turns the damage ratio, battle position and aggressor
 * status into an aiMood number. freshRound advances the round and re-arms the timed attacks for
 * heroes, towers, siege engines and battleground effects according to the battle pace. HeroAttack
 * picks a position for the active hero and resolves one exchange. EndBattle writes unit HP back to
 * the world unit list, resolves deaths and level-ups by outcome, then returns to the world map or
 * main menu. The methods share class state such as PositionObject, Army1/Army2, the win/lose/draw
 * flags and the timers, and EndBattle resets the outcome flags and modifiers after reading them.
 */
using UnityEngine;

public partial class BattleScript : MonoBehaviour {
	/// <summary>
	/// Walks a nested if/else tree in which each else binds to the nearest if. For damageRatio in
	/// (0.5, 0.6], positions below -2 give 2 (an aggressor also passes the &lt;= 1 test there) and
	/// others give 10. At or below 0.5, positions below 2 give 4 and others 11. Above 0.6, only a
	/// non-aggressor below position 2 rolls: 3 with chance 1/3, 5 with 2/9, else 1. Everyone else
	/// gets 1. Example: damageRatio 0.3 at position 3 gives 11.
	/// </summary>
	public virtual void  AIDecide () {
		// places AI score 1 - 13 in aiMood
		if (damageRatio <= 0.6)
			if (damageRatio>0.5)
				if (BattlePosition<(-2))
					if (Aggressor==false)
						aiMood = 2;
					else
						if (BattlePosition<=1)
							aiMood = 2;
						else
							if(Random.Range(0,3)==0)
								aiMood = 5;
							else
								aiMood = 2;
				else
					aiMood = 10;		// Priority Forward
			else
				if (BattlePosition<2)
					if (damageRatio<=0.99)
						aiMood = 4;
					else
						aiMood = 1;
				else
					aiMood = 11;		// Priority Retreat
		else
			if (Aggressor==false)
				if (BattlePosition<2)
					if (Random.Range(0,3)==0)
						aiMood = 3;
					else
						if (Random.Range(0,3)==0)
							aiMood = 5;
						else
							aiMood = 1;
				else
					aiMood = 1;
			else
				aiMood = 1;
		
		// Applied after the tree, so they replace its choice; the owl check runs second, so 12
		// wins when both conditions hold.
		if (turtlesGone==true)
			if (CurrentHero<=0)
				aiMood = 13;
		if (owlsGone==true)
			if (CurrentVillain<=0)
				aiMood = 12;
		// CheckField runs only once aiMood holds its final value, overrides included.
		CheckField();
	}
	
	/// <summary>
	/// Resets per-round damage and cooldowns. Then, for a BattlePace of 500, 250 or 125, it sets
	/// the round to end 60, 30 or 15 seconds past CurrentTime and re-arms each timer with a random
	/// delay that halves at each pace step. Any other BattlePace leaves RoundTime and every timer
	/// unchanged.
	/// </summary>
	public virtual void  freshRound () {
		currentRound++;
	    turtleDamage = 10;
	    owlDamage = 10;
	    startFight = true;
	    TomCool = 0;
	    PumpCool = 0;
		if (WorldStats.BattlePace==500)
		{
			// Example at pace 500: a hero 3 attack comes 7.2 to 8.8 seconds after now; at pace 250
			// the same window is 3.6 to 4.4, and at 125 it is 1.8 to 2.2.
			RoundTime = CurrentTime+60;
			// The two hero timers count from Time.time, while tower, siege and battleground timers
			// count from aTower1, aBalista1, arcArrow1, baneBlast and the other base fields.
			if(CurrentHero==3)
				ulfvaldrAttack =  Time.time + Random.Range(7.2f, 8.8f);
			if(CurrentHero==2)
				swarmAttack =  Time.time + Random.Range(3.2f, 4.8f);
			if(TowerPower>0)
			{
				tower1 = aTower1 + Random.Range(7.2f, 8.8f);
				tower2 = aTower2 + Random.Range(7.2f, 8.8f); 
	        }
			if(EnemyPower>0)
			{
				tower3 = aTower3 + Random.Range(7.2f, 8.8f);
				tower4 = aTower4 + Random.Range(7.2f, 8.8f); 
			}
			if(GoodSiegePower>0)
			{
				balista1 = aBalista1 + Random.Range(9.2f, 10.8f);
				balista2 = aBalista2 + Random.Range(9.2f, 10.8f);
			}
			if(EvilSiegePower>0)
			{
				trebuchet1 = aTrebuchet1 + Random.Range(9.2f, 10.8f);
				trebuchet2 = aTrebuchet2 + Random.Range(9.2f, 10.8f);
			}
			// Battleground 0 skips both per-battleground lookups; Arcane_Arrows and Shadows_Bane
			// are indexed by the battleground number.
			if(Battleground!=0)
			{
				if(WorldMapClick.Arcane_Arrows[Battleground])
				{
					arcTime1 = arcArrow1 + Random.Range(5f, 7f);
					arcTime2 = arcArrow2 + Random.Range(5f, 7f);
				}
				if(WorldMapClick.Shadows_Bane[Battleground])
				{
					baneTime = baneBlast + Random.Range(20f, 40f);
				}
			}
		}
		if (WorldStats.BattlePace==250)
		{
			RoundTime = CurrentTime+30;
			if(CurrentHero==3)
				ulfvaldrAttack = Time.time + Random.Range(3.6f, 4.4f);
			if(CurrentHero==2)
				swarmAttack = Time.time + Random.Range(1.6f, 2.4f);
			if(TowerPower>0)
			{
				tower1 = aTower1 + Random.Range(3.6f, 4.4f);
				tower2 = aTower2 + Random.Range(3.6f, 4.4f); 
	        }
			if(EnemyPower>0)
			{
				tower3 = aTower3 + Random.Range(3.6f, 4.4f);
				tower4 = aTower4 + Random.Range(3.6f, 4.4f); 
			}
			if(GoodSiegePower>0)
			{
				balista1 = aBalista1 + Random.Range(4.6f, 5.4f);
				balista2 = aBalista2 + Random.Range(4.6f, 5.4f);
			}
			if(EvilSiegePower>0)
			{
				trebuchet1 = aTrebuchet1 + Random.Range(4.6f, 5.4f);
				trebuchet2 = aTrebuchet2 + Random.Range(4.6f, 5.4f);
			}
			if(Battleground!=0)
			{
				if(WorldMapClick.Arcane_Arrows[Battleground])
				{
					arcTime1 = arcArrow1 + Random.Range(2.5f, 3.5f);
					arcTime2 = arcArrow2 + Random.Range(2.5f, 3.5f);
				}
				if(WorldMapClick.Shadows_Bane[Battleground])
				{
					baneTime = baneBlast + Random.Range(10f, 20f);
				}
			}
		}
		if (WorldStats.BattlePace==125)
		{
			RoundTime = CurrentTime+15;
			if(CurrentHero==3)
				ulfvaldrAttack = Time.time + Random.Range(1.8f, 2.2f);
			if(CurrentHero==2)
				swarmAttack = Time.time + Random.Range(0.8f, 1.2f);
			if(TowerPower>0)
			{
				tower1 = aTower1 + Random.Range(1.8f, 2.2f);
				tower2 = aTower2 + Random.Range(1.8f, 2.2f); 
	        }
			if(EnemyPower>0)
			{
				tower3 = aTower3 + Random.Range(1.8f, 2.2f);
				tower4 = aTower4 + Random.Range(1.8f, 2.2f); 
			}
			if(GoodSiegePower>0)
			{
				balista1 = aBalista1 + Random.Range(2.3f, 2.7f);
				balista2 = aBalista2 + Random.Range(2.3f, 2.7f);
			}
			if(EvilSiegePower>0)
			{
				trebuchet1 = aTrebuchet1 + Random.Range(2.3f, 2.7f);
				trebuchet2 = aTrebuchet2 + Random.Range(2.3f, 2.7f);
			}
			if(Battleground!=0)
			{
				if(WorldMapClick.Arcane_Arrows[Battleground])
				{
					arcTime1 = arcArrow1 + Random.Range(1.25f, 1.75f);
					arcTime2 = arcArrow2 + Random.Range(1.25f, 1.75f);
				}
				if(WorldMapClick.Shadows_Bane[Battleground])
				{
					baneTime = baneBlast + Random.Range(5f, 10f);
				}
			}
		}


		// Regular music plays only when neither TerrainDef for this battleground nor
		// ArmySpawnScript.BG is 5; either being 5 selects the boss track. Unlike the effect
		// lookups above, this one also indexes with Battleground 0.
		if(WorldMapClick.TerrainDef[Battleground]!=5 && ArmySpawnScript.BG!=5)
		{
			// Stop before Play makes the track restart from its beginning every round instead of
			// continuing.
			battlemusic.audio.Stop();
			battlemusic.audio.Play();
		}
		else
		{
			bossBattleMusic.audio.Stop();
			bossBattleMusic.audio.Play();
		}

	}
	
	/// <summary>
	/// Copies live unit HP back into WorldMapClick.UnitList and resolves casualties and level-ups
	/// according to win, lose or draw. It then updates the world map or goes to the main menu, and
	/// last clears the outcome flags and every battle modifier. The outcome flags must be set
	/// before the call, since every step branches on them.
	/// </summary>
	public static void  EndBattle () {
		
		// Slots 1 to 12 are the formation positions, and both halves take identical steps. The
		// unit's HP goes into its UnitList row via myEntry, capped at that row's u_mhp, and then
		// the object is destroyed. Empty slots are skipped.
		int a = 1;
		
		// save health and destroy units
		for(; a<13; a++)
			if(PositionObject[a])
				if(a<7)
				{
					WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_hp] = ((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).HP;
					if(WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_hp]>WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_mhp])
						WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_hp] = WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_mhp];
					Destroy(PositionObject[a]);
				}
				else
				{
					WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_hp] = ((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).HP;
					if(WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_hp]>WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_mhp])
						WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_hp] = WorldMapClick.UnitList[((UnitScript)PositionObject[a].GetComponent(typeof(UnitScript))).myEntry,u_mhp];
					Destroy(PositionObject[a]);
				}
		
		a = 1;		
		// Second pass over the army rosters, which hold UnitList row numbers with 0 meaning an
		// empty slot. The outcome message is logged once per slot, not once per battle.
		for(; a<13; a++)
		{
			if(win==true)
			{
				Debug.Log("Turtles victorious, restoring turtle wounded.");
				if(Army1[a]>0)
				{
					if(WorldMapClick.UnitList[Army1[a],u_hp]>WorldMapClick.UnitList[Army1[a],u_mhp])
						WorldMapClick.UnitList[Army1[a],u_hp] = WorldMapClick.UnitList[Army1[a],u_mhp];
					A1Deploy[a] = false;
					// A unit at 0 HP or below is cleared with chance 4/5, since Random.Range(0,5)
					// yields 0 to 4; otherwise it survives with 5 HP and still receives its
					// level-ups.
					if(WorldMapClick.UnitList[Army1[a],u_hp]<=0)
						if(Random.Range(0,5)!=0)
							WorldMapClick.ClearUnit(Army1[a]);
						else
						{
							WorldMapClick.UnitList[Army1[a],u_hp] = 5;
							if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
							{
								// Runs at most nine times, so a unit gains at most nine levels per
								// battle. Each pass spends 100 exp on one LevelUpUnit call while
								// u_lvl is below 10; at level 10 or above the exp is held at 100.
								// Example: 250 exp at level 3 makes two calls and leaves 50 exp.
								int levelup = 1;
								for(; levelup<10; levelup++)
									if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
										if(WorldMapClick.UnitList[Army1[a],u_lvl]<10)
										{
											WorldMapClick.LevelUpUnit( Army1[a]);
											WorldMapClick.UnitList[Army1[a],u_exp] = WorldMapClick.UnitList[Army1[a],u_exp]-100;
										}
										else
											WorldMapClick.UnitList[Army1[a],u_exp] = 100;
							}
						}
					else
						if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
						{
							int levelup = 1;
							for(; levelup<10; levelup++)
								if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
									if(WorldMapClick.UnitList[Army1[a],u_lvl]<10)
									{
										WorldMapClick.LevelUpUnit( Army1[a]);
										WorldMapClick.UnitList[Army1[a],u_exp] = WorldMapClick.UnitList[Army1[a],u_exp]-100;
									}
									else
										WorldMapClick.UnitList[Army1[a],u_exp] = 100;
						}
				}
				// On a win Army2 gets no revive roll: any unit at 0 HP or below is cleared
				// outright, and its HP is not capped first.
				if(Army2[a]>0)
				{
					A2Deploy[a] = false;
					if(WorldMapClick.UnitList[Army2[a],u_hp]<=0)
						WorldMapClick.ClearUnit(Army2[a]);
					else
						if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
						{
							int levelup = 1;
							for(; levelup<10; levelup++)
								if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
									if(WorldMapClick.UnitList[Army2[a],u_lvl]<10)
									{
										WorldMapClick.LevelUpUnit( Army2[a]);
										WorldMapClick.UnitList[Army2[a],u_exp] = WorldMapClick.UnitList[Army2[a],u_exp]-100;
									}
									else
										WorldMapClick.UnitList[Army2[a],u_exp] = 100;
						}
				}
			}
			if(lose==true)
			{
				// Roles mirror the win case: Army2 units get the 4/5 clear or 1/5 revive-at-5-HP
				// roll, while Army1 casualties are cleared outright.
				Debug.Log("Owls victorious, destroying turtle wounded.");
				if(Army2[a]>0)
				{
					A2Deploy[a] = false;
					if(WorldMapClick.UnitList[Army2[a],u_hp]<=0)
						if(Random.Range(0,5)!=0)
							WorldMapClick.ClearUnit(Army2[a]);
						else
						{
							WorldMapClick.UnitList[Army2[a],u_hp] = 5;
							if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
							{
								int levelup = 1;
								for(; levelup<10; levelup++)
									if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
										if(WorldMapClick.UnitList[Army2[a],u_lvl]<10)
										{
											WorldMapClick.LevelUpUnit( Army2[a]);
											WorldMapClick.UnitList[Army2[a],u_exp] = WorldMapClick.UnitList[Army2[a],u_exp]-100;
										}
										else
											WorldMapClick.UnitList[Army2[a],u_exp] = 100;
							}
						}
					else
						if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
						{
							int levelup = 1;
							for(; levelup<10; levelup++)
								if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
									if(WorldMapClick.UnitList[Army2[a],u_lvl]<10)
									{
										WorldMapClick.LevelUpUnit( Army2[a]);
										WorldMapClick.UnitList[Army2[a],u_exp] = WorldMapClick.UnitList[Army2[a],u_exp]-100;
									}
									else
										WorldMapClick.UnitList[Army2[a],u_exp] = 100;
						}
				}
				if(Army1[a]>0)
				{
					A1Deploy[a] = false;
					if(WorldMapClick.UnitList[Army1[a],u_hp]<=0)
						WorldMapClick.ClearUnit(Army1[a]);
					else
						if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
						{
							int levelup = 1;
							for(; levelup<10; levelup++)
								if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
									if(WorldMapClick.UnitList[Army1[a],u_lvl]<10)
									{
										WorldMapClick.LevelUpUnit( Army1[a]);
										WorldMapClick.UnitList[Army1[a],u_exp] = WorldMapClick.UnitList[Army1[a],u_exp]-100;
									}
									else
										WorldMapClick.UnitList[Army1[a],u_exp] = 100;
						}
				}
			}
			if(draw==true)
			{
				// A draw gives both armies the revive roll.
				Debug.Log("Draw, restoring wounded.");
				if(Army2[a]>0)
				{
					A2Deploy[a] = false;
					if(WorldMapClick.UnitList[Army2[a],u_hp]<=0)
						if(Random.Range(0,5)!=0)
							WorldMapClick.ClearUnit(Army2[a]);
						else
						{
							WorldMapClick.UnitList[Army2[a],u_hp] = 5;
							if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
							{
								int levelup = 1;
								for(; levelup<10; levelup++)
									if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
										if(WorldMapClick.UnitList[Army2[a],u_lvl]<10)
										{
											WorldMapClick.LevelUpUnit( Army2[a]);
											WorldMapClick.UnitList[Army2[a],u_exp] = WorldMapClick.UnitList[Army2[a],u_exp]-100;
										}
										else
											WorldMapClick.UnitList[Army2[a],u_exp] = 100;
							}
						}
					else
						if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
						{
							int levelup = 1;
							for(; levelup<10; levelup++)
								if(WorldMapClick.UnitList[Army2[a],u_exp]>=100)
									if(WorldMapClick.UnitList[Army2[a],u_lvl]<10)
									{
										WorldMapClick.LevelUpUnit( Army2[a]);
										WorldMapClick.UnitList[Army2[a],u_exp] = WorldMapClick.UnitList[Army2[a],u_exp]-100;
									}
									else
										WorldMapClick.UnitList[Army2[a],u_exp] = 100;
						}
				}
				if(Army1[a]>0)
				{
					A1Deploy[a] = false;
					if(WorldMapClick.UnitList[Army1[a],u_hp]<=0)
						if(Random.Range(0,5)!=0)
							WorldMapClick.ClearUnit(Army1[a]);
						else
						{
							WorldMapClick.UnitList[Army1[a],u_hp] = 5;
							if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
							{
								int levelup = 1;
								for(; levelup<10; levelup++)
									if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
										if(WorldMapClick.UnitList[Army1[a],u_lvl]<10)
										{
											WorldMapClick.LevelUpUnit( Army1[a]);
											WorldMapClick.UnitList[Army1[a],u_exp] = WorldMapClick.UnitList[Army1[a],u_exp]-100;
										}
										else
											WorldMapClick.UnitList[Army1[a],u_exp] = 100;
							}
						}
					else
						if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
						{
							int levelup = 1;
							for(; levelup<10; levelup++)
								if(WorldMapClick.UnitList[Army1[a],u_exp]>=100)
									if(WorldMapClick.UnitList[Army1[a],u_lvl]<10)
									{
										WorldMapClick.LevelUpUnit( Army1[a]);
										WorldMapClick.UnitList[Army1[a],u_exp] = WorldMapClick.UnitList[Army1[a],u_exp]-100;
									}
									else
										WorldMapClick.UnitList[Army1[a],u_exp] = 100;
						}
				}
			}
		}
		
		Debug.Log("Clearing Field Of Units...");

		// Campaign battles return to the world map; skirmishes, or battles with no world map, take
		// the else branch and load the main menu.
		if(ThereIsAWorldMap && WorldStats.Skirmish==false)
		{
			Debug.Log("There is a world map!"+SM());
			if(lose==true)
			{
				// The losing army retreats from Battleground only if at least one of its roster
				// rows still has HP above 0 and the battleground is not Cycloned. CheckArmies runs
				// either way.
				bool wipeout = true;
				a = 1;
				for(; a<13; a++)
					if(WorldMapClick.UnitList[Army1[a],u_hp]>0)
						wipeout = false;
				if(wipeout==false)
					if(WorldMapClick.Cycloned[Battleground]==false)
						WorldMapClick.RetreatArmy(WorldMapClick.EngagedArmy1, Battleground);
				WorldMapClick.CheckArmies();
			}
			if(win==true)
			{
				bool wipeout = true;
				a = 1;
				for(; a<13; a++)
					if(WorldMapClick.UnitList[Army2[a],u_hp]>0)
						wipeout = false;
				if(wipeout==false)
					if((WorldMapClick.Cycloned[Battleground]==false))
						WorldMapClick.RetreatArmy(WorldMapClick.EngagedArmy2, Battleground);
				WorldMapClick.CheckArmies();
				
					// After a win, each of two counters drops by one with chance 1/3. When
					// AggroCounter reaches 0 it restarts at a random value between half of
					// Aggression and Aggression, OwlAggro rises, a note is added and the barracks
					// level up.
					if(Random.Range(0,3)==0)
					{
						WorldMapClick.AggroCounter-=1;
						if(WorldMapClick.AggroCounter<=0)
						{
							WorldMapClick.AggroCounter = Random.Range(WorldStats.Aggression/2,WorldStats.Aggression+1);
							WorldMapClick.OwlAggro+=1;
							WorldStats.AddNote(3);
							WorldMapClick.LevelBarracks();
						}
					}
					if(Random.Range(0,3)==0)
					{
						WorldMapClick.ToughnessCounter-=1;
						// Toughness rises only while OwlToughness is below the MeleeUnits length.
						// Each rise also ticks TierCounter, and when that hits exactly 0 with
						// OwlTier below 7 the tier goes up. The counter then restarts at 3, or at
						// 2 above Difficulty 8, so tier steps come every third or every second
						// toughness rise.
						if(WorldMapClick.ToughnessCounter<=0 && WorldMapClick.OwlToughness<WorldMapClick.MeleeUnits.Length)
						{
							WorldMapClick.ToughnessCounter = Random.Range(WorldStats.Difficulty/2,WorldStats.Difficulty+1);
							WorldMapClick.OwlToughness+=1;
							WorldStats.AddNote(4);
							WorldMapClick.TierCounter-=1;
							if(WorldMapClick.TierCounter==0 && WorldMapClick.OwlTier<7)
							{
								WorldMapClick.OwlTier+=1;
								WorldStats.AddNote(19);
								if(WorldStats.Difficulty<=8)
									WorldMapClick.TierCounter=3;
								else
									WorldMapClick.TierCounter=2;
							}
						}
					}
			}
			// The return to the world is signalled only through the WorldStats fields, with
			// goingblack starting at 100; no scene is loaded in this branch.
			WorldMapClick.CheckGarrison(Battleground);
			WorldStats.goingToWorld = true;
			WorldStats.goingblack = 100;
			Debug.Log(WorldStats.goingToWorld+"ly on our way to the world map?");
			Debug.Log("We are going to black in "+WorldStats.goingblack);
		}
		else
		{
			// Clears the spawn rosters and levels for slots 1 to 12, then loads the main menu with
			// menu 7 selected.
			a = 1;
			for(; a<13; a++)
			{
				ArmySpawnScript.Troops1[a] = 0;
				ArmySpawnScript.Troops2[a] = 0;
				ArmySpawnScript.Level1[a] = 0;
				ArmySpawnScript.Level2[a] = 0;
			}
			Application.LoadLevel("Main Menu");
			TitleScreenScript.menu = 7;
		}
		// These resets run after either branch. Static fields keep their values across scene
		// loads, so without them the next battle would start with this one's outcome and
		// modifiers.
		startFight = false;
		win = false;
		draw = false;
		lose = false;
		Aggressor = false;
		NoRetreat = false;
		EvilSiegePower = 0;
		GoodSiegePower = 0;
		TowerPower = 0;
		EnemyPower = 0;
		g_ambush = 0;
		g_fireWrath = 0;
		g_boneWall = 0;
		g_hateSpirits = 0;
		g_dueling = 0;
		g_valAmbush = 0;
		g_interference = 0;
		g_arcaneRage = 0;
		g_shieldFaith = 0;
		g_exhaleDeath = 0;
		g_impSwarm = 0;
		g_fireShield = 0;
		g_coveringFire = 0;
		g_conjureAuxiliaries = 0;
		g_serpentSwarm = 0;
		g_bloodRage = 0;
		g_shroudOfDarkness = 0;
		g_callOfUnderworld = 0;
		g_stormCrow = 0;
	}

	/// <summary>
	/// Picks a target in positions 7 to 12 for the active hero and resolves one exchange. The hero
	/// either damages that unit and takes a counterattack or, when both champions share a slot,
	/// strikes the villain. HeroTarget ends as the chosen position or -1 for the villain exchange;
	/// tempBool records that a position was already taken.
	/// </summary>
	public static void HeroAttack(object hero) {
		HeroTarget = 0;
		tempBool = false;
		// Each slot has a fixed priority order, and the first occupied position wins. Slot 1 tries
		// 9, 12, 11, 8, 10, then 7.
		if(HeroSlot==1)
		{
			if(PositionObject[9] && tempBool==false)
			{
				HeroTarget = 9;
				tempBool = true;
			}
			if(PositionObject[12] && tempBool==false)
			{
				HeroTarget = 12;
				tempBool = true;
			}
			if(PositionObject[11] && tempBool==false)
			{
				HeroTarget = 11;
				tempBool = true;
			}
			if(PositionObject[8] && tempBool==false)
			{
				HeroTarget = 8;
				tempBool = true;
			}
			if(PositionObject[10] && tempBool==false)
			{
				HeroTarget = 10;
				tempBool = true;
			}
			if(PositionObject[7] && tempBool==false)
			{
				HeroTarget = 7;
				tempBool = true;
			}
		}
		
		if(HeroSlot==2)
		{
			if(PositionObject[8] && tempBool==false)
			{
				HeroTarget = 8;
				tempBool = true;
			}
			if(PositionObject[11] && tempBool==false)
			{
				HeroTarget = 11;
				tempBool = true;
			}
			// Random.Range(1,3) returns 1 or 2, so after 8 and 11 the slot-2 hero tries 12, 9, 10,
			// 7 or 10, 7, 12, 9 with equal chance.
			if(Random.Range(1,3)==2)
			{
				if(PositionObject[12] && tempBool==false)
				{
					HeroTarget = 12;
					tempBool = true;
				}
				if(PositionObject[9] && tempBool==false)
				{
					HeroTarget = 9;
					tempBool = true;
				}
				if(PositionObject[10] && tempBool==false)
				{
					HeroTarget = 10;
					tempBool = true;
				}
				if(PositionObject[7] && tempBool==false)
				{
					HeroTarget = 7;
					tempBool = true;
				}
			}
			else
			{
				if(PositionObject[10] && tempBool==false)
				{
					HeroTarget = 10;
					tempBool = true;
				}
				if(PositionObject[7] && tempBool==false)
				{
					HeroTarget = 7;
					tempBool = true;
				}
				if(PositionObject[12] && tempBool==false)
				{
					HeroTarget = 12;
					tempBool = true;
				}
				if(PositionObject[9] && tempBool==false)
				{
					HeroTarget = 9;
					tempBool = true;
				}
			}
		}
		
		// Slot 3 tries 7, 10, 11, 8, 12, then 9.
		if(HeroSlot==3)
		{
			if(PositionObject[7] && tempBool==false)
			{
				HeroTarget = 7;
				tempBool = true;
			}
			if(PositionObject[10] && tempBool==false)
			{
				HeroTarget = 10;
				tempBool = true;
			}
			if(PositionObject[11] && tempBool==false)
			{
				HeroTarget = 11;
				tempBool = true;
			}
			if(PositionObject[8] && tempBool==false)
			{
				HeroTarget = 8;
				tempBool = true;
			}
			if(PositionObject[12] && tempBool==false)
			{
				HeroTarget = 12;
				tempBool = true;
			}
			if(PositionObject[9] && tempBool==false)
			{
				HeroTarget = 9;
				tempBool = true;
			}
		}
		
		// When hero and villain are both present, active and in the same slot, the chosen unit is
		// dropped and both targets become -1, which sends the hero to the villain branch below.
		if(CurrentHero!=0 && CurrentVillain!=0 && HeroActive==true && VillainActive==true && VillainSlot==HeroSlot)
		{
			HeroTarget = -1;
			VillainTarget = -1;
		}
		
		Debug.Log("Hero is targetting "+HeroTarget+ ". "+SM());
		
		// Reached only when no priority list found a unit, such as HeroSlot outside 1 to 3 or
		// positions 7 to 12 all empty. The block ends by setting HeroTarget to -1 whatever was
		// picked, so only the villain branch can then act.
		if(HeroTarget==0 && CurrentHero!=0 && HeroActive==true)
		{
			tempArray.Clear();
			for(int a=7;a<=12;a++)
				if(PositionObject[a]!=null)
					tempArray.Add(a);
			if(tempArray.length>0)
				HeroTarget = (int)tempArray[Random.Range(0,tempArray.length)];
			HeroTarget = -1;
			
		}
		
		if(CurrentHero!=0 && HeroActive==true)
		{
			// The damage roll lies between half of the hero's Damage and Damage; the same roll is
			// reused against the villain below.
			tempInt = Random.Range(WorldMapClick.Hero[CurrentHero].Damage/2,WorldMapClick.Hero[CurrentHero].Damage);
			// A stunned hero, with a_stun status above 0, makes no attack in either branch.
			if(HeroTarget > 0 && ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0 && PositionObject[HeroTarget]!=null)
			{
				Debug.Log("Hero is attacking Unit at Formation #"+HeroTarget+". "+SM());
				// Position and rotation are saved before DamageUnit because the target may be gone
				// afterwards; the effects below still spawn at the saved spot.
				Vector3 targetPos = PositionObject[HeroTarget].transform.position;
				Quaternion targetRot = PositionObject[HeroTarget].transform.rotation;
				DamageUnit(HeroTarget,tempInt);
				// A hit on a unit earns the hero 10 EXP whether or not the unit dies.
				WorldMapClick.Hero[CurrentHero].EXP = WorldMapClick.Hero[CurrentHero].EXP + 10;

				// Only a surviving target strikes back, dealing its Attack roll minus the hero's
				// Defense roll, at least 1. Example: 7 against 4 deals 3; 3 against 5 deals 1.
				if(PositionObject[HeroTarget]!=null)
				{
					tempInt = Random.Range(((UnitScript)PositionObject[HeroTarget].GetComponent(typeof(UnitScript))).Attack/2,((UnitScript)PositionObject[HeroTarget].GetComponent(typeof(UnitScript))).Attack);
					temp2Int = Random.Range(WorldMapClick.Hero[CurrentHero].Defense/2,WorldMapClick.Hero[CurrentHero].Defense);
					if(tempInt - temp2Int > 0)
						DamageHero(CurrentHero,tempInt-temp2Int);
					else
						DamageHero(CurrentHero,1);
				}
				// Hero 4 spawns its blast and attack effect at the saved target spot; every other
				// hero spawns the slash effect at its own position with the identity rotation.
				if(CurrentHero==4)
				{
					Instantiate(ArchimedesBlast, targetPos, targetRot);
					Instantiate(s_ArchAttack, targetPos, targetRot);
				}
				else
					Instantiate(s_heroSlash, HeroObject.transform.position, new Quaternion(0,0,0,1));
				
			}
			
			// Unlike the unit attack there is no minimum of 1: a damage roll at or below the
			// villain's Defense roll deals nothing and earns no EXP, though hero 4 still spawns
			// its blast on the villain.
			if(CurrentVillain!=0 && HeroTarget==-1 && VillainActive==true && ((HeroScript)HeroObject.GetComponent(typeof(HeroScript))).myStatus[a_stun] <= 0)
			{
				temp2Int = Random.Range(WorldMapClick.Villain[CurrentVillain].Defense/2,WorldMapClick.Villain[CurrentVillain].Defense);
				if(tempInt - temp2Int > 0)
				{
					DamageVillain(CurrentVillain,tempInt-temp2Int);
					WorldMapClick.Hero[CurrentHero].EXP = WorldMapClick.Hero[CurrentHero].EXP + 10;
					Debug.Log("Hero is attacking enemy Villain! "+SM());
				}

				if(CurrentHero==4)
					Instantiate(ArchimedesBlast, VillainObject.transform.position, VillainObject.transform.rotation);
			}
		}
		
	}
	
	
	
	

}
