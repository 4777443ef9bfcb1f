/*
 * Switches a particle emitter each frame from DayScript.CurrentTime. Between 15 and 75 (exclusive)
 * it emits myMax unless Nocturnal, and Nocturnal emitters run only outside that span.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class FireflyScript : MonoBehaviour
{
	public bool Nocturnal;

	public int myMax;

	public virtual void Update()
	{
		if (Nocturnal)
		{
			if (!(DayScript.CurrentTime >= 75) && !(DayScript.CurrentTime <= 15))
			{
				gameObject.particleEmitter.maxEmission = 0;
			}
			else
			{
				gameObject.particleEmitter.maxEmission = myMax;
			}
		}
		else
		{
			if (!(DayScript.CurrentTime >= 75) && !(DayScript.CurrentTime <= 15))
			{
				gameObject.particleEmitter.maxEmission = myMax;
			}
			else
			{
				gameObject.particleEmitter.maxEmission = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
