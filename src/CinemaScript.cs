/*
 * Plays a scripted cutscene as a sequence of DirectorClass scenes. Start copies the inspector
 * scenes and cast into statics. Each FixedUpdate applies the scene's sun, fade and music settings
 * and drives the cast's animations. It moves to the next scene only when no actor is still moving,
 * no pause or override timer is running and no text prompt is open. OnGUI types out the scene's
 * message, shows a speaker portrait and offers an OK button to advance. Space jumps to EndScene,
 * and a finalAct scene loads NextAct.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// One scene of a cutscene. The 50-entry arrays are indexed by cast slot, so entry i of pos, rot or
/// anim applies to Cast[i].
/// </summary>
[Serializable]
public class DirectorClass
{
	public Vector3[] pos = new Vector3[50];

	public bool[] quickPos = new bool[50];

	public float[] actSpeed = new float[50];

	public bool[] locUp = new bool[50];

	public Vector3[] rot = new Vector3[50];

	public bool[] quickRot = new bool[50];

	public bool[] faceUp = new bool[50];

	public string[] anim = new string[50];

	public bool[] playUp = new bool[50];

	public int PauseTime;

	public bool textPrompt;

	public string Message;

	public Texture2D IconMessage;

	public int timerOverride;

	public bool Override;

	public bool finalAct;

	public string NextAct;

	public bool fadeOut;

	public float cameraSpeed;

	public float sunLight;

	public Vector3 sunAngle;

	public Color SkyColor;

	public Texture2D WhosTalking;

	public Texture2D Mood;

	public bool MusicFade;
}

[Serializable]
public class CinemaScript : MonoBehaviour
{
	[NonSerialized]
	public static int Scene;

	public int pubScene;

	public GUISkin myGui;

	/// <summary>
	/// Per-step advance flag. It is reset to true at the start of FixedUpdate, cleared by anything
	/// that must finish first and read back through RuntimeServices.ToBool.
	/// </summary>
	[NonSerialized]
	public static object tempBool;

	[NonSerialized]
	public static bool walking;

	public GameObject PubMusic;

	[NonSerialized]
	public static GameObject Music;

	public int PubEndScene;

	[NonSerialized]
	public static int EndScene;

	public int startScene;

	public GameObject BlackFade;

	[NonSerialized]
	public static float currentFade;

	public GameObject PubSun;

	[NonSerialized]
	public static GameObject Sun;

	[NonSerialized]
	public static int sound;

	[NonSerialized]
	public static int Spot;

	[NonSerialized]
	public static string PrintText;

	[NonSerialized]
	public static int myLength;

	[NonSerialized]
	public static int go;

	[NonSerialized]
	public static int textSpeed;

	public GameObject PubTheCamera;

	[NonSerialized]
	public static GameObject theCamera;

	public DirectorClass[] PubCinema = new DirectorClass[200];

	public GameObject[] PubCast = new GameObject[50];

	[NonSerialized]
	public static DirectorClass[] Cinema = new DirectorClass[200];

	[NonSerialized]
	public static GameObject[] Cast = new GameObject[50];

	/// <summary>
	/// The 200-iteration copy loop needs PubCinema to hold at least 200 non-null entries. Scene
	/// starts at startScene, or at 1 when startScene is 0.
	/// </summary>
	public virtual void Start()
	{
		if (WorldStats.UlfvaldrStat == 4 || WorldStats.ArchimedesStat == 4)
		{
			StructureScript.CheckBuildings();
		}
		Scene = 1;
		WorldStats.CinematicPlaying = true;
		if (startScene == 0)
		{
			Scene = 1;
		}
		else
		{
			Scene = startScene;
		}
		Spot = 0;
		myLength = 0;
		PrintText = string.Empty;
		go = 0;
		textSpeed = 2;
		for (int i = 0; i < Cinema.Length; i++)
		{
			Cinema[i] = new DirectorClass();
			// The arrays and references are shared with the inspector objects, but PauseTime and
			// timerOverride are value copies, so the countdowns below never alter the inspector
			// data.
			Cinema[i].pos = PubCinema[i].pos;
			Cinema[i].quickPos = PubCinema[i].quickPos;
			Cinema[i].actSpeed = PubCinema[i].actSpeed;
			Cinema[i].locUp = PubCinema[i].locUp;
			Cinema[i].rot = PubCinema[i].rot;
			Cinema[i].quickRot = PubCinema[i].quickRot;
			Cinema[i].faceUp = PubCinema[i].faceUp;
			Cinema[i].anim = PubCinema[i].anim;
			Cinema[i].playUp = PubCinema[i].playUp;
			Cinema[i].PauseTime = PubCinema[i].PauseTime;
			Cinema[i].textPrompt = PubCinema[i].textPrompt;
			Cinema[i].Message = PubCinema[i].Message;
			Cinema[i].IconMessage = PubCinema[i].IconMessage;
			Cinema[i].timerOverride = PubCinema[i].timerOverride;
			Cinema[i].Override = PubCinema[i].Override;
			Cinema[i].finalAct = PubCinema[i].finalAct;
			Cinema[i].NextAct = PubCinema[i].NextAct;
			Cinema[i].fadeOut = PubCinema[i].fadeOut;
			Cinema[i].cameraSpeed = PubCinema[i].cameraSpeed;
			Cinema[i].sunLight = PubCinema[i].sunLight;
			Cinema[i].sunAngle = PubCinema[i].sunAngle;
			Cinema[i].SkyColor = PubCinema[i].SkyColor;
			Cinema[i].WhosTalking = PubCinema[i].WhosTalking;
			Cinema[i].Mood = PubCinema[i].Mood;
			Cinema[i].MusicFade = PubCinema[i].MusicFade;
		}
		for (int j = 0; j < Cast.Length; j++)
		{
			Cast[j] = PubCast[j];
		}
	}

	public virtual void Update()
	{
		// Skipping jumps straight to EndScene; that scene's own settings then decide what happens.
		if (Input.GetKeyUp("space"))
		{
			Scene = EndScene;
		}
	}

	public virtual void FixedUpdate()
	{
		tempBool = true;
		if (Sun != null)
		{
			Sun.light.intensity = Cinema[Scene].sunLight;
			Sun.transform.eulerAngles = Cinema[Scene].sunAngle;
		}
		// The fade changes alpha by 0.01 per step, so a full fade from 0 to 1 takes 100 physics
		// steps.
		if (Cinema[Scene].fadeOut)
		{
			if (!(BlackFade.guiTexture.color.a >= 1f))
			{
				Color color = BlackFade.guiTexture.color;
				color.a = BlackFade.guiTexture.color.a + 0.01f;
				BlackFade.guiTexture.color = color;
			}
		}
		else if (!(BlackFade.guiTexture.color.a <= 0f))
		{
			Color color2 = BlackFade.guiTexture.color;
			color2.a = BlackFade.guiTexture.color.a - 0.01f;
			BlackFade.guiTexture.color = color2;
		}
		for (int i = 0; i < Cast.Length; i++)
		{
			if (!(Cast[i] != null))
			{
				continue;
			}
			// An actor still walking or turning blocks the scene and plays "walk". Once settled,
			// it plays its anim entry for this scene, or "idle" when that entry is empty.
			walking = false;
			if (!((ActorScript)Cast[i].GetComponent(typeof(ActorScript))).inPosition)
			{
				tempBool = false;
				walking = true;
				if ((UnityEngine.Animation)Cast[i].GetComponent(typeof(UnityEngine.Animation)) != null)
				{
					Cast[i].animation.Play("walk");
				}
			}
			if (!((ActorScript)Cast[i].GetComponent(typeof(ActorScript))).inRotation)
			{
				tempBool = false;
				walking = true;
				if ((UnityEngine.Animation)Cast[i].GetComponent(typeof(UnityEngine.Animation)) != null)
				{
					Cast[i].animation.Play("walk");
				}
			}
			if (walking)
			{
				continue;
			}
			if (Cinema[Scene].anim[i] != string.Empty)
			{
				if ((UnityEngine.Animation)Cast[i].GetComponent(typeof(UnityEngine.Animation)) != null)
				{
					Cast[i].animation.Play(Cinema[Scene].anim[i]);
				}
			}
			else if ((UnityEngine.Animation)Cast[i].GetComponent(typeof(UnityEngine.Animation)) != null)
			{
				Cast[i].animation.Play("idle");
			}
		}
		// PauseTime counts down on the live copy, so a value of 50 holds the scene for 50 steps.
		if (Cinema[Scene].PauseTime > 0)
		{
			tempBool = false;
			Cinema[Scene].PauseTime--;
		}
		// A text prompt always blocks the automatic advance. It ends through the OK button, the
		// space skip or an override timer.
		if (Cinema[Scene].textPrompt)
		{
			tempBool = false;
			if (sound == 0 && myLength < Cinema[Scene].Message.Length)
			{
				sound = textSpeed * 2;
			}
			if (sound > 0)
			{
				sound--;
			}
			// One character is appended every textSpeed steps. With textSpeed 2, go goes 2→1 on
			// the append step, 1→0 on the next, and the following step appends again.
			if (go == 0)
			{
				if (myLength < Cinema[Scene].Message.Length)
				{
					PrintText += Cinema[Scene].Message[Spot];
					Spot++;
					myLength++;
				}
				go = textSpeed;
			}
			if (go > 0)
			{
				go--;
			}
		}
		// Reaching zero sets the flag back to true after every earlier check, so an expiring timer
		// forces the advance even while text or actors would block it. A timer of 3 blocks two
		// steps and advances on the third.
		if (Cinema[Scene].Override && Cinema[Scene].timerOverride > 0)
		{
			Cinema[Scene].timerOverride--;
			tempBool = false;
			if (Cinema[Scene].timerOverride == 0)
			{
				Cinema[Scene].timerOverride = 0;
				tempBool = true;
			}
		}
		if (Cinema[Scene].MusicFade && !(Music.audio.volume <= 0f))
		{
			Music.audio.volume -= 0.01f;
		}
		// The level load is requested, but the same step can still advance Scene below.
		if (RuntimeServices.ToBool(tempBool) && Cinema[Scene].finalAct)
		{
			WorldStats.CinematicPlaying = false;
			Application.LoadLevel(Cinema[Scene].NextAct);
		}
		// Scene stops at index 199; advancing resets the typewriter state for the next message.
		if (RuntimeServices.ToBool(tempBool) && Scene < Cinema.Length - 1)
		{
			Scene++;
			Spot = 0;
			myLength = 0;
			PrintText = string.Empty;
			Debug.Log(Scene);
		}
		pubScene = Scene;
	}

	public virtual void OnGUI()
	{
		GUI.skin = myGui;
		if (Cinema[Scene].textPrompt)
		{
			// Clicking the text box shows the whole message at once by setting myLength to its
			// length, which also stops further typing.
			if (GUI.Button(new Rect(-300 + Screen.width / 2, -150 + Screen.height, 600f, 150f), PrintText, "CinematicText"))
			{
				PrintText = Cinema[Scene].Message;
				myLength = Cinema[Scene].Message.Length;
			}
			// The OK button appears only after the full message is shown, and never on override
			// scenes, which advance on their timer instead.
			if (myLength == Cinema[Scene].Message.Length && !Cinema[Scene].Override && GUI.Button(new Rect(300 + Screen.width / 2, -40 + Screen.height, 30f, 30f), "OK"))
			{
				Scene++;
				Spot = 0;
				myLength = 0;
				PrintText = string.Empty;
			}
			if (Cinema[Scene].WhosTalking != null)
			{
				// The Mood texture is drawn first and WhosTalking over it in the same rectangle;
				// neither is drawn when WhosTalking is null.
				GUI.DrawTexture(new Rect(-450 + Screen.width / 2, -150 + Screen.height, 150f, 150f), Cinema[Scene].Mood, ScaleMode.StretchToFill, true, 1f);
				GUI.DrawTexture(new Rect(-450 + Screen.width / 2, -150 + Screen.height, 150f, 150f), Cinema[Scene].WhosTalking, ScaleMode.StretchToFill, true, 1f);
			}
		}
		GUI.Label(new Rect(Screen.width - 160, 0f, 150f, 40f), "Press Space To Skip...", "White Text");
	}

	/// <summary>
	/// Publishes inspector references to the statics that FixedUpdate reads, such as Music and Sun.
	/// </summary>
	public virtual void Main()
	{
		Music = PubMusic;
		EndScene = PubEndScene;
		Sun = PubSun;
		theCamera = PubTheCamera;
	}
}
