/*
 * Damage-over-time effect that attaches itself to a battle position and damages that target once
 * per interval.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SmolderingWeapons : MonoBehaviour
{
    public int ticks;
    public float count;
    public int target;
    public int damage;
    private float interval;

    public SmolderingWeapons()
    {
        this.ticks = 6;
        this.count = 2f;
    }

    public virtual void Start()
    {
        this.transform.parent = BattleScript.PositionObject[target].transform;
        this.transform.localPosition = Vector3.zero;
        // The starting count becomes the interval between hits; with the defaults, that is six
        // hits two seconds apart.
        this.interval = this.count;
    }

    public virtual void FixedUpdate()
    {
        if ((ticks > 0))
        {
            count -= Time.deltaTime;
            if ((count <= 0))
            {
                ticks--;
                // Adding the interval instead of resetting count carries any overshoot into the
                // next wait.
                count += interval;
                BattleScript.DamageUnit(target, damage);
            }
        }
        else
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
