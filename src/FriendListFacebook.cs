#define USINGCALLBACK


using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Facebook.Unity;


public class FriendListFacebook : MonoBehaviour {

	const int PAGE_LIMIT = 20;
	
	bool facebookEventSuccess = false;

		
	private string[] friendlistName;
	private string[] friendlistId;
	private int friendCount;
	private int lastFriend;
	

	public void BuildFacebookFriendList(){
		
		if (Facebook.Unity.FB.IsLoggedIn) {
		}
	}
	
#if USINGCALLBACK
	void FriendList(){
		StartCoroutine(GETRequestToFacebook());
	}
	
	IEnumerator GETRequestToFacebook(){
		Dictionary<string, string> form = new Dictionary<string, string>();
		form.Add("access_token", AccessToken.CurrentAccessToken.TokenString);
		string graphUrl = "https://graph.facebook.com/fql?q=" + "SELECT+name+,+uid+FROM+user+WHERE+uid+IN+(+SELECT+uid2+FROM+friend+WHERE+uid1=me())+ORDER+BY+name" + "&access_token=" + AccessToken.CurrentAccessToken.TokenString;
		
		WWW facebookResponse = new WWW(graphUrl);
		yield return facebookResponse;
		if (facebookResponse != null){
			
			Dictionary<string, object> resp = Json.Deserialize(facebookResponse.text) as Dictionary<string,object>;
			if (resp == null || !resp.ContainsKey("data") || !(resp["data"] is List<object>)) yield break;
			object friendsH = new object();
			List<object> friends = new List<object>();
			
			friends = (List<object>)resp["data"];
			
			friendCount = friends.Count;
			friendlistName = new string[friendCount];
			friendlistId = new string[friendCount];
			
			
			int i = 0;
			
			while(i < friendCount) {
				Dictionary<string, object> friendDict = (Dictionary<string, object>)friends[i];

				string id = friendDict["uid"].ToString();
				
				string name = friendDict["name"].ToString();
				friendlistName[i] = name;
				friendlistId[i] = id;
				i++;
				
				
			}
			
			
			lastFriend = 0;
			facebookEventSuccess = true;
			GameObject.Find("UIGrid").GetComponent<UIGrid>().repositionNow = true;
			
		}
	}
	
#endif
	
	public bool IsFacebookEventSuccess(){
		return facebookEventSuccess;
	}
	
	public string[] FriendlistName{
		get{ return friendlistName;}
	}
	
	public string[] FriendlistId{
		get{ return friendlistId;}
	}
	
	public int FriendCount{
		get{ return friendCount;}
	}
	
}
