/*
 * On wake, idle plays at a random speed from 0.25 to 0.99, and the object gets a random yaw from 1
 * to 179 degrees.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class DecorScript : MonoBehaviour
{
	public virtual void Awake()
	{
		if (animation["idle"] != null)
		{
			animation["idle"].speed = UnityEngine.Random.Range(25, 100) * 0.01f;
			animation.Play("idle");
		}
		transform.Rotate(new Vector3(0, UnityEngine.Random.Range(1, 180), 0));
	}

	public virtual void Main()
	{
	}
}
