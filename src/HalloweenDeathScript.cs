/*
 * A click stores myname as the shared selection, and the GUI shows a box with a fixed caption for
 * either of two selection values.
 */
using UnityEngine;

public class HalloweenDeathScript : MonoBehaviour {
	
	public string myname = "(instert_name)";
    public GUISkin myskin;
	
void OnMouseDown () {
		
		WorldStats.selected = myname;
		
	}
	
void OnGUI () {
		
		GUI.skin = WorldStats.guiskin;
		
		if(WorldStats.selected == "This One" ) GUI.Box(new Rect(100, 50, 100, 200), "Not Alex");
		if(WorldStats.selected == "That One" ) GUI.Box(new Rect(100, 50, 100, 200), "Hey Robin");
		
	}
}
