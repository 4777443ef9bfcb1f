/*
 * A click sets special state 4, resets SlotSelected and ends hero management.
 */
using UnityEngine;

public class GraneryScript : MonoBehaviour {
	
	void OnMouseUp(){
		
		WorldStats.SpecialState = 4;
		WorldStats.SlotSelected = 0;
		KeepScript.manageHero = false;
	}
}
