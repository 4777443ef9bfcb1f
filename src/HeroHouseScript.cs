using UnityEngine;

public class HeroHouseScript : MonoBehaviour {
	
	public int myHero;
	
	// Use this for initialization
void Start () {
	
	// House is kept only for a hero whose level is above zero.
	if(WorldMapClick.Hero[myHero].Level <=0) Destroy(gameObject);
		
	}
}
