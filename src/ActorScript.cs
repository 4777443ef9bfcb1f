/*
 * Moves one cutscene actor each physics step toward the position and facing stored for its slot in
 * the current scene entry of CinemaScript.Cinema. Position is handled first, and the actor only
 * turns to its target facing once it has arrived. Each value is snapped exactly onto its target
 * once reached, but only when the scene's locUp or faceUp flag for this slot is set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ActorScript : MonoBehaviour {
	 /// <summary>
	 /// Index into the current scene's per-slot arrays: locUp, pos, quickPos, actSpeed, faceUp and
	 /// rot.
	 /// </summary>
	 public int ActorSlot;					//Which actor am I manning?
	
	public bool inPosition;					//Am I in position, or should I move to the dest. marker?
	public bool inRotation;					//Am I facing the direction the dest. marker faces it?
	
	
	 void FixedUpdate ()
    {
		inPosition = true;
		// Only x and z are compared, and for exact equality, so height never blocks arrival;
		// MoveTowards lands exactly on its target, which lets the equality hold.
		if(CinemaScript.Cinema[CinemaScript.Scene].locUp[ActorSlot]) {
			if(gameObject.transform.position.x < CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot].x)
			inPosition = false;
			if(gameObject.transform.position.x > CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot].x)
			inPosition = false;
			if(gameObject.transform.position.z < CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot].z)
			inPosition = false;
			if(gameObject.transform.position.z > CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot].z)
			inPosition = false;
		}
		
		if(!inPosition){
		if(CinemaScript.Cinema[CinemaScript.Scene].quickPos[ActorSlot] == false) {
		transform.LookAt(CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot]);
		// An actSpeed of 0 means the default of 2 units per second, for example 0.04 units per
		// step at a 0.02 s fixed step.
		if(CinemaScript.Cinema[CinemaScript.Scene].actSpeed[ActorSlot] == 0)
		transform.position = Vector3.MoveTowards(transform.position, CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot], 2 * Time.fixedDeltaTime);
		else
		transform.position = Vector3.MoveTowards(transform.position, CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot], CinemaScript.Cinema[CinemaScript.Scene].actSpeed[ActorSlot] * Time.fixedDeltaTime);
		} else {
		transform.position = CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot]; }}
		
		inRotation = true;
		
		if(CinemaScript.Cinema[CinemaScript.Scene].faceUp[ActorSlot]) {
		if(gameObject.transform.eulerAngles.y < CinemaScript.Cinema[CinemaScript.Scene].rot[ActorSlot].y -5)
			inRotation = false;
		if(gameObject.transform.eulerAngles.y > CinemaScript.Cinema[CinemaScript.Scene].rot[ActorSlot].y +5)
			inRotation = false;
		}
		
		// Turning waits until the actor is in position; at 100 degrees per second and a 0.02 s
		// step that is 2 degrees per step, taken the shorter way round.
		if(!inRotation && inPosition) {
		float angle = Mathf.MoveTowardsAngle(transform.eulerAngles.y,CinemaScript.Cinema[CinemaScript.Scene].rot[ActorSlot].y,100 * Time.fixedDeltaTime);
		
		Vector3 temp = transform.eulerAngles;
			temp.y = angle;
		transform.eulerAngles = temp; }
		
		if(inPosition && CinemaScript.Cinema[CinemaScript.Scene].locUp[ActorSlot]) {
		transform.position = CinemaScript.Cinema[CinemaScript.Scene].pos[ActorSlot]; }
		// A yaw within 5 degrees counts as facing, and this snap removes the leftover so the actor
		// ends exactly on the target angle.
		if(inRotation && CinemaScript.Cinema[CinemaScript.Scene].faceUp[ActorSlot]) {
		float myRot = CinemaScript.Cinema[CinemaScript.Scene].rot[ActorSlot].y;
		
		Vector3 temp2 = transform.eulerAngles;
			temp2.y = myRot;
		transform.eulerAngles = temp2; }
    }
}
