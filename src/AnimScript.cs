using UnityEngine;
using System;

[System.Serializable]
public class AnimScript : MonoBehaviour {
    public float mySpeed;					//Custom Animation Speed
	public string myAnim;					//Custom Animation Clip
	
	
	// Use this for initialization
	 void Start () {
		// Zero speed and an empty clip name are treated as unset.
		if(mySpeed == 0)
			mySpeed = 1;
		
		// Scales speed by a random 1.0 to 1.5 so copies of one model do not play in step.
		mySpeed *= UnityEngine.Random.Range(10.0f, 15.0f) / 10.0f;
		
		if(myAnim == string.Empty)
			myAnim = "idle";
		
		animation[myAnim].speed = mySpeed;
	}
	
	 void Update ()
    {
		animation.Play(myAnim);
    }
}
