/*
 * Runs one turn for one computer-controlled army, choosing what to do from its ArmyAI mode:
 * protection, patrol, siege, ravage or killer. Each mode writes a target tile into the shared
 * armyDest field. To pick it, a mode may retreat toward the nearest active barracks or tower when
 * weak, attack a nearby garrisoned tile holding faction 1 armies it outmatches, step toward its
 * goal through MoveArmyTowards, or hold still to regain strength. A move is then carried out as if
 * the player had selected the army, and OwlFight runs for the army at the end. The scratch fields
 * tempInt, tempBool and tempArray are shared by every step, so each step resets them before use.
 */
using UnityEngine;

public partial class WorldMapClick : MonoBehaviour {
	
	
	/// <summary>
	/// The army id comes in as an object and is converted with Convert.ToInt32, so a boxed number
	/// or a numeric string both work; a null becomes army 0.
	/// </summary>
	public void CommandAI(object armyId){
		int army=System.Convert.ToInt32(armyId);
		int a, b, h=0;
			
		// armyDest is a shared field, so it is cleared first so that no target left from a
		// previous army's turn is used; 0 means no move throughout.
		armyDest=0;
		
		// The mode checks are separate ifs rather than else-ifs, so an army switched to killGoal
		// in an earlier block reaches the killGoal block further down in this same call.
		if(ArmyAI[army]==protGoal){
			// The goal is valid only while its tile is nonzero and its type still matches this
			// army's mode; otherwise the army becomes a killer.
			if(Goal[ArmyGoal[army]]!=0 && GoalType[ArmyGoal[army]]==ArmyAI[army]){
				SetOP(army,1);
				Debug.Log("Protection Army "+army+" Acting, beginning turn on Tile #"+ArmyPos[army]+". "+SM());
				// At or below its minimum operating power the army looks for refuge instead of
				// pursuing its goal.
				if(ArmyStrength(army)<=ArmyOP[army,minOP]){
					Debug.Log("Army #"+army+" is below Minimum Operating Power... Will attempt to seek refuge. "+SM());
					tempInt=0;
					tempBool=false;
					// tempBool becomes true if the army already stands on an active barracks
					// (slots 0 to 9, located through BarracksLoc) or an active tower (indexed
					// directly by tile 1 to 100); in that case it stays where it is.
					for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
					for(b=1;b<101;b++){	if(TowerStat[b]>0 && ArmyPos[army]==b){	tempBool=true;	}	}
					if(!tempBool){
						// Finds the refuge nearest to the army by straight-line distance between
						// tile positions. Barracks are scanned first and a tower replaces one only
						// if it is strictly closer, so on a tie the barracks is kept. tempInt
						// stays 0 if no barracks or tower is active.
						for(a=0;a<10;a++){
							if(BarracksStat[a]>0){
								if(tempInt==0){	tempInt=BarracksLoc[a];	}
								else if(Vector3.Distance(TilePosition[BarracksLoc[a]],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
									tempInt=BarracksLoc[a];
								}
							}
						}
						for(b=1;b<101;b++){
							if(TowerStat[b]>0){
								if(tempInt==0){	tempInt=b;	}
								else if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
									tempInt=b;
								}
							}
						}
						if(tempInt!=0){
							armyDest=MoveArmyTowards(ArmyPos[army], tempInt);
							if(armyDest!=0){
								Debug.Log("Army "+army+" is towards a point of refuge located on tile "+tempInt+" by way of tile "+armyDest+". "+SM());
							}
						}
					}
				}
				else{
					// When away from its goal, a protection army wanders off to attack on a 1 in 9
					// chance, since Random.Range(1,10) on ints returns 1 to 9; otherwise it heads
					// straight for its goal.
					if(ArmyPos[army]!=Goal[ArmyGoal[army]]){
						Debug.Log("Army #"+army+" is not at goal located at tile"+Goal[ArmyGoal[army]]+". Instead is standing on Tile #"+ArmyPos[army]+SM());
						if(Random.Range(1,10)==9){
							Debug.Log("Army #"+army+" is protecting it's territory and feeling adventurous..."+SM());
							tempArray.Clear();
							for(b=1;b<101;b++){	
								// Collects every tile within 2.1 units of the army's position, its
								// own tile included, on which CheckGarrison reports a garrison.
								// CheckGarrison(b) is called right before TileGarrison[b] is read.
								if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<2.1f){	
									CheckGarrison(b);
									if(TileGarrison[b]){	tempArray.Add(b);	}
								}
							}
							tempBool=false;
							// Attacks the first faction 1 army it can beat, in ascending tile
							// order. "Can beat" means this army's ArmyStats exceeds 70% of the
							// target's; for example, against a target of 100 it needs more than
							// 70. The inner break leaves the army loop and the tempBool check
							// leaves the tile loop.
							if(tempArray.length>0){for(int d=0;d<tempArray.length;d++){
								CountArmies(tempArray[d]);
								if(TileArmies.length>0){	for(int g=0;g<TileArmies.length;g++){
									if(ArmyFaction[(int)TileArmies[g]]==1 && ArmyStats(army)>ArmyStats(TileArmies[g])*0.7f){
										tempBool=true;
										armyDest=(int)tempArray[d];
										Debug.Log("Army "+army+" is attacking friendly army in tile "+armyDest+". "+SM());
										break;
									}
								}}	if(tempBool){	break;	}
							}}
							// With no target found, the army falls back to stepping toward its
							// goal.
							if(tempBool==false){
								armyDest=MoveArmyTowards(ArmyPos[army], Goal[ArmyGoal[army]]);
								if(armyDest!=0){
									Debug.Log("Army "+army+" is towards Goal located on tile "+Goal[ArmyGoal[army]]+" by way of tile "+armyDest+". "+SM());	
								}
							}
						}
						else{
							Debug.Log("Army #"+army+" is moving towards it's goal..."+SM());
							armyDest=MoveArmyTowards(ArmyPos[army], Goal[ArmyGoal[army]]);
							if(armyDest!=0){
								Debug.Log("Army "+army+" is towards Goal located on tile "+Goal[ArmyGoal[army]]+" by way of tile "+armyDest+". "+SM());	
							}
						}
					}
					else{
						Debug.Log("Army #"+army+" is standing on it's assigned Goal at Tile #"+Goal[ArmyGoal[army]]+". "+SM());
					}
					
					// CheckGarrison is refreshed for the current tile because the gathering check
					// below reads TileGarrison at ArmyPos.
					CheckGarrison(ArmyPos[army]);
					// Below maximum operating power, an army on an active barracks, an active
					// tower or a garrisoned tile cancels any move and stays to build strength.
					// This overrides both an attack and a goal move chosen above.
					if(ArmyStrength(army)<ArmyOP[army,maxOP]){
						tempBool=false;
						for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
						if(tempBool==true || TowerStat[ArmyPos[army]]>0 || TileGarrison[ArmyPos[army]]){
							armyDest=0;
							Debug.Log("Army "+army+" is gathering it's strength on tile "+ArmyPos[army]+". "+SM());
						}
					}
					
					if(armyDest!=0){
						Debug.Log("Army # "+army+" is attempting to move. "+SM());
						//instead of selecting and moving an army just move them from their current position
						arm_sel.Clear();
						arm_sel.Add(army);
						selectedtile=ArmyPos[army];
						CheckMoves(ArmyPos[army]);
						MoveArmies(armyDest);
						CheckMoves(ArmyPos[army]);
					}
				}
			}
			else{
				ArmyAI[army]=killGoal;
			}
		}
		
