/*
 * Raises the terrain's detail draw distance at start and resets the battle's selected formation on
 * terrain clicks.
 */
using UnityEngine;

[System.Serializable]
public class TerrainScript : MonoBehaviour 
{
	public Terrain Me;

	// Use this for initialization
	public void Start () 
	{
		Me.detailObjectDistance=250f;
		Me.Flush();
		Debug.Log("Terrain has Grassed itself...");
	}
	
    public void OnMouseDown()
    {
        BattleScript.SelectedFormation=0;
    }

	public void Main () 
	{

	}

}
