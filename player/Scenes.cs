// The scenes' setups: the game's scripts on their objects, a blank placeholder for each art or sound
// reference, and the prefabs that the code instantiates carrying the scripts that it gets from them.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		PlayerLoop.scenes["Main Menu"] = MainMenu;
		PlayerLoop.scenes["Cinematic_Intro"] = () => Cinematic("The Town");
		foreach (string hero in new[] { "Cinematic_Magnus", "Cinematic_Magnus_2", "Cinematic_Ulfvaldr", "Cinematic_Ulfvaldr_2", "Cinematic_Archimedes", "Cinematic_Archimedes_2" })
			PlayerLoop.scenes[hero] = () => Cinematic("The Town");
		PlayerLoop.scenes["The Town"] = Town;
		PlayerLoop.scenes["LoadGame"] = LoadGame;
		PlayerLoop.scenes["World_Map"] = WorldMap;
		PlayerLoop.scenes["NewTurn"] = NewTurn;
		PlayerLoop.scenes["Battlefield"] = Battlefield;
		PlayerLoop.scenes["Burned"] = Burned;
	}

	// An object of the scene.
	public static GameObject Obj(string name, params Type[] scripts) { return Fill(PlayerLoop.Spawn(name, scripts)); }

	// A prefab: an asset that the code instantiates.
	public static GameObject Prefab(string name, params Type[] scripts) { return Fill(PlayerLoop.Prefab(name, scripts)); }

	// Each art, sound or prefab reference that the scene leaves empty gets a blank placeholder; a text, "" (as Unity serialises it).
	static GameObject Fill(GameObject go)
	{
		foreach (MonoBehaviour mb in PlayerLoop.Scripts(go))
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				f.SetValue(mb, Blank(f.FieldType, f.GetValue(mb), f.Name));
		return go;
	}

	static object Blank(Type type, object value, string name)
	{
		if (type.IsArray && value is System.Array items && !type.GetElementType().IsValueType)
			for (int i = 0; i < items.Length; i++) items.SetValue(Blank(type.GetElementType(), items.GetValue(i), name + i), i);
		if (value != null) return value;
		if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D { name = name };
		if (type == typeof(GUISkin)) return new GUISkin { name = name };
		if (type == typeof(string)) return "";
		if (type == typeof(GameObject)) return PlayerLoop.Prefab(name);
		return null;
	}

	static void MainMenu()
	{
		Obj("Main Camera").GetComponent<Camera>();
		Obj("Terrain").GetComponent<Terrain>();
		if (GameObject.Find("/World") == null)
		{
			GameObject world = Obj("World", typeof(WorldStats), typeof(WorldMapClick), typeof(StructureScript), typeof(SaveLoadScript));
			world.GetComponent<WorldStats>().PubTheWorldMap = world;
			MapPrefabs(world);
		}
		TitleScreenScript title = Obj("Title", typeof(TitleScreenScript)).GetComponent<TitleScreenScript>();
		title.otherscript = GameObject.Find("/World");
		title.fade = Obj("fade");
		title.Splash = Obj("Splash");
		title.Marching = Obj("Marching", typeof(BetterRotate));
		Obj("Volume", typeof(VolumeScript));
	}
}
