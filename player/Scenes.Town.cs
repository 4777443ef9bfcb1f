// The Town: the Enclave, with the Keep, the building slots and the town's scripts; and LoadGame.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void Town()
	{
		Obj("Camera Object").GetComponent<Camera>();
		Obj("Terrain").GetComponent<Terrain>();
		Obj("Keep", typeof(KeepScript));
	}

	static void LoadGame()
	{
	}
}
