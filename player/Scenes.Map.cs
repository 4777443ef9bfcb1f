// World_Map and NewTurn: the map's scripts and the prefabs that BuildMap instantiates; the night's driver.
// The tiles are clones named after their prefab ("OwlForest(Clone)"...); tile N stands at (x, 0, y) with
// N = 10 (x - 1) + y, which 'objects' shows: a person points at tile N by its number in that listing.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void WorldMap()
	{
		GameObject camera = Obj("Main Camera");
		camera.GetComponent<Camera>();
		camera.transform.position = new Vector3(5.5f, 0, 5.5f);
		Obj("Music", typeof(WorldMapMusic));
		Obj("Bell", typeof(BellScript));
		Obj("Sun", typeof(DayScript)).GetComponent<DayScript>().maxIntensity = 1;
		Obj("Commander", typeof(CommanderToken));
	}

	static void NewTurn()
	{
		Obj("Main Camera").GetComponent<Camera>();
		Obj("Night", typeof(NewTurnScript));
	}

	// The map's prefabs on the persistent World's WorldMapClick: the tiles (terrain, owl terrain, goodie huts)
	// carry MapTileScript pointing back at the World, the army tokens carry ArmyTokenScript.
	static void MapPrefabs(GameObject world)
	{
		WorldMapClick map = world.GetComponent<WorldMapClick>();
		Func<string, GameObject> tile = name =>
		{
			GameObject t = Prefab(name, typeof(MapTileScript));
			t.GetComponent<MapTileScript>().@ref = world;
			return t;
		};
		map.GrassTile = tile("GrassTile"); map.ForestTile = tile("ForestTile"); map.MountainTile = tile("MountainTile");
		map.WaterTile = tile("WaterTile"); map.MagicTile = tile("MagicTile"); map.GlenTile = tile("GlenTile");
		map.CapitalTile = tile("CapitalTile");
		map.OwlGrass = tile("OwlGrass"); map.OwlForest = tile("OwlForest"); map.OwlMountain = tile("OwlMountain");
		map.OwlWater = tile("OwlWater"); map.OwlMagic = tile("OwlMagic");
		for (int i = 1; i < map.PubRefGoodies.Length; i++) map.PubRefGoodies[i] = tile("Goodie" + i);
		map.pubTurtleToken = Prefab("TurtleToken", typeof(ArmyTokenScript));
		map.pubOwlToken = Prefab("OwlToken", typeof(ArmyTokenScript));
	}
}
