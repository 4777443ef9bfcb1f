/*
 * Pulls its object back toward the anchor point myLoc by 0.2 units per physics step on each axis
 * where it strays more than 0.2 from that point. Inside that margin an axis is left alone, so the
 * object can rest anywhere in a small box around the anchor.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ShadowProtectScript : MonoBehaviour
{
    public Vector3 myLoc;
    public int myFormation;

    public virtual void FixedUpdate()
    {
        // Each axis is corrected on its own; for example, x starting at myLoc.x - 1 moves to -0.8,
        // -0.6, -0.4, then -0.2 relative to the anchor, and stops after four steps.
        if ((transform.position.x < (myLoc.x - 0.2f)))
        {
            float pos = (transform.position.x + 0.2f);
            // The position is copied, edited and written back because a single component of
            // transform.position cannot be assigned directly.
            Vector3 vector = (transform.position);
            vector.x = pos;
            transform.position = vector;
        }
        if ((transform.position.x > (myLoc.x + 0.2f)))
        {
            float pos = (transform.position.x - 0.2f);
            Vector3 vector = (transform.position);
            vector.x = pos;
            transform.position = vector;
        }
        if ((transform.position.y < (myLoc.y - 0.2f)))
        {
            float pos = (transform.position.y + 0.2f);
            Vector3 vector = (transform.position);
            vector.y = pos;
            transform.position = vector;
        }
        if ((transform.position.y > (myLoc.y + 0.2f)))
        {
            float pos = (transform.position.y - 0.2f);
            Vector3 vector = (transform.position);
            vector.y = pos;
            transform.position = vector;
        }
        if ((transform.position.z < (myLoc.z - 0.2f)))
        {
            float pos = (transform.position.z + 0.2f);
            Vector3 vector = (transform.position);
            vector.z = pos;
            transform.position = vector;
        }
        if ((transform.position.z > (myLoc.z + 0.2f)))
        {
            float pos = (transform.position.z - 0.2f);
            Vector3 vector = (transform.position);
            vector.z = pos;
            transform.position = vector;
        }
    }

    public virtual void Main()
    {
    }
}
