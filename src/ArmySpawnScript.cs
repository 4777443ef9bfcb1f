/*
 * Sets up a battle from values placed on this object in the editor. Awake copies them into static
 * fields, sets AP and spawns the battlefield prefab chosen by BG and Pure. Start then turns the
 * static troop and level tables into units for both armies and removes the spawner. Start reads
 * only the statics, so in skirmish mode, where Awake skips the copy, units come from whatever the
 * statics already hold.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class ArmySpawnScript : MonoBehaviour {
	/// <summary>
	/// Slots 1 to 12 hold a unit class number per army position. Slot 0 is never read or written
	/// here, and a 0 in a slot means the position is empty.
	/// </summary>
	[System.NonSerialized]    public static int[] Troops1 = new int[13];	//Same as Army 1 and 2 arrays
	[System.NonSerialized]    public static int[] Troops2 = new int[13];
	[System.NonSerialized]    public static int[] Level1 = new int[13];
	[System.NonSerialized]    public static int[] Level2 = new int[13];
	
	public int[] pubTroops1 = new int[13];
	public int[] pubTroops2 = new int[13];
	public int[] pubLevel1 = new int[13];
	public int[] pubLevel2 = new int[13];
	
	public int pubHero;
	public int pubVillain;
	
	
	[System.NonSerialized]    public static int Hero;
	[System.NonSerialized]    public static int Villain;
	
	public int pubBG;
	public bool pubPure;
	
	[System.NonSerialized]    public static int BG;
	[System.NonSerialized]    public static bool Pure;
	[System.NonSerialized]	public static int spawnWeather;
	
	public int myTime;
	
	public GameObject BattlePlainCorrupt;
	public GameObject BattlePlainPure;
	
	public GameObject BattleForestCorrupt;
	public GameObject BattleForestPure;
	
	public GameObject BattleMountainCorrupt;
	public GameObject BattleMountainPure;
	
	public GameObject BattleRiverCorrupt;
	public GameObject BattleRiverPure;
	
	public GameObject BattleCrystalCorrupt;
	public GameObject BattleCrystalPure;
	
	public GameObject BattleEnclave;
	public GameObject BattleCapital;
	
	
	
	 void  Awake(){	//First thing I do is clear the player units, and smite the map.
	
	// Outside skirmish, a non-zero BattleScript.Battleground discards this spawner without copying
	// anything. The other two branches both end by setting NoRetreat to true.
	if(BattleScript.Battleground != 0 && !WorldStats.Skirmish) {
		Destroy(gameObject);
	} else if (!WorldStats.Skirmish) {
	    WorldStats.MaxAP = 100;
		// A myTime of 0 or less falls back to 99 AP; for example, myTime 40 gives 40 AP out of a
		// MaxAP of 100.
		if(myTime > 0)
		WorldStats.AP = myTime;
		else
		WorldStats.AP = 99;
	BG = pubBG;
	Pure = pubPure;
	Hero = pubHero;
	Villain = pubVillain;
	
	for(int u = 1; u < 13; u++) {
		Troops1[u] = pubTroops1[u];
		Troops2[u] = pubTroops2[u];
		Level1[u] = pubLevel1[u];
		Level2[u] = pubLevel2[u];
		}
	
	// BG picks the battlefield. Values 0 to 4 (plain, forest, mountain, river, crystal) each spawn
	// a corrupt or pure version depending on Pure, 6 and 5 ignore Pure, and any other value spawns
	// nothing.
	if(BG == 0) {
		if(!Pure)
		Instantiate(BattlePlainCorrupt, Vector3.zero, new Quaternion(0,0,0,1));
		else
		Instantiate(BattlePlainPure, Vector3.zero, new Quaternion(0,0,0,1));
		// Detail distance and Flush are only applied when a terrain is active, so a prefab without
		// one is skipped instead of dereferencing null.
		if(Terrain.activeTerrain != null) {
		Terrain.activeTerrain.detailObjectDistance = 250;
   		Terrain.activeTerrain.Flush(); }
	}
	if(BG == 1) {
		if(!Pure)
		Instantiate(BattleForestCorrupt, Vector3.zero, new Quaternion(0,0,0,1));
		else
		Instantiate(BattleForestPure, Vector3.zero, new Quaternion(0,0,0,1));
		if(Terrain.activeTerrain != null) {
		Terrain.activeTerrain.detailObjectDistance = 250;
   		Terrain.activeTerrain.Flush(); }
	}
	if(BG == 2) {
		if(!Pure)
		Instantiate(BattleMountainCorrupt, Vector3.zero, new Quaternion(0,0,0,1));
		else
		Instantiate(BattleMountainPure, Vector3.zero, new Quaternion(0,0,0,1));
		if(Terrain.activeTerrain != null) {
		Terrain.activeTerrain.detailObjectDistance = 250;
   		Terrain.activeTerrain.Flush(); }
	}
	if(BG == 3) {
		if(!Pure)
		Instantiate(BattleRiverCorrupt, Vector3.zero, new Quaternion(0,0,0,1));
		else
		Instantiate(BattleRiverPure, Vector3.zero, new Quaternion(0,0,0,1));
		if(Terrain.activeTerrain != null) {
		Terrain.activeTerrain.detailObjectDistance = 250;
   		Terrain.activeTerrain.Flush(); }
	}
	
	if(BG == 4) {
		if(!Pure)
		Instantiate(BattleCrystalCorrupt, Vector3.zero, new Quaternion(0,0,0,1));
		else
		Instantiate(BattleCrystalPure, Vector3.zero, new Quaternion(0,0,0,1));
		if(Terrain.activeTerrain != null) {
		Terrain.activeTerrain.detailObjectDistance = 250;
   		Terrain.activeTerrain.Flush(); }
	}
	if(BG == 6)
	{
		Instantiate(BattleEnclave, Vector3.zero, new Quaternion(0,0,0,1));
		if(Terrain.activeTerrain != null) {
		Terrain.activeTerrain.detailObjectDistance = 250;
   		Terrain.activeTerrain.Flush(); }
	}
	
	if(BG == 5)
	{
		Instantiate(BattleCapital, Vector3.zero, new Quaternion(0,0,0,1));
		// Unlike the other cases, the capital skips the terrain detail setup and sets Status to 1
		// on Villain[4].
		WorldMapClick.Villain[4].Status = 1;
	}

	BattleScript.NoRetreat = true; }
	else
	BattleScript.NoRetreat = true;
	}
	 void  Start(){ //Next, I generate a whole new set of units.
		
		for(int u = 1; u < 13; u++) {
		if(Troops1[u] > 0) {
			// A level of 0 is generated as level 1. The result replaces whatever Army1 held at
			// that slot, while an empty slot (class 0) leaves Army1 untouched.
			if(Level1[u] == 0)
			BattleScript.Army1[u] = WorldMapClick.GenerateUnit(1, Troops1[u], 1, 0);
			else
			BattleScript.Army1[u] = WorldMapClick.GenerateUnit(1, Troops1[u], Level1[u], 0);
			Debug.Log("Generated Unit Class #" + Troops1[u] + " and assigned it to Army 1");
			}
		if(Troops2[u] > 0) {
			if(Level2[u] == 0)
			BattleScript.Army2[u] = WorldMapClick.GenerateUnit(1, Troops2[u], 1, 0);
			else
			BattleScript.Army2[u] = WorldMapClick.GenerateUnit(1, Troops2[u], Level2[u], 0);
			Debug.Log("Generated Unit Class #" + Troops2[u] + " and assigned it to Army 2"); }
		}
		// Removing the spawner after generation means units are generated only once per scene
		// load.
		Destroy(gameObject);
	}
	
}
