/*
 * Reads notification texts from a Resources text asset named after the system language and returns
 * one of them for a given day number.
 */
using UnityEngine;

public class LocalizeMessages : MonoBehaviour {

	private string[] notificationMessages;
	
	public void ReadMessageFile(){
				TextAsset txt;
				string path;
				string language = Application.systemLanguage.ToString ();
				path = "LocalNotifications/" + language;
				txt = (TextAsset)Resources.Load (path, typeof(TextAsset));
					
				// Lines are split on \n only, so a stored entry may keep a trailing \r.
				string [] lines =System.Text.RegularExpressions.Regex.Split(txt.text, "\n");
				notificationMessages=new string[lines.Length];
					
				for(int i = 0; i < lines.Length; i++){
						notificationMessages[i]= lines[i];
				}
	}
	
	public string ReturnLocalizedMessage(int day){
	
		string messageReturned = string.Empty;
		switch (day)
		{
		case 2 :
			messageReturned= notificationMessages[0];
			break;
		case 4 :
			messageReturned= notificationMessages[1];
			break;
		case 7 :
			messageReturned= notificationMessages[2];
			break;
		}
		return messageReturned;
	}
}
