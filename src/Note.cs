/*
 * Serializable record of public fields: a message number, an icon, and display and click flags.
 */
using System;
[Serializable]
public class Note {
    public int message;

    public string icon;

    public bool displayed;

    public bool clicked;

    public int px;

    public int dpx;
}
