/*
 * Tests the stored "EULA" value together with the isActive field when initializTestFlight is
 * called.
 */
using UnityEngine;

public class TestFlightInit : MonoBehaviour {
	
	private bool isActive;

	// Use this for initialization
	void Start () {
	
	}
	
	public void initializTestFlight(){
		
		if(EncryptedPlayerPrefs.GetInt("EULA",0)>0 && isActive==false){
		}

	}
		
	

}
