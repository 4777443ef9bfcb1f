/*
 * Moves a creature between random points within myRange of the origin at height myHeight, pausing
 * between flights. Its height follows DayScript.CurrentTime, where 15 to 75 counts as day. Start
 * places it at its active height or 15 below, then picks a first target and flight time.
 * FixedUpdate checks arrival, adjusts height and flies toward the target. When it arrives or the
 * flight time runs out it starts a pause, and when the pause ends it picks a new target.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class FlyScript : MonoBehaviour
{
	public float myHeight;

	public float mySpeed;

	public bool Nocturnal;

	public int myRange;

	public int minPause;

	public int maxPause;

	private int myPause;

	private Vector3 myPos;

	private bool goal;

	private bool atSpot;

	private int flightTime;

	public virtual void Start()
	{
		if (!Nocturnal)
		{
			if (!(DayScript.CurrentTime >= 75) && !(DayScript.CurrentTime <= 15))
			{
				transform.position = new Vector3(UnityEngine.Random.Range(-myRange, myRange), myHeight, UnityEngine.Random.Range(-myRange, myRange));
			}
			else
			{
				transform.position = new Vector3(UnityEngine.Random.Range(-myRange, myRange), myHeight - 15, UnityEngine.Random.Range(-myRange, myRange));
			}
		}
		if (Nocturnal)
		{
			if (!(DayScript.CurrentTime >= 75) && !(DayScript.CurrentTime <= 15))
			{
				transform.position = new Vector3(UnityEngine.Random.Range(-myRange, myRange), myHeight - 15, UnityEngine.Random.Range(-myRange, myRange));
			}
			else
			{
				transform.position = new Vector3(UnityEngine.Random.Range(-myRange, myRange), myHeight, UnityEngine.Random.Range(-myRange, myRange));
			}
		}
		// Targets use the integer Random.Range, so x and z run from -myRange to myRange - 1; a
		// flight lasts 100 to 149 steps.
		myPos = new Vector3(UnityEngine.Random.Range(-myRange, myRange), myHeight, UnityEngine.Random.Range(-myRange, myRange));
		flightTime = UnityEngine.Random.Range(100, 150);
		// Zero pause bounds default to 50 and 150, giving pauses of 50 to 149 steps.
		if (minPause == 0)
		{
			minPause = 50;
		}
		if (maxPause == 0)
		{
			maxPause = 150;
		}
	}

	public virtual void FixedUpdate()
	{
		animation.Play("idle");
		goal = true;
		// Arrival means within 1 unit on x and z; height is ignored.
		if (!(transform.position.x >= myPos.x - 1))
		{
			goal = false;
		}
		if (!(transform.position.x <= myPos.x + 1))
		{
			goal = false;
		}
		if (!(transform.position.z >= myPos.z - 1))
		{
			goal = false;
		}
		if (!(transform.position.z <= myPos.z + 1))
		{
			goal = false;
		}
		Vector3 position;
		if (Nocturnal)
		{
			// Nocturnal creatures sink 0.25 per step to -25 by day and climb back to myHeight
			// otherwise. Day creatures move only 0.05 per step and sink to -10.
			if (!(DayScript.CurrentTime >= 75) && !(DayScript.CurrentTime <= 15))
			{
				if (!(transform.position.y <= -25))
				{
					position = transform.position;
					position.y = position.y - 0.25f;
					transform.position = position;
				}
			}
			else
			{
				if (!(transform.position.y >= myHeight))
				{
					position = transform.position;
					position.y = position.y + 0.25f;
					transform.position = position;
				}
			}
		}
		if (!Nocturnal)
		{
			if (!(DayScript.CurrentTime >= 75) && !(DayScript.CurrentTime <= 15))
			{
				if (!(transform.position.y >= myHeight))
				{
					position = transform.position;
					position.y = position.y + 5E-2f;
					transform.position = position;
				}
			}
			else
			{
				if (!(transform.position.y <= -10))
				{
					position = transform.position;
					position.y = position.y - 5E-2f;
					transform.position = position;
				}
			}
		}
		if (flightTime > 0)
		{
			if (!goal && myPause <= 0)
			{
				// LookAt aims at the target's full position, so the creature also tilts toward
				// myHeight while flying at mySpeed units per second.
				transform.LookAt(new Vector3(myPos.x, myPos.y, myPos.z));
				transform.Translate(Vector3.forward * Time.fixedDeltaTime * mySpeed);
			}
			if (flightTime > 0)
			{
				flightTime--;
			}
		}
		if (goal || flightTime <= 0)
		{
			// A new pause starts only when none is running, so staying at the goal does not
			// restart the countdown each step.
			if (myPause <= 0)
			{
				myPause = UnityEngine.Random.Range(minPause, maxPause);
			}
		}
		if (myPause > 0)
		{
			myPause--;
			// When the pause ends, a new target and flight time restart the cycle.
			if (myPause <= 0)
			{
				myPos = new Vector3(UnityEngine.Random.Range(-myRange, myRange), myHeight, UnityEngine.Random.Range(-myRange, myRange));
				flightTime = UnityEngine.Random.Range(100, 150);
			}
		}
	}

	public virtual void Main()
	{
	}
}
