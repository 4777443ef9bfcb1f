/*
 * Walks an object forward and plays its walk animation only while CinemaScript.Scene is between
 * myQueue and myEnd inclusive.
 */
using UnityEngine;

[System.Serializable]
public class WalkForeverScript : MonoBehaviour {
	public float mySpeed;
	public int myQueue;
	public int myEnd;
	
	public bool uniform = false;
	
	
	public override void Start () {
		
		
		// Unless uniform is set, speed is scaled by 1.0 to 1.5, so 4 becomes 4 to 6.
		if (!uniform)
			mySpeed = mySpeed*(Random.Range(10f,15f)/10);
		
		// The animation speed is drawn independently, even when uniform is set.
		animation["walk"].speed = Random.Range(10f,15f)/10;
	}
	
	public override void FixedUpdate ()
	{
		if (CinemaScript.Scene >= myQueue && CinemaScript.Scene <= myEnd){
			transform.Translate (Vector3.forward * mySpeed * Time.fixedDeltaTime);
			animation.Play ("walk");
		}
	}
	public override void Main() {
	}
}