		// A patrol army circles its goal: it must be within 2 units of the goal tile to patrol,
		// and it only attacks faction 1 armies that are themselves within 2 units of the goal.
		if(ArmyAI[army]==patGoal){
			if(Goal[ArmyGoal[army]]!=0 && GoalType[ArmyGoal[army]]==ArmyAI[army]){
				SetOP(army,1);
				Debug.Log("Patrol Army "+army+" Acting "+SM());
				if(ArmyStrength(army)<=ArmyOP[army,minOP]){
					tempInt=0;
					tempBool=false;
					for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
					for(b=1;b<101;b++){	if(TowerStat[b]>0 && ArmyPos[army]==b){	tempBool=true;	}	}
					if(!tempBool){
						for(a=0;a<10;a++){
							if(BarracksStat[a]>0){
								if(tempInt==0){	tempInt=BarracksLoc[a];	}
								else if(Vector3.Distance(TilePosition[BarracksLoc[a]],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
									tempInt=BarracksLoc[a];
								}
							}
						}
						for(b=1;b<101;b++){
							if(TowerStat[b]>0){
								if(tempInt==0){	tempInt=b;	}
								else if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
									tempInt=b;
								}
							}
						}
						if(tempInt!=0){
							armyDest=MoveArmyTowards(ArmyPos[army], tempInt);
							if(armyDest!=0){
								Debug.Log("Army "+army+" is towards a point of refuge located on tile "+tempInt+" by way of tile "+armyDest+". "+SM());
							}
						}
					}
				}
				else{
					// More than 2 units from the goal, the army first looks for a target on the
					// way and otherwise steps toward the goal.
					if(Vector3.Distance(TilePosition[ArmyPos[army]],TilePosition[Goal[ArmyGoal[army]]])>2){
						tempArray.Clear();
						for(b=1;b<101;b++){	
							if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<2.1f){	
								CheckGarrison(b);
								if(TileGarrison[b]){	tempArray.Add(b);	}
							}
						}
						tempBool=false;
						if(tempArray.length>0){for(int d=0;d<tempArray.length;d++){
							CountArmies(tempArray[d]);
							if(TileArmies.length>0){	for(int g=0;g<TileArmies.length;g++){
								if(ArmyFaction[(int)TileArmies[g]]==1 && Vector3.Distance(TilePosition[ArmyPos[(int)TileArmies[g]]],TilePosition[Goal[ArmyGoal[army]]])<=2 && ArmyStats(army)>ArmyStats(TileArmies[g])*0.7f){
									tempBool=true;
									armyDest=(int)tempArray[d];
									Debug.Log("Army "+army+" is attacking friendly forces on tile "+armyDest+". "+SM());
									break;
								}
							}}	if(tempBool){	break;	}
						}}
						if(tempBool==false){
							armyDest=MoveArmyTowards(ArmyPos[army], Goal[ArmyGoal[army]]);
							if(armyDest!=0){
								Debug.Log("Army "+army+" is towards Goal located on tile "+Goal[ArmyGoal[army]]+" by way of tile "+armyDest+". "+SM());	
							}
						}
					}
					else{
						// Within 2 units of the goal, the army uses the same garrison scan and the
						// same 70% strength test, but only for enemies near the goal.
						tempArray.Clear();
						for(b=1;b<101;b++){	
							if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<2.1f){
								CheckGarrison(b);
								if(TileGarrison[b]){	tempArray.Add(b);	}
							}
						}
						tempBool=false;
						if(tempArray.length>0){for(int d=0;d<tempArray.length;d++){
							CountArmies(tempArray[d]);
							if(TileArmies.length>0){	for(int g=0;g<TileArmies.length;g++){
								if(ArmyFaction[(int)TileArmies[g]]==1 && Vector3.Distance(TilePosition[ArmyPos[(int)TileArmies[g]]],TilePosition[Goal[ArmyGoal[army]]])<=2 && ArmyStats(army)>ArmyStats(TileArmies[g])*0.7f){
									tempBool=true;
									armyDest=(int)tempArray[d];
									Debug.Log("Army "+army+" is attacking friendly troops around patrol target at tile "+armyDest+". "+SM());
									break;
								}
							}}	if(tempBool){	break;	}
						}}
						
						// If nothing is attacked, the army picks a random tile within 2.1 units of
						// itself that also lies within 2 units of the goal. The list is trimmed
						// from the back so that RemoveAt does not shift indices still to be
						// visited. Its own tile stays eligible, so the army may pick the tile it
						// already occupies.
						if(!tempBool){
							tempArray.Clear();
							for(b=1;b<101;b++){	if(Vector3.Distance(TilePosition[ArmyPos[army]],TilePosition[b])<2.1f){	tempArray.Add(b);	}	}
							if(tempArray.length>0){
								h=0;
								for(b=tempArray.length-1;b>=0;b--){	if(Vector3.Distance(TilePosition[(int)tempArray[b]],TilePosition[Goal[ArmyGoal[army]]])>2){	tempArray.RemoveAt(b);	}		}	
							}
							if(tempArray.length>0){
								// Random.Range(0,length) on ints excludes length, so every index
								// of tempArray can be picked.
								armyDest=(int)tempArray[Random.Range(0,tempArray.length)];
								Debug.Log("Army "+army+" is patroling to tile "+armyDest+" around their assignment at tile "+Goal[ArmyGoal[army]]+". "+SM());
							}
						}
					}
					
					// Same rule as for protection: below maximum power on a barracks, tower or
					// garrison, any patrol move is cancelled.
					CheckGarrison(ArmyPos[army]);
					if(ArmyStrength(army)<ArmyOP[army,maxOP]){
						tempBool=false;
						for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
						if(tempBool==true || TowerStat[ArmyPos[army]]>0 || TileGarrison[ArmyPos[army]]){
							armyDest=0;
							Debug.Log("Army "+army+" is gathering it's strength at tile "+ArmyPos[army]+". "+SM());
						}
					}
					
					if(armyDest!=0){
						Debug.Log("Army #"+army+" is attempting to move. "+SM());
						CheckMoves(ArmyPos[army]);
						arm_sel.Clear();
						arm_sel.Add(army);
						selectedtile=ArmyPos[army];
						MoveArmies(armyDest);
						CheckMoves(ArmyPos[army]);
					}
				}
			}
			else{
				ArmyAI[army]=killGoal;
			}
		}
		
		// A siege army moves toward its goal tile and, once on it, marks the tile as sieged.
		if(ArmyAI[army]==siegeGoal){
			if(Goal[ArmyGoal[army]]!=0 && GoalType[ArmyGoal[army]]==ArmyAI[army]){
				tempInt=0;
				// Finds the villain from slots 1 to 9 whose myArmy is this army; if several match,
				// the last one wins. If that villain has more than half its MaxHP, tempInt is
				// cleared. For example, with MaxHP 100 an HP of 51 lets the army act, while an HP
				// of 50 leaves it idle this turn.
				for(int i=1;i<10;i++){	if(Villain[i].myArmy==army){	tempInt=i;	}	}
				if(tempInt!=0 && Villain[tempInt].HP>Villain[tempInt].MaxHP/2){	tempInt=0;	}
				if(tempInt==0){
					SetOP(army,2);
					Debug.Log("Siege Army #"+army+" Acting "+SM());
					armyDest=0;
					moveArray.Clear();
					if(ArmyPos[army]!=Goal[ArmyGoal[army]]){
						Debug.Log("Siege Army #"+army+" is not at it's goal and will attempt to move towards it...");
						CheckGarrison(ArmyPos[army]);
						// On a garrisoned tile the army may only step to a tile within 1.1 units;
						// otherwise the step may reach 2.1 units. Either way it picks the
						// candidate tile closest to the goal.
						if(TileGarrison[ArmyPos[army]]){
							tempArray.Clear();
							tempInt=0;
							for(b=1;b<101;b++){	if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<1.1f){	tempArray.Add(b);	}	}
							if(tempArray.length>0){	for(b=0;b<tempArray.length;b++){
								// The first candidate seeds tempInt, and later candidates replace
								// it only if strictly closer to the goal. The army's own tile is
								// among the candidates, so the army can end up staying where it
								// is.
								if(tempInt==0){	tempInt=(int)tempArray[0];	}
								else if(Vector3.Distance(TilePosition[(int)tempArray[b]],TilePosition[Goal[ArmyGoal[army]]])<Vector3.Distance(TilePosition[tempInt],TilePosition[Goal[ArmyGoal[army]]])){
									tempInt=(int)tempArray[b];
								}
							}
							if(tempInt>0){armyDest=tempInt;}
							}
							if(armyDest!=0){
								Debug.Log("Army "+army+" is delayed by the enemy and moves one space to tile"+armyDest+" while on it's way to tile "+Goal[ArmyGoal[army]]+" to lay siege upon it"+SM());
							}	
							else{	Debug.Log("Siege Army #"+army+" could find no suitable tiles to move to... "+SM());	}
						}
						else{
							tempArray.Clear();
							tempInt=0;
							for(b=1;b<101;b++){	if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<2.1f){	tempArray.Add(b);	}	}
							if(tempArray.length>0){	for(b=0;b<tempArray.length;b++){
								if(tempInt==0){	tempInt=(int)tempArray[0];	}
								else if(Vector3.Distance(TilePosition[(int)tempArray[b]],TilePosition[Goal[ArmyGoal[army]]])<Vector3.Distance(TilePosition[tempInt],TilePosition[Goal[ArmyGoal[army]]])){
									tempInt=(int)tempArray[b];
								}
							}
							if(tempInt>0){armyDest=tempInt;}
							if(armyDest!=0){
								Debug.Log("Army "+army+" is delayed by the enemy and moves one space to tile"+armyDest+" while on it's way to tile "+Goal[ArmyGoal[army]]+" to lay siege upon it"+SM());
							}	
							else{	Debug.Log("Siege Army #"+army+" could find no suitable tiles to move to... "+SM());	}
							}
						}
						
						if(armyDest!=0){
							Debug.Log("Army #"+army+" is attempting to move. "+SM());
							arm_sel.Clear();
							arm_sel.Add(army);
							CheckMoves(ArmyPos[army]);
							selectedtile=ArmyPos[army];
							MoveArmies(armyDest);
							CheckMoves(ArmyPos[army]);
						}
					}
					else{
						Debug.Log("Army #"+army+" is standing upon it's destination. "+SM());
						// A siege is placed only on a tile whose Sieged value is 0, which gives it
						// a value of 3; a tile already under siege keeps its current value.
						if(Sieged[ArmyPos[army]]==0){
							Sieged[ArmyPos[army]]=3;
							Debug.Log("Army "+army+" has lain siege upon tile "+ArmyPos[army]+"!"+SM());
						}
					}
				}
			}
			else{
				ArmyAI[army]=killGoal;
			}
		}
		
		// The ravage mode has no goal-validity check and never switches to killer mode in this
		// block.
		if(ArmyAI[army]==ravGoal){
			SetOP(army,2);
			Debug.Log("Ravaging Army "+army+" Acting "+SM());
			if(ArmyStrength(army)<=ArmyOP[army,minOP]){
				tempInt=0;
				tempBool=false;
				for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
				for(b=1;b<101;b++){	if(TowerStat[b]>0 && ArmyPos[army]==b){	tempBool=true;	}	}
				if(!tempBool){
					for(a=0;a<10;a++){
						if(BarracksStat[a]>0){
							if(tempInt==0){	tempInt=BarracksLoc[a];	}
							else if(Vector3.Distance(TilePosition[BarracksLoc[a]],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
								tempInt=BarracksLoc[a];
							}
						}
					}
					for(b=1;b<101;b++){
						if(TowerStat[b]>0){
							if(tempInt==0){	tempInt=b;	}
							else if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
								tempInt=b;
							}
						}
					}
					if(tempInt!=0){
						armyDest=MoveArmyTowards(ArmyPos[army], tempInt);
						if(armyDest!=0){
							Debug.Log("Army "+army+" is towards a point of refuge located on tile "+tempInt+" by way of tile "+armyDest+". "+SM());
						}
					}
				}
			}
			else{
				// The army keeps acting even while standing on its goal if TerrainStat of the goal
				// tile is 1. In that case it may attack a nearby faction 1 army or call
				// MoveArmyTowards with its own tile as the target.
				if(ArmyPos[army]!=Goal[ArmyGoal[army]] || TerrainStat[Goal[ArmyGoal[army]]]==1){
					tempArray.Clear();
					for(b=1;b<101;b++){	
						if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<2.1f){	
							CheckGarrison(b);
							if(TileGarrison[b]){	tempArray.Add(b);	}
						}
					}
					tempBool=false;
					if(tempArray.length>0){for(int d=0;d<tempArray.length;d++){
						CountArmies(tempArray[d]);
						if(TileArmies.length>0){	for(int g=0;g<TileArmies.length;g++){
							if(ArmyFaction[(int)TileArmies[g]]==1 && ArmyStats(army)>ArmyStats(TileArmies[g])*0.7f){
								tempBool=true;
								armyDest=(int)tempArray[d];
								Debug.Log("Army "+army+" is attacking friendly forces in tile "+armyDest+" while on it's way to ravage tile "+Goal[ArmyGoal[army]]+". "+SM());
								break;
							}
						}}	if(tempBool){	break;	}
					}}
					if(tempBool==false){
						armyDest=MoveArmyTowards(ArmyPos[army], Goal[ArmyGoal[army]]);
						if(armyDest!=0){
							Debug.Log("Army "+army+" is towards Goal located on tile "+Goal[ArmyGoal[army]]+" by way of tile "+armyDest+". "+SM());	
						}
					}
				}
				
				// As in the other modes, being below maximum power on a barracks, tower or
				// garrison cancels the move chosen above.
				CheckGarrison(ArmyPos[army]);
				if(ArmyStrength(army)<ArmyOP[army,maxOP]){
					tempBool=false;
					for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
					if(tempBool==true || TowerStat[ArmyPos[army]]>0 || TileGarrison[ArmyPos[army]]){
						armyDest=0;
						Debug.Log("Army "+army+" is gathering it's strength at tile "+ArmyPos[army]+". "+SM());
					}
				}
				
				if(armyDest!=0){
					arm_sel.Clear();
					arm_sel.Add(army);
					CheckMoves(ArmyPos[army]);
					selectedtile=ArmyPos[army];
					MoveArmies(armyDest);
					CheckMoves(ArmyPos[army]);
				}
			}
		}
		
		// A killer army has no goal. It attacks a faction 1 army it outmatches nearby, or else
		// moves to a random tile next to it.
		if(ArmyAI[army]==killGoal){
			SetOP(army,1);
			Debug.Log("Killer Army "+army+" Acting "+SM());
			// The refuge search is the same as in the other modes: it stays on an active barracks
			// or tower, or else heads for the nearest one.
			if(ArmyStrength(army)<=ArmyOP[army,minOP]){
				Debug.Log("Killer Army #"+army+" is below Minimum Operating Power, will seek attempt to seek refuge..."+SM());
				tempInt=0;
				tempBool=false;
				for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
				for(b=1;b<101;b++){	if(TowerStat[b]>0 && ArmyPos[army]==b){	tempBool=true;	}	}
				if(!tempBool){
					for(a=0;a<10;a++){
						if(BarracksStat[a]>0){
							if(tempInt==0){	tempInt=BarracksLoc[a];	}
							else if(Vector3.Distance(TilePosition[BarracksLoc[a]],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
								tempInt=BarracksLoc[a];
							}
						}
					}
					for(b=1;b<101;b++){
						if(TowerStat[b]>0){
							if(tempInt==0){	tempInt=b;	}
							else if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<Vector3.Distance(TilePosition[tempInt],TilePosition[ArmyPos[army]])){
								tempInt=b;
							}
						}
					}
					if(tempInt!=0){
						armyDest=MoveArmyTowards(ArmyPos[army], tempInt);
						if(armyDest!=0){
							Debug.Log("Army "+army+" is towards a point of refuge located on tile "+tempInt+" by way of tile "+armyDest+". "+SM());
						}
					}
				}
			}
			else{
				Debug.Log("Killer Army #"+army+" is on the hunt..."+SM());
				tempArray.Clear();
				for(b=1;b<101;b++){	
					if(Vector3.Distance(TilePosition[b],TilePosition[ArmyPos[army]])<2.1f){	
						CheckGarrison(b);
						if(TileGarrison[b]){	tempArray.Add(b);	}
					}
				}
				tempBool=false;
				if(tempArray.length>0){for(int d=0;d<tempArray.length;d++){
					CountArmies(tempArray[d]);
					if(TileArmies.length>0){	for(int g=0;g<TileArmies.length;g++){
						if(ArmyFaction[(int)TileArmies[g]]==1 && ArmyStats(army)>ArmyStats(TileArmies[g])*0.7f){
							tempBool=true;
							armyDest=(int)tempArray[d];
							Debug.Log("Killer Army "+army+" has discovered friednly forces at tile "+armyDest+" and is engaging them "+SM());
							break;
						}
					}}	if(tempBool){	break;	}
				}}
				if(tempBool==false){
					Debug.Log("Killer Army #"+army+" has found no victims, finding a nearby random tile to move to..."+SM());
					tempArray.Clear();
					// Picks any tile within 2.1 units, its own tile included; h keeps the value 0
					// set at the top unless a tile is picked, and 0 means no move.
					for(b=1;b<101;b++){	if(Vector3.Distance(TilePosition[ArmyPos[army]],TilePosition[b])<2.1f){	tempArray.Add(b);	}	}
					if(tempArray.length>0){	h=(int)tempArray[Random.Range(0,tempArray.length)];	}
					if(h!=0){
						armyDest=h;
						Debug.Log("Killer Army "+army+" is seeking friendly forces to kill, and has stopped for the night at tile "+armyDest+". "+SM());
					}
				}	
				
				// Below maximum power on a barracks, tower or garrison, the killer cancels its
				// move, just as the other modes do, but without logging it.
				CheckGarrison(ArmyPos[army]);
				if(ArmyStrength(army)<ArmyOP[army,maxOP]){
					tempBool=false;
					for(a=0;a<10;a++){	if(BarracksStat[a]>0 && ArmyPos[army]==BarracksLoc[a]){	tempBool=true;	}	}
					if(tempBool==true || TowerStat[ArmyPos[army]]>0 || TileGarrison[ArmyPos[army]]){	armyDest=0;	}
				}
				
				if(armyDest!=0){
					arm_sel.Clear();
					arm_sel.Add(army);
					CheckMoves(ArmyPos[army]);
					selectedtile=ArmyPos[army];
					MoveArmies(armyDest);
					CheckMoves(ArmyPos[army]);
				}
			}
		}
	
		// OwlFight runs for every army after its mode is handled, whatever branch was taken and
		// whether or not the army moved.
		OwlFight(army);
	
	}
}
