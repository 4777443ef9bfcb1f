/*
 * Shows a floating combat number. On wake it sets a target 3 units above its spawn point. Each
 * physics step moves it there by mySpeed and destroys it on arrival. OnGUI draws amount at the
 * screen point captured in that step, in the "Damage" or "Heals" style.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class DamageSpawnScript : MonoBehaviour
{
	public Vector3 startPos;

	public Vector3 endPos;

	public float mySpeed;

	public int amount;

	public bool Crit;

	[NonSerialized]
	public static Camera mainCamera;

	public bool heals;

	public Vector3 screen;

	public virtual void Awake()
	{
		startPos = transform.position;
		endPos = transform.position + new Vector3(0f, 3f, 0f);
		// The camera is shared through a static, so each new number refreshes the reference for
		// all of them.
		mainCamera = Camera.main;
	}

	public virtual void FixedUpdate()
	{
		startPos = transform.position;
		screen = mainCamera.WorldToScreenPoint(transform.position);
		// startPos holds the position before this step's move, so the object is destroyed on the
		// step after it reaches endPos. A mySpeed of 0 never arrives.
		if (startPos != endPos)
		{
			transform.position = Vector3.MoveTowards(transform.position, endPos, mySpeed);
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = BattleScript.battleSkin;
		if (!heals)
		{
			if (!Crit)
			{
				// Screen y is flipped because WorldToScreenPoint counts from the bottom edge while
				// GUI rectangles count from the top.
				GUI.Box(new Rect(screen.x, Screen.height - screen.y, 25f, 25f), amount.ToString(), "Damage");
			}
			else
			{
				GUI.Box(new Rect(screen.x, Screen.height - screen.y, 25f, 25f), amount.ToString() + " Critical!", "Damage");
			}
		}
		else
		{
			// Heals use the "Heals" style and ignore Crit.
			GUI.Box(new Rect(screen.x, Screen.height - screen.y, 25f, 25f), amount.ToString(), "Heals");
		}
	}

	public virtual void Main()
	{
	}
}
