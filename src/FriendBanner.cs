/*
 * Fills one friend entry with a name and player ID, and for a friend not from Game Center switches
 * to the Google Play logo.
 */
using UnityEngine;
using GooglePlayGames;

public class FriendBanner : MonoBehaviour {

	public UILabel playerName;
	public GameObject buttonLabel;
	public GameObject logoGooglePlay;

	public GameObject logoGC;

	public string PlayerID;

	bool isGameCenter;
	 

	public void fillBanner(string name, bool isGameCenterFriend, string palyerID){
		playerName.text = name;
		PlayerID = palyerID;
		if (isGameCenterFriend) {
			isGameCenter = true;

		}else{
			isGameCenter = false;
			logoGC.SetActive(false);
			logoGooglePlay.SetActive(true);

			// For these friends the name is used as a localization key, so the label shows that
			// key's translation; the label is then shrunk to 0.11 scale.
			playerName.GetComponent<UILocalize>().key = name;
			playerName.GetComponent<UILocalize>().Localize();
			playerName.transform.localScale = new Vector3(0.11f, 0.11f, 1f);


		}
	}
}
