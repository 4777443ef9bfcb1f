/*
 * Damages one BattleScript unit over time: every rate seconds it calls DamageUnit if the target's
 * object still exists, and it removes itself after ticks hits. Sticky instances follow the target
 * and are removed along with it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DOT : MonoBehaviour {
	    public int damage;
	public float rate;
	public int ticks;
	public int target;
	public bool sticky = false;
	private float interval;
	
	void Start ()
	{
		// interval keeps the starting rate so the countdown can be reset after each hit.
		interval = rate;
	}
	
	
	 void FixedUpdate ()
    {

		if(rate <= 0) {
			
			if(BattleScript.PositionObject[target])
			BattleScript.DamageUnit(target,damage);
			ticks--;
			rate = interval;
			if(ticks <= 0)
			Destroy(gameObject);
		} else { rate -= Time.fixedDeltaTime; }
		
		if(sticky) {
			if(BattleScript.PositionObject[target])
			transform.position = BattleScript.PositionObject[target].transform.position;
			else
			Destroy(gameObject);
		}
    }
}
