using UnityEngine;

[System.Serializable]
public class TestWalkScript : MonoBehaviour 
{
	public float myspeed;

	// Use this for initialization
	public void Start () 
	{
		// Integer Random.Range excludes its max, so speed is 0.40 to 1.09 in 0.01 steps.
		myspeed = Random.Range(40,110) * 0.01f ;
		this.animation["fight"].speed = myspeed;
	}
		
	// Update is called once per frame
	public void Update () 
	{
	
			
		this.animation.Play("fight");

	}

	public void Main () 
	{

	}

}
