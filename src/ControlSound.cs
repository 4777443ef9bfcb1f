/*
 * A MonoBehaviour whose Start, Update and Main hooks do no work.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ControlSound : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
