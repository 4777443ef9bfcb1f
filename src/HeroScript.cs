/*
 * Drives one hero (faction 1) or villain (faction 2) figure. In battle, outside town and
 * cinematics, it walks the figure to its slot beside the formation point, then attacks on a timer
 * through BattleScript while the fight runs. On the world map it removes the figure if its hero
 * has no level or its army is away from theglenspot. In either mode a figure whose HP reaches zero
 * is removed from the shared rosters and destroyed.
 */
using UnityEngine;

public class HeroScript : MonoBehaviour {
	
	public bool inPosition = false;
	public Vector3 Location;
	public Quaternion MyRotation;
	public int myStance;
	
	public GameObject isHealing;
	public GameObject myHeal;
	public float mySpeed;
	public int myID;
	public int faction;
	
	public float attackSpeed;
	
	public int[] myStatus = new int[100];
	
	// Use this for initialization
void Start () {
		
		// Zero speed falls back to 1; it scales the idle and fight clips, while walk stays at 1.
		if(mySpeed ==0) mySpeed = 1;
		
		//Prepare character
		animation["walk"].speed = 1;
		animation["idle"].speed = mySpeed;
		animation["fight"].speed = mySpeed;
		myStance = 1;
		
	}
	
	// Update is called once per frame
void Update () {
		
		
		bool correctTime = true;
		//Idle if inside city
		if(faction == 1) {
			// In town, a hero plays idle whenever any of heroes 1 to 9 has an army at theglenspot.
			for (int arNum = 1; arNum < 10; arNum++) {
				if(WorldMapClick.Hero[arNum].myArmy > 0)
					if(WorldStats.intown == correctTime && WorldMapClick.ArmyPos[WorldMapClick.Hero[arNum].myArmy] == WorldMapClick.theglenspot )
						animation.Play ("idle");
				}
		}
	}
	
void FixedUpdate () {
		
		//Draw Heros
		
		bool yes = true;
		
		for (int arNum = 1; arNum < 10; arNum++) {
		
		//BATTLE MAP
			if(WorldStats.intown == false && WorldStats.CinematicPlaying == false) {
				inPosition = yes;
				if(faction == 1) {
				// Heroes stand 13 units toward negative x and villains 13 toward positive x; slots
				// 1 to 3 sit at z -5, 0, 5 for heroes and 5, 0, -5 for villains, and any other
				// slot keeps the last Location.
				if(BattleScript.HeroSlot == 1) Location = BattleScript.FormationPosition + new Vector3 (-13, 0, -5); 
				if(BattleScript.HeroSlot == 2) Location = BattleScript.FormationPosition + new Vector3 (-13, 0, 0);
				if(BattleScript.HeroSlot == 3) Location = BattleScript.FormationPosition + new Vector3 (-13, 0, 5);     
				}
				else {
				if(BattleScript.VillainSlot == 1) Location = BattleScript.FormationPosition + new Vector3 (13,0, 5);
				if(BattleScript.VillainSlot == 2) Location = BattleScript.FormationPosition + new Vector3 (13,0, 0);
				if(BattleScript.VillainSlot == 3) Location = BattleScript.FormationPosition + new Vector3 (13, 0, -5); 
				}
				
				// In position means both x and z lie strictly within 0.2 of the target; height is
				// ignored.
				if(!(Location.x > transform.position.x - 0.2f)) inPosition = false;
				if(!(Location.x < transform.position.x + 0.2f)) inPosition = false;
				if(!(Location.z > transform.position.z - 0.2f)) inPosition = false;
				if(!(Location.z < transform.position.z + 0.2f)) inPosition = false;
				
				
				if (inPosition == false && BattleScript.pausefight == false) {
				transform.LookAt(Location);
				
							
				// A slower pace gives a smaller step: 500 moves 0.005, 250 moves 0.01 and 125
				// moves 0.02 per fixed step.
				if(WorldStats.BattlePace == 500) transform.position = Vector3.MoveTowards(transform.position, Location, 0.005f);
				if(WorldStats.BattlePace == 250) transform.position = Vector3.MoveTowards(transform.position, Location, 0.01f);
				if(WorldStats.BattlePace == 125) transform.position = Vector3.MoveTowards(transform.position, Location, 0.02f);
				
				animation.Play ("walk");
				}
			
				if (inPosition == yes) {
					transform.rotation = MyRotation;
					if(BattleScript.win == false && BattleScript.lose == false && BattleScript.draw == false) {
					
						if (BattleScript.startFight == yes && BattleScript.pausefight == false) {
							
							
							
							//Animation - Attack
							if (attackSpeed > 0) {
								// The countdown drops by five times the fixed delta each step, so
								// at BattlePace 250 the next attack comes after 250 / 5 = 50
								// seconds of fixed time.
								if(inPosition == true) attackSpeed -= Time.fixedDeltaTime * 5;
							}
							else {
							
							if (faction == 1) {
							Debug.Log ("Hero is attacking. "+Random.Range(0,99999));		
							attackSpeed = WorldStats.BattlePace;
							BattleScript.HeroAttack (myID);				
							}
							if (faction == 2) {
							Debug.Log ("Villain is attacking. "+Random.Range(0,99999));		
							attackSpeed = WorldStats.BattlePace;
							BattleScript.VillainAttack (myID);				
							}
							}
							
						
							
							animation.Play ("fight");
						}
					
						if (BattleScript.startFight == false) animation.Play ("idle"); 
					}
					else {
						//Win or Loosed
						animation.Play ("idle");
						
					}
				}
			
			}
		//WORLD MAP
		else {
			if(WorldMapClick.Hero[myID].myArmy > 0) {
				if(WorldMapClick.Hero[myID].Level <=0 || WorldMapClick.ArmyPos[WorldMapClick.Hero[myID].myArmy] != WorldMapClick.theglenspot ) Destroy (gameObject);
				
				//Show healing effect while hurt
				if(WorldMapClick.Hero[myID].HP <= 0) myHeal = Instantiate(isHealing, transform.position, new Quaternion(0,0,0,1)) as GameObject;
			}
		}
		
		//Hero Dies
		if (faction == 1 && WorldMapClick.Hero[myID].HP <= 0) { 
			
			// HP is set to -1 and CurrentHero cleared before RemoveHero; the death effect spawns
			// only once a fight has started.
			WorldMapClick.Hero[myID].HP = -1;
			BattleScript.CurrentHero = 0;
			WorldMapClick.RemoveHero(myID);
			Debug.Log("Hero has fallen!");
			if(BattleScript.startFight == true)Instantiate(BattleScript.s_heroDie, transform.position, new Quaternion(0,0,0,1));
			Destroy(gameObject);
		}
		//Villain dies
		if (faction == 2 && WorldMapClick.Villain[myID] != null && WorldMapClick.Villain[myID].HP <= 0) { 
			// The null check skips empty villain slots; a defeated villain gets Status -3, and the
			// active hero, if any, gains 100 EXP.
			WorldMapClick.Villain[myID].Status = -3;
			WorldMapClick.RemoveVillain(myID);
			BattleScript.CurrentVillain = 0;
			if(BattleScript.CurrentHero > 0) WorldMapClick.Hero[BattleScript.CurrentHero].EXP += 100;
			Debug.Log("The malignant villain has been laid low, and shall spend a some days recovering!");
			Instantiate(BattleScript.s_villainDie, transform.position, new Quaternion(0,0,0,1));
			Destroy(gameObject);
		}
		// While the fight is paused, all animation is stopped on every fixed step.
		if (BattleScript.pausefight == yes) animation.Stop();	
		}	
	
	}
}
