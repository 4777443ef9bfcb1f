/*
 * Per-location garrison and inbound counts in fixed 101-slot arrays, plus flags.
 */
using UnityEngine;

[System.Serializable]
public class LocationTroops {
	public int[] garrison = new int[101];
	public int[] inbound = new int[101];
	public bool IsTarget;
	public int Status;
}
