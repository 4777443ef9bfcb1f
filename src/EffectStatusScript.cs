/*
 * Shows a status effect while Unit's myStatus entry at index Status is above zero. It destroys
 * itself once that entry is zero or below, or once Unit is gone.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class EffectStatusScript : MonoBehaviour
{
	public GameObject Unit;

	public int Status;

	public virtual void Start()
	{
		if (animation != null)
		{
			// Each copy gets a random idle speed from 0.75 to 1.5.
			animation["idle"].speed = UnityEngine.Random.Range(0.75f, 1.5f);
		}
	}

	public virtual void FixedUpdate()
	{
		if (Unit != null)
		{
			if (((UnitScript) this.Unit
     .GetComponent(typeof(UnitScript)))
     .myStatus[Status] > 0)
			{
				if (animation != null)
				{
					animation.Play("idle");
				}
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject);
			}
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
