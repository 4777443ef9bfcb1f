/*
 * Serializable record of a technology's name, two time values, description, class, and research,
 * discovery and display flags.
 */
using System;
[Serializable]
public class Technology {
    public string Name;
    
    public int R_Time;
    
    public int C_Time;
    
    public string Description;
    
    public bool isResearched;
    
    public bool isDiscovered;
    
    public string TechClass;
    
    public bool isDisplayed;
}
