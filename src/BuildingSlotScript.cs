/*
 * Drives one clickable building slot in the settlement view. Update fades the slot's highlight
 * alpha each frame and OnMouseOver raises it while hovered; the space key, guarded by a static
 * frame counter shared by every slot, flips WorldStats.buildView, which holds the highlight at
 * full strength. OnMouseDown publishes this slot's index, class and GameObject into WorldStats
 * statics for the build menu. buildSelected then replaces the slot's prop with the prefab picked
 * by myobj and applies that building's effects on WorldStats and WorldMapClick. Any wildlife
 * attached to an occupied slot is destroyed.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BuildingSlotScript : MonoBehaviour
{
	public GameObject w_tower;

	public GameObject w_house;

	public GameObject w_barracks;

	public GameObject w_shrine;

	public GameObject w_forge;

	public GameObject l1_camp;

	public GameObject w_range;

	public GameObject w_library;

	public GameObject w_alchemy;

	public GameObject w_siege;

	public GameObject w_sorc_tower;

	public GameObject w_sawmill;

	public GameObject cucumber;

	public GameObject tomato;

	public GameObject watermelon;

	public GameObject new_build;

	public GameObject young_sprout;

	public Texture2D w_tower_box;

	public Texture2D w_house_box;

	public Texture2D BuildingWindow;

	public GUISkin turtleSkin;

	public GUISkin cropSkin;

	public GUISkin buildingSkin;

	/// <summary>
	/// Selects which prefab and effects buildSelected applies: 1 to 11 are buildings, 200 to 202
	/// are crops, and any other value does nothing.
	/// </summary>
	public int myobj;

	/// <summary>
	/// Index of this slot in WorldStats.StructureStat and StructureProgress, and the value written
	/// to WorldStats.SlotSelected on click.
	/// </summary>
	public int BuiltSlot;

	public int BuildClass;

	public int BuildProgress;

	public GameObject tempMe;

	public bool canBuild;

	public GameObject Build_Prop;

	/// <summary>
	/// Highlight alpha, lowered by 0.1 each frame in Update and raised by 0.2 each frame in
	/// OnMouseOver, so hovering gains a net 0.1 per frame.
	/// </summary>
	public float myAlpha;

	public float maxAlpha;

	public int buildingselect;

	public int building;

	public int rightspace;

	[NonSerialized]
	public static int DisplaySlot;

	[NonSerialized]
	public static int XDisplay;

	[NonSerialized]
	public static int YDisplay;

	[NonSerialized]
	public static int startx;

	[NonSerialized]
	public static int starty;

	[NonSerialized]
	public static bool Go;

	[NonSerialized]
	public static bool demolishing;

	/// <summary>
	/// Static, so every slot instance shares it; this is what lets only one instance act on a given
	/// frame's space press.
	/// </summary>
	private static int lastToggleFrame = -1;

	public GameObject WildLife;

	/// <summary>
	/// Removes the wildlife prop at load when the slot already holds a structure; Update repeats
	/// the same check for slots that get built later.
	/// </summary>
	public virtual void Awake()
	{
		if (WorldStats.StructureStat[BuiltSlot] != 0 && WildLife != null)
		{
			UnityEngine.Object.Destroy(WildLife);
		}
	}

	public virtual void Update()
	{
		if (renderer != null)
		{
			// Only slots with nonzero build progress show the highlight; slots without progress
			// are kept fully transparent whatever myAlpha holds.
			if (WorldStats.StructureProgress[BuiltSlot] != 0)
			{
				Color color = renderer.material.color;
				color.a = myAlpha;
				renderer.material.color = color;
			}
			else
			{
				Color color2 = renderer.material.color;
				color2.a = 0f;
				renderer.material.color = color2;
			}
		}
		if (WorldStats.StructureStat[BuiltSlot] != 0 && WildLife != null)
		{
			UnityEngine.Object.Destroy(WildLife);
		}
		// The fade can overshoot: from 0.05 it drops to -0.05, and any value at or below zero
		// stops it.
		if (!(myAlpha <= 0f))
		{
			myAlpha -= 0.1f;
		}
		// Each slot's Update sees the same key release. Without the frame check, N slots would
		// toggle N times in one frame, and an even N would cancel out.
		if (Input.GetKeyUp("space") && Time.frameCount != lastToggleFrame)
		{
			lastToggleFrame = Time.frameCount;
			if (WorldStats.buildView)
			{
				WorldStats.buildView = false;
			}
			else
			{
				WorldStats.buildView = true;
			}
		}
		// Runs after the fade step, so while build view is on every slot stays at alpha 1.
		if (WorldStats.buildView)
		{
			myAlpha = 1f;
		}
	}

	public virtual void OnMouseOver()
	{
		if (!(myAlpha >= 1f))
		{
			myAlpha += 0.2f;
		}
		Go = true;
	}

	public virtual void OnMouseExit()
	{
		Go = false;
	}

	/// <summary>
	/// Clicks are ignored during cinematics. Otherwise the selection is handed to the build UI
	/// through statics, hero management is closed and structure demolishing is reset before
	/// buildings are recounted.
	/// </summary>
	public virtual void OnMouseDown()
	{
		if (!WorldStats.CinematicPlaying)
		{
			WorldStats.SlotSelected = BuiltSlot;
			WorldStats.ClassSelected = BuildClass;
			WorldStats.SlotObject = gameObject;
			DisplaySlot = 1;
			KeepScript.manageHero = false;
			WorldStats.BigNotification = 0;
			StructureScript.demolishing = false;
			StructureScript.CountBuildings();
		}
	}

	/// <summary>
	/// Every branch destroys any existing Build_Prop before it instantiates the new prefab, so a
	/// slot holds at most one prop. Effects such as the +5 housing are added on each call, so
	/// calling this twice for the same slot stacks them.
	/// </summary>
	public virtual void buildSelected()
	{
		if (myobj == 1)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_tower, transform.position, transform.rotation);
			// The tower adds one defense to the world-map tile at WorldMapClick.theglenspot rather
			// than to a per-slot value.
			WorldMapClick.TileDefense[WorldMapClick.theglenspot] = WorldMapClick.TileDefense[WorldMapClick.theglenspot] + 1;
			// The slot's own transform is rescaled to the building's footprint; alchemy, siege,
			// sorcerer tower and the crops leave the scale unchanged.
			transform.localScale = new Vector3(7f, 24f, 7f);
		}
		if (myobj == 2)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_house, transform.position, transform.rotation);
			WorldStats.MaxHousing += 5;
			transform.localScale = new Vector3(15f, 10f, 9f);
		}
		if (myobj == 3)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_barracks, transform.position, transform.rotation);
			// Building levels are only raised to a floor of 1, so a level already above 1 is kept.
			if (WorldStats.BarracksLevel < 1)
			{
				WorldStats.BarracksLevel = 1;
			}
			transform.localScale = new Vector3(17f, 8f, 19f);
		}
		if (myobj == 4)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_shrine, transform.position, transform.rotation);
			if (WorldStats.ShrineLevel < 1)
			{
				WorldStats.ShrineLevel = 1;
			}
			transform.localScale = new Vector3(17f, 10f, 17f);
		}
		if (myobj == 5)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_forge, transform.position, transform.rotation);
			if (WorldStats.ForgeLevel < 1)
			{
				WorldStats.ForgeLevel = 1;
			}
			transform.localScale = new Vector3(17f, 10f, 17f);
			WorldStats.MyTechs[4].isDiscovered = true;
			WorldStats.MyTechs[5].isDiscovered = true;
		}
		if (myobj == 6)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(l1_camp, transform.position, transform.rotation);
			transform.localScale = new Vector3(17f, 8f, 19f);
		}
		if (myobj == 7)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_library, transform.position, transform.rotation);
			transform.localScale = new Vector3(9f, 10f, 15f);
		}
		if (myobj == 8)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_range, transform.position, transform.rotation);
			if (WorldStats.RangeLevel < 1)
			{
				WorldStats.RangeLevel = 1;
			}
			transform.localScale = new Vector3(17f, 8f, 19f);
			WorldStats.MyTechs[6].isDiscovered = true;
			WorldStats.MyTechs[7].isDiscovered = true;
		}
		if (myobj == 9)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_alchemy, transform.position, transform.rotation);
			if (WorldStats.AlchemyLevel < 1)
			{
				WorldStats.AlchemyLevel = 1;
			}
		}
		if (myobj == 10)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_siege, transform.position, transform.rotation);
			if (WorldStats.SiegeLevel < 1)
			{
				WorldStats.SiegeLevel = 1;
			}
		}
		if (myobj == 11)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(w_sorc_tower, transform.position, transform.rotation);
			if (WorldStats.SorcererLevel < 1)
			{
				WorldStats.SorcererLevel = 1;
			}
			// Building the sorcerer tower reveals techs 8 to 10 and spells 1 and 5. Spells 2 to 4
			// are unlocked only for those of techs 8 to 10 that are already researched, and spell
			// 6 only with goodie 3.
			WorldStats.MyTechs[8].isDiscovered = true;
			WorldStats.MyTechs[9].isDiscovered = true;
			WorldStats.MyTechs[10].isDiscovered = true;
			WorldStats.SpellDiscovered[1] = true;
			WorldStats.SpellDiscovered[5] = true;
			if (WorldStats.MyTechs[8].isResearched)
			{
				WorldStats.SpellDiscovered[2] = true;
			}
			if (WorldStats.MyTechs[9].isResearched)
			{
				WorldStats.SpellDiscovered[3] = true;
			}
			if (WorldStats.MyTechs[10].isResearched)
			{
				WorldStats.SpellDiscovered[4] = true;
			}
			if (WorldMapClick.HasGoodie[3])
			{
				WorldStats.SpellDiscovered[6] = true;
			}
		}
		if (myobj == 200)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(cucumber, transform.position, transform.rotation);
			// Of the three crops, only the cucumber adds income, +10 to IncFood.
			WorldStats.IncFood += 10;
		}
		if (myobj == 201)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(tomato, transform.position, transform.rotation);
		}
		if (myobj == 202)
		{
			if ((bool)Build_Prop)
			{
				UnityEngine.Object.Destroy(Build_Prop);
			}
			Build_Prop = (GameObject)UnityEngine.Object.Instantiate(watermelon, transform.position, transform.rotation);
		}
	}

	public virtual void OnGUI()
	{
		// Only the skin is set here; the slot draws no GUI of its own.
		GUI.skin = WorldStats.guiskin;
	}

	public virtual void Main()
	{
	}
}
