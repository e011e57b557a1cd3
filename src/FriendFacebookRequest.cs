/*
 * Handles the Facebook invite button. With internet, a click either logs in through FacebookInit
 * or, once logged in, builds a localized caption and description and opens FacebookInit's invite
 * window; without internet it shows sign-in info and closes the window. FeedCallBack is a separate
 * path: it parses friend IDs from a response and posts one feed share per friend using the same
 * caption fields.
 */
using UnityEngine;
using Facebook.Unity;

public class FriendFacebookRequest : MonoBehaviour {
	string friendId;
	string gameName;
	string linkCaption;
	string linkDescription;
	string mediaSource;
	string responseText;
	
	string[] friendIds;
	
	public GameObject dummyLabel;
	
	
	void OnClick() {
		
		if (TestConnection.TestInternetConnection()) {
			FacebookLoginOrInvite();
		}else{
			GameObject.Find("MenuPrefs").SendMessage("FacebookSignInInfo");
			DeactivateInviteWindow();
		}
		
	}
	
	void FacebookLoginOrInvite() {
		// Nothing happens until FacebookInit reports it is initialized; a logged-out user is sent
		// to login instead of inviting.
		if (FacebookInit.isInit) {
			
			if (!Facebook.Unity.FB.IsLoggedIn) {
				Login();
			}else {
				InviteFriends();
			}
		}
		
	}
	
	void InviteFriends() {
		StopInfoWindowCoroutine();
		WindowContents();
		WindowCaptions();
		FacebookInviteWindow();
	}
	
	void Login() {
		GameObject.Find("FacebookGO").GetComponent<FacebookInit>().LoginFacebook();
	}
	
	void StopInfoWindowCoroutine() {
		
	}
	
	void FacebookInviteWindow() {
		
		FacebookInit.InviteFriends(linkCaption, linkDescription);
	}
	
	void WindowContents() {
		//window titles
		gameName = "Power Ping Pong";
	}
	
	void WindowCaptions() {
		//window captions
		linkCaption = LocalizeCaption("Online_Caption");
		linkDescription = LocalizeCaption("Online_Description");
	}
	
	/// <summary>
	/// Gets a translation by setting the key on dummyLabel's UILocalize and reading back its
	/// UILabel text, so dummyLabel's own text changes as a side effect.
	/// </summary>
	string LocalizeCaption(string key) {
		UILocalize localCaption = dummyLabel.GetComponent<UILocalize>();
		localCaption.key = key;
		localCaption.Localize();
		UILabel translateLabel = dummyLabel.GetComponent<UILabel>();
		string localizedCaption = translateLabel.text;
		
		return localizedCaption;
	}
	
	void FeedCallBack(IResult response) {
		responseText = response.RawResult;
		BuildFriendIdList();
		// SendRequestToTimeLine uses gameName, linkCaption and linkDescription, which only
		// InviteFriends sets, so they hold whatever an earlier invite stored.
		SendMessage("SendRequestToTimeLine");
	}
	
	/// <summary>
	/// Expects a bracketed, comma-separated list after the first six characters of the raw result.
	/// If the text from index 6 is ["11","22"]}, the first ] is at 10, Substring(1, 9) gives
	/// "11","22", and splitting and trimming quotes yields 11 and 22.
	/// </summary>
	void BuildFriendIdList() {
		int lastError;
		string responseSubstring = responseText.Substring(6);
		lastError = responseSubstring.IndexOf(']');
		responseSubstring = responseSubstring.Substring(1, lastError-1);
		
		friendIds = responseSubstring.Split(',');
		
		for (int index = 0; index < friendIds.Length; index++)
			
		{
			friendIds[index] = friendIds[index].Trim('"');
		}
		
	}
	
	void SendRequestToTimeLine() {
		// Sends one feed share per parsed ID; each result is only logged by CallBack.
		for (int index = 0; index < friendIds.Length; index++){
			Facebook.Unity.FB.FeedShare(	
			                   friendIds[index],  // toId
			                   new System.Uri("http://www.game-studio.example"), // link
			                   gameName, 
			                   linkCaption, 
			                   linkDescription,
			                   new System.Uri("http://www.game-studio.example/facebookServ/img/Icon.jpg"), // picture
			                   string.Empty, // mediaSource
			                   CallBack);
		}
	}
	
	void CallBack(IShareResult response) {
		Debug.Log(response.RawResult);
	}
	
	
	
	/// <summary>
	/// Deactivates every sibling, this button included, then sends OnWindowClose up the parent
	/// chain without requiring a receiver.
	/// </summary>
	void DeactivateInviteWindow() {
		Transform parent = this.transform.parent;
		for (int i = 0; i < parent.childCount; i++) {
			parent.GetChild(i).gameObject.SetActive(false);
		}
		
		SendMessageUpwards("OnWindowClose", SendMessageOptions.DontRequireReceiver);
	}
}
