/*
 * Places one hero and one villain on the battlefield and, on each CheckField call, brings the
 * twelve formation slots in line with the world-map unit table. Each deploy method first destroys
 * any existing object. It then spawns the chosen prefab beside AllPosition on its own side and
 * sets its location, facing, attack speed and faction. CheckField writes living units' HP and
 * stamina back to WorldMapClick.UnitList, turns fallen units into death effects, opposing
 * experience and RemoveUnit calls, and ends a boss battle once the villain is gone. It finishes by
 * recording in BattleShape which formation columns one side has lost.
 */
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
	public	virtual 	void 			DeployHero (object thisHero)
	{
		// The previous hero is destroyed before spawning, so the new one replaces it rather than
		// joining it.
		if (HeroObject != null) { Destroy (HeroObject); }
		// Only a boxed int equal to 1 matches, because object.Equals defers to Int32.Equals; a
		// long or string 1 matches no branch. The hero spawns 20 units left of AllPosition with a
		// z offset from -10 to 9, since the integer Range excludes its maximum. Its Location is 13
		// units left, and it spawns with the selected formation's rotation while MyRotation is
		// always entry 1.
		if (Equals (thisHero, 1)) { HeroObject = (GameObject)Instantiate (HeroClass [1], AllPosition.transform.position + new Vector3 (-20, 0, Random.Range (-10, 10)), RotationVector [SelectedFormation]);
			HeroObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position+ new Vector3 (-13, 0, 0);
			HeroObject.GetComponent<HeroScript> ().MyRotation = RotationVector[1];			
			CurrentHero = 1; }
		// Branches 2 to 4 repeat branch 1, changing only the prefab index and CurrentHero.
		if (Equals (thisHero, 2)) { HeroObject = (GameObject)Instantiate (HeroClass [2], AllPosition.transform.position + new Vector3 (-20, 0, Random.Range (-10, 10)), RotationVector [SelectedFormation]);
			HeroObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position+ new Vector3 (-13, 0, 0);
			HeroObject.GetComponent<HeroScript> ().MyRotation = RotationVector[1];	
			CurrentHero = 2; }
		if (Equals (thisHero, 3)) { HeroObject = (GameObject)Instantiate (HeroClass [3], AllPosition.transform.position + new Vector3 (-20, 0, Random.Range (-10, 10)), RotationVector [SelectedFormation]);
			HeroObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position+ new Vector3 (-13, 0, 0);
			HeroObject.GetComponent<HeroScript> ().MyRotation = RotationVector[1];	
			CurrentHero = 3; }
		if (Equals (thisHero, 4)) { HeroObject = (GameObject)Instantiate (HeroClass [4], AllPosition.transform.position + new Vector3 (-20, 0, Random.Range (-10, 10)), RotationVector [SelectedFormation]);
			HeroObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position+ new Vector3 (-13, 0, 0);
			HeroObject.GetComponent<HeroScript> ().MyRotation = RotationVector[1];	
			CurrentHero = 4; }

			// These run after whichever branch matched; HeroSlot is 2 for every hero.
			HeroSlot = 2;
			HeroActive = true;
			HeroObject.GetComponent<HeroScript> ().attackSpeed = WorldStats.BattlePace;
			HeroObject.GetComponent<HeroScript> ().faction = 1;
	}
	public	virtual 	void 			DeployVillain (object thisVillain)
	{
		if (VillainObject != null) { Destroy (VillainObject); }

		// Villains spawn 20 units right of AllPosition with identity rotation and get a Location
		// 13 units right, facing RotationVector[8]; unlike the hero, VillainSlot is set inside
		// each branch.
		if (Equals (thisVillain, 1)) { VillainObject = (GameObject)Instantiate (VillainClass [1], AllPosition.transform.position + new Vector3 (20, 0, Random.Range (-10, 10)), new Quaternion (0,0,0,1));
			VillainObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position + new Vector3 (13, 0, 0);
			VillainObject.GetComponent<HeroScript> ().MyRotation = RotationVector[8];	
			VillainSlot = 2;
			CurrentVillain = 1; }

		if (Equals (thisVillain, 2)) { VillainObject = (GameObject)Instantiate (VillainClass [2], AllPosition.transform.position + new Vector3 (20, 0, Random.Range (-10, 10)), new Quaternion (0,0,0,1));
			VillainObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position + new Vector3 (13, 0, 0);
			VillainObject.GetComponent<HeroScript> ().MyRotation = RotationVector[8];	
			VillainSlot = 2;
			CurrentVillain = 2; }

		if (Equals (thisVillain, 3)) { VillainObject = (GameObject)Instantiate (VillainClass [3], AllPosition.transform.position + new Vector3 (20, 0, Random.Range (-10, 10)), new Quaternion (0,0,0,1));
			VillainObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position + new Vector3 (13, 0, 0);
			VillainObject.GetComponent<HeroScript> ().MyRotation = RotationVector[8];	
			VillainSlot = 2;
			CurrentVillain = 3; }

		if (Equals (thisVillain, 4)) { VillainObject = (GameObject)Instantiate (VillainClass [4], AllPosition.transform.position + new Vector3 (20, 0, Random.Range (-10, 10)), new Quaternion (0,0,0,1));
			VillainObject.GetComponent<HeroScript> ().Location = AllPosition.transform.position + new Vector3 (13, 0, 0);
			VillainObject.GetComponent<HeroScript> ().MyRotation = RotationVector[8];	
			VillainSlot = 2;
			CurrentVillain = 4; }

		// The villain gets the same battle pace as attack speed but faction 2, where the hero has
		// faction 1.
		VillainObject.GetComponent<HeroScript> ().attackSpeed = WorldStats.BattlePace;
		VillainObject.GetComponent<HeroScript> ().faction = 2;
	}

	public	virtual 	void 			CheckField ()
	{
		// FormationPosition is refreshed on every call, so the victory effect below spawns where
		// the formation currently stands.
		FormationPosition = AllPosition.transform.position;
		int g;
		// The boss ending applies only on terrain type 5 before the boss has been beaten, and only
		// once the villain object is gone.
		if (WorldMapClick.TerrainDef[Battleground] == 5 && BossVortexScript.hasWon == false) {
			if (VillainObject == null) {
				startFight = false;
				aiMood = 100;
				bossDeployMusic.audio.Stop ();
				bossBattleMusic.audio.Stop ();
				Instantiate (finalVictory, FormationPosition, new Quaternion (0,0,0,1));

				// Each army 2 entry is released on the world map and zeroed; index 0 is not used.
				for (int j = 1; j < 13; j++) {
					if (Army2 [j] != 0) {
						WorldMapClick.ClearUnit (Army2 [j]);
						Army2 [j] = 0;
					}
				}

				for (int j = 7; j < 13; j++) {
					if (PositionObject [j]) { Destroy (PositionObject [j]); }
				}

				WorldMapClick.CheckArmies ();
			}			
		}


		// HP and stamina are copied back for every occupied slot on each call, whether or not the
		// unit dies.
		for (g = 1; g < 13; g++) {
			if (PositionObject [g]) {
				WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_hp] = PositionObject [g].GetComponent<UnitScript> ().HP;
				WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_stm] = PositionObject [g].GetComponent<UnitScript> ().Stamina;

				// A unit at 0 HP or below dies only when its a_cantdie counter is used up;
				// otherwise the else branch keeps it at 1 HP and spends one charge. Example: a
				// counter of 2 gives two reprieves, and the third fall kills it.
				if (PositionObject [g].GetComponent<UnitScript> ().HP <= 0) {
					if (PositionObject [g].GetComponent<UnitScript> ().myStatus [a_cantdie] <= 0) {
						WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_hp] = 0;

						// Slots 1 to 6 are army 1, so their death pays every living unit in slots
						// 7 to 12; the else branch does the reverse.
						if (g < 7) {
							Instantiate (s_turtleDie, FormationVector [g], new Quaternion (0,0,0,1));
							for (int i = 7; i < 13; i++) {
								if (PositionObject [i]) {
						
									// Each surviving opponent gets 10, plus 10 per tier and 5 per
									// level the dead unit has above it; being lower never
									// subtracts. Example: dead unit tier 3 level 5, survivor tier
									// 1 level 2: 10 + 20 + 15 = 45.
									genExp = 10;


									if (WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_class]].s_tier > 
                                        WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_class]].s_tier) {
										genExp += (WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_class]].s_tier - 
                                            WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_class]].s_tier)*10;
									}
									if (WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_lvl] > 
                                        WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_lvl]) {
										genExp += (WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_lvl] - 
                                            WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_lvl])*5;
									}

									finalExp = (int)genExp;

									WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_exp] =  WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_exp] + finalExp;
								}
							}

							// Every army 1 index holding the dead unit's entry is removed; the
							// loop does not stop at the first match.
							for (int i = 1; i < 13; i++) {
								if (Army1 [i] == PositionObject [g].GetComponent<UnitScript> ().myEntry) {
									RemoveUnit (i,1);
								}
							}

						} else {
							Instantiate (s_owlDie, FormationVector [g], new Quaternion (0,0,0,1));

							for (int i = 1; i < 7; i++) {
								if (PositionObject [i]) {

									genExp = 10;

									if (WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_class]].s_tier > WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_class]].s_tier) {
										genExp += (WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_class]].s_tier - WorldMapClick.Unit [WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_class]].s_tier)*10;
									}
									if (WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_lvl] > WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_lvl]) {
										genExp += (WorldMapClick.UnitList [PositionObject [g].GetComponent<UnitScript> ().myEntry, u_lvl] - WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_lvl])*5;
									}

									finalExp = (int)genExp;

									WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_exp] =  WorldMapClick.UnitList [PositionObject [i].GetComponent<UnitScript> ().myEntry, u_exp] + finalExp;
								}
							}

							for (int i = 1; i < 13; i++) {
								if (Army2 [i] == PositionObject [g].GetComponent<UnitScript> ().myEntry) {
									RemoveUnit (i,2);
								}
							}
						}
					
						// The destroy comes after the experience and removal steps because both
						// read this object's UnitScript.
						Destroy (PositionObject [g]);
					

					} else {
						PositionObject [g].GetComponent<UnitScript> ().HP = 1;
						PositionObject [g].GetComponent<UnitScript> ().myStatus[a_cantdie] = PositionObject [g].GetComponent<UnitScript> ().myStatus [a_cantdie]  - 1;
					}
				}
			}
		}

		// BattleShape defaults to 1, and each later check overwrites earlier ones, so when several
		// hold the last wins. Columns pair slots 1/4 with 7/10, 2/5 with 8/11 and 3/6 with 9/12.
		BattleShape = 1;

		// Shapes 2 to 5 mark army 1 having emptied a column that army 2 still holds.
		if (PositionObject [2] == null && PositionObject [5] == null) {
			if (PositionObject [8] != null || PositionObject [11] != null) {
				BattleShape = 2;
			}
		}
		if (PositionObject [1] == null && PositionObject [4] == null) {
			if (PositionObject [7] != null || PositionObject [10] != null) {
				BattleShape = 3;
			}
		}
		if (PositionObject [3] == null && PositionObject [6] == null) {
			if (PositionObject [9] != null || PositionObject [12] != null) {
				BattleShape = 4;
			}
		}

		// Shape 5 needs both outer columns empty for army 1 and held by army 2. Example: with only
		// slots 2, 7, 8 and 9 occupied, shapes 3, 4 and 5 pass in turn, none later applies, and
		// the result is 5.
		if (PositionObject [1] == null && PositionObject [4] == null && PositionObject [3] == null && PositionObject [6] == null ) {
			if (PositionObject [7] != null || PositionObject [10] != null) {
				if (PositionObject [9] != null || PositionObject [12] != null) {	
					BattleShape = 5;
				}
			}
		}

		// Shapes 6 to 9 mirror 2 to 5 for army 2 emptying a column army 1 still holds; being
		// checked later, they override any of 2 to 5.
		if (PositionObject [8] == null && PositionObject [11] == null) {
			if (PositionObject [2] != null || PositionObject [5] != null) {
				BattleShape = 6;
			}
		}
		
		if (PositionObject [9] == null && PositionObject [12] == null) {
			if (PositionObject [3] != null || PositionObject [6] != null) {
				BattleShape = 7;
			}
		}
		
		if (PositionObject [7] == null && PositionObject [10] == null) {
			if (PositionObject [1] != null || PositionObject [4] != null) {
				BattleShape = 8;
			}
		}
		// Shape 9 mirrors shape 5 and, as the final check, overrides everything before it.
		if (PositionObject [7] == null && PositionObject [10] == null && PositionObject [9] == null && PositionObject [12] == null) {
			if (PositionObject [1] != null || PositionObject [4] != null) {
				if (PositionObject [3] != null || PositionObject [6] != null) {
					BattleShape = 9;
				}
			}
		}
	}
}
