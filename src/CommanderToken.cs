/*
 * Start steps ID over hero slots 1 to 5 of WorldMapClick.Hero, testing each hero's myArmy against
 * 1, and leaves ID at 6.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CommanderToken : MonoBehaviour
{
	public int ID;

	public GameObject actor;

	public GameObject token;

	public virtual void Start()
	{
		ID = 1;
		while (ID <= 5)
		{
			if (WorldMapClick.Hero[ID].myArmy == 1)
			{
			}
			ID++;
		}
	}

	public virtual void Main()
	{
	}
}
