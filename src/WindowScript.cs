/*
 * Shows a window as lit or dark by setting its material colour from DayScript.CurrentTime: dark
 * when the time is between 15 and 75 exclusive, yellow otherwise. Start sets the colour at once.
 * On each change of state, Update waits a random number of frames, then fades red and green by a
 * step each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class WindowScript : MonoBehaviour
{
    /// <summary>
    /// Holds the target state, not the current colour, so a switch is noticed once.
    /// </summary>
    private bool myOn = false;
    /// <summary>
    /// Frames left before fading begins.
    /// </summary>
    private int myCount = 0;

    void Start()
    {
        if (DayScript.CurrentTime < 75 && DayScript.CurrentTime > 15)
        {
            gameObject.renderer.material.color = new Color(0, 0, 0, 1);
            myOn = false;
        }
        else
        {
            gameObject.renderer.material.color = new Color(0.8F, 0.8F, 0, 1);
            myOn = true;
        }
    }

    void Update()
    {
        if (DayScript.CurrentTime < 75 && DayScript.CurrentTime > 15)
        {
            if (myOn == true)
            {
                myOn = false;
                // Integer Random.Range excludes 100, so the delay is 0 to 99 frames, which
                // staggers the windows.
                myCount = UnityEngine.Random.Range(0, 100);
            }
        }
        else
        {
            if (myOn == false)
            {
                myOn = true;
                myCount = UnityEngine.Random.Range(0, 100);
            }
        }
        if (myCount > 0)
        {
            myCount--;
        }
        if (myCount == 0)
        {
            if (myOn == false)
            {
                // Dimming from 0.8 at 0.02 per frame takes about 40 frames.
                if (gameObject.renderer.material.color.r > 0)
                {
                    Color color = gameObject.renderer.material.color;
                    color.r = color.r - 0.02F;
                    color.g = color.g - 0.02F;
                    gameObject.renderer.material.color = color;
                }
            }
            else
            {
                // Brightening from 0 at 0.01 per frame takes about 80 frames.
                if (gameObject.renderer.material.color.r < 0.8F)
                {
                    Color color = gameObject.renderer.material.color;
                    color.r = color.r + 0.01F;
                    color.g = color.g + 0.01F;
                    gameObject.renderer.material.color = color;
                }
            }
        }
    }
}
