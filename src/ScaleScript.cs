/*
 * Grows or shrinks its object each physics step toward the target scale, and can destroy the
 * object once that scale is reached.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ScaleScript : MonoBehaviour
{
    public float XScale;
    public float YScale;
    public float ZScale;
    public float SpeedScale;
    public bool DestroyScale;
    public bool FuzzySpeed;

    public virtual void Start()
    {
        // A zero speed would never change the scale, so it defaults to one unit per step.
        if ((SpeedScale == 0)) SpeedScale = 1f;
        // Fuzzy speed gives each instance between 70% and 130% of the base speed.
        if (FuzzySpeed) SpeedScale = (SpeedScale * UnityEngine.Random.Range(0.7f, 1.3f));
    }

    public virtual void FixedUpdate()
    {
        if ((transform.localScale != new Vector3(XScale, YScale, ZScale)))
        {
            this.transform.localScale = Vector3.MoveTowards(this.transform.localScale, new Vector3(XScale, YScale, ZScale), SpeedScale);
        }
        else
        {
            if (DestroyScale) UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
