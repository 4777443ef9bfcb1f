/*
 * Keeps this object at the Stick object's position every physics step, without following its
 * rotation.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class StickToScript : MonoBehaviour
{
    public GameObject Stick;

    public virtual void FixedUpdate()
    {
        this.transform.position = Stick.transform.position;
    }

    public virtual void Main()
    {
    }
}
