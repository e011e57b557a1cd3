/*
 * On start, localizes a dummy label with the Tour_Tokens key, then copies its text into this
 * object's label, uppercased and ending in " :", so "abc" becomes "ABC :".
 */
using UnityEngine;

public class LocalizePlayerCredits : MonoBehaviour
{
	void Start()
	{
		LocalizeLabel();
	}
	
	private void LocalizeLabel()
	{
	    UILocalize dummyLabel;
	    dummyLabel = GameObject.Find("PlayerCreditsDummy").GetComponent<UILocalize>();
	    dummyLabel.key = "Tour_Tokens";
	    dummyLabel.Localize();
	    
	    UILabel translatedLabel;
	    translatedLabel = GameObject.Find("PlayerCreditsDummy").GetComponent<UILabel>();
	    string translateString = translatedLabel.text.ToUpper();
	    translateString = translateString + " :";
	    gameObject.GetComponent<UILabel>().text = translateString;
	}
}
