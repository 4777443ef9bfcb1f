/*
 * Both Update and Main are empty, so this component has no effect.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class FlickerScript : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
