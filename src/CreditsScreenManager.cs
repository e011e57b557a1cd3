/*
 * Shows six credit panels in turn, each entering through its "Entra" iTween event, then switches
 * from the credits panel back to the main panel; currentPanel links the steps, set by OnEnable and
 * NextPanel and animated by EnterPanel.
 */
using UnityEngine;
using System.Collections;

public class CreditsScreenManager : MonoBehaviour
{
    public GameObject panel01, panel02, panel03, panel04, panel05, panel06, panelCredits, panelMain;

    GameObject currentPanel;

    void OnEnable()
    {
        ResetPositions();
        currentPanel = panel01;
        currentPanel.SetActive(true);
        EnterPanel();
    }
	void ResetPositions()
    {
        // Every panel is parked at the same offset so each run of the credits starts from one
        // known position.
        Vector3 fuera = new Vector3(1094f, 0f, 0f);
        panel01.transform.localPosition = fuera;
        panel02.transform.localPosition = fuera;
        panel03.transform.localPosition = fuera;
        panel04.transform.localPosition = fuera;
        panel05.transform.localPosition = fuera;
        panel06.transform.localPosition = fuera;

        // panel01 is left alone because OnEnable activates it right after this reset.
        panel02.SetActive(false);
        panel03.SetActive(false);
        panel04.SetActive(false);
        panel05.SetActive(false);
        panel06.SetActive(false);
    }
    void EndCredits()
    {
        // Started by name, so the coroutine must keep the name End; the switch back happens two
        // seconds later.
        StartCoroutine("End");
    }

    void EndCreditsPorBoton()
    {
        panelMain.SetActive(true);
        panelCredits.SetActive(false);
    }

    IEnumerator End()
    {
        yield return new WaitForSeconds(2f);
        panelMain.SetActive(true);
        panelCredits.SetActive(false);
    }
    void NextPanel(string lastPanel)
    {
        // Any name other than panel01 to panel05 matches no case, so the current panel is
        // reactivated and its tween replayed.
        switch (lastPanel)
        {
            case "panel01":
                currentPanel = panel02;
                break;
            case "panel02":
                currentPanel = panel03;
                break;
            case "panel03":
                currentPanel = panel04;
                break;
            case "panel04":
                currentPanel = panel05;
                break;
            case "panel05":
                currentPanel = panel06;
                break;
        }
        currentPanel.SetActive(true);
        EnterPanel();
    }
    void EnterPanel()
    {
        iTweenEvent.GetEvent(currentPanel, "Entra").Play();
    }
}
