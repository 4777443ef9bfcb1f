/*
 * On wake, sets the attached light's shadows from the global ShadowsOn setting: none when off, or
 * hard shadows with a 0.1 bias when on.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ShadowScript : MonoBehaviour
{
    public virtual void Awake()
    {
        // Objects without a light are left unchanged.
        if (this.light != null)
        {
            if (!WorldStats.ShadowsOn)
            {
                this.light.shadows = LightShadows.None;
            }
            else
            {
                this.light.shadows = LightShadows.Hard;
                this.light.shadowBias = 0.1f;
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
