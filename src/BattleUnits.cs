/*
 * Serializable record for one unit type: its scene object, button art and tooltip, stats, tier,
 * resource costs, rec numbers and role flags, with no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class BattleUnits {
	public GameObject myObj;
	public string myName;
	public Texture2D myButton;
	public string myTooltip;
	public string myStats;
	
	public int s_hp;
	public int s_atk;
	public int s_def;
	public int s_sta;
	public int s_spd;
	public int s_tier;
	
	
	
	public int tier;
	public int foodcost;
	public int woodcost;
	public int stonecost;
	public int metalcost;
	public int magiccost;
	
	public int recKeep;
	public int recBarracks;
	public int recShrine;
	public int recForge;
	public int recLibrary;
	public int recRange;
	public int recAlchemy;
	public int recSiege;
	public int recTech;
	public int recGoodie;
	
	
	
	/// <summary>
	/// The role flags are separate bools, so one unit can hold any mix of them.
	/// </summary>
	public bool friendly;
	public bool ranged;
	public bool support;
	public bool melee;
	
	public int damageType;
	public int alignmentType;
}
