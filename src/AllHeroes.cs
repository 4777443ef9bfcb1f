/*
 * Holds one hero's combat stats, two abilities with their icons, tooltips, passive flags and
 * cooldowns, plus health, experience, level and turn flags, with no logic of its own.
 */
using UnityEngine;

[System.Serializable]
public class AllHeroes {

///Sets up a hero's Main Stats and spells.

	public string myName;
	public int Damage;
	public int Defense;
	public int Ability1;
	public int Ability2;
	public Texture2D Icon1;
	public Texture2D Icon2;
	public string A_Tooltip1;
	public string A_Tooltip2;
	public bool A_Passive1;
	public bool A_Passive2;
	public int A_Cooldown1;
	public int A_Cooldown2;
	public int MaxHP;
	/// <summary>
	/// HP is stored separately from MaxHP, and nothing here keeps it within that maximum.
	/// </summary>
	public int HP;
	public int EXP;
	public int NextEXP;
	public bool HasActed;
	public int Level;
	public string Description;
	public string Info;
	public bool HasHealed;
	public int Points;
	public int myArmy;
}
