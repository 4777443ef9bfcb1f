/*
 * Generates and renders a 10 by 10 tile world map held in shared arrays indexed 1 to 100, ten
 * tiles per row, so tile n has its left and right neighbours at n-1 and n+1 and the tiles above
 * and below at n-10 and n+10. NewMap rolls terrain, places the start tile, the enemy capital,
 * starting units, ten barracks and ten goodie huts, and writes everything into the tile arrays.
 * BuildMap reads those arrays, instantiates the tile, building, harvester and road objects, and
 * flags adjacency and visibility. FixedUpdate slides the UI panels, clears the selection on a key
 * release and counts down the zoom into a battle. CheckMoves and CheckRoads answer questions about
 * single tiles for the selection and build code.
 */
using UnityEngine;

public partial class WorldMapClick : MonoBehaviour {

	private bool selClearKeyWasHeld;

	/// <summary>
	/// Rolls a fresh map over tiles 1 to 100 and then carves out fixed features; later steps
	/// overwrite earlier rolls, so the order of these blocks decides the final terrain.
	/// </summary>
	public virtual void NewMap () {
		int tile = 1;
		for (int i = 1; i <= 100; i += 1) {
			// Random.Range with ints excludes the maximum, so this gives 0, 1 or 2; the 1-in-10
			// roll to 3 can then be overridden by the 1-in-15 roll to 4.
			TerrainDef[tile] = Random.Range(0,3);
			if (Random.Range(0,10) == 5) { TerrainDef[tile] = 3;}
			if (Random.Range(0,15) == 14) { TerrainDef[tile] = 4;}
			TerrainStat[tile] = 1;
			Sieged[tile] = 0;
			CitadelStat[tile] = 0;
			TowerStat[tile] = 0;
			RoadBuilt[tile] = false;
			Purifying[tile] = 0;
			Corrupting[tile] = 0;
			Firestorm[tile] = false;
			Gale_Of_Striking[tile] = false;
			Arcane_Shield[tile] = false;
			Plagued[tile] = false;
			Shroud_Of_Darkness[tile] = false;
			Curse_Of_Malignancy[tile] = false;
			Rain_Of_Suffering[tile] = false;
			Torturous_Wrath[tile] = false;
			Briar_Blight[tile] = false;
			Smoldering_Blades[tile] = false;
			Flight_Foot[tile] = false;
			Cycloned[tile] = false;
			Light_Of_Purity[tile] = false;
			Vision_Content = false;
			Hand_Of_Winter[tile] = false;
			Font_Of_Power[tile] = false;
			Arcane_Enlightened = false;
			Cleansing_Inferno[tile] = false;
			Celestial_Tears[tile] = false;
			Blade_Of_The_Reaper[tile] = false;
			TileRotation[tile] = Random.Range(0,4) * 90;
			tile++;
		}
		// 12 to 18 keeps the start tile in the second row and away from both row ends, so every
		// offset of ±1, ±9, ±10 and ±11 used below stays on the board and never wraps to another
		// row; +20 lands in 32 to 38.
		theglenspot = Random.Range(12, 19);
		TerrainDef[theglenspot] = 6;
		TerrainStat[theglenspot] = 2;
		TileRotation[theglenspot] = 0;
		RoadBuilt[theglenspot] = true;
		if (WorldStats.AdvStart) {
			for (int i = 1; i < 13; i += 1) {
				GenerateUnit (theglenspot,1, 3, 0);
			}
			// The citadel two rows below the start tile gets three each of unit types 21, 23 and
			// 22.
			RoadBuilt[theglenspot + 10] = true;
			RoadBuilt[theglenspot + 20] = true;
			CitadelStat[theglenspot + 20] = 1;
			for (int i = 1; i < 4; i += 1) {
				GenerateUnit(theglenspot + 20,21, 3, 0);
			}
			for (int i = 1; i < 4; i += 1) {
				GenerateUnit(theglenspot + 20,23, 3, 0);
			}
			for (int i = 1; i < 4; i += 1) {
				GenerateUnit(theglenspot + 20,22, 3, 0);
			}
		}
		else {
			for (int i = 1; i < 7; i += 1) {
				GenerateUnit (theglenspot,1, 3, 0);
			}
		}
		// Forces fixed terrain onto all eight tiles around the start; goodie huts later skip these
		// same eight tiles so these values are not overwritten.
		if (WorldStats.SureResource) {
			TerrainDef[theglenspot - 1] = 1;
			TerrainDef[theglenspot + 1] = 0;
			TerrainDef[theglenspot - 10] = 1;
			TerrainDef[theglenspot + 10] = 0;
			TerrainDef[theglenspot - 11] = 2;
			TerrainDef[theglenspot + 9] = 2;
			TerrainDef[theglenspot - 9] = 2;
			TerrainDef[theglenspot + 11] = 4;
		}
		// Lands in 81 to 89, which is the ninth row.
		enemyCapital = Random.Range(81,90);
		TerrainDef[enemyCapital] = 5;
		TileRotation[enemyCapital] = 180;
		if (WorldStats.AdvStart) {
			// Every tile within distance 2 of the start tile, measured in TilePosition units, gets
			// TerrainStat 2 and is counted in TurtleTiles.
			for (int i = 1; i < 101; i += 1) {
				if (Vector3.Distance (TilePosition[i], TilePosition[theglenspot]) <= 2 && i != theglenspot) {
					TerrainStat[i] = 2;
					TurtleTiles += 1;
				}
			}
		}
		tempArray.Clear();
		// Barracks candidates: never terrain 4, the start tile or the capital, and kept at least a
		// set distance from the start tile; with AdvStart only tiles still at TerrainStat 1
		// qualify.
		if (WorldStats.BreathingRoom) {
			for (int i = 1; i <= 100; i += 1) {
				if (TerrainDef[i] != 4 && i != theglenspot && i != enemyCapital && Vector3.Distance (TilePosition[i], TilePosition[theglenspot]) > 2.5f) {
					tempArray.Add (i);
				}
			}
		}
		else {
			for (int i = 1; i <= 100; i += 1) {
				if (TerrainDef[i] != 4 && i != theglenspot && i != enemyCapital) {
					if (!WorldStats.AdvStart) {
						if (Vector3.Distance (TilePosition[i], TilePosition[theglenspot]) > 1.5f) {
							tempArray.Add (i);
						}
					}
					else {
						if (Vector3.Distance (TilePosition[i], TilePosition[theglenspot]) > 1.5f && TerrainStat[i] == 1) {
							tempArray.Add (i);
						}
					}
				}
			}
		}
		// Draws ten barracks sites without replacement by removing each pick, so no tile gets two
		// barracks; the candidate list needs at least ten entries or the index goes out of range.
		for (int i = 0; i <= 9; i += 1) { 
			tempTile = Random.Range(0,tempArray.length);
			BarracksLoc[i] = (int)(tempArray[tempTile]);
			BarracksStat[i] = 1;
			tempArray.RemoveAt(tempTile);
		}

		tempArray.Clear();

		// Rebuilds the candidate list for goodie huts with the same exclusions, and in the same
		// pass resets GoodieHut and rolls weather for every tile.
		for (int i = 1; i <= 100; i += 1) {
			GoodieHut[i] = 0;
			if (TerrainDef[i] != 4 && i != theglenspot && i != enemyCapital) {
				if (!WorldStats.SureResource) {
					if (!WorldStats.AdvStart) {
						tempArray.Add(i);
					}
					else {
						if (TerrainStat[i] == 1) {
							tempArray.Add(i);
						}
					}
				}
				else {
					if (!(i == theglenspot - 9) && !(i == theglenspot - 10) && !(i == theglenspot - 11) && !(i == theglenspot - 1) && !(i == theglenspot + 1) && !(i == theglenspot + 9) && !(i == theglenspot + 10) && !(i == theglenspot + 11)) {
						if (!WorldStats.AdvStart) {
							tempArray.Add(i);
						}
						else {
							if (TerrainStat[i] == 1) {
								tempArray.Add(i);
							}
						}
					}
				}
			}
			// About one tile in ten gets weather 1 to 4; on terrain 2 the values 2 and 4 become 5
			// and 6.
			if (Random.Range(0,10) == 9) {
				Weather[i] = Random.Range(1,5);
				if (TerrainDef[i] == 2) {
					if (Weather[i] == 2) { Weather[i] = 5; }
					if (Weather[i] == 4) { Weather[i] = 6; }
				}
			}
		}
		// Places huts 1 to 10 one at a time, each removed from the list after use so no tile gets
		// two huts; each hut also fixes its tile's terrain and rotation.
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 2;
		GoodieHut[(int)tempArray[tempVar]] = 1;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 0;
		GoodieHut[(int)tempArray[tempVar]] = 2;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 1;
		GoodieHut[(int)tempArray[tempVar]] = 3;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 1;
		GoodieHut[(int)tempArray[tempVar]] = 4;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 0;
		GoodieHut[(int)tempArray[tempVar]] = 5;
		TileRotation[(int)tempArray[tempVar]] = 180;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 1;
		GoodieHut[(int)tempArray[tempVar]] = 6;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 0;
		GoodieHut[(int)tempArray[tempVar]] = 7;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 0;
		GoodieHut[(int)tempArray[tempVar]] = 8;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 1;
		GoodieHut[(int)tempArray[tempVar]] = 9;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);
		tempVar = Random.Range(0, tempArray.length);
		TerrainDef[(int)tempArray[tempVar]] = 1;
		GoodieHut[(int)tempArray[tempVar]] = 10;
		TileRotation[(int)tempArray[tempVar]] = 0;
		tempArray.RemoveAt(tempVar);

	}

	/// <summary>
	/// Runs each physics step: panel y positions move 15 units per step toward -401 (hidden) or 69,
	/// while their x positions are recomputed from the screen width so they stay centred when the
	/// window changes size.
	/// </summary>
	public virtual void FixedUpdate () {
		if (selectedtile <= 0 || TileArmies.length <= 0) {
			tpx = -512 + Screen.width / 2;
			tux = -369 + Screen.width / 2;
			tux2 = -226 + Screen.width / 2;
			tpy = (int)Mathf.MoveTowards(tpy, -401, 15);
			tuy = (int)Mathf.MoveTowards(tuy, -401, 15);
			tuy2 = (int)Mathf.MoveTowards(tuy2, -401, 15);
			opy = (int)Mathf.MoveTowards(opy, -401, 15);
		}
		if (SelectingSpell) {
			gsy = (int)Mathf.MoveTowards(gsy, 69, 15);
			gsx = 299 + Screen.width / 2;
		}
		else {
			gsy = (int)Mathf.MoveTowards(gsy, -401, 15);
			gsx = 299 + Screen.width / 2;
		}
		// GetKeyUp is only true for one rendered frame, which a fixed step can miss, so the held
		// state from the previous step is kept and a release is also caught by comparing it with
		// the held state now.
		bool selClearKeyHeld = Input.GetKey("backspace") || Input.GetKey("return") || Input.GetKey("enter");
		if (Input.GetKeyUp("backspace") || Input.GetKeyUp("return") || Input.GetKeyUp("enter") || (selClearKeyWasHeld && !selClearKeyHeld)) { uni_sel.Clear(); arm_sel.Clear(); u_sel = 0; a_sel = 0;}
		selClearKeyWasHeld = selClearKeyHeld;
		// Zoom countdown: when it reaches 200 the screen fade starts, and when it has dropped to
		// 10 the battle loads, so from 200 that is 190 more steps. Holding space sets 201, which
		// the next decrement turns into 200, jumping straight to the fade.
		if (TileZoom > 0) {
			TileZoom--;
			if (TileZoom == 200) {
				WorldStats.goingToBattle = true;
				WorldStats.goingblack = 200;
			}
			if (Input.GetKey("space")) { TileZoom = 201; }
		}
		if (TileZoom <= 10 && TileZoom > 0) {
			TileZoom = 0;
			WorldStats.goingToBattle = false;
			WorldStats.goingblack = 0;
			WorldStats.inworldmap = false;
			StartBattle(tileToZoom);
		}
	}

	public virtual void OnMouseDown () {
		
	}

	/// <summary>
	/// Walks the grid in row order with me running from 1 to 100 while offx and offy count the rows
	/// and columns, then places objects for each tile according to its state arrays.
	/// </summary>
	public virtual void BuildMap () {
		bool tempo = true;
		me = 1;
		// Recalculates the stats of every unit in each of the 1000 army slots that has a position,
		// before any tiles are placed.
		for (int tArmy = 0; tArmy < 1000; tArmy += 1) {
			if (ArmyPos[tArmy] > 0) {
				for (int i = 1; i < 13; i += 1) {
					if (ArmyList[tArmy, i] > 0) {
						CalculateUnitStats(ArmyList[tArmy, i]);
					}
				}
			}
		}
		for (offx = 1; offx < 11; offx += 1) {
			for (offy = 1; offy < 11; offy += 1) {
				AdjEnemy[me] = false; AdjFriendly[me] = false; Buildable[me] = true; CheckGarrison(me);
				// TerrainStat 2 uses the TileStat prefabs and TerrainStat 1 the TileStatOwl
				// prefabs; MapTileScript.mine links each spawned tile back to its index.
				if (TerrainStat[me] == 2) {
					TileID[me] = Instantiate(TileStat[TerrainDef[me]], TilePosition[me], Quaternion.Euler(-90,TileRotation[me],0));
					TileID[me].GetComponent<MapTileScript>().mine = me;
					Scouted[me] = true;
					if (Sieged[me] > 0) { TileSiegeObj[me] = Instantiate(siegeEvil,TilePosition[me],new Quaternion(0,0,0,1)); }
					// A tower standing on a TerrainStat 2 tile is removed: every villain whose
					// Tower is this tile gets negative status, tower and HP values, and its army
					// position is cleared and its units cleared.
					if (TowerStat[me] > 0) {
						TowerStat[me] = 0;
						for (int i = 0; i < 10; i += 1) {
							if (Villain[i].Tower == me) {
								Villain[i].Status = -10;
								Villain[i].Tower = -5;
								Villain[i].HP = -50;
								ArmyPos[Villain[i].myArmy] = 0;
								for (int f = 1; f < 13; f += 1) {
									if (ArmyList[Villain[i].myArmy, f] != 0) {
										ClearUnit(ArmyList[Villain[i].myArmy, f]);
									}
								}
							}
						}
					}
				}
				if (TileGarrison[me]) { Scouted[me] = true; }
				if (TerrainStat[me] == 1) {
					Buildable[me] = false;
					if (HasBeenScouted[me]) { Scouted[me] = true; }
					TileID[me] = Instantiate(TileStatOwl[TerrainDef[me]], TilePosition[me], Quaternion.Euler(-90,TileRotation[me],0));
					TileID[me].GetComponent<MapTileScript>().mine = me;
					if (Sieged[me] > 0) { TileSiegeObj[me] = Instantiate(siegeGood,TileID[me].transform.position,new Quaternion(0,0,0,1)); }
				}
				// The construction model shows for a CitadelStat below -20 or any CitadelBuild in
				// progress; values 1 to 4 choose the finished citadel model.
				if (CitadelStat[me] < -20) {
					LiveCitObj[me] = Instantiate(constructCitadel,TilePosition[me],new Quaternion(0,0,0,1));
				}
				if (CitadelBuild[me] > 0) {
					LiveCitObj[me] = Instantiate(constructCitadel, TilePosition[me],new Quaternion(0,0,0,1));
				}
				if (CitadelStat[me] == 1) {
					LiveCitObj[me] = Instantiate(WoodCitadel, TilePosition[me],new Quaternion(0,0,0,1));
				}
				if (CitadelStat[me] == 2) {
					LiveCitObj[me] = Instantiate(StoneCitadel, TilePosition[me],new Quaternion(0,0,0,1));
				}
				if (CitadelStat[me] == 3) {
					LiveCitObj[me] = Instantiate(IronCitadel, TilePosition[me],new Quaternion(0,0,0,1));
				}
				if (CitadelStat[me] == 4) {
					LiveCitObj[me] = Instantiate(RuneCitadel, TilePosition[me],new Quaternion(0,0,0,1));
				}
				if (BeaconStat[me] == 1) { Beacon[me] = Instantiate(WoodBeacon,TileID[me].transform.position,new Quaternion(0,0,0,1)); }
				if (BeaconStat[me] == 2) { Beacon[me] = Instantiate(StoneBeacon,TileID[me].transform.position,new Quaternion(0,0,0,1)); }
				if (BeaconStat[me] == 3) { Beacon[me] = Instantiate(IronBeacon,TileID[me].transform.position,new Quaternion(0,0,0,1)); }
				if (BeaconStat[me] == 4) { Beacon[me] = Instantiate(RuneBeacon,TileID[me].transform.position,new Quaternion(0,0,0,1)); }
				if (TowerStat[me] > 0) { TowerObj[me] = Instantiate(ET, TileID[me].transform.position, new Quaternion(0,0,0,1)); Visible[me] = true; }
				// Harvester types 1 to 6 each have their own model and height offset above the
				// tile.
				if (TileHarvested[me] == 1) { HarvesterObj[me] = Instantiate(foodharvester,TileID[me].transform.position + new Vector3(0,0.5f,0),new Quaternion(0,0,0,0)); }
				if (TileHarvested[me] == 2) { HarvesterObj[me] = Instantiate(woodharvester,TileID[me].transform.position + new Vector3(0,0.5f,0),new Quaternion(0,0,0,0)); }
				if (TileHarvested[me] == 3) { HarvesterObj[me] = Instantiate(stoneharvester,TileID[me].transform.position + new Vector3(0,1.25f,0),new Quaternion(0,0,0,0)); }
				if (TileHarvested[me] == 4) { HarvesterObj[me] = Instantiate(metalharvester,TileID[me].transform.position + new Vector3(0,1.25f,0),new Quaternion(0,0,0,0)); }
				if (TileHarvested[me] == 5) { HarvesterObj[me] = Instantiate(magicharvester,TileID[me].transform.position + new Vector3(0,0.75f,0),new Quaternion(0,0,0,0)); }
				if (TileHarvested[me] == 6) { HarvesterObj[me] = Instantiate(fishharvester,TileID[me].transform.position + new Vector3(0,0.75f,0),new Quaternion(0,0,0,0)); }
				if (AutoHarvest[me] > 0) { AutoObj[me] = Instantiate(AHObj, TileID[me].transform.position, new Quaternion(0,0,0,1)); }

				// A TerrainStat 2 tile is always visible and becomes AdjEnemy if any orthogonal
				// neighbour has OwlGarrison; the row-start and row-end exclusions stop, for
				// example, tile 11 from counting tile 10 as its left neighbour.
				if (TerrainStat[me] == 2) {
					Visible[me] = true;
					if (me - 1 >= 1 && me != 11 && me != 21 && me != 31 && me != 41 && me != 51 && me != 61 && me != 71 && me != 81 && me != 91 && OwlGarrison[me-1]) { AdjEnemy[me] = true; }
					if (me + 1 <= 100 && me != 10 && me != 20 && me != 30 && me != 40 && me != 50 && me != 60 && me != 70 && me != 80 && me != 90 && OwlGarrison[me+1]) { AdjEnemy[me] = true; }
					if (me - 10 >= 1 && OwlGarrison[me-10]) { AdjEnemy[me] = true; }
					if (me + 10 <= 100 && OwlGarrison[me+10]) { AdjEnemy[me] = true;}
				}
				FoW();
				// Only the link to the left (me-1) and the link above (me-10) are built, so each
				// pair of road tiles gets one segment, placed half a tile toward that neighbour.
				if (me - 1 >= 1 && me != 11 && me != 21 && me != 31 && me != 41 && me != 51 && me != 61 && me != 71 && me != 81 && me != 91 && RoadBuilt[me] == tempo && RoadBuilt[me-1]) {
					ObjRoad1[me] = Instantiate(roads[Random.Range(0,4)],TileID[me].transform.position + new Vector3(0,0,-0.5f),new Quaternion(0,0,0,0));
					ObjRoad1[me].transform.Rotate(new Vector3(0,90,0));
				}
				if (me - 10 >= 1 && RoadBuilt[me] == tempo && RoadBuilt[me-10]) {
					ObjRoad2[me] = Instantiate(roads[Random.Range(0,4)],TileID[me].transform.position + new Vector3(-0.5f,0,0),new Quaternion(0,0,0,1));
				}
				me += 1;
			}
		}
		CheckBuildings();
		// After the grid exists: purify and corrupt markers are only spawned when TileAlign has no
		// object yet, and goodie hut tiles that are visible or at TerrainStat 2 get their tile
		// object swapped for the hut prefab, keeping its position, rotation and index.
		for (int i = 1; i <= 100; i += 1) {
			if (Purifying[i] > 0) {
				if (!TileAlign[i])  { TileAlign[i] = Instantiate(purifyObj, TileID[i].transform.position, new Quaternion(0,0,0,1)); }
			}
			if (Corrupting[i] > 0) {
				if (!TileAlign[i])  { TileAlign[i] = Instantiate(corruptObj, TileID[i].transform.position, new Quaternion(0,0,0,1)); }
			}
			if (TileID[i] != null) {
				if (GoodieHut[i] != 0) {
					if (Visible[i] | TerrainStat[i] == 2) {
						tempVector = TileID[i].transform.position;
						tempRotation = TileID[i].transform.rotation;
						
						Destroy(TileID[i]);
						TileID[i] = Instantiate(RefGoodies[GoodieHut[i]],tempVector,tempRotation);
						TileID[i].GetComponent<MapTileScript>().mine = i;
					}
				}
			}
		}
		redeployowls = false;
		CheckMagic();
	}

	/// <summary>
	/// thistile must hold a boxed int, or the cast throws; the tile index is stored for the battle
	/// before the Battlefield scene loads.
	/// </summary>
	public virtual void StartBattle (object thistile) {
		ActiveTile = (int)(thistile);
		BattleScript.Battleground = (int)thistile;
		Application.LoadLevel("Battlefield");
	}

	/// <summary>
	/// Steps a layout cursor 40 across and wraps after 240, for example 230 goes to 270, which
	/// resets to 30 and moves down 60.
	/// </summary>
	public virtual void nextpane () {
		paneleft += 40;
		if (paneleft > 240) {paneleft = 30; panetop += 60;}
		paneright = paneleft + 40;
	}

	public virtual void nextleftpane () {
		leftpaneleft += 40;
		if (leftpaneleft > 900) {leftpaneleft = 780; leftpanetop += 60;}
		int leftpaneright = leftpaneleft + 40;
	}

	/// <summary>
	/// Adds road segments with the same left and up rule as BuildMap but using roadsStatic, and
	/// skips any link that already has an object, so repeated calls only add links for newly built
	/// roads.
	/// </summary>
	public static void BuildRoads (int me) {
		var tempo = true;
		for (me = 1; me <= 100; me += 1) {
			if (me - 1 >= 1 && me != 11 && me != 21 && me != 31 && me != 41 && me != 51 && me != 61 && me != 71 && me != 81 && me != 91 && RoadBuilt[me] == tempo && RoadBuilt[me-1] && ObjRoad1[me] == null) {
				ObjRoad1[me] = Instantiate(roadsStatic[Random.Range(0,4)],TileID[me].transform.position + new Vector3(0,0,-0.5f),new Quaternion(0,0,0,0));
				ObjRoad1[me].transform.Rotate(new Vector3(0,90,0));
			}
			if (me - 10 >= 1 && RoadBuilt[me] == tempo && RoadBuilt[me-10] && ObjRoad2[me] == null) {
				ObjRoad2[me] = Instantiate(roadsStatic[Random.Range(0,4)],TileID[me].transform.position + new Vector3(-0.5f,0,0),new Quaternion(0,0,0,1));
			}
		}
	}

	/// <summary>
	/// Fills Movable for all 100 tiles from myTile. All are cleared when nothing is selected, when
	/// no selected army has faction 1, or when any unit in the selected armies has already moved.
	/// </summary>
	public static void CheckMoves (int myTile) {
		moved = false;
		bool moveable = false;
		if (arm_sel.length > 0) {
			for (int b = 0; b < arm_sel.length; b += 1) {
				if ((int)arm_sel[b] > 0) {
					if (ArmyFaction[(int)arm_sel[b]] == 1) { moveable = true;}
					for (int i = 1; i < 13; i += 1) {
						if (ArmyList[(int)arm_sel[b],i] != 0) {
							if (UnitList[ArmyList[(int)arm_sel[b],i],u_moved] > 0) { moved = true; }
						}
					}
				}
			}
			if (!moved && moveable != false) {
				for (int me = 1; me <= 100; me += 1) {
					Movable[me] = false; CheckGarrison(myTile);
					if (!Briar_Blight[myTile]) {
						// A tile holding both garrison flags can only reach distance below 1.1;
						// otherwise the limit is 2.1, or 3.1 with Flight_Foot, and when both tiles
						// have roads the target is allowed whatever its distance.
						if (TileGarrison[myTile] && OwlGarrison[myTile]) { if (Vector3.Distance(TilePosition[myTile],TilePosition[me]) < 1.1f) {Movable[me] = true;} }
						else {
							if (!Flight_Foot[myTile]) { if (Vector3.Distance(TilePosition[myTile],TilePosition[me]) < 2.1f) {Movable[me] = true;} }
							else { if (Vector3.Distance(TilePosition[myTile],TilePosition[me]) < 3.1f) {Movable[me] = true;}}
						}
						if (RoadBuilt[me] && RoadBuilt[myTile]) {Movable[me] = true;}
					}
					else {if (Vector3.Distance(TilePosition[myTile],TilePosition[me]) < 1.1f) {Movable[me] = true;}}
					if (Cycloned[myTile]) { Movable[me] = false; }
					if (!Visible[me]) {Movable[me] = false;}
				}
			}
			else {
				for (int me = 1; me < 101; me += 1) {
					Movable[me] = false;
				}
			}
		}
		else {
			for (int me = 1; me < 101; me += 1) {
				Movable[me] = false;
			}
		}
	}
	
	/// <summary>
	/// Returns true when any orthogonal neighbour of me has a road; for example for me 20, the end
	/// of row two, the right-hand check is skipped because tile 21 starts the next row.
	/// </summary>
	public static bool CheckRoads (bool construct, int me) {
		var tempo = true;
		construct = false;
		if (me - 1 >= 1 && me != 11 && me != 21 && me != 31 && me != 41 && me != 51 && me != 61 && me != 71 && me != 81 && me != 91 && RoadBuilt[me-1] == tempo) { construct = true; }
		if (me + 1 <= 100 && me != 10 && me != 20 && me != 30 && me != 40 && me != 50 && me != 60 && me != 70 && me != 80 && me != 90 && RoadBuilt[me+1] == tempo) { construct = true; }
		if (me - 10 >= 1 && RoadBuilt[me-10] == tempo) { construct = true;}
		if (me + 10 <= 100 && RoadBuilt[me+10] == tempo) { construct = true;}
		return construct;
	}
}
