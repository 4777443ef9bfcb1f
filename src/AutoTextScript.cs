using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class AutoTextScript : MonoBehaviour {
    public string PubText;					//The text to be spoken.
	[System.NonSerialized]    public static string Text;
	[System.NonSerialized]    public static string PrintText;				//The accumulating sections of text.
 	public int Spot;							//A tiny spot variable, used to uniquely place each letter
	[System.NonSerialized]    public static int myLength;
	[System.NonSerialized]    public static int go;
	[System.NonSerialized]    public static int textSpeed;		//Shorter is faster.
	[System.NonSerialized]    public static int sound;		//A loop for the sound effect
	[System.NonSerialized]    public static bool play;		//Is text playing?
	
	 public GUISkin guiskin;
	 
	 public GameObject PubSoundText;
	[System.NonSerialized]    public static GameObject SoundText;
	
	
	// Use this for initialization
	 void Start () {
		Text = PubText;
		SoundText = PubSoundText;
		textSpeed = 1;
		myLength = 0;
		PrintText = "";
		play = false;
		guiskin = WorldStats.guiskin;
	}
	
	 void Update ()
    {

	 
	 if (Input.GetKeyDown("space")) {
	 play = true;
	 }
	 
	 if(play)
	 {
		// Each counter is reloaded and decremented in the same frame. With textSpeed 1 a letter is
		// added every frame and the sound restarts every second frame.
		if(sound == 0 && myLength < Text.Length) {
		this.GetComponent<AudioSource>().Play();
		sound = textSpeed * 2;
		} if(sound > 0)			{
		sound--; }
		
		if(go == 0)
		{
		// Letters are taken from Text at Spot while myLength is below Text.Length, and both
		// advance together.
		if(myLength < Text.Length) {
		PrintText = RuntimeServices.op_Addition(PrintText, Text[Spot].ToString());
    	Spot++;			myLength++; }
		go = textSpeed; }
		if(go > 0) go--;

		
		
		
	 }}
	 
	 
	 
	 // How the text is displayed on screen
	 void OnGUI () { GUI.skin = guiskin;
    }
	
	 void SpeedText(string message) {}
}
