// Battlefield: the battle's scripts, its twelve formation slots, and the prefabs the battle instantiates.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void Battlefield()
	{
	}
}
