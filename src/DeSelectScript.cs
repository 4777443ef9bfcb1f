/*
 * A click on this object's collider clears the selected slot, special state, hero management, big
 * notification and demolish mode.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class DeSelectScript : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		WorldStats.SlotSelected = 0;
		WorldStats.SpecialState = 0;
		KeepScript.manageHero = false;
		WorldStats.BigNotification = 0;
		StructureScript.demolishing = false;
	}

	public virtual void Main()
	{
	}
}
