/*
 * On Start, spawns the prefab at uID[myUnit] at this object's position and rotation and keeps it
 * in mob. A myUnit of zero or less, or an empty slot, spawns nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ConquestUnit : MonoBehaviour
{
	public int myUnit;

	public GameObject mob;

	public GameObject[] uID = new GameObject[100];

	public virtual void Start()
	{
		if (myUnit > 0 && uID[myUnit] != null)
		{
			mob = (GameObject)UnityEngine.Object.Instantiate(uID[myUnit], transform.position, transform.rotation);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
