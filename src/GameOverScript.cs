/*
 * Applies the shared music volume to the audio source on wake and zeroes myAlpha.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	
	public float myAlpha;
	
	// Use this for initialization
void Start () {	
		myAlpha = 0;
	}
	
    void Awake()
    {
        GetComponent<AudioSource>().volume = WorldStats.mus_vol;
    }
}
