/*
 * Each physics step aims the cinematic camera at Look, snaps it to Stick's position and takes the
 * current scene's sky colour as background unless that colour is Color.clear. Main fills both
 * statics from the inspector fields.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CinemaCameraScript : MonoBehaviour
{
	public GameObject PubLook;

	public GameObject PubStick;

	[NonSerialized]
	public static GameObject Look;

	[NonSerialized]
	public static GameObject Stick;

	public virtual void FixedUpdate()
	{
		transform.LookAt(Look.transform.position);
		transform.position = Stick.transform.position;
		if (CinemaScript.Cinema[CinemaScript.Scene].SkyColor != Color.clear)
		{
			camera.backgroundColor = CinemaScript.Cinema[CinemaScript.Scene].SkyColor;
		}
	}

	public virtual void Main()
	{
		Look = PubLook;
		Stick = PubStick;
	}
}
