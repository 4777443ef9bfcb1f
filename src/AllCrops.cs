/*
 * Serializable plain data holder with two strings, two textures, three integers and two flags.
 */
using UnityEngine;

[System.Serializable]
public class AllCrops
{
	public  string myName;
	public  string TT;
	public Texture2D Icon;
	public Texture2D XIcon;
	public  int myForage;
	public  int myExtract;
	public bool useBattle;
	public  int tier;
	public bool isRation;
	
}
