/*
 * On click, asks MenuPrefs to sign in to Game Center when online or to show a no-connection
 * notice, then closes the window either way.
 */
using UnityEngine;

public class GamecenterWindowLogin : MonoBehaviour {
	
	public GameObject window;
	
	void OnClick() {
	
		if(TestConnection.TestInternetConnection()) {
			GameObject.Find("MenuPrefs").SendMessage("SignInGamecenter");
			
			CloseWindow();
			
		} else {
			GameObject.Find("MenuPrefs").SendMessage("NoInternetConnectionInfo");
			
			CloseWindow();
		}
	}
	
	void CloseWindow() {
		window.transform.FindChild("Button_Back").SendMessage("OnWindowClose", SendMessageOptions.DontRequireReceiver);
		window.SetActive(false);		
	}
}
