using UnityEngine;

[System.Serializable]
public class TestEffectScript : MonoBehaviour 
{
	public GameObject me;
	
	
    // Update is called once per frame
    public void Update () 
    {
		// GetKeyUp fires once per release, spawning at the world origin rather than here.
		if(Input.GetKeyUp("space"))
			Instantiate(me,Vector3.zero,transform.rotation);
		
	}		

	public void Main () 
	{

	}

}
