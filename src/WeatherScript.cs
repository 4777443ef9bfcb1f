/*
 * Keeps this object only when its myWeather matches the weather stored for
 * WorldMapClick.theglenspot, and sets DayScript.Storm to match.
 */
using UnityEngine;

[System.Serializable]
public class WeatherScript : MonoBehaviour {
	public int myWeather;
	
	public override void Awake () {
		if (WorldMapClick.Weather[WorldMapClick.theglenspot] == 0)
			DayScript.Storm = false;
		
		if (WorldMapClick.Weather[WorldMapClick.theglenspot] != myWeather){
			Destroy (gameObject);
		}
		else{
			// Codes 1, 2 and 4 set Storm, and weather 0 clears it first; other codes leave it
			// unchanged.
			if (myWeather == 1 || myWeather == 2 || myWeather == 4)
				DayScript.Storm = true;
		}
			
	}
	public override void Main() {
	}
}
