/*
 * Fills a world-map army token with models for an army standing on a given tile. MakeTroops picks
 * one army from the tile's list according to this token's faction, then gathers the entries for
 * that army's occupied slots into pool. It places nine randomly chosen unit prefabs under the UP
 * anchors, plus models for any heroes or villains belonging to that army under the Hero and
 * Villain anchors. The loop counters, the chosen army and the last spawned object are static, so
 * every token shares them.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class ArmyTokenScript : MonoBehaviour {
		 /// <summary>
		 /// Nine anchors, each receiving one unit model once the pool has entries.
		 /// </summary>
		 public GameObject[] UP = new GameObject[9];
		 
		 public GameObject Hero;
		 public GameObject Villain;
		 
		[System.NonSerialized]		public static GameObject tempObj;//After instantiating a unit model, it fills this out and allows determining what animation speed to assign.
		[System.NonSerialized]		public static int objID;
		[System.NonSerialized]		public static int u_class;
		
		[System.NonSerialized]		public static int p; //"p" for "pool" - a tally of how many units are in the army, and new units can be generated.
		[System.NonSerialized]		public static int u; //"u" for "unit"
		[System.NonSerialized]		public static int army;
		
		public int faction;	//Should this token be hostile to blue units or not?
		
	public UnityScript.Lang.Array pool = new UnityScript.Lang.Array();	//Unit classes in this token's army.
	 
	 /// <summary>
	 /// Indexed 1 to 4 to match WorldMapClick.Hero and Villain; MakeTroops never uses element 0.
	 /// </summary>
	 public GameObject[] heroes = new GameObject[5];
	 public GameObject[] villains = new GameObject[5];
	 
	 
	 
	 void  Update(){
	 }
	
	public void MakeTroops(int tile)
	{		WorldMapClick.CountArmies(tile);	//Use WorldMapClick.CountArmies to get a proper count
		Debug.Log("MakeTroops Fired.");
		// If the tile has no armies, or none matches, army keeps the value left by the previous
		// call on any token.
		if(WorldMapClick.TileArmies.length > 0) {
		if(faction == 1)
		{
			// Faction 1 takes the tile's defender when TileDefender is non-zero, otherwise the
			// first listed faction-1 army. Any other faction takes the first faction-2 army.
			if(WorldMapClick.TileDefender[tile] == 0) {
			for(u = 0; u < WorldMapClick.TileArmies.length; u++) {
			if(WorldMapClick.ArmyFaction[RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[u])] == 1)
			{
				army = RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[u]);
				Debug.Log("Army #" + army + " selected.");
				break;
			}
			}} else { army = WorldMapClick.TileDefender[tile]; }
		}
		else
		{
			for(u = 0; u < WorldMapClick.TileArmies.length; u++) {
			if(WorldMapClick.ArmyFaction[RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[u])] == 2)
			{
				army = RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[u]);
				Debug.Log("Army #" + army + " selected.");
				break;
			}
			}
		} }
		
		for(p = 0; p < 12; p++) {
			if(WorldMapClick.ArmyList[army,p] > 0)
			{
				// One entry is added per occupied slot, so duplicates weight the draw: if two of
				// three slots share an entry, it has a 2 in 3 chance for each model.
				pool.Add(WorldMapClick.UnitList[WorldMapClick.ArmyList[army,p],u_class]);
			} }
			Debug.Log("Pool Length = " + pool.length);
		if(pool.length > 0) {
		for(u = 0; u < 9; u++) {
			// Range with int bounds excludes the upper end, giving an index from 0 to pool.length
			// - 1.
			objID = UnityEngine.Random.Range(0, pool.length);
			tempObj = Instantiate(WorldMapClick.Unit[RuntimeServices.UnboxInt32(pool[objID])].myObj, transform.position, new Quaternion(0,0,0,1)) as GameObject;
			// Parenting, then zeroing local position and rotation and setting unit scale, places
			// each model exactly on its anchor.
			tempObj.transform.parent = UP[u].transform;
			tempObj.transform.localPosition = Vector3.zero;
			tempObj.transform.localScale = new Vector3(1,1,1);
			tempObj.transform.localRotation = Quaternion.identity;
		} }
		for(u = 1; u < 5; u++) {
			// The hero and villain checks are independent, so one army can receive both kinds, or
			// several of each.
			if(WorldMapClick.Hero[u].myArmy == army) {
				tempObj = Instantiate(heroes[u], transform.position, new Quaternion(0,0,0,1)) as GameObject;
			tempObj.transform.parent = Hero.transform;
			tempObj.transform.localPosition = Vector3.zero;
			tempObj.transform.localScale = new Vector3(1,1,1);
			tempObj.transform.localRotation = Quaternion.identity; }
			if(WorldMapClick.Villain[u].myArmy == army) {
				tempObj = Instantiate(villains[u], transform.position, new Quaternion(0,0,0,1)) as GameObject;
			tempObj.transform.parent = Villain.transform;
			tempObj.transform.localPosition = Vector3.zero;
			tempObj.transform.localScale = new Vector3(1,1,1);
			tempObj.transform.localRotation = Quaternion.identity; }
		}
	} }
