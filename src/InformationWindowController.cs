/*
 * Shows a message window whose title and body are set by localization keys, with either the OK or
 * the Cancel button visible. showWindow stores an object name and a method name, and OnCancel
 * later finds that object by name, sends it the message, then hides the window.
 */
using UnityEngine;

public class InformationWindowController : MonoBehaviour {

	public UILocalize TextBox;
	public UILocalize Title;
	public GameObject ButtonCancel;
	public GameObject ButtonOk;
    public GameObject window;
	private string  onCancelTarget;
	private string  onCancelMethod;
	
	public enum ButtonType
	{
		ok,
		cancel,
	}
	
	
	public void showWindow(string titleTag, string textTag, string OnCancelTargetName, string OnCancelMethodName, ButtonType buttonType)
	{		        
        // The window opens and OnWindowOpen is sent only when the window is inactive, so repeated
        // calls just swap the text and buttons.
        if (!window.activeInHierarchy)
        {
            window.gameObject.SetActive(true);
            window.SendMessage("OnWindowOpen");
        }
        
	    TextBox.key = textTag;
		Title.key = titleTag;
		onCancelTarget = OnCancelTargetName;
		onCancelMethod = OnCancelMethodName;
		switch (buttonType)
		{
		case ButtonType.ok:
			ButtonCancel.SetActive(false);
			ButtonOk.SetActive(true);
            gameObject.GetComponent<InGameWindowControl>().windowBackButton = ButtonOk;
			break;
		case ButtonType.cancel:
			ButtonCancel.SetActive(true);
			ButtonOk.SetActive(false);
            gameObject.GetComponent<InGameWindowControl>().windowBackButton = ButtonCancel;
			break;
		
		}
	}
	
	
	private void OnCancel()
	{
		if(GameObject.Find(onCancelTarget))
		{
			GameObject.Find(onCancelTarget).SendMessage(onCancelMethod);
		}
		window.SetActive(false);
	}
	
	
	
	

}
