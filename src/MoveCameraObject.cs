/*
 * Holds only the static hasPlayed flag, shared by every instance and kept across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveCameraObject : MonoBehaviour
{
	[NonSerialized]
	public static bool hasPlayed;
}
