/*
 * Destroys its GameObject after myLife physics steps; for example, myLife 3 counts down to 0 over
 * three steps and is destroyed on the fourth.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CountdownScript : MonoBehaviour
{
	public int myLife;

	public virtual void FixedUpdate()
	{
		if (myLife > 0)
		{
			myLife--;
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
