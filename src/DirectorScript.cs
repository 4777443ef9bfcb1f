/*
 * Copies this marker's position and speed into actor slot myActor of scene myScene in
 * CinemaScript.Cinema. When rotateMe is set it also copies the yaw, and it raises the matching
 * flags. It then destroys itself in its first Update.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class DirectorScript : MonoBehaviour
{
	public int myScene;

	public int myActor;

	public int mySpeed;

	public bool amQuick;

	public bool rotateMe;

	public virtual void Update()
	{
		// A zero speed defaults to 4; amQuick also sets quickRot and quickPos.
		if (mySpeed == 0)
		{
			mySpeed = 4;
		}
		CinemaScript.Cinema[myScene].pos[myActor] = transform.position;
		CinemaScript.Cinema[myScene].locUp[myActor] = true;
		CinemaScript.Cinema[myScene].actSpeed[myActor] = mySpeed;
		if (rotateMe)
		{
			if (amQuick)
			{
				CinemaScript.Cinema[myScene].rot[myActor].y = transform.eulerAngles.y;
				CinemaScript.Cinema[myScene].faceUp[myActor] = true;
				CinemaScript.Cinema[myScene].quickRot[myActor] = true;
			}
			else
			{
				CinemaScript.Cinema[myScene].rot[myActor].y = transform.eulerAngles.y;
				CinemaScript.Cinema[myScene].faceUp[myActor] = true;
			}
		}
		if (amQuick)
		{
			CinemaScript.Cinema[myScene].quickPos[myActor] = true;
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
