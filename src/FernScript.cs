/*
 * At start, adds a random yaw from 0 to 89 degrees and sets idle to a random speed from 0.5 to
 * 0.99; Update does nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class FernScript : MonoBehaviour
{
	public GameObject theCamera;

	public GameObject dummy;

	public virtual void Start()
	{
		float angle = transform.eulerAngles.y + UnityEngine.Random.Range(0, 90);
		Vector3 angles = transform.eulerAngles;
		angles.y = angle;
		transform.eulerAngles = angles;
		animation["idle"].speed = UnityEngine.Random.Range(50, 100) * 0.01f;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
