using UnityEngine;

public class IntoTownScript : MonoBehaviour {
	
	// Use this for initialization
void Start () {
		
		//Check that buildings still exist.. Else set to 0. (May have been destroyed in battle)
		
		StructureScript.CheckBuildings();
		// Runs after CheckBuildings, so income uses buildings already reset to 0.
		StructureScript.CheckIncome();
		
	}
	

}
