/*
 * Moves its object down at half a unit per second until y falls to 6, and shows a Quit button.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ScrollDownScript : MonoBehaviour
{
    public GUISkin myGUI;

    public virtual void FixedUpdate()
    {
        if ((transform.position.y > 6)) this.transform.Translate(new Vector3(0, (-1f * 0.5f), 0) * Time.fixedDeltaTime);
    }

    public virtual void OnGUI()
    {
        GUI.skin = myGUI;
        // The button is 200 by 50 pixels, centred horizontally, with its top 200 pixels above the
        // screen bottom.
        if (GUI.Button(new Rect(((-1f * 100) + (Screen.width / 2)), ((-1f * 200) + Screen.height), (1f * 200), (1f * 50)), "Quit"))
        {
            WorldStats.DestroyMe();
            Application.Quit();
        }
    }

    public virtual void Main()
    {
    }
}
