/*
 * Keeps an effect in step with the unit in Ref. Once that unit is in position and the fight has
 * started, idle plays at the unit's fight speed; otherwise stopit plays.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class EffectScript : MonoBehaviour
{
	public GameObject Ref;

	public bool readyGo;

	public virtual void Update()
	{
		// The effect is destroyed when the battle is won, lost or drawn, or when Ref is gone.
		if (!BattleScript.win && !BattleScript.lose && !BattleScript.draw)
		{
			if (Ref)
			{
				if (((UnitScript) Ref.GetComponent(typeof(UnitScript))).inPosition == true && BattleScript.startFight == true)
				{
					animation["idle"].speed = Ref.animation["fight"].speed;
					animation.Play("idle");
					readyGo = true;
				}
				else
				{
					animation.Play("stopit");
				}
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
