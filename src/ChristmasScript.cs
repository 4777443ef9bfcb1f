/*
 * Destroys its own GameObject on wake unless WorldStats.Christmas is set and the world map is not
 * active.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ChristmasScript : MonoBehaviour
{
	public virtual void Awake()
	{
		if (!WorldStats.Christmas || WorldStats.inworldmap)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
