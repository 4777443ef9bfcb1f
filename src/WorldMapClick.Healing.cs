using UnityEngine;
using System;

public partial class WorldMapClick : MonoBehaviour {
	
	
	
	/// <summary>
	/// Sums a heal cost over every selected unit whose class is friendly and whose hp is below its
	/// max. The totals go into the shared FoodCost..CrystalCost fields. It returns a string that
	/// lists only the nonzero totals, so an empty selection or one with no damaged unit returns an
	/// empty string.
	/// </summary>
	public static string UnitHealCost()
	{
		
		// The totals are shared static fields that HealUnits also overwrites with per-unit values,
		// so they must start from zero here or the text would carry over earlier figures.
		FoodCost=0;
		WoodCost=0;
		StoneCost=0;
		IronCost=0;
		CrystalCost=0;
		
		// The temp values hold one unit's cost while it is being scaled, and are added to the
		// totals only at the end of each pass.
		tempFood=0;
		tempWood=0;
   		tempStone=0;
   		tempIron=0;
   		tempCrystal=0;
   		
		if(uni_sel.length>0)
		{
			for(var a=0; a<uni_sel.length; a++)
			{
				// Units of a non-friendly class and units already at full hp are skipped, so they
				// add nothing to any total.
				if(Unit[UnitList[(int)uni_sel[a],u_class]].friendly==true&&UnitList[(int)uni_sel[a],u_hp]<UnitList[(int)uni_sel[a],u_mhp])
				{
					// The ratio of current to maximum hp decides what fraction of the class's
					// build cost is charged; a lower ratio means a higher cost.
					hp_float=UnitList[(int)uni_sel[a],u_hp];
					mhp_float=UnitList[(int)uni_sel[a],u_mhp];
					tempFloat=hp_float/mhp_float;
					Debug.Log(tempFloat+" Health Ratio");
					// Each cost is classcost times (1 - ratio), truncated to an int. Example:
					// foodcost 100 and hp 30 of 60 give a ratio of 0.5, so 100 - 50 = 50.
					tempFood=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].foodcost-(Unit[UnitList[(int)uni_sel[a],u_class]].foodcost*tempFloat));
			   		tempWood=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].woodcost-(Unit[UnitList[(int)uni_sel[a],u_class]].woodcost*tempFloat));
			   		tempStone=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].stonecost-(Unit[UnitList[(int)uni_sel[a],u_class]].stonecost*tempFloat));
			   		tempIron=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].metalcost-(Unit[UnitList[(int)uni_sel[a],u_class]].metalcost*tempFloat));
			   		tempCrystal=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].magiccost-(Unit[UnitList[(int)uni_sel[a],u_class]].magiccost*tempFloat));

               		// Each level above 1 adds 20% on top of the running value, with truncation at
               		// every step. Example: 50 at level 3 becomes 60 and then 72.
               		if(UnitList[(int)uni_sel[a],u_lvl]>1)
               		{
               			for(var b=1; b<UnitList[(int)uni_sel[a],u_lvl]; b++)
               			{
		                   	tempFood=(int)(tempFood+(tempFood*.2f));
		                   	tempWood=(int)(tempWood+(tempWood*.2f));
		                   	tempStone=(int)(tempStone+(tempStone*.2f));
		                   	tempIron=(int)(tempIron+(tempIron*.2f));
		                   	tempCrystal=(int)(tempCrystal+(tempCrystal*.2f));
               			}
               		}
               		
               		// A selected tile with no citadel (CitadelStat <= 0) doubles the cost, and
               		// theglenspot halves it with integer division, so 71 becomes 35. Any other
               		// tile that has a citadel leaves the cost unchanged.
               		if(selectedtile!=theglenspot&&CitadelStat[selectedtile]<=0)
               		{
                   		tempFood=tempFood*2;
                   		tempWood=tempWood*2;
                   		tempStone=tempStone*2;
                   		tempIron=tempIron*2;
                   		tempCrystal=tempCrystal*2;
               		}
               		else if(selectedtile==theglenspot)
               		{
                   		tempFood=tempFood/2;
                   		tempWood=tempWood/2;
                   		tempStone=tempStone/2;
                   		tempIron=tempIron/2;
                   		tempCrystal=tempCrystal/2;
               		}
               		
					// CheckUnitStructure sets USBuilt for this unit's class, so it must run before
					// USBuilt is read. The doubling below stacks with the tile doubling, so a unit
					// on a tile without a citadel and without its structure pays four times the
					// base cost.
					CheckUnitStructure(UnitList[(int)uni_sel[a],u_class]);
			        if(!USBuilt)
			        {
			            tempFood=tempFood*2;
			            tempWood=tempWood*2;
			            tempStone=tempStone*2;
			            tempIron=tempIron*2;
			            tempCrystal=tempCrystal*2;
			        }
			        
			        FoodCost+=tempFood;
					WoodCost+=tempWood;
					StoneCost+=tempStone;
					IronCost+=tempIron;
					CrystalCost+=tempCrystal;
				}
			}
		}
		// Each nonzero total is shown with its resource label and followed by ". ", in the fixed
		// order food, lumber, stone, iron, crystal.
		tempString=String.Empty;
		if(FoodCost>0)
			tempString+="Food: "+FoodCost.ToString()+". ";
		if(WoodCost>0)
			tempString+="Lumber: "+WoodCost.ToString()+". ";
		if(StoneCost>0)
			tempString+="Stone: "+StoneCost.ToString()+". ";
		if(IronCost>0)
			tempString+="Iron: "+IronCost.ToString()+". ";
		if(CrystalCost>0)
			tempString+="Crystal: "+CrystalCost.ToString()+". ";

		return tempString;
	}
	
	/// <summary>
	/// Uses the same cost formula as UnitHealCost but charges each damaged friendly unit on its
	/// own. Each unit is restored to full hp only if all five reserves cover its own cost. Units
	/// are paid for in selection order, so earlier units can use up the resources that later units
	/// needed.
	/// </summary>
	public static void HealUnits()
	{
		
		if(uni_sel.length>0)
		{
			for(var a=0; a<uni_sel.length; a++)
			{
				
				// These fields are reset for each unit, so after the call they hold the last
				// unit's cost, not a total.
				FoodCost=0;
				WoodCost=0;
				StoneCost=0;
				IronCost=0;
				CrystalCost=0;
				
				if(Unit[UnitList[(int)uni_sel[a],u_class]].friendly==true&&UnitList[(int)uni_sel[a],u_hp]<UnitList[(int)uni_sel[a],u_mhp])
				{
					hp_float=UnitList[(int)uni_sel[a],u_hp];
					mhp_float=UnitList[(int)uni_sel[a],u_mhp];
					tempFloat=hp_float/mhp_float;
					Debug.Log(tempFloat+" Health Ratio");
					FoodCost=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].foodcost-(Unit[UnitList[(int)uni_sel[a],u_class]].foodcost*tempFloat));
			   		WoodCost=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].woodcost-(Unit[UnitList[(int)uni_sel[a],u_class]].woodcost*tempFloat));
			   		StoneCost=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].stonecost-(Unit[UnitList[(int)uni_sel[a],u_class]].stonecost*tempFloat));
			   		IronCost=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].metalcost-(Unit[UnitList[(int)uni_sel[a],u_class]].metalcost*tempFloat));
			   		CrystalCost=(int)(Unit[UnitList[(int)uni_sel[a],u_class]].magiccost-(Unit[UnitList[(int)uni_sel[a],u_class]].magiccost*tempFloat));

               		if(UnitList[(int)uni_sel[a],u_lvl]>1)
               		{
               			for(var b=1; b<UnitList[(int)uni_sel[a],u_lvl]; b++)
               			{
		                   	FoodCost=(int)(FoodCost+(FoodCost*.2f));
		                   	WoodCost=(int)(WoodCost+(WoodCost*.2f));
		                   	StoneCost=(int)(StoneCost+(StoneCost*.2f));
		                   	IronCost=(int)(IronCost+(IronCost*.2f));
		                   	CrystalCost=(int)(CrystalCost+(CrystalCost*.2f));
               			}
               		}
               		
               		if(selectedtile!=theglenspot&&CitadelStat[selectedtile]<=0)
               		{
                   		FoodCost=FoodCost*2;
                   		WoodCost=WoodCost*2;
                   		StoneCost=StoneCost*2;
                   		IronCost=IronCost*2;
                   		CrystalCost=CrystalCost*2;
               		}
               		else if(selectedtile==theglenspot)
               		{
                   		FoodCost=FoodCost/2;
                   		WoodCost=WoodCost/2;
                   		StoneCost=StoneCost/2;
                   		IronCost=IronCost/2;
                   		CrystalCost=CrystalCost/2;
               		}
               		
					CheckUnitStructure(UnitList[(int)uni_sel[a],u_class]);
			        if(!USBuilt)
			        {
			            FoodCost=FoodCost*2;
			            WoodCost=WoodCost*2;
			            StoneCost=StoneCost*2;
			            IronCost=IronCost*2;
			            CrystalCost=CrystalCost*2;
			        }
			        
			        // The charge is all-or-nothing per unit: one short resource leaves that unit
			        // unhealed and takes nothing from the reserves.
			        if(WorldStats.RFood>=FoodCost&&WorldStats.RLumber>=WoodCost
	        		&&WorldStats.RStone>=StoneCost&&WorldStats.RMetal>=IronCost&&WorldStats.RMagic>=CrystalCost)
			        {
						// The heal is always to full max hp, never partial.
						UnitList[(int)uni_sel[a],u_hp]=UnitList[(int)uni_sel[a],u_mhp];
						
						WorldStats.RFood-=FoodCost;
						WorldStats.RLumber-=WoodCost;
						WorldStats.RStone-=StoneCost;
						WorldStats.RMetal-=IronCost;
						WorldStats.RMagic-=CrystalCost;
					}
					else
					{
						// The same message and a timer value of 200 are set again for each unit
						// that can't be paid for, and the loop goes on to the remaining units.
						WorldStats.Error="Some of the selected units couldn't be healed as you lack the required resources.";
						WorldStats.TimeError=200;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Visits army slots 1 to 12. Each nonzero slot holds a unit index, and a damaged unit gains
	/// 20% of its max hp (truncated), capped at the max. Example: max 45 gives 9, so hp 40 becomes
	/// 49 and is capped at 45; a max below 5 gives no gain.
	/// </summary>
	public virtual void HealAIArmy(object army)
	{
		for(var a=1; a<13; a++)
		{
			if(ArmyList[(int)army,a]!=0)
			{
				tempInt=UnitList[ArmyList[(int)army,a],u_mhp];
				tempInt=(int)(tempInt*.2f);
				if(UnitList[ArmyList[(int)army,a],u_hp]<UnitList[ArmyList[(int)army,a],u_mhp])
				{
					UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_hp]+tempInt;
					if(UnitList[ArmyList[(int)army,a],u_hp]>UnitList[ArmyList[(int)army,a],u_mhp])
						UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_mhp];
				}
			}
		}
	}
	/// <summary>
	/// Same slot walk as HealAIArmy, where level 1, 2 or 3 heals 10%, 20% or 30% of max hp.
	/// object.Equals needs a boxed int equal to 1, 2 or 3, so any other value, or a number boxed as
	/// another type such as long, heals nothing.
	/// </summary>
	public virtual void HealArmy(object army, object level)
	{

		var a=0;
		if(object.Equals(level,1))
		{
			for(a=1; a<13; a++)
			{
				if(ArmyList[(int)army,a]!=0)
				{
					tempInt=UnitList[ArmyList[(int)army,a],u_mhp];
					tempInt=(int)(tempInt*.1f);
					if(UnitList[ArmyList[(int)army,a],u_hp]<UnitList[ArmyList[(int)army,a],u_mhp])
					{
						UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_hp]+tempInt;
						if(UnitList[ArmyList[(int)army,a],u_hp]>UnitList[ArmyList[(int)army,a],u_mhp])
							UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_mhp];
					}
				}
			}
		}
		if(object.Equals(level,2))
		{
			for(a=1; a<13; a++)
			{
				if(ArmyList[(int)army,a]!=0)
				{
					tempInt=UnitList[ArmyList[(int)army,a],u_mhp];
					tempInt=(int)(tempInt*.2f);
					if(UnitList[ArmyList[(int)army,a],u_hp]<UnitList[ArmyList[(int)army,a],u_mhp])
					{
						UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_hp]+tempInt;
						if(UnitList[ArmyList[(int)army,a],u_hp]>UnitList[ArmyList[(int)army,a],u_mhp])
							UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_mhp];
					}
				}
			}
		}
		if(object.Equals(level,3))
		{
			for(a=1; a<13; a++)
			{
				if(ArmyList[(int)army,a]!=0)
				{
					tempInt=UnitList[ArmyList[(int)army,a],u_mhp];
					tempInt=(int)(tempInt*.3f);
					if(UnitList[ArmyList[(int)army,a],u_hp]<UnitList[ArmyList[(int)army,a],u_mhp])
					{
						UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_hp]+tempInt;
						if(UnitList[ArmyList[(int)army,a],u_hp]>UnitList[ArmyList[(int)army,a],u_mhp])
							UnitList[ArmyList[(int)army,a],u_hp]=UnitList[ArmyList[(int)army,a],u_mhp];
					}
				}
			}
		}
		
	}
	
    /// <summary>
    /// Clears each selected unit whose class is friendly and skips the others, then empties the
    /// selection in either case. After that it rechecks the armies and, for the selected tile, the
    /// army count and garrison, so that the garrison token matches the new state.
    /// </summary>
    public static void DisbandUnits()
    {
        if (uni_sel.length > 0)
        {
            for (var a = 0; a < uni_sel.length; a++)
            {
                if (Unit[UnitList[(int)uni_sel[a], u_class]].friendly == true)
                {
                    ClearUnit(uni_sel[a]);
                    Debug.Log("Unit #" + uni_sel[a] + " has been cleared. " + (SM()));
                }
            }
            uni_sel.Clear();
            u_sel = 0;
            CheckArmies();
            // A selectedtile of 0 means no tile is selected, so the tile refresh is skipped.
            if(selectedtile!=0)
            {
            	CountArmies(selectedtile);
            	CheckGarrison(selectedtile);
            	if(TileGarrison[selectedtile]==true)
            	{
            		// A token is created only when none exists, so repeated disbands don't stack
            		// tokens; it is set to faction 1 and given troops from this tile.
            		if(!TurtleToken[selectedtile])
            		{
						TurtleToken[selectedtile]=(GameObject)Instantiate(RefTurtleToken,TilePosition[selectedtile],new Quaternion(0,0,0,1));
						((ArmyTokenScript)(TurtleToken[selectedtile].GetComponent(typeof(ArmyTokenScript)))).faction=1;
						((ArmyTokenScript)(TurtleToken[selectedtile].GetComponent(typeof(ArmyTokenScript)))).MakeTroops(selectedtile);
            		}
            	}
            	else
            	{
            		// With no garrison left, any token still on the tile is destroyed.
            		if(TurtleToken[selectedtile])
            			Destroy(TurtleToken[selectedtile]);
            	}
            }
        }
    }
    
    
	/// <summary>
	/// Plays the click sound, checks rations and clears the unit selection, then updates arm_sel
	/// (the selected armies) and a_sel (the active one). The rules below keep the faction-1 army
	/// first and any faction-2 army second. A click on the active army deselects it, and the last
	/// remaining army becomes active.
	/// </summary>
	public static void ClickArmy(int army)
	{
		
        WorldStats.s_click.audio.Stop();
        WorldStats.s_click.audio.Play();
        
        StructureScript.CheckRations();
        
        uni_sel.clear();
        u_sel=0;
        // sr is cleared for any army not of faction 1; it is cleared again at the end when no army
        // is active or no tile is selected.
        if(ArmyFaction[army]!=1)
        	sr=false;

	    var a=0;
	    var b=false;
	    var g=false;
	    object atemp=null;

	    g=false;

		if(a_sel!=0&&army==a_sel)
		{
			for(a=0; a<arm_sel.length; a++)
			{
				if((int)arm_sel[a]==a_sel)
					arm_sel.RemoveAt(a);
			}
			if(arm_sel.length>0)
			{
				a_sel=(int)arm_sel[arm_sel.length-1];
			}
			else
				a_sel=0;
			g=true;
		}

		if(g==false)
		{
			// For a faction-2 army, if no faction-1 army is selected or two or more armies are,
			// the last entry is replaced by this army. Otherwise it is added after the single
			// faction-1 army. Example: [A1] becomes [A1, B2], and [A1, C2] becomes [A1, B2].
			if(ArmyFaction[army]==2)
			{
				goodSelect=false;
				if(arm_sel.length>0)
				{
					for(a=0; a<arm_sel.length; a++)
					{
						if(ArmyFaction[(int)arm_sel[a]]==1)
							goodSelect=true;
					}
				}
				if(goodSelect==false||arm_sel.length>=2)
				{
					if(arm_sel.length!=0)
						arm_sel.RemoveAt(arm_sel.length-1);
					a_sel=0;
					arm_sel.Add(army);
					a_sel=army;
				}
				else 
				{
					if(arm_sel.length>2)
					{
						arm_sel.Clear();
						a_sel=0;
						arm_sel.Add(army);
						a_sel=army;
					}
					else
					{
						arm_sel.Add(army);
						a_sel=army;
					}
				}

			}
			// This else pairs with the shift check, so the shift branch runs only for faction-1
			// armies.
			if(ArmyFaction[army]==1)
			if(!Input.GetKey("left shift")&&!Input.GetKey("right shift"))
			{
				badSelect=false;
				for(var h=0; h<arm_sel.length; h++)
				{
					if(ArmyFaction[(int)arm_sel[h]]==2)
						badSelect=true;
				}
				// With no faction-2 army selected, a plain click selects only this army.
				if(badSelect==false)
				{
						arm_sel.Clear();
						a_sel=0;
						arm_sel.Add(army);
						a_sel=army;
				}
				else
				{
					if(arm_sel.length>1)
					{
						if(arm_sel.length!=2)
						{
							arm_sel.Clear();
							a_sel=0;
							arm_sel.Add(army);
							a_sel=army;
						}
						else
						{
							if(ArmyFaction[(int)arm_sel[0]]==2)
								atemp=arm_sel[0];
							arm_sel[0]=army;
							a_sel=army;
						}
					}
					else
					{
								// With one faction-2 army selected, this army takes slot 0 and the
								// faction-2 army is added back after it, so [B2] becomes [army,
								// B2].
								if(ArmyFaction[(int)arm_sel[0]]==2)
									atemp=arm_sel[0];
								arm_sel[0]=army;
								a_sel=army;
								arm_sel.Add(atemp);
					}
				}

			}
			else
			{
				if(arm_sel.length>0)
				{
					badSelect=false;
					for(var h=0; h<arm_sel.length; h++)
					{
						if(ArmyFaction[(int)arm_sel[h]]==2)
							badSelect=true;
					}
					if(badSelect==false)
					{
						// With shift held and no faction-2 army selected, the click toggles this
						// army in or out of the selection.
						b=false;
						for(a=0; a<arm_sel.length; a++)
						{
							if((int)arm_sel[a]==army)
								b=true;
						}
						if(b==false)
						{
							arm_sel.Add(army);
							a_sel=army;
						}
						else
						{
							for(a=0; a<arm_sel.length; a++) //remove from the list
							{
								if((int)arm_sel[a]==army)
									arm_sel.RemoveAt(a);
							}
							if(a_sel==army)
								a_sel=0;
						}
					}
					else
					{
						if(arm_sel.length>1)
						{
							if(arm_sel.length!=2)
							{
								arm_sel.Clear();
								a_sel=0;
								arm_sel.Add(army);
								a_sel=army;
							}
							else
							{
								if(ArmyFaction[(int)arm_sel[0]]==2)
									atemp=arm_sel[0];
								arm_sel[0]=army;
								a_sel=army;
							}
						}
						else
						{
									if(ArmyFaction[(int)arm_sel[0]]==2)
										atemp=arm_sel[0];
									arm_sel[0]=army;
									a_sel=army;
									arm_sel.Add(atemp);
						}
					}
				}
				else
				{
					arm_sel.Add(army);
					a_sel=army;
				}


			}

		}

		// The selection changed, so moves, wounded status and heal costs are recomputed. Because
		// uni_sel was cleared above, UnitHealCost yields an empty string here.
		CheckMoves(selectedtile);
		
		someWounded=CheckWounded();
		allWoundCost=HealAllCost();
		someWoundCost=UnitHealCost();

        if (a_sel == 0||selectedtile==0)
            sr = false;
	}

	
	/// <summary>
	/// Updates uni_sel (the selected units) and u_sel (the active one), then sets Managing and
	/// canEx for moving units between two selected armies.
	/// </summary>
	public virtual void ClickUnit(int unit)
	{
		
        WorldStats.s_click.audio.Stop();
        WorldStats.s_click.audio.Play(); 
        
	    var a=0;
	    var b=false;
	    var g=false;

		// A click on the active unit without shift clears the whole selection. With shift held,
		// the else below (paired with the shift check) removes just that unit, and the last
		// remaining unit becomes active.
		if(u_sel==unit)
		if(!Input.GetKey("left shift")&&!Input.GetKey("right shift"))
		{
			u_sel=0;
			uni_sel.Clear();
			g=true;
		}
		else
		{
			if(uni_sel.length>0)
			{
				for(a=0; a<uni_sel.length; a++)
				{
					if((int)uni_sel[a]==unit)
						uni_sel.RemoveAt(a);
				}
				if(uni_sel.length>0) 
				{
					u_sel=(int)uni_sel[uni_sel.length-1];
					g=true;
				}
				else
				{
					u_sel=0;
					g=true;
				}
			}
			else
			{
				u_sel=0;
				uni_sel.Clear();
				g=true;
			}
		}
		
		// This runs only when the click wasn't on the active unit. Without shift it selects only
		// this unit; with shift it toggles the unit in or out of the selection.
		if(g==false)
		if(!Input.GetKey("left shift")&&!Input.GetKey("right shift"))
		{
			uni_sel.Clear();
			u_sel=0;
			uni_sel.Add(unit);
			u_sel=unit;
		}
		else
		{
			if(uni_sel.length>0)
			{ 
				b=false;
				for(a=0; a<uni_sel.length; a++)
				{
					if((int)uni_sel[a]==unit)
					{
						if(u_sel==(int)uni_sel[a])
							u_sel=0;
						uni_sel.RemoveAt(a);
						b=true;
					}
				}
				if(b==false)
				{
					uni_sel.Add(unit);
					u_sel=unit;
				}
			}
			else
			{
				uni_sel.Add(unit);
				u_sel=unit;
			}
		}

		Managing=false;
		canEx=false;

		// Transfer mode needs exactly two selected faction-1 armies and at least one selected
		// unit.
		if(arm_sel.length>1)
		{
			if(arm_sel.length==2&&ArmyFaction[(int)arm_sel[1]]==1&&ArmyFaction[(int)arm_sel[0]]==1&&uni_sel.length>0)
			{ 
				
				aarmy=0;
				barmy=0;
				su_sel.Clear();
				su2_sel.Clear();
			// This counts the occupied slots 0 to 12 of each army and sorts the selected units by
			// the army that holds them.
			for(a=0; a<13; a++)
			{
					if(ArmyList[(int)arm_sel[0],a]!=0)
						aarmy++;
					if(ArmyList[(int)arm_sel[1],a]!=0)
						barmy++;
					for(var h=0; h<uni_sel.length; h++)
					{
						if(ArmyList[(int)arm_sel[0],a]==(int)uni_sel[h])
							su_sel.Add(uni_sel[h]);
						if(ArmyList[(int)arm_sel[1],a]==(int)uni_sel[h])
							su2_sel.Add(uni_sel[h]);
					}
				}
				// Managing is set only when the selected units come from different armies.
				for(var h=0; h<uni_sel.length; h++)
				{
					if(UnitList[(int)uni_sel[h],u_army]!=UnitList[(int)uni_sel[0],u_army])
						Managing=true;
				}
				// canEx requires both armies to hold at most 12 units after the swap. Example: A
				// has 12 and B has 5; moving 2 from A and 1 from B leaves A at 11 and B at 6,
				// which is allowed.
				if((Managing==true&&su2_sel.length+(aarmy-su_sel.length)<=12)&&(su_sel.length+(barmy-su2_sel.length)<=12))
					canEx=true;
			}
		}
		else
			Managing=false;
		someWounded=CheckWounded();
		allWoundCost=HealAllCost();
		someWoundCost=UnitHealCost();
	}
	
	/// <summary>
	/// Builds four lines: the class name, hp/max, stamina, and exp out of 100, each ending in a
	/// newline.
	/// </summary>
	public virtual string UnitToolTip(object unit)
	{
		string ttString=null;

	    ttString=Unit[UnitList[(int)unit,u_class]].myName+"\n";
		ttString+="Health . . . "+UnitList[(int)unit,u_hp].ToString()+"/"+UnitList[(int)unit,u_mhp].ToString()+"\n";
	    ttString+="Stamina . . . "+UnitList[(int)unit,u_stm].ToString()+"\n";
		ttString+="EXP . . . "+UnitList[(int)unit,u_exp]+" / 100\n";

	    return ttString;
	}
	
	/// <summary>
	/// Rebuilds Magic for tiles 1 to 100 from scratch. Beacons of level 1 or 2 reach a world
	/// distance of 2, and levels 3 or 4 reach 3. Each tile keeps the highest level that covers it,
	/// and tiles within 3 of theglenspot are raised to at least SorcererLevel.
	/// </summary>
	public static void CheckMagic()
	{
		
		// The reset must come first, because the passes below only ever raise values; without it,
		// levels from a beacon that has since gone would remain.
		for(var a=1; a<101; a++)
		Magic[a]=0;
		for(var a=1; a<101; a++)
		{
			if(BeaconStat[a]==1)
			{
				for(var b=1; b<101; b++)
				{
					if(Vector3.Distance(TilePosition[a],TilePosition[b])<=2)
					if(Magic[b]<1)
						Magic[b]=1;
				}
			}
			if(BeaconStat[a]==2)
			{
				for(var b=1; b<101; b++)
				{
					if(Vector3.Distance(TilePosition[a],TilePosition[b])<=2)
					if(Magic[b]<2)
						Magic[b]=2;
				}
			}
			if(BeaconStat[a]==3)
			{
				for(var b=1; b<101; b++)
				{
					if(Vector3.Distance(TilePosition[a],TilePosition[b])<=3)
					if(Magic[b]<3)
						Magic[b]=3;
				}
			}
			if(BeaconStat[a]==4)
			{
				for(var b=1; b<101; b++)
				{
					if(Vector3.Distance(TilePosition[a],TilePosition[b])<=3)
					if(Magic[b]<4)
						Magic[b]=4;
				}
			}
			
		}
		// This runs after all beacons, so SorcererLevel only raises tiles that are below it and
		// never lowers a higher beacon level.
		for(var a=1; a<101; a++)
		{
			if(Vector3.Distance(TilePosition[a],TilePosition[theglenspot])<=3)
			if(Magic[a]<WorldStats.SorcererLevel)
				Magic[a]=WorldStats.SorcererLevel;
		}

	}
}
