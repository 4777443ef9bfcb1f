/*
 * Declares Start, Update, Main and a static SetVolume(float), each with an empty body.
 */
using UnityEngine;

[System.Serializable]
public class VolumeScript : MonoBehaviour {
	
	public override void Start () {
	
	}
	
	public override void Update () {
	
	}
	
	public static void SetVolume (float vol){
	}
	public override void Main() {
	}
}
