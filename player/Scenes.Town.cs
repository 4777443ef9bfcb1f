// The Town: the Enclave, with the Keep, the building slots and the town's scripts; and LoadGame.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the town scene from named objects, each given the components passed with its name.
	/// </summary>
	static void Town()
	{
		Obj("Camera Object").GetComponent<Camera>();
		Obj("Terrain", typeof(DeSelectScript)).GetComponent<Terrain>();
		Obj("Keep", typeof(KeepScript));
		// The building slots, as StructureScript and WorldStats number them: buildings (class 1), the crop
		// plots 20-29 (class 3, the slots that a new game plants and CheckRations reads), Guard Towers (class 2).
		for (int i = 1; i < 50; i++)
		{
			BuildingSlotScript slot = Obj("Slot " + i, typeof(BuildingSlotScript)).GetComponent<BuildingSlotScript>();
			// BuiltSlot keeps the loop number, so the slots are numbered 1 to 49 as the comment
			// above describes.
			slot.BuiltSlot = i;
			slot.BuildClass = i < 20 ? 1 : i < 30 ? 3 : 2;
			// Rows of ten, 20 units apart. For example, slot 23 sits at x = -100 + 3*20 = -40 and
			// z = -40 + 2*20 = 0.
			slot.transform.position = new Vector3(-100 + i % 10 * 20, 0, -40 + i / 10 * 20);
		}
		Obj("Granary", typeof(GraneryScript));
		Obj("Town", typeof(IntoTownScript));
		// Houses cover heroes 2 to 4. Hero 1 is the Valbjorn object below, given myID 1.
		for (int hero = 2; hero <= 4; hero++)
			Obj("Hero House " + hero, typeof(HeroHouseScript)).GetComponent<HeroHouseScript>().myHero = hero;
		HeroScript valbjorn = Obj("Valbjorn", typeof(HeroScript)).GetComponent<HeroScript>();
		valbjorn.faction = 1;
		valbjorn.myID = 1;
		Obj("Sun", typeof(DayScript), typeof(ShadowScript)).GetComponent<DayScript>().maxIntensity = 1;
		for (int weather = 1; weather <= 4; weather++)
			Obj("Weather " + weather, typeof(WeatherScript)).GetComponent<WeatherScript>().myWeather = weather;
		Obj("Halloween", typeof(HalloweenScript));
		Obj("Witch", typeof(WitchFlyScript));
		Obj("Christmas", typeof(ChristmasScript));
		Obj("Window", typeof(WindowScript));
		Obj("Lantern", typeof(GlowScript));
		Obj("Bird", typeof(FlyScript));
		Obj("Fireflies", typeof(FireflyScript));
		Obj("Flower", typeof(LiveFoliageScript));
		Obj("Torch Light", typeof(DestroyLight), typeof(ShadowScript), typeof(FlickerScript)).GetComponent<Light>();
		Obj("Banner", typeof(DecorScript));
		Obj("Crystal", typeof(HoverItemScript));
		Obj("Villager", typeof(AnimScript));
		Obj("Pine", typeof(BoreanPineScript));
		Obj("Fern", typeof(FernScript));
		Obj("Grave", typeof(HalloweenDeathScript)).GetComponent<HalloweenDeathScript>().myname = "This One";
		Obj("River", typeof(ScrollTexture));
		Obj("Mist", typeof(ScrollTextureDiagonal));
		Obj("Waterfall", typeof(ScrollTextureVertical));
	}

	static void LoadGame()
	{
		Obj("LoadGame", typeof(LoadGameScript));
	}
}
