/*
 * Two serializable data records with no behaviour of their own, filled in the Inspector or by
 * other code. AllUnits describes one unit class: its prefab, button image, texts, base stats,
 * resource costs, requirement values, role flags, damage type and alignment. AllSpells describes
 * two spell slots, each with an id, power, on and off icons, ammo, name and effect prefabs, plus a
 * shared tech requirement.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AllUnits {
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

//Cost block

public int foodcost;
public int woodcost;
public int stonecost;
public int metalcost;
public int magiccost;

//Requirements block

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


public bool friendly;
public bool ranged;
public bool support;
public bool melee;


public int damageType;
public int alignmentType;




}




[System.Serializable]
public class AllSpells {
public int Spell1;
public int Spell2;
public int Power1;
public int Power2;
public Texture2D Icon1;
public Texture2D Icon1Off;
public Texture2D Icon2;
public Texture2D Icon2Off;
public int Ammo1;
public int Ammo2;
public string Name1;
public string Name2;

public GameObject Effect1;
public GameObject LiveEffect1;
public GameObject Effect2;
public GameObject LiveEffect2;

public int TechReq;
}
