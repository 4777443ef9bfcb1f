/*
 * Serializable data for one villain: combat stats, health, description, and integer status and
 * tower fields.
 */
using UnityEngine;

[System.Serializable]
public class AllVillains {
	public string myName;
	public int Damage;
	public int Defense;
	public int Ability1;
	public int Ability2;
	public int MaxHP;
	public int HP;
	public string Description;
	public int Status;
	public int Tower;
	public int myArmy;
}
