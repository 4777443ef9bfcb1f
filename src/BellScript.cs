/*
 * On Awake, sets the attached AudioSource volume from WorldStats.amb_vol and plays the sound only
 * when WorldStats.newturn equals 1.
 */
using System;
using UnityEngine;



[Serializable]
public class BellScript : MonoBehaviour {
	public GameObject @ref;
	public override void Awake (){
		GetComponent<AudioSource>().volume = WorldStats.amb_vol;
		if (WorldStats.newturn == 1) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	public override void  Main (){
	}
}
