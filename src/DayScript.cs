/*
 * Drives a light and two ambient sounds from the ratio WorldStats.AP / MaxAP, mapped to a time
 * value from 0 to 90. Awake sets CurrentTime to that value, tilts the transform by 1.25 degrees
 * per unit and snaps light and sounds into one of four bands. Update then lowers CurrentTime
 * toward the recomputed target and moves intensity, color and volumes a small step each frame. A
 * positive BattleScript.g_shroudOfDarkness replaces the band logic with dimming. CurrentTime is
 * also read by FireflyScript and FlyScript.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class DayScript : MonoBehaviour
{
	/// <summary>
	/// Target time of day, 90 times the AP ratio; CurrentTime starts here and afterwards only
	/// counts down toward it.
	/// </summary>
	[NonSerialized()]
	public static float Daytime;

	[NonSerialized()]
	public static float DayAngle;

	[NonSerialized()]
	public static float DaytimeScale;

	[NonSerialized()]
	public static float CurrentTime;

	[NonSerialized()]
	public static float LightInt;

	[NonSerialized()]
	public static Vector3 LightColor;

	/// <summary>
	/// Every band sets Day and Night as opposites.
	/// </summary>
	[NonSerialized()]
	public static bool Day;

	[NonSerialized()]
	public static bool Night;

	[NonSerialized()]
	public static bool Storm;

	public GameObject daySound;

	public GameObject nightSound;

	[NonSerialized()]
	public static float dayTarget;

	[NonSerialized()]
	public static float nightTarget;

	/// <summary>
	/// These flags choose whether Update fades each sound toward its level or toward silence.
	/// </summary>
	[NonSerialized()]
	public static bool dSnd;

	[NonSerialized()]
	public static bool nSnd;

	public float printTime;

	/// <summary>
	/// While true, Awake and Update do nothing, leaving light and sound as they are.
	/// </summary>
	public bool working;

	public float APAngle;

	public float MaxAPAngle;

	public float maxIntensity;

	public float realIntensity;

	public virtual void Awake()
	{
		if (!working)
		{
			// A storm dims the light to three quarters of maxIntensity, except on the world map.
			if (!Storm || WorldStats.inworldmap)
			{
				realIntensity = maxIntensity;
			}
			else
			{
				realIntensity = maxIntensity * 0.75f;
			}
			// With no MaxAP the ratio falls back to 1/100; any ratio that is not above zero
			// becomes 0.01.
			if (WorldStats.MaxAP > 0)
			{
				APAngle = WorldStats.AP;
				MaxAPAngle = WorldStats.MaxAP;
			}
			else
			{
				APAngle = 1;
				MaxAPAngle = 100;
			}
			DaytimeScale = APAngle / MaxAPAngle;
			if (!(DaytimeScale > 0))
			{
				DaytimeScale = 0.01f;
			}
			// Example: AP 40 and MaxAP 100 give 0.4, so Daytime is 36 and the transform tilts 45
			// degrees.
			Daytime = 90 * DaytimeScale;
			CurrentTime = Daytime;
			transform.Rotate(Daytime * 1.25f, 0, 0);
			// Bands: above 80, 30 to 80, 15 to 30, and 15 or below; only the matching band's block
			// runs.
			if (!(CurrentTime <= 80))
			{
				gameObject.light.intensity = realIntensity - 0.4f;
				gameObject.light.color = new Vector4(1, 0.6f, 0.6f, 1);
				Day = false;
				Night = true;
				// Both sounds start; the night one is muted and dSnd/nSnd tell Update which one to
				// fade up.
				if (daySound)
				{
					daySound.audio.Play();
					dayTarget = WorldStats.amb_vol;
					dSnd = true;
				}
				if (nightSound)
				{
					nightSound.audio.Play();
					nightSound.audio.volume = 0;
					nSnd = false;
				}
			}
			if (!(CurrentTime > 80) && !(CurrentTime <= 30))
			{
				gameObject.light.intensity = realIntensity;
				gameObject.light.color = new Vector4(1, 1, 1, 1);
				Day = true;
				Night = false;
				if (daySound)
				{
					daySound.audio.Play();
					dayTarget = WorldStats.amb_vol;
					dSnd = true;
				}
				if (nightSound)
				{
					nightSound.audio.Play();
					nightSound.audio.volume = 0;
					nSnd = false;
				}
			}
			if (!(CurrentTime > 30) && !(CurrentTime <= 15))
			{
				gameObject.light.intensity = realIntensity - 0.2f;
				gameObject.light.color = new Vector4(1, 0.8f, 0.8f, 1);
				Day = true;
				Night = false;
				if (nightSound)
				{
					nightSound.audio.Play();
					nightTarget = WorldStats.amb_vol / 2;
					nSnd = true;
					dSnd = false;
				}
			}
			if (!(CurrentTime > 15))
			{
				gameObject.light.intensity = realIntensity - 0.4f;
				gameObject.light.color = new Vector4(0, 0.3f, 0.6f, 1);
				Day = false;
				Night = true;
				if (nightSound)
				{
					nightSound.audio.Play();
					nightTarget = WorldStats.amb_vol / 2;
					dSnd = false;
					nSnd = true;
				}
			}
		}
	}

	public virtual void Update()
	{
		Color lightColor;
		if (!working)
		{
			printTime = CurrentTime;
			if (!Storm || WorldStats.inworldmap)
			{
				realIntensity = maxIntensity;
			}
			else
			{
				realIntensity = maxIntensity * 0.75f;
			}
			if (WorldStats.MaxAP > 0)
			{
				APAngle = WorldStats.AP;
				MaxAPAngle = WorldStats.MaxAP;
			}
			else
			{
				APAngle = 1;
				MaxAPAngle = 100;
			}
			DaytimeScale = APAngle / MaxAPAngle;
			if (DaytimeScale == 0)
			{
				DaytimeScale = 0.01f;
			}
			Daytime = 90 * DaytimeScale;
			// Each frame CurrentTime drops 0.2 and the transform turns back 0.25 degrees, the same
			// 1.25 ratio Awake used. Example: from 36 to a target of 20 takes 80 frames and 20
			// degrees.
			if (!(CurrentTime <= Daytime))
			{
				transform.Rotate(new Vector3(-0.25f, 0, 0));
				CurrentTime -= 0.2f;
			}
			if (BattleScript.g_shroudOfDarkness <= 0)
			{
				// In Update the bands are open at both ends, so at exactly 90, 80, 30 or 15 no
				// band runs and the light holds.
				if (!(CurrentTime >= 90) && !(CurrentTime <= 80))
				{
					// Green and blue climb 0.01 per frame until they reach the same threshold used
					// for intensity.
					if (!(gameObject.light.intensity >= realIntensity - 0.2f))
					{
						gameObject.light.intensity = gameObject.light.intensity + 1E-3f;
					}
					if (!(gameObject.light.color.g >= realIntensity - 0.2f))
					{
						lightColor = gameObject.light.color;
						lightColor.g = lightColor.g + 1E-2f;
						gameObject.light.color = lightColor;
					}
					if (!(gameObject.light.color.b >= realIntensity - 0.2f))
					{
						lightColor = gameObject.light.color;
						lightColor.b = lightColor.b + 1E-2f;
						gameObject.light.color = lightColor;
					}
					dSnd = true;
					nSnd = false;
					Day = false;
					Night = true;
				}
				if (!(CurrentTime >= 80) && !(CurrentTime <= 30))
				{
					if (!(gameObject.light.intensity >= realIntensity))
					{
						gameObject.light.intensity = gameObject.light.intensity + 1E-3f;
					}
					if (!(gameObject.light.color.g >= realIntensity))
					{
						lightColor = gameObject.light.color;
						lightColor.g = lightColor.g + 1E-2f;
						gameObject.light.color = lightColor;
					}
					if (!(gameObject.light.color.b >= realIntensity))
					{
						lightColor = gameObject.light.color;
						lightColor.b = lightColor.b + 1E-2f;
						gameObject.light.color = lightColor;
					}
					dSnd = true;
					nSnd = false;
					Day = true;
					Night = false;
				}
				// From 30 down to 15 intensity, green and blue fall toward realIntensity - 0.2,
				// and the night sound fades in.
				if (!(CurrentTime >= 30) && !(CurrentTime <= 15))
				{
					dSnd = false;
					nSnd = true;
					if (!(gameObject.light.intensity <= realIntensity - 0.2f))
					{
						gameObject.light.intensity = gameObject.light.intensity - 1E-3f;
					}
					if (!(gameObject.light.color.g <= realIntensity - 0.2f))
					{
						lightColor = gameObject.light.color;
						lightColor.g = lightColor.g - 1E-2f;
						gameObject.light.color = lightColor;
					}
					if (!(gameObject.light.color.b <= realIntensity - 0.2f))
					{
						lightColor = gameObject.light.color;
						lightColor.b = lightColor.b - 1E-2f;
						gameObject.light.color = lightColor;
					}
					Day = true;
					Night = false;
				}
				// Below 15 red also falls by 0.02 per frame until it reaches zero.
				if (!(CurrentTime >= 15))
				{
					if (!(gameObject.light.intensity <= realIntensity - 0.4f))
					{
						gameObject.light.intensity = gameObject.light.intensity - 1E-3f;
					}
					if (!(gameObject.light.color.g <= realIntensity - 0.7f))
					{
						lightColor = gameObject.light.color;
						lightColor.g = lightColor.g - 1E-2f;
						gameObject.light.color = lightColor;
					}
					if (!(gameObject.light.color.b <= realIntensity - 0.4f))
					{
						lightColor = gameObject.light.color;
						lightColor.b = lightColor.b - 1E-2f;
						gameObject.light.color = lightColor;
					}
					if (!(gameObject.light.color.r <= 0))
					{
						lightColor = gameObject.light.color;
						lightColor.r = lightColor.r - 2E-2f;
						gameObject.light.color = lightColor;
					}
					dSnd = false;
					nSnd = true;
					Day = false;
					Night = true;
				}
			}
			else
			{
				// The shroud dims everything further than any band, down to realIntensity - 0.8
				// for intensity.
				if (!(gameObject.light.intensity <= realIntensity - 0.8f))
				{
					gameObject.light.intensity = gameObject.light.intensity - 1E-3f;
				}
				if (!(gameObject.light.color.g <= realIntensity - 0.9f))
				{
					lightColor = gameObject.light.color;
					lightColor.g = lightColor.g - 1E-2f;
					gameObject.light.color = lightColor;
				}
				if (!(gameObject.light.color.b <= realIntensity - 0.4f))
				{
					lightColor = gameObject.light.color;
					lightColor.b = lightColor.b - 1E-2f;
					gameObject.light.color = lightColor;
				}
				if (!(gameObject.light.color.r <= 0))
				{
					lightColor = gameObject.light.color;
					lightColor.r = lightColor.r - 2E-2f;
					gameObject.light.color = lightColor;
				}
			}
			// Each frame a volume moves at most 0.01, so rising from 0 to an amb_vol of 1 takes
			// 100 frames; night sound aims at half of amb_vol.
			if (nightSound)
			{
				if (nSnd)
				{
					nightSound.audio.volume = Mathf.MoveTowards(nightSound.audio.volume, WorldStats.amb_vol / 2, 0.01f);
				}
				else
				{
					nightSound.audio.volume = Mathf.MoveTowards(nightSound.audio.volume, 0, 0.01f);
				}
			}
			if (daySound)
			{
				if (dSnd)
				{
					daySound.audio.volume = Mathf.MoveTowards(daySound.audio.volume, WorldStats.amb_vol, 0.01f);
				}
				else
				{
					daySound.audio.volume = Mathf.MoveTowards(daySound.audio.volume, 0, 0.01f);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
