using UnityEngine;
#if UNITY_ANDROID
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
#endif

public class ConnectButtonIOS : MonoBehaviour {

	uint gameRoom;

	void OnClick(){
		FindMatchWithGameRoom();
	}

	void FindMatchWithGameRoom() {

	}
}
