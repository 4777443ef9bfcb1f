// World_Map and NewTurn: the map's scripts and the prefabs that BuildMap instantiates; the night's driver.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void WorldMap()
	{
	}

	static void NewTurn()
	{
	}
}
