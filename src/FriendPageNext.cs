/*
 * Next-page button of the friend list: a click clears the shown friends on the InviteFriendsButton
 * of "FriendsManager", adds the next page, then repositions the scroll and reorders the list.
 */
using UnityEngine;

public class FriendPageNext : MonoBehaviour {

	GameObject friendsManager;
	FriendListGamecenter friendListGc;
	FriendListFacebook friendListFb;
	InviteFriendsButton friendList;
	
	void Start () {
		InitialValues();
	}
	
	void OnClick() {
		RemoveFromList();
		AddToList();
	}
	
	/// <summary>
	/// Looked up once in Start, and GameObject.Find only returns active objects, so FriendsManager
	/// must be active by then.
	/// </summary>
	void InitialValues() {
		friendsManager = GameObject.Find("FriendsManager");
		friendList = friendsManager.GetComponent<InviteFriendsButton>();
	}
	
	void RemoveFromList() {
		friendList.RemoveFriendsFromList();
	}
	
	void AddToList() {
		friendList.AddFriendsToList();
		friendList.RepositionPageScroll();
		friendList.ReorderList();
	}
}
