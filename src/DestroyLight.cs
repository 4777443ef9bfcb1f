/*
 * At start the whole object is destroyed unless WorldStats.FancyLighting is on.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class DestroyLight : MonoBehaviour
{
	public virtual void Start()
	{
		if (!WorldStats.FancyLighting)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
