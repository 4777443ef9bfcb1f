/*
 * Destroys the object on wake unless it is Halloween and not the world map.
 */
using UnityEngine;

public class HalloweenScript : MonoBehaviour {
	
	void Awake(){
		
		
		if(WorldStats.Halloween == false) {
			Destroy(gameObject);
		}
		
		if(WorldStats.inworldmap == true) {
			Destroy(gameObject);
		}
		
	}
}
