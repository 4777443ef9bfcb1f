/*
 * Serializable data record describing one building type: its texts, icon, five cost amounts,
 * class, tier, build time, upgrade id and a reference object, with no logic of its own.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ClassBuildingDef
{
    public string Name;
    public Texture2D Icon;
    public string Description;
    public string ToolTip;
    public int F_Cost;
    public int L_Cost;
    public int S_Cost;
    public int I_Cost;
    public int M_Cost;
    public int MyClass;
    public int myTier;
    public int TimeBuild;
    public int Upgrade_ID;
    public GameObject RefObj;
    public int Suffix;
    public bool Changed;
    public int PlantID;
    public int SpecialCode;
    public string SpecialText;
}
