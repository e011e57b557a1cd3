/*
 * Closes the mission belt: a click plays the belt's Sale tween, fades the backdrop to transparent
 * and sends EnableTween to the belt's Button_Open child. DisableBack hides the whole belt when
 * checkUI is inactive, otherwise only the backdrop.
 */
using UnityEngine;

public class MissionButtonScoreClose : MonoBehaviour {


    public GameObject belt, blackback, checkUI;

    void OnClick()
    {
        iTweenEvent.GetEvent(belt, "Sale").Play();
        TweenColor.Begin(blackback, 0.2f, new Color(1, 1, 1, 0));
        EnableOpenButton();
    }

    void DisableBack()
    {
        if (!checkUI.active)
        {
            belt.SetActiveRecursively(false);
        }
        else
        {
            blackback.active = false;
        }
    }

    void EnableOpenButton()
    {

        belt.transform.FindChild("Button_Open").SendMessage("EnableTween");

    }

}
