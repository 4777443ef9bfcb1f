/*
 * On start, calls WorldStats.StartNewTurn and then rebuilds the world map's tiles only when the
 * world map is active.
 */
using System;
using UnityEngine;



[Serializable]
public class NewTurnScript : MonoBehaviour {
	public virtual void Start (){
		WorldStats.StartNewTurn();
		if (WorldStats.inworldmap) {
			((WorldMapClick)WorldStats.TheWorldMap.GetComponent(typeof(WorldMapClick))).BuildMap();
		}
	}
	
	public virtual void Main (){
	}
}
