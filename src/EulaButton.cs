/*
 * When the button is clicked, opens a legal page picked by this object's name, or, with no
 * connection, tells MenuPrefs to show a notice and hides AboutWindow.
 */
using UnityEngine;

public class EulaButton : MonoBehaviour
{
	private void ShowEula()
	{
		// A name matching none of the three opens nothing.
		if (base.transform.name == "Button_Eula")
		{
			Application.OpenURL(Terms.urlForEULA());
		}
		else if (base.transform.name == "Button_Privacy")
		{
			Application.OpenURL(Terms.urlForPrivacyPolicy());
		}
		else if (base.transform.name == "Button_Tos")
		{
			Application.OpenURL(Terms.urlForTOS());
		}
	}

	private void ShowNotification()
	{
		GameObject.Find("MenuPrefs").SendMessage("NoInternetConnectionInfo");
		GameObject.Find("AboutWindow").SetActive(false);
	}

	private void OnClick()
	{
		if (TestConnection.TestInternetConnection())
		{
			this.ShowEula();
		}
		else
		{
			this.ShowNotification();
		}
	}
}
