/*
 * On click, destroys the scene objects found by the names FriendsManager and InviteFriendsWindow.
 */
using UnityEngine;

public class InviteFriendsBack : MonoBehaviour {

	void OnClick()
	{
		DestroySceneElements();
		
	}
	
	void DestroySceneElements()
	{
		Destroy(GameObject.Find("FriendsManager"));
		Destroy(GameObject.Find("InviteFriendsWindow"));
	}
}
