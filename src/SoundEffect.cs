/*
 * Short-lived sound object: it picks a random pitch between 0.8 and 1.2, then counts myLife down
 * in physics time and destroys itself.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SoundEffect : MonoBehaviour
{
    public float myLife;

    public virtual void Start()
    {
        if (this.gameObject.audio != null) this.gameObject.audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
    }

    public virtual void FixedUpdate()
    {
        if ((myLife > 0))
        {
            myLife -= Time.fixedDeltaTime;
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
