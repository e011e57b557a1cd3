/*
 * Puts the saved win and loss counts of player one, or of player two when isPlayer2 is set, into
 * two labels at start, showing 0 when nothing is saved.
 */
using UnityEngine;

public class WinsCount : MonoBehaviour {
	public GameObject Wins;
	public GameObject Loss;
	public bool isPlayer2;
	// Use this for initialization
	void Start () {
		if(! isPlayer2){
			Wins.GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetInt("p1WinCount",0).ToString();
			Loss.GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetInt("p1LossCount",0).ToString();
		} else {
			Wins.GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetInt("p2WinCount",0).ToString();
			Loss.GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetInt("p2LossCount",0).ToString();
		}
	}
	
}
