/*
 * Runs once per frame on the world map. It slides a side panel in while a tile is selected and
 * sorts the selected tile's armies by faction. From that sort it decides which of the five action
 * panels (tp, tu, tu2, op, ou) to show, then moves each shown panel toward its slot and each
 * hidden one off-screen. While WorldStats.startnewgame is 1, it also resets army, unit and tech
 * data, builds a new map, scales the enemy and starting resources from Difficulty, Aggression and
 * AdvStart, places AI armies, plans their goals and sets hero stats.
 */
using UnityEngine;

public partial class WorldMapClick : MonoBehaviour{

void Update () {

// With a tile selected, the panel's x moves 15 pixels per frame toward Screen.width - 256;
// otherwise it jumps back to Screen.width, just past the right edge.
if(selectedtile > 0){
	tix = (int)Mathf.MoveTowards(tix, Screen.width - 256, 15);
}
else{
	tix = Screen.width;
}

// tempInt ends as 1 if only faction-2 armies are on the tile, 2 if only faction 1, and 3 if both;
// for factions [1, 2] it goes 0 → 2 → 3.
tempInt = 0;
canFight = false;
int a;
if(TileArmies.length > 0){
	for (a = 0; a < TileArmies.length; a++){
		if(ArmyFaction[(int)TileArmies[a]] == 2 && tempInt == 0)
			tempInt = 1;
		if(ArmyFaction[(int)TileArmies[a]] == 1 && tempInt == 0)
			tempInt = 2;
		if(ArmyFaction[(int)TileArmies[a]] == 2 && tempInt == 2)
			tempInt = 3;
		if(ArmyFaction[(int)TileArmies[a]] == 1 && tempInt == 1)
			tempInt = 3;
		}
	if(tempInt == 1){
		tp = false;
		tu = false;
		tu2 = false;
		if(Visible[selectedtile])
			op = true;
		ou = false;
		if(Visible[selectedtile] && arm_sel.length > 0)
			ou = true;
		}
	if(tempInt == 2){
		tp = true;
		tu = false;
		tu2 = false;
		if(arm_sel.length > 0)
			tu = true;
		if(arm_sel.length == 2)
			tu2 = true;
		op = false;
		ou = false;
		}
	if(tempInt == 3){
		tp = true;
		if(Visible[selectedtile])
			op = true;
		tu = false;
		tu2 = false;
		ou = false;
		if(Visible[selectedtile] && arm_sel.length > 0){
			// When the selection is not exactly two armies, tu needs some selected army and army
			// a_sel to both be faction 1, and ou needs any selected army of faction 2.
			if(arm_sel.length != 2){
				for (a = 0; a < arm_sel.length; a++){
					if(ArmyFaction[(int)arm_sel[a]] == 1 && ArmyFaction[a_sel] == 1)
						tu = true;
					if(ArmyFaction[(int)arm_sel[a]] == 2)
						ou = true;
					}
				}
			else{
				// With two selected armies, both faction 1 shows both tu panels, while one
				// faction-1 army paired with another faction sets canFight and shows tu and ou.
				if(ArmyFaction[(int)arm_sel[0]] == 1 && ArmyFaction[(int)arm_sel[1]] == 1){
					tu = true;
					tu2 = true;
					ou = false;
					}
				else if(ArmyFaction[(int)arm_sel[0]] == 1 || ArmyFaction[(int)arm_sel[1]] == 1){
					tu = true;
					tu2 = false;
					canFight = true;
					ou = true;
					}
				else{
					tu2 = false;
					ou = true;
					}
				}
			}
		}
	}
else{
	tp = false;
	op = false;
	tu = false;
	tu2 = false;
	ou = false;
	}

// Shown panels take slots left to right from Screen.width/2 - 512, 143 pixels apart; at width 1280
// tp sits at 128, tu at 271, and tu2 at 309 after its extra 38.
if(selectedtile != 0){
	tempInt = -512 + Screen.width / 2;
	if(tp){
		tpx = (int)Mathf.MoveTowards(tpx, tempInt, 25);
		// A panel first slides sideways and drops to y 29 only once its x reaches the slot; hidden
		// panels rise toward y -401.
		if(tpx == tempInt)
			tpy = (int)Mathf.MoveTowards(tpy, 29, 25);
		tempInt += 143;
		}
	else{
		if(tpy != -401)
			tpy = (int)Mathf.MoveTowards(tpy, -401, 25);
		}
	if(tu){
		tux = (int)Mathf.MoveTowards(tux, tempInt, 25);
		if(tux == tempInt)
			tuy = (int)Mathf.MoveTowards(tuy, 29, 25);
		tempInt += 143;
		}
	else{
		if(tuy != -401)
			tuy = (int)Mathf.MoveTowards(tuy, -401, 25);
		}
	if(tu2){
		tempInt += 38;
		tux2 = (int)Mathf.MoveTowards(tux2, tempInt, 25);
		if(tux2 == tempInt)
			tuy2 = (int)Mathf.MoveTowards(tuy2, 29, 25);
		tempInt += 143;
		}
	else{
		if(tuy2 != -401)
			tuy2 = (int)Mathf.MoveTowards(tuy2, -401, 25);
		}
	if(op){
		// When canFight is set, op is pushed 38 pixels further right.
		if(canFight)
			tempInt += 38;
		opx = (int)Mathf.MoveTowards(opx, tempInt, 25);
		if(opx == tempInt)
			opy = (int)Mathf.MoveTowards(opy, 29, 25);
		tempInt += 143;
		}
	else{
		if(opy != -401)
			opy = (int)Mathf.MoveTowards(opy, -401, 25);
		}
	if(ou){
		oux = (int)Mathf.MoveTowards(oux, tempInt, 25);
		if(oux == tempInt)
			ouy = (int)Mathf.MoveTowards(ouy, 29, 25);
		tempInt += 143;
		}
	else{
		if(ouy != -401)
			ouy = (int)Mathf.MoveTowards(ouy, -401, 25);
		}
	// The sr panel's y follows only the sr flag and is not part of the slot layout.
	if(sr)
		sry = (int)Mathf.MoveTowards(sry, 29, 25);
	else
		sry = (int)Mathf.MoveTowards(sry, -401, 25);
	}
else{
	// With no tile selected, every panel, sr included, rises toward y -401.
	if(opy != -401)
		opy = (int)Mathf.MoveTowards(opy, -401, 25);
	if(ouy != -401)
		ouy = (int)Mathf.MoveTowards(ouy, -401, 25);
	if(tuy2 != -401)
		tuy2 = (int)Mathf.MoveTowards(tuy2, -401, 25);
	if(tuy != -401)
		tuy = (int)Mathf.MoveTowards(tuy, -401, 25);
	if(tpy != -401)
		tpy = (int)Mathf.MoveTowards(tpy, -401, 25);
	if(sry != -401)
		sry = (int)Mathf.MoveTowards(sry, -401, 25);
	}


if(WorldStats.startnewgame == 1){
	// Index 0 of the army and unit arrays is skipped by these loops.
	for (a = 1; a < 1000; a++){
		for (var b = 1; b < 13; b++)
			ArmyList[a, b] = 0;
		ArmyPos[a] = 0;
		ArmyFaction[a] = 0;
		ArmyAI[a] = 0;
		ArmyGoal[a] = 0;
		ArmyOP[a, 0] = 0;
		ArmyOP[a, 1] = 0;
		}
	for (a = 1; a < 2000; a++){
		for (var b = 0; b < 13; b++)
			UnitList[a, b] = 0;
		}
	// Techs 1 to 47 lose their research and timer; techs 1 to 3 stay discovered and all others are
	// undiscovered.
	for (var c = 1; c < 48; c++){
		WorldStats.MyTechs[c].isResearched = false;
		switch (c) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			default:
		        WorldStats.MyTechs[c].isDiscovered = false;
		        break;
			}	
		WorldStats.MyTechs[c].C_Time = 0;
		}
	TurtleTiles = 0;
	NewMap();
	if(WorldStats.Aggression <= 10){
		if(!WorldStats.AdvStart)
			OwlAggro = 2;
		else
			OwlAggro = 5;
		}
	else{
		if(!WorldStats.AdvStart)
			OwlAggro = 4;
		else
			OwlAggro = 10;
		}
	if(WorldStats.Difficulty <= 8){
		if(!WorldStats.AdvStart){
			OwlToughness = 2;
			TierCounter = 3;
			}
		else{
			OwlToughness = 5;
			TierCounter = 1;
			}
		}
	else{
		if(!WorldStats.AdvStart){
			OwlToughness = 4;
			TierCounter = 2;
			}
		else{
			OwlToughness = 10;
			TierCounter = 2;
			}
		}
	if(!WorldStats.AdvStart)
		OwlTier = 1;
	else
		OwlTier = 3;
	// Setting 2 here keeps this setup from running again on the next frame.
	WorldStats.startnewgame = 2;
	if(!WorldStats.AdvStart){
		WorldStats.RLumber = 500;
		WorldStats.RFood = 200;
		WorldStats.RMetal = 0;
		WorldStats.RStone = 0;
		WorldStats.Mana = 0;
		WorldStats.MaxAP = 120;
		WorldStats.AP = WorldStats.MaxAP;
		}
	else{
		WorldStats.RLumber = 800;
		WorldStats.RFood = 500;
		WorldStats.RMetal = 450;
		WorldStats.RMagic = 300;
		WorldStats.RStone = 600;
		WorldStats.Mana = 0;
		WorldStats.MaxAP = 240;
		WorldStats.AP = WorldStats.MaxAP;
		}
	Debug.Log(WorldStats.TowerRate + " Tower Rate. ");
	
	// Candidate spawn tiles are tiles 1 to 100 with TerrainStat 1, leaving out enemyCapital.
	tempArray.Clear();
	for (a = 1; a < 101; a++)
		{
		if(TerrainStat[a] == 1 && a != enemyCapital)
			tempArray.Add(a);
		}
	// Difficulty 16 places 10 armies, 8 places 20 and 4 places 30; other values place none, and
	// removing each used tile keeps every spawn tile different.
	if(WorldStats.Difficulty == 16)
		{
		for(var e = 1; e < 11; e++){
			tempInt = Random.Range(0, tempArray.length);
			CreateAIArmy(tempArray[tempInt], 0);
			tempArray.RemoveAt(tempInt);
			}
		}
	if(WorldStats.Difficulty == 8)
		{
		for(var f = 1; f < 21; f++){
			tempInt = Random.Range(0, tempArray.length);
			CreateAIArmy(tempArray[tempInt], 0);
			tempArray.RemoveAt(tempInt);
			}
		}
	if(WorldStats.Difficulty == 4)
		{
		for(var g = 1; g < 31; g++){
			tempInt = Random.Range(0, tempArray.length);
			CreateAIArmy(tempArray[tempInt], 0);
			tempArray.RemoveAt(tempInt);
			}
		}
	
	// The enemy capital gets an AI army whatever the difficulty.
	CreateAIArmy(enemyCapital, 0);
	
	// AllAIs holds every army that has a position and a nonzero ArmyAI.
	AllAIs.Clear();
	for (a = 1; a < 1000; a++){
		if(ArmyPos[a] > 0 && ArmyAI[a] != 0){
			AllAIs.Add(a);
			Debug.Log("Army " + a + " is among the AI armies to be commanded" + Random.Range(0, 99999));
			}
		}
		
	for(var h = 0; h < 10; h++)
		BarracksActed[h] = false;
	MakeGoals();
	AttemptGoals();
	
	// Integer Random.Range excludes its maximum, so each of the 17 trade slots gets a resource
	// from 1 to 4 and goods of 25 or 50.
	for(var i = 0; i <= 16; i++)
		{
		WorldStats.TradeResource[i] = Random.Range(1, 5);
		WorldStats.TradeGoods[i] = Random.Range(1, 3) * 25;
		}
	// The counters start between half the setting and the full setting; Aggression 10 gives 5 to
	// 10.
	AggroCounter = Random.Range(WorldStats.Aggression / 2, WorldStats.Aggression + 1);
	ToughnessCounter = Random.Range(WorldStats.Difficulty / 2, WorldStats.Difficulty + 1);
	
	// Hero 1 starts at level 1 in army 1, while heroes 2 to 4 start at level 0 with myArmy left
	// unset.
	Hero[1].HP = 100;
	Hero[1].MaxHP = 100;
	Hero[1].Damage =12;
	Hero[1].Defense =8;
	Hero[1].Ability1 = 1;
	Hero[1].Ability2 = 3;
	Hero[1].EXP = 0;
	Hero[1].NextEXP = 100;
	Hero[1].Level = 1;
	Hero[1].Points = 0;
	Hero[1].myArmy = 1;
	
	Hero[2].HP = 125;
	Hero[2].MaxHP = 125;
	Hero[2].Damage =18;
	Hero[2].Defense =5;
	Hero[2].Ability1 = 1;
	Hero[2].Ability2 = 2;
	Hero[2].EXP = 0;
	Hero[2].NextEXP = 100;
	Hero[2].Level = 0;
	Hero[2].Points = 0;
	
	Hero[3].HP = 175;
	Hero[3].MaxHP = 175;
	Hero[3].Damage =30;
	Hero[3].Defense =15;
	Hero[3].Ability1 = 5;
	Hero[3].Ability2 = 2;
	Hero[3].EXP = 0;
	Hero[3].NextEXP = 100;
	Hero[3].Level = 0;
	Hero[3].Points =0;
	
	Hero[4].HP = 120;
	Hero[4].MaxHP = 120;
	Hero[4].Damage =35;
	Hero[4].Defense =6;
	Hero[4].Ability1 = 5;
	Hero[4].Ability2 = 5;
	Hero[4].EXP = 0;
	Hero[4].NextEXP = 100;
	Hero[4].Level = 0;
	Hero[4].Points = 0;
	}
}}
