/*
 * Plays the world-map music only when newturn is 0, stops it once a tile is zoomed, and keeps its
 * volume equal to WorldStats.mus_vol.
 */
using UnityEngine;
[System.Serializable]
public class WorldMapMusic : MonoBehaviour
{
	public GameObject @ref;
	
	public WorldMapMusic() {}
	public  virtual  void Awake (  ){
	
	if ( WorldStats.newturn  ==  0 ){
	
		audio.Play (   ) ;
	} else {

	
	}
	
	}
	public  virtual  void Update (  ){
	
	if ( WorldMapClick.TileZoom  >  0 ){
	
		audio.Stop (   ) ;
	} else {

	
	}
	
	
	if ( audio.volume  !=  WorldStats.mus_vol ){
	
		audio.volume = WorldStats.mus_vol;
	} else {

	
	}
	
	}
	public virtual  void Main (   ){
	
	}
}
