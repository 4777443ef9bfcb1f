/*
 * Plays the idle animation at a random speed from 0.25 to 0.99.
 */
using UnityEngine;

public class HoverItemScript : MonoBehaviour {
	
void Awake () {
		
		animation["idle"].speed = Random.Range(25,100) * .01f;
		animation.Play ("idle");
		
	}
}
