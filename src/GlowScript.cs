/*
 * Fades an object's colour between black and white with the day clock: it is lit when CurrentTime
 * is at least 75 or at most 15, and dark otherwise. Each switch picks a random delay of 0 to 99
 * frames before the fade begins, so copies of the script do not change in step.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour {
	
	private bool myOn;
	private int myCount;
	
	// Use this for initialization
void Start () {
		
		// Start snaps straight to the final colour, so no fade plays on load.
		if(DayScript.CurrentTime >= 75 || DayScript.CurrentTime <= 15) {
			renderer.material.color = new Color(1,1,1,1);
			myOn = true;
		}
		else {
			renderer.material.color = new Color(0,0,0,1);
			myOn = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	if(! (DayScript.CurrentTime >= 75 || DayScript.CurrentTime <= 15)){
		if(myOn) {
			myOn = false;
			myCount = Random.Range (0,100);
		}
	}
	else {
		if(! myOn) {
			myOn = true;
			myCount = Random.Range (0,100);
		}
	}
	
	// The fade runs only once the countdown hits zero; darkening steps 0.02 per frame and
	// brightening 0.01, so going dark from white takes roughly 50 frames and lighting up about
	// 100.
	if(myCount > 0)myCount = myCount - 1;
	
	if(myCount == 0) {
	if(! myOn) { 
	if(! (renderer.material.color.r <= 0)) {
		
	float newColorR  = renderer.material.color.r - 0.02f;
	
	Color newColor = renderer.material.color;
	newColor.r = newColorR;
    renderer.material.color = newColor;
	
	float newColorG  = renderer.material.color.g - 0.02f;
	
	newColor = renderer.material.color;
	newColor.g = newColorG;
    renderer.material.color = newColor;

	float newColorB  = renderer.material.color.b - 0.02f;
	
	newColor = renderer.material.color;
	newColor.b = newColorB;
    renderer.material.color = newColor;
	}		
	}
	else 
	if(! (renderer.material.color.r >= 1)) {
		
	float newColorR  = renderer.material.color.r + 0.01f;
	
	Color newColor = renderer.material.color;
	newColor.r = newColorR;
    renderer.material.color = newColor;
	
	float newColorG  = renderer.material.color.g + 0.01f;
	
	newColor = renderer.material.color;
	newColor.g = newColorG;
    renderer.material.color = newColor;

	float newColorB  = renderer.material.color.b + 0.01f;
	
	newColor = renderer.material.color;
	newColor.b = newColorB;
    renderer.material.color = newColor;
		
	}
		
	}
	}

}
