/*
 * Flies a creature between random points at myHeight, alternating timed flights with random
 * pauses. Night is CurrentTime 75 or above or 15 or below. The creature rises 50 units by night,
 * or by day when Nocturnal is set. Start sets the first position, target and flight budget, and
 * FixedUpdate carries myPos, flightTime and myPause across steps.
 */
using UnityEngine;

[System.Serializable]
public class WitchFlyScript : MonoBehaviour {
	public float myHeight;
	public float mySpeed;
	public bool Nocturnal;
	public int myRange;
	private int myPause = 0;
	private Vector3 myPos;
	private bool goal;
	private bool atSpot;
	private int flightTime = 0;
	
	public override void Start () {
		if (!Nocturnal){
			if (DayScript.CurrentTime >= 75 || DayScript.CurrentTime <= 15)
				transform.position = new Vector3 (Random.Range(-myRange, myRange), myHeight+50, Random.Range(-myRange, myRange));
			else
				transform.position = new Vector3 (Random.Range(-myRange, myRange), myHeight, Random.Range(-myRange, myRange));
		}
		if (Nocturnal){
			if (DayScript.CurrentTime >= 75 || DayScript.CurrentTime <= 15)
				transform.position = new Vector3 (Random.Range(-myRange, myRange), myHeight, Random.Range(-myRange, myRange));
			else
				transform.position = new Vector3 (Random.Range(-myRange, myRange), myHeight+50, Random.Range(-myRange, myRange));
		}
		// With int bounds Random.Range excludes the maximum, so myRange 20 gives -20 to 19.
		myPos = new Vector3 (Random.Range(-myRange, myRange), myHeight, Random.Range(-myRange, myRange));
		flightTime = Random.Range(200,500);
	}

	public override void FixedUpdate () {
		bool ba = true;
		animation.Play("idle");
		goal = true;
		// goal means within 1 unit of myPos on x and z; height is ignored.
		if(transform.position.x < myPos.x-1 || transform.position.x > myPos.x+1)
			goal = false;
		if(transform.position.z < myPos.z-1 || transform.position.z > myPos.z+1)
			goal = false;
		
		
		if (Nocturnal){
			if (!(DayScript.CurrentTime >= 75 || DayScript.CurrentTime <= 15)){
				// Moving 0.05 per fixed step, the 50-unit climb or descent takes 1000 steps.
				if (transform.position.y < myHeight+50){
					transform.position = new Vector3(transform.position.x,transform.position.y+0.05f, transform.position.z);
				}
			}else{
				if (transform.position.y > myHeight){
					transform.position = new Vector3(transform.position.x,transform.position.y-0.05f, transform.position.z);
				}
			}
		}
		if (!Nocturnal){
			if (DayScript.CurrentTime >= 75 || DayScript.CurrentTime <= 15){
				if (transform.position.y < myHeight+50){
					transform.position = new Vector3(transform.position.x,transform.position.y+0.05f, transform.position.z);
				}
			}else{
				if (transform.position.y > myHeight){
					transform.position = new Vector3(transform.position.x,transform.position.y-0.05f, transform.position.z);
				}
			}
		}
		
		
		
		if (flightTime > 0){
			if (!goal && myPause <= 0){
				transform.LookAt(new Vector3(myPos.x, myPos.y, myPos.z));
				transform.Translate(Vector3.forward * Time.fixedDeltaTime * mySpeed);
			}
			if (flightTime > 0)
				flightTime--;
		}
		
		// ba is always true, so reaching the target or running out of flight starts a pause of 150
		// to 449 steps.
		if (goal == ba || flightTime <= 0){
			if (myPause <= 0)
				myPause = Random.Range(150,450);
		}
		if (myPause > 0){
			myPause--;
			if (myPause <= 0){
				// When the pause ends, a new target and a shorter flight budget of 100 to 149
				// steps are drawn.
				myPos = new Vector3 (Random.Range(-myRange, myRange), myHeight, Random.Range(-myRange, myRange));
				flightTime = Random.Range(100,150);
			}
		}
	}
	public override void Main() {
	}
}
