using UnityEngine;

[System.Serializable]
public class TestTrebuchetScript : MonoBehaviour 
{
	// Use this for initialization
	public void Start () 
	{
		this.animation["idle"].speed = 0.5f;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// Speed rises 0.01 per frame while playing and is never reset, so each shot plays faster.
		if(animation.isPlaying)
			this.animation["idle"].speed =	this.animation["idle"].speed + 0.01f;
	
	}
  	 public void OnGUI()
    {
        if(GUI.Button(new Rect(10,10,100,50), "Fire"))
            
			this.animation.Play("idle");
     }

	public void Main () 
	{

	}

}
