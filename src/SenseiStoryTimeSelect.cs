/*
 * Picks a random sensei tip on Awake and applies it through this object's UILocalize. It then asks
 * any attached label scalers to resize the label for the new text.
 */
using UnityEngine;

public class SenseiStoryTimeSelect : MonoBehaviour {

	private UILocalize localize;

	void Awake () {
		localize = GetComponent<UILocalize>();
		CheckGameAndSelectTip ();
	}

	void CheckGameAndSelectTip () {
		GameType gameType = (GameType)EncryptedPlayerPrefs.GetInt ("currentgame");
		int mode = EncryptedPlayerPrefs.GetInt("roomselected");

		SelectTip ();
	}

	private void SelectOnlineTip () {
		float random = Random.Range (0, 1);
		if (random >= 0f && random < 0.5f) {
			localize.key = "SSTtip13";
			localize.Localize ();
		} else if (random >= 0.5f) {
			SelectTip();
		}
	}

	private void SelectTip (){
		// The integer overload of Random.Range excludes the upper bound, so randomTip runs from 1
		// to 12 and every value has a case.
		int randomTip = Random.Range(1, 13);
		switch(randomTip){
		case 1:
			localize.key = "SSTtip1";
			break;
		case 2:
			localize.key = "SSTtip2";
			break;
		case 3:
			localize.key = "SSTtip3";
			break;
		case 4:
			localize.key = "SSTtip4";
			break;
		case 5:
			localize.key = "SSTtip5";
			break;
		case 6:
			localize.key = "SSTtip6";
			break;
		case 7:
			localize.key = "SSTtip7";
			break;
		case 8:
			localize.key = "SSTtip8";
			break;
		case 9:
			localize.key = "SSTtip9";
			break;
		case 10:
			localize.key = "SSTtip10";
			break;
		case 11:
			localize.key = "SSTtip11";
			break;
		case 12:
			localize.key = "SSTtip12";
			break;
		}
		// Rescaling runs after Localize so that the scalers act on the label once its key has been
		// set.
		localize.Localize();
		RescaleLabel ();
	}

	void RescaleLabel () {
		// Both scalers are optional, and this object may have either, both or neither.
		if (GetComponent<ScalePrefabLabel>()){
			ScalePrefabLabel prefabLabelScaler = GetComponent<ScalePrefabLabel>();
			prefabLabelScaler.GetScaleValueFromKey();
		}
		if (GetComponent<ScaleLabel>()){
			ScaleLabel labelScaler = GetComponent<ScaleLabel>();
			labelScaler.GetScaleValueFromKey();
		}
	}
}
