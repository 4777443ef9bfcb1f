/*
 * Runs the world-map magic overlay, the automatic battle between a turtle army and an owl army on
 * the selected tile, tower spells on enemy tiles, and the setup of shared lookup tables.
 * RevealMagic and HideMagic create and destroy aura objects in MAura, a static array indexed by
 * tile 1 to 100, and flip MagicRevealed. AutoFight plays rounds over shared static tables such as
 * ArmyList, UnitList, Hero and Villain. When a result is reached it sets AutoVictory, AutoDefeat
 * or AutoDraw and retreats a beaten army that still has units. FinishSpells collects eligible
 * enemy tiles and spends each tower's SpellsUsed count through CastBattleSpell. The other methods
 * read TilePosition and TroopTile entries that Main creates.
 */
using UnityEngine;

public partial class WorldMapClick : MonoBehaviour
{
	/// <summary>
	/// Shows an aura on each tile whose strength is at least power and destroys auras on tiles
	/// below it. The spell index chooses the rule: without that tower, tile strength comes from
	/// Magic; with it, from BeaconStat, with theglenspot handled separately. Tiles are 1 to 100, so
	/// index 0 is never touched.
	/// </summary>
	public static void RevealMagic (object  power  ,   object  spell ){
	
	int a = 1 ;while ( a  <  101 ) {
	
	if ( MAura [ a ] == null ){
	
Destroy ( MAura [ a ]  )
;}	
	a ++ ;}a = 1 ;while ( a  <  101 ) {
	// SpellTower is looked up anew for each tile, but the lookup does not depend on a, so the
	// whole pass follows one rule.
	if ( !WorldStats.SpellTower [ System.Convert.ToInt32 ( spell ) ] ){
	
			// Example: with power 3, a tile whose Magic is 3 or more gets an aura if it has none
			// yet, and a tile at 2 loses its aura.
			if ( Magic [ a ]  >=  System.Convert.ToDouble ( power ) ){ 
	
		   
if ( MAura [ a ] == null ){
	
	MAura [ a ]  =  Instantiate (  MagicAura,  TilePosition [ a ] ,  Quaternion . identity  )as GameObject
;
}	
		} else {
	

if ( MAura [ a ] != null ){
	
Destroy ( MAura [ a ]  )
;}	
	}
	
	
	} else {
	 // With the tower, BeaconStat replaces Magic as the test, and theglenspot always passes this
	 // check so that it reaches its own rule below.
	 if ( BeaconStat [ a ]  >=  System.Convert.ToDouble ( power )  || a  ==  theglenspot ){
	
		if ( a  !=  theglenspot ){
		

if ( MAura [ a ] == null ){
	
	MAura [ a ]  =  Instantiate (  MagicAura,  TilePosition [ a ] ,  Quaternion . identity  )as GameObject
;
}	
	} else {
	 // theglenspot gets an aura only when the sorcerer level reaches power; otherwise any aura it
	 // already has is left as it is.
	 if ( WorldStats.SorcererLevel >= System.Convert.ToDouble ( power ) && MAura [ a ] == null ){
     MAura[a] = (Instantiate(MagicAura,TilePosition[a],Quaternion.identity) as GameObject);
	}

	}
	
	
	} else {

if ( MAura [ a ] != null ){
	
Destroy ( MAura [ a ]  )
;}	
	 
	
	}
	
	
	 
	}
	// HideMagic, declared on this line, destroys every aura on tiles 1 to 100 and clears
	// MagicRevealed, undoing RevealMagic whatever power was used.
	a ++ ;}MagicRevealed  =  true ;}public static void HideMagic (   ){
	
	int a = 1 ;while ( a  <  101 ) {
	
if ( MAura [ a ] != null ){
	
Destroy ( MAura [ a ]  )
;}	
	// AutoFight, declared on this line, resolves a battle between ArmyList rows army1 (the
	// turtles, t_ fields) and army2 (the owls, o_ fields), using selectedtile for terrain, siege
	// and defense bonuses. Each round sums randomized attack and defense, turns the net damage
	// into single hit points dealt to random enemy units, and tracks round wins in auto_balance.
	// The fight stops on a wipe-out, a lead beyond 3, or the battle timer.
	a ++;}MagicRevealed = false ;}public virtual  void AutoFight ( object  army1  ,   object  army2  ){
	
	int t_army = System.Convert.ToInt32 ( army1 ) ;
	int o_army = System.Convert.ToInt32 ( army2 ) ;
	// Up to 100 rounds run; auto_balance counts turtle round wins minus owl round wins, and
	// auto_round numbers the rounds for the log.
	auto_balance  =  0 ;auto_round  =  1 ;int e ;int a = 1 ;while ( a  <=  100 ) {
	
	// Every per-round total starts from zero, then slots 1 to 12 of each army row are read; a 0
	// entry is an empty slot, and any other value indexes UnitList.
	t_damage  =  0 ;o_damage  =  0 ;t_defense  =  0 ;o_defense  =  0 ;t_speed  =  0 ;o_speed  =  0 ;all_ratio  =  0 ;t_ratio  =  0 ;o_ratio  =  0 ;int b = 1 ;while ( b  <  13 ) {

		if ( ArmyList [ t_army , b ] != 0 ){
		
	// Damage per unit is a random 40% to 75% of attack, times speed, then truncated. Example:
	// attack 20 and speed 2 give a roll between 8 and 15, so 16 to 30 damage.
	t_damage  =  (int)( t_damage + ( Random.Range(UnitList [ ArmyList [ t_army , b ] , u_atk ] * .40f,UnitList [ ArmyList [ t_army , b ] , u_atk ] * .75f) ) * UnitList [ ArmyList [ t_army , b ] , u_spd ] );
	// Defense per unit is a random 75% to 125% of its defense stat.
	t_defense  =  (int)( t_defense + Random.Range(UnitList [ ArmyList [ t_army , b ] , u_def ] * .75f,UnitList [ ArmyList [ t_army , b ] , u_def ] * 1.25f ) ) ;
	t_speed  +=  UnitList [ ArmyList [ t_army , b ] , u_spd ] ;
// Integer Random.Range excludes its upper bound, so each fighting unit loses 1 to 3 stamina per
// round, floored at zero below.
UnitList[ArmyList[t_army,b],u_stm] -= Random.Range(1,4);
if ( UnitList [ ArmyList [ t_army , b ] , u_stm ] < 0 ){
	
	UnitList [ ArmyList [ t_army , b ] , u_stm ]  =  0 ;
}	
UnitList[ArmyList[t_army,b],u_fought] = 1;
// Every round also grants 10 to 19 experience, which the level-up pass after the battle spends.
UnitList[ArmyList[t_army,b],u_exp] += Random.Range(10,20);

    } else {

 
     }
  
     if ( ArmyList [ o_army , b ] != 0 ){
    
    o_damage  =  (int)( o_damage + ( Random.Range(UnitList [ ArmyList [ o_army , b ] , u_atk ] * .40f,UnitList [ ArmyList [ o_army , b ] , u_atk ] * .75f) ) * UnitList [ ArmyList [ o_army , b ] , u_spd ] );
    o_defense =  (int)( o_defense + Random.Range(UnitList [ ArmyList [ o_army , b ] , u_def ] * .75f,UnitList [ ArmyList [ o_army , b ] , u_def ] * 1.25f ) ) ;
o_speed +=  UnitList [ ArmyList [ o_army , b ] , u_spd ];
	UnitList[ArmyList[o_army,b],u_stm] -= Random.Range(1,4);
if ( UnitList [ ArmyList [ o_army , b ] , u_stm ] < 0 ){
	
	UnitList [ ArmyList [ o_army , b ] , u_stm ]  =  0 ;
}
UnitList[ArmyList[o_army,b],u_fought] = 1;
UnitList[ArmyList[o_army,b],u_exp] += Random.Range(10,20);
  } else {

  
   }
 

		// The contested tile's TileDefense adds 2 or 3 times its value to the turtle damage, and
		// TileDamage does the same for the owls.
		b ++ ;}if ( TileDefense [ selectedtile ]  >  0 ){
	
		t_damage  +=  ( TileDefense [ selectedtile ]  * Random.Range(2,4) );
	} if ( TileDamage [ selectedtile ]  >  0 ){

	
o_damage += (TileDamage[selectedtile] * Random.Range(2,4));

	}
	
	// On a sieged tile, terrain 1 favours the owls by OwlTier times 5 and terrain 2 favours the
	// turtles by SiegeLevel times 7, each multiplied by 2 or 3.
	if ( Sieged [ selectedtile ]  !=  0 ){
	
		if ( TerrainStat [ selectedtile ]  ==  1 ){
		
			o_damage  +=  (OwlTier * 5) * Random.Range(2,4) ;
		} 
		if ( TerrainStat [ selectedtile ]  ==  2 ){
		
			t_damage  +=  ( WorldStats.SiegeLevel * 7 ) * Random.Range(2,4) ;
		                                     
		}
		
	} 
	
	
	// Living heroes in the turtle army and living villains in the owl army, slots 1 to 9, add
	// their Damage times 3 or 4; only the heroes gain experience here.
	b  =  1 ;while ( b  <  10 ) {
	
	if ( Hero [ b ] .myArmy  ==  t_army  &&  Hero [ b ] .HP  >  0 ){
	
	t_damage  +=  ( Hero[b].Damage ) * Random.Range(3,5);
	Hero[b].EXP += Random.Range(10,20);
	} else {

	
	}
	if ( Villain [ b ] .myArmy  ==  o_army  &&  Villain [ b ] .HP  >  0 ){
	
		o_damage  +=  ( Villain[b].Damage ) * Random.Range(3,5);
	} else {

	
	}
		
	
		// Each side's speed raises the other side's defense threefold before defense is
		// subtracted, and a negative result becomes 0. Example: owl speed 4 adds 12 to turtle
		// defense; turtle damage 50 against owl defense 20 leaves 30.
		b ++ ;}t_defense  +=  o_speed * 3 ;o_defense  +=  t_speed * 3 ;t_damage  -=  o_defense ;o_damage  -=  t_defense ;if ( t_damage  <  0 ){
	
		t_damage  =  0 ;
	} if ( o_damage  <  0 ){

	
		o_damage  =  0 ;
	}

	
	// Heroes and villains lose a tenth of the opposing side's damage as HP each round.
	int g  =  1 ;while ( g  <  10 ) {
	
	if ( Hero [ g ] .myArmy  ==  t_army  &&  Hero [ g ] .HP  >  0 ){
	
		Hero [ g ] .HP  -=  o_damage / 10 ;
		if ( Hero [ g ] .HP  <=  0 ){
		
			Debug.Log ( "Hero #"  +  g  +  " has been slain during Round #"  +  auto_round  +  "!"  ) ;
			// A slain hero leaves its army and is marked with HP -1, so the HP > 0 checks skip it
			// from then on.
			Hero [ g ] .myArmy  =  0 ;
			Hero [ g ] .HP  =  - 1 ;
		}	
	} else {

	
	}
	if ( Villain [ g ] .myArmy  ==  o_army  &&  Villain [ g ] .HP  >  0 ){
	
		Villain [ g ] .HP  -=  t_damage / 10 ;
		if ( Villain [ g ] .HP  <=  0 ){
		
				Debug.Log ( "Villain #"  +  g  +  " has been slain during Round #" + auto_round + "!" ) ;
			Villain [ g ] .HP  =  0 ;
			// A slain villain gets Status -3 and leaves its army; every living turtle-army hero
			// and every turtle unit then gains 100 experience.
			Villain [ g ] .Status  =  - 3 ;
			Villain [ g ] .myArmy  =  0 ;
			int d = 1 ;while ( d  <  10 ) {
			
			if ( Hero [ d ] .myArmy  ==  t_army  &&  Hero [ d ] .HP  >  0 ){
			
				Hero [ d ] .EXP  =  Hero [ d ] .EXP + 100 ;
			} else {

			
			}
			
	
			d ++ ;}b  =  1 ;while ( b  <  13 ) {
			
			if ( ArmyList [ t_army , b ] != 0 ){
			
			UnitList [ ArmyList [ t_army , b ] , u_exp ]  =  UnitList [ ArmyList [ t_army , b ] , u_exp ] + 100 ;} else {

			
			}
			
			b ++;}		}	
	} else {

	
	}
	
		// Lists of the unit ids in both armies are built after the totals are logged; the outcome
		// checks below read their lengths.
		g ++ ;}Debug.Log ( "Turtles dealt "  +  t_damage  +  "d and the Owls dealt " + o_damage +  "d. " ) ;o_list.Clear (   ) ;t_list.Clear (   ) ;b  =  1 ;while ( b  <  13 ) {
	
	if ( ArmyList [ t_army , b ] != 0 ){
	
		t_list.Add (  ArmyList [ t_army , b ] )  ;
	} else {

	
	}
	if ( ArmyList [ o_army , b ] != 0 ){
	
		o_list.Add (  ArmyList [ o_army , b ] )  ;
	} else {

	
	}
	
	b ++ ;}if ( t_damage  >  0 ){
	
		// Damage is dealt one hit point at a time: for each point the owl list is rebuilt from
		// ArmyList and one random unit loses 1 HP, so a t_damage of 5 can spread over up to five
		// units or hit one unit five times.
		int c = t_damage;while ( c  >  0 ) {
		
		o_list.Clear (   ) ;b  =  1 ;while ( b  <  13 ) {
		
		if ( ArmyList [ o_army , b ] != 0 ){
		
			o_list.Add (  ArmyList [ o_army , b ] )  ;
		} else {

		
		}
		
		b ++ ;}if ( o_list.length  >  0 ){
		
			// Integer Random.Range(0, length) picks an index from 0 to length - 1.
			t_target  =  ( Random.Range ( 0 , o_list.length ) );
			if ( System.Convert.ToInt32 ( o_list [ t_target ] )  !=  0 ){
			
				UnitList [ System.Convert.ToInt32 ( o_list [ t_target ] ) , u_hp ]  -=  1 ;
				if ( UnitList [ System.Convert.ToInt32 ( o_list [ t_target ] ) , u_hp ]  <=  0 ){
				
					Debug.Log (  "Owl Unit #" +  o_list [ t_target ] + " has been slain during Round #" + auto_round + "!"    ) ;
					// At zero HP the unit goes to ClearUnit and is removed from the list; the
					// list's length after the loop is what the outcome checks see.
					ClearUnit( o_list [ t_target ] )   ;
					o_list.RemoveAt(t_target);
				} else {

				
				}
				
			} else {

			
			}
			
		} else {

		
		}
		
		c -- ;}	
	} else {

	
	}
	
	if ( o_damage  >  0 ){
	
		// The owls' damage is applied to turtle units in the same point-by-point way.
		int f = o_damage;while ( f  >  0 ) {
		
		
		t_list.Clear (   ) ;b  =  1 ;while ( b  <  13 ) {
		
		if ( ArmyList [ t_army , b ] != 0 ){
		
			t_list.Add (  ArmyList [ t_army , b ] )  ;
		} else {

		
		}
		
		b ++;}if ( t_list.length  >  0 ){
		
			o_target  =  ( Random.Range ( 0 , t_list.length ) )  ;
			if ( System.Convert.ToInt32 ( t_list [ o_target ] )  !=  0 ){
			
				UnitList [ System.Convert.ToInt32 ( t_list [ o_target ] ) , u_hp ]  -=  1 ;
				if ( UnitList [ System.Convert.ToInt32 ( t_list [ o_target ] ) , u_hp ]  <=  0 ){
				
				Debug.Log (  "Turtle Unit #" +  t_list [ o_target ] + " has been slain during Round #" + auto_round + "!"   ) ;
					ClearUnit( t_list [ o_target ] )   ;
					t_list.RemoveAt(o_target);
				} else {

				
				}
				
			} else {

			
			}
			
		} else {

		
		}
		
		f -- ;}	
	} else {

	
	}
	
	// Outcome order: turtles wiped out with owls left is a defeat, the reverse is a victory, and
	// both empty is a draw; any of these ends the round loop.
	if ( t_list.length  <=  0  &&  o_list.length  >  0 ){
	
		AutoDefeat  =  true ;
		break ;
	} else {

	
	}
	
	if ( o_list.length  <=  0  &&  t_list.length  >  0 ){
	
		AutoVictory  =  true ;
		break ;
	} else {

	
	}
	
	if ( t_list.length  ==  0  &&  o_list.length  ==  0 ){
	
		AutoDraw  =  true ;
		break ;
	} else {

	
	}
	
	t_ratio  =  t_damage ;
		o_ratio  =  o_damage;
		all_ratio  =  t_ratio + o_ratio;
		Debug.Log("Turtle Damage % Ratio = "+(t_ratio / all_ratio)+" during Round #"+auto_round+". ");
		// A round counts as won by the side dealing more than 60% of the combined damage; shares
		// from 40% to 60% leave auto_balance unchanged.
		if ( t_ratio / all_ratio  >  .60f  ||  t_ratio / all_ratio  <  .40f ){
		
			if ( t_ratio / all_ratio  >  .60f ){
			
				auto_balance ++ ;
				Debug.Log ( "Turtles win Round #" + auto_round + ". " ) ;
			} else {

			
			}
			
		
			if ( t_ratio / all_ratio  <  .40f ){
			
				auto_balance -- ;
				Debug.Log ( "Owls win Round #" + auto_round + ". " ) ;
			} else {

			
			}
			
		}
		
		// A net lead of four won rounds decides the battle: auto_balance above 3 is a victory,
		// below -3 a defeat.
		if ( auto_balance  >  3 ){
		
			AutoVictory  =  true ;
			break ;
		} else {

		
		}
		
	
		if ( auto_balance  <  - 3 ){
		
			AutoDefeat  =  true ;
			break ;
		} else {

		
		}
		
		auto_round ++ ;
		// With WorldStats.BattleTimer set, this check runs after the fifth round: a positive
		// balance wins, a negative one loses, and 0 is a draw. Without it, only the 100-round cap
		// bounds the loop.
		if ( WorldStats.BattleTimer  &&  auto_round  >=  6 ){
		
			if ( auto_balance  >=  1 ){
			
				AutoVictory  =  true ;
				break ;
			} else {

			
			}
			
			if ( auto_balance  <=  - 1 ){
			
				AutoDefeat  =  true ;
				break ;
			} else {

			
			}
			
			AutoDraw  =  true ;
			break ;
		} else {

		
		}
		
	
		// After 100 rounds with no flag set, only this log line is written; no flag is changed
		// here.
		a ++ ;}if ( AutoVictory == false && AutoDefeat == false && AutoDraw == false){
	
	Debug.Log("Autofight failed, battle forced to Draw to prevent game breakage.");

}	
	// Each unit of both armies can level up at most 10 times per battle, spending 100 experience
	// each time. Example: 250 experience gives two LevelUpUnit calls and leaves 50.
	int n  =  1 ;while ( n  <  13 ) {
	
	if ( ArmyList [ t_army , n ]  !=  0 ){
	
		e  =  1 ;while ( e  <  11 ) {
		
		if ( UnitList [ ArmyList [ t_army , n ] , u_exp ]  >=  100 ){
		
			UnitList [ ArmyList [ t_army , n ] , u_exp ]  -=  100 ;
			LevelUpUnit ( ArmyList [ t_army , n ] );
		} else {

		
		} 
	
		e ++ ;}	
	} else {

	
	}
	
	if(ArmyList[o_army,n] != 0)
	{
	e = 1;
	while(e < 11)
	{
	if(UnitList[ArmyList[o_army,n],u_exp] >= 100)
	{
	UnitList[ArmyList[o_army,n],u_exp] -= 100;
	LevelUpUnit(ArmyList[o_army,n]);
	}
	e++;
	}	
	}
	
	
	// The loser retreats from selectedtile only if it still has units: army2 on victory, army1 on
	// defeat; a wiped-out side is not moved.
	n ++ ;}if ( AutoVictory ){
	
		Debug.Log (  "Turtles win!"  ) ;
	
	
	if ( o_list.length  >  0 ){
	
		RetreatArmy ( army2 , selectedtile );	
		} else {

	
	}
	
	} else {

	
	}
	
	if ( AutoDefeat ){
	
		Debug.Log (  "Owls win!"  ) ;
		
		
	
	if ( t_list.length  >  0 ){
	
		RetreatArmy ( army1 , (selectedtile) );	
		} else {

	
	}
	
	
	
	} else {

	
	}
	
	if ( AutoDraw ){
	
		Debug.Log (  "Battle is a stalemate!"  ) ;
	} else {

	
	}
	
	// The contested tile's garrison is rechecked whatever the result.
	CheckGarrison (selectedtile);
	
	}
	/// <summary>
	/// Puts one random spell on the given tile by setting that spell's flag array at tile and
	/// spawning the matching WorldStats.SpellEffect prefab at TilePosition[tile]. Random.Range(1,
	/// 7) yields 1 to 6, so each of the six spells has the same chance.
	/// </summary>
	public virtual  void CastBattleSpell ( int tile  ){
	
	int a = Random.Range ( 1 , 7 ) ;Debug.Log ( "Casting spell " + a ) ;if ( a  ==  1 ){
	
	Shroud_Of_Darkness[tile] = true;
	
Instantiate ( WorldStats.SpellEffect [ 29 ] ,  TilePosition [ tile ] ,  Quaternion . identity  )
;

	} else {

	
	}
	
	if ( a  ==  2 ){
	
	Curse_Of_Malignancy[tile] = true;
	
Instantiate ( WorldStats.SpellEffect [ 28 ] ,  TilePosition [ tile ] ,  Quaternion . identity  )
;

	} else {

	
	}
	
	if ( a  ==  3 ){
	
	Rain_Of_Suffering[tile] = true;
	
Instantiate ( WorldStats.SpellEffect [ 27 ] ,  TilePosition [ tile ] ,  Quaternion . identity  )
;

	} else {

	
	}
	
	if ( a  ==  4 ){
	Torturous_Wrath[tile] = true;
	
Instantiate ( WorldStats.SpellEffect [ 22 ] ,  TilePosition [ tile ] ,  Quaternion . identity  )
;

	} else {

	
	}
	
	if ( a  ==  5 ){
	
	Briar_Blight[tile] = true;
	
Instantiate ( WorldStats.SpellEffect [ 24 ] ,  TilePosition [ tile ] ,  Quaternion . identity  )
;

	} else {

	
	}
	
	if ( a  ==  6 ){
	
	Smoldering_Blades[tile] = true;
	
Instantiate ( WorldStats.SpellEffect [ 25 ] ,  TilePosition [ tile ] ,  Quaternion . identity  )
;

	} else {

	
	}
	
	}
	/// <summary>
	/// Marks every enemy tile that tower spells may hit, then casts all spells the towers still
	/// hold on random marked tiles. Each tile's IsTarget flag and garrison are refreshed first, so
	/// the target list matches the current state of tiles 1 to 100.
	/// </summary>
	public virtual  void FinishSpells (   ){
	spellTargets.Clear();
	int a = 1 ;while ( a  <  101 ) {

	
		
		TroopTile[a].IsTarget = false;
	 	CheckGarrison ( a );
		// A target must be in range, hold an owl garrison, be visible, lack an Arcane_Shield and
		// not have Status -3.
		if ( inRange [ a ]  &&  OwlGarrison [ a ]  &&  Visible [ a ] == true && Arcane_Shield[a] != true && TroopTile[a].Status != -3 && WorldStats.Christmas != true ){
		
		TroopTile[a].IsTarget = true;
		spellTargets.Add ( a ) ;
		} else {
		
		// When WorldStats.Christmas is set, tiles whose Xmas_Target_List value is 1, 2, 3 or 9 are
		// left out; every other check is the same.
		if (inRange [ a ]  &&  OwlGarrison [ a ]  &&  Visible [ a ] == true && Arcane_Shield[a] != true && TroopTile[a].Status != -3 && WorldStats.Christmas == true && !((Xmas_Target_List[a] >= 1 && Xmas_Target_List[a] <= 3) || Xmas_Target_List[a]  == 9)){
		
		TroopTile[a].IsTarget = true;
		spellTargets.Add ( a ) ;
		} else {

	
		}
	
	}
	
	// With no targets, nothing is cast and every SpellsUsed count is kept for a later call.
	a ++ ;}if ( SpellTiles.length  >  0  &&  spellTargets.length  >  0 ){
	
		int b = 0;while ( b  <  SpellTiles.length ) {
		
		if ( System.Convert.ToInt32 ( SpellsUsed [ b ] )  >  0 ){
		
			while ( System.Convert.ToInt32 ( SpellsUsed [ b ] )  >  0 ) { 
			// Targets are drawn with replacement, so one tile can receive several spells; each
			// cast lowers SpellsUsed[b] by one until it reaches 0.
			towerCast  =  System.Convert.ToInt32 ( spellTargets [ Random.Range ( 0 , spellTargets.length ) ] ) ;
				SpellsUsed [ b ] = System.Convert.ToInt32 ( SpellsUsed [ b ] ) - 1 ;
			
				CastBattleSpell ( towerCast ) ;
		
			}
			
	} else {

		}
		
		b ++ ;}	
	} else {

	
	}

	}
	/// <summary>
	/// Fills the static lookup tables and copies component references into static fields.
	/// FinishSpells reads the TroopTile entries created here, and the aura and spell methods read
	/// TilePosition.
	/// </summary>
	public virtual  void Main (   ){
	
	TierString [ 1 ]  =  "T. " ;
	TierString [ 2 ]  =  "S. " ;
	TierString [ 3 ]  =  "I. " ;
	TierString [ 4 ]  =  "A. " ;
	
	tempVar  =  1 ;
		// Tiles are numbered in x-major order as (x - 1) * 10 + y. Example: x 2, y 3 gives tile 13
		// at position (2, 0, 3).
		for ( int x = 1; x <= 10; x++ ) {
			for ( int y = 1; y <= 10; y++ ) {
				TilePosition [ tempVar ]   =  new Vector3 ( x , 0 , y );
				tempVar ++ ;
			}
		}
		
	// presenceString is indexed 0 to 20, with neighbouring levels sharing the same text.
	presenceString [ 0 ]  =  "There does not appear to be any enemy force present here..." ;
	presenceString [ 1 ]  =  "Sightings of Owls have been scattered so you can expect little resistance in conquering this area." ;
	presenceString [ 2 ]  =  "Sightings of Owls have been scattered so you can expect little resistance in conquering this area." ;
	presenceString [ 3 ]  =  "Patrols of the enemy are seen regularly so you should not enter this region carelessly." ;
	presenceString [ 4 ]  =  "Patrols of the enemy are seen regularly so you should not enter this region carelessly." ;
	presenceString [ 5 ]  =  "Patrols of the enemy are seen regularly so you should not enter this region carelessly." ;
	presenceString [ 6 ]  =  "Enemy fortifications are in plain sight in several places along the border of this region, be careful..." ;
	presenceString [ 7 ]  =  "Enemy fortifications are in plain sight in several places along the border of this region, be careful..." ;
	presenceString [ 8 ]  =  "Enemy fortifications are in plain sight in several places along the border of this region, be careful..." ;
	presenceString [ 9 ]  =  "You can hear the dark rituals being performed almost constantly in this area, a strong presence of the enemy is sure to be near." ;
	presenceString [ 10 ]  =  "You can hear the dark rituals being performed almost constantly in this area, a strong presence of the enemy is sure to be near." ;
	presenceString [ 11 ]  =  "You can hear the dark rituals being performed almost constantly in this area, a strong presence of the enemy is sure to be near." ;
	presenceString [ 12 ]  =  "You can hear the dark rituals being performed almost constantly in this area, a strong presence of the enemy is sure to be near." ;
	presenceString [ 13 ]  =  "The dark energies emenating from this area sends a chill down your shell. The enemy is innumerable..." ;
	presenceString [ 14 ]  =  "The dark energies emenating from this area sends a chill down your shell. The enemy is innumerable..." ;
	presenceString [ 15 ]  =  "The dark energies emenating from this area sends a chill down your shell. The enemy is innumerable..." ;
	presenceString [ 16 ]  =  "Throw down your arms and take flight! If you value your lives you would do well not to enter this place!" ;
	presenceString [ 17 ]  =  "Throw down your arms and take flight! If you value your lives you would do well not to enter this place!" ;
	presenceString [ 18 ]  =  "Throw down your arms and take flight! If you value your lives you would do well not to enter this place!" ;
	presenceString [ 19 ]  =  "Throw down your arms and take flight! If you value your lives you would do well not to enter this place!" ;
	presenceString [ 20 ]  =  "Throw down your arms and take flight! If you value your lives you would do well not to enter this place!" ;

	// strengthString is indexed 1 to 15; index 0 is not set here.
	strengthString [ 1 ]  =  "The enemy troops here are not very well trained." ;
	strengthString [ 2 ]  =  "The enemy troops here are not very well trained." ;
	strengthString [ 3 ]  =  "These troops apear to be armed scouting parties, dangerous in their own right, but nothing too sinister..." ;
	strengthString [ 4 ]  =  "These troops apear to be armed scouting parties, dangerous in their own right, but nothing too sinister..." ;
	strengthString [ 5 ]  =  "This army consists of line troops prepared for hard fighting, proceed with care..." ;
	strengthString [ 6 ]  =  "This army consists of line troops prepared for hard fighting, proceed with care..." ;
	strengthString [ 7 ]  =  "This army consists of line troops prepared for hard fighting, proceed with care..." ;
	strengthString [ 8 ]  =  "Hardened veterans await those who would attempt to invade this tile, and the are well skilled in the arts of dismembering their foes..." ;
	strengthString [ 9 ]  =  "Hardened veterans await those who would attempt to invade this tile, and the are well skilled in the arts of dismembering their foes..." ;
	strengthString [ 10 ]  =  "Hardened veterans await those who would attempt to invade this tile, and the are well skilled in the arts of dismembering their foes..." ;
	strengthString [ 11 ]  =  "Nightmarish warriors make up the ranks of this force, they are a terror to behold and none can withstand them without the very best training and equipment." ;
	strengthString [ 12 ]  =  "Nightmarish warriors make up the ranks of this force, they are a terror to behold and none can withstand them without the very best training and equipment." ;
	strengthString [ 13 ]  =  "Nightmarish warriors make up the ranks of this force, they are a terror to behold and none can withstand them without the very best training and equipment." ;
	strengthString [ 14 ]  =  "Abandon hope, all ye who enter here..." ;
	strengthString [ 15 ]  =  "Abandon hope, all ye who enter here..." ;

	// OT1 to OT4 list unit ids; MeleeUnits, RangedUnits and SupportUnits regroup the same 44 ids
	// by role, with each id in exactly one role table.
	OT1 [ 0 ]  =  4 ;
	OT1 [ 1 ]  =  5 ;
	OT1 [ 2 ]  =  33 ;
	OT1 [ 3 ]  =  11 ;
	OT1 [ 4 ]  =  31 ;
	OT1 [ 5 ]  =  6 ;
	OT1 [ 6 ]  =  32 ;
	OT1 [ 7 ]  =  8 ;
	OT1 [ 8 ]  =  35 ;
	OT1 [ 9 ]  =  37 ;

	OT2 [ 0 ]  =  34 ;
	OT2 [ 1 ]  =  39 ;
	OT2 [ 2 ]  =  42 ;
	OT2 [ 3 ]  =  44 ;
	OT2 [ 4 ]  =  43 ;
	OT2 [ 5 ]  =  36 ;
	OT2 [ 6 ]  =  40 ;
	OT2 [ 7 ]  =  45 ;
	OT2 [ 8 ]  =  38 ;
	OT2 [ 9 ]  =  41 ;

	OT3 [ 0 ]  =  62 ;
	OT3 [ 1 ]  =  64 ;
	OT3 [ 2 ]  =  65 ;
	OT3 [ 3 ]  =  66 ;
	OT3 [ 4 ]  =  67 ;
	OT3 [ 5 ]  =  63 ;
	OT3 [ 6 ]  =  68 ;
	OT3 [ 7 ]  =  69 ;
	OT3 [ 8 ]  =  70 ;
	OT3 [ 9 ]  =  71 ;
	OT3 [ 10 ]  =  72 ;
	OT3 [ 11 ]  =  73 ;

	OT4 [ 0 ]  =  80 ;
	OT4 [ 1 ]  =  81 ;
	OT4 [ 2 ]  =  82 ;
	OT4 [ 3 ]  =  83 ;
	OT4 [ 4 ]  =  84 ;
	OT4 [ 5 ]  =  85 ;
	OT4 [ 6 ]  =  92 ;
	OT4 [ 7 ]  =  93 ;
	OT4 [ 8 ]  =  94 ;
	OT4 [ 9 ]  =  95 ;
	OT4 [ 10 ]  =  96 ;
	OT4 [ 11 ]  =  97 ;
	
	
	MeleeUnits [ 0 ]  =  4 ;
	MeleeUnits [ 1 ]  =  5 ;
	MeleeUnits [ 2 ]  =  33 ;
	MeleeUnits [ 3 ]  =  11 ;
	MeleeUnits [ 4 ]  =  31 ;
	MeleeUnits [ 5 ]  =  34 ;
	MeleeUnits [ 6 ]  =  39 ;
	MeleeUnits [ 7 ]  =  42 ;
	MeleeUnits [ 8 ]  =  43 ;
	MeleeUnits [ 9 ]  =  44 ;
	MeleeUnits [ 10 ]  =  62 ;
	MeleeUnits [ 11 ]  =  65 ;
	MeleeUnits [ 12 ]  =  66 ;
	MeleeUnits [ 13 ]  =  67 ;
	MeleeUnits [ 14 ]  =  68 ;
	MeleeUnits [ 15 ]  =  72 ;
	MeleeUnits [ 16 ]  =  80 ;
	MeleeUnits [ 17 ]  =  81 ;
	MeleeUnits [ 18 ]  =  85 ;
	MeleeUnits [ 19 ]  =  93 ;
	MeleeUnits [ 20 ]  =  94 ;
	MeleeUnits [ 21 ]  =  95 ;
	MeleeUnits [ 22 ]  =  96 ;
	
	RangedUnits [ 0 ]  =  6 ;
	RangedUnits [ 1 ]  =  32 ;
	RangedUnits [ 2 ]  =  8 ;
	RangedUnits [ 3 ]  =  35 ;
	RangedUnits [ 4 ]  =  36 ;
	RangedUnits [ 5 ]  =  38 ;
	RangedUnits [ 6 ]  =  40 ;
	RangedUnits [ 7 ]  =  41 ;
	RangedUnits [ 8 ]  =  45 ;
	RangedUnits [ 9 ]  =  63 ;
	RangedUnits [ 10 ]  =  64 ;
	RangedUnits [ 11 ]  =  69 ;
	RangedUnits [ 12 ]  =  70 ;
	RangedUnits [ 13 ]  =  71 ;
	RangedUnits [ 14 ]  =  73 ;
	RangedUnits [ 15 ]  =  82 ;
	RangedUnits [ 16 ]  =  83 ;
	RangedUnits [ 17 ]  =  84 ;
	RangedUnits [ 18 ]  =  92 ;
	RangedUnits [ 19 ]  =  97 ;
	
	SupportUnits [ 0 ]  =  37 ;
	
	// References set on the component are copied into static fields so that static methods such as
	// RevealMagic can use them.
	MagicAura = PubMagicAura;

	purifyObj = pubPurifyObj;
	corruptObj = pubCorruptObj;

	// RefGoodies copies indices 1 to 19 and RefWeather indices 1 to 6; index 0 stays unset in
	// both.
	int e = 1;while ( e  <  20 ) {
	
		RefGoodies [ e ]  =  PubRefGoodies [ e ];
	
	// GNote is filled only at indices 1, 2, 3, 5, 7, 9 and 10.
	e ++ ;}GNote [ 1 ]  =  10 ;
	GNote [ 2 ]  =  11 ;
	GNote [ 3 ]  =  12 ;
	GNote [ 5 ]  =  17 ;
	GNote [ 7 ]  =  18 ;
	GNote [ 9 ]  =  20 ;
	GNote [ 10 ]  =  21 ;

	
	int f = 1;while ( f  <  7 ) {
	
		RefWeather [ f ]  =  PubRefWeather [ f ];
	
	// One new LocationTroops object is created per tile, 1 to 100.
	f ++ ;}int a = 1;while ( a  <=  100 ) {
	
		TroopTile [ a ]  =  new LocationTroops();
	
	a ++ ;}StringDamage [ 0 ]  =  "Magic"  ;
	StringDamage [ 1 ]  =  "Piercing"  ;
	StringDamage [ 2 ]  =  "Slashing"  ;
	StringDamage [ 3 ]  =  "Blunt"  ;

	StringAlign [ 1 ]  =  "Divine"  ;
	StringAlign [ 2 ]  =  "Dark"  ;
	StringAlign [ 3 ]  =  "Arcane"  ;


	
	EB  =  RefEB;
	ET  =  RefET;
	
	// roadsStatic copies indices 0 to 3 of roads.
	a  =  0;
	while(a < 4)
	{
	roadsStatic[a] = roads[a];
	a++;
	}
	}
}
