/*
 * Runs a 3-2-1-0 countdown on its own label when enabled, then resumes the game and hides itself
 * and the blockers. The steps are chained through iTween callbacks. Each short punch's onstart
 * calls ChangeNumber to show and sound a number, and its oncomplete calls Delay. Delay plays a
 * longer punch whose oncomplete calls Countdown with the next number, and the punch after "0"
 * calls Resume. Every tween ignores time scale, so the chain runs even while the time scale is
 * stopped.
 */
using UnityEngine;

public class PauseCount : MonoBehaviour {


    private UILabel CountLabel;
    public GameObject gamestate;

    private Vector3 punchAmount = new Vector3(40, 40, 40);

    void OnEnable()
    {

        iTween.PunchScale(gameObject, iTween.Hash("time", 0.4f, "onstart", "ChangeNumber", "onstartparams", "3", "amount", punchAmount , "oncomplete", "Delay", "oncompleteparams", "2", "ignoretimescale", true));
    }

    /// <summary>
    /// The string is the next number to show. It passes unchanged to Countdown, which displays it.
    /// </summary>
    void Delay(string number)
    {
       

        if (number == "2")
        {

            iTween.PunchScale(gameObject, iTween.Hash("time", 0.6f,  "oncomplete", "Countdown", "oncompleteparams", "2", "ignoretimescale", true));

        }

        if (number == "1")
        {

            iTween.PunchScale(gameObject, iTween.Hash("time", 0.6f, "oncomplete", "Countdown", "oncompleteparams", "1", "ignoretimescale", true));

        }

        if (number == "0")
        {

            iTween.PunchScale(gameObject, iTween.Hash("time", 0.6f, "oncomplete", "Countdown", "oncompleteparams", "0", "ignoretimescale", true));

        }
        
    }

    /// <summary>
    /// Once "0" has been shown, the chain ends in Resume instead of another Delay.
    /// </summary>
    void Countdown(string number)
    {
        

        if (number == "2")
        {

            iTween.PunchScale(gameObject, iTween.Hash("time", 0.4f, "onstart", "ChangeNumber", "onstartparams", "2", "amount", punchAmount, "oncomplete", "Delay", "oncompleteparams", "1", "ignoretimescale", true));

        }

        if (number == "1")
        {

            iTween.PunchScale(gameObject, iTween.Hash("time", 0.4f, "onstart", "ChangeNumber", "onstartparams", "1", "amount", punchAmount, "oncomplete", "Delay", "oncompleteparams", "0", "ignoretimescale", true));

        }

        if (number == "0")
        {

            iTween.PunchScale(gameObject, iTween.Hash("time", 0.4f, "onstart", "ChangeNumber", "onstartparams", "0", "amount", punchAmount, "oncomplete", "Resume", "ignoretimescale", true));

        }



    }

    void ChangeNumber(string number)
    {
        PlayCountdownSound();

        CountLabel = (UILabel)gameObject.GetComponent("UILabel");
        CountLabel.text = number;
    }

    void Resume()
    {
        // The move carries only a time, so it serves to call resumeGameTime on gamestate at its
        // start and Disable when it ends.
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.2f, "onstart", "resumeGameTime", "onstarttarget", gamestate, "oncomplete", "Disable", "ignoretimescale", true));

    }
    void Disable()
    {
        // Online games use one blocker per player, other games a single Blocker. The matching
        // blockers are hidden before this object deactivates itself.
        if (EncryptedPlayerPrefs.GetInt("currentgame") != (int)GameType.online)
        {
            transform.parent.FindChild("Blocker").gameObject.SetActiveRecursively(false);
        }

        if (EncryptedPlayerPrefs.GetInt("currentgame") == (int)GameType.online)
        {
            transform.parent.FindChild("BlockerP1").gameObject.SetActiveRecursively(false);
            transform.parent.FindChild("BlockerP2").gameObject.SetActiveRecursively(false);
        }
        gameObject.SetActiveRecursively(false);
    }

    void PlayCountdownSound()
    {

        // A new sound object is spawned for every number shown, and the reference is not kept.
        GameObject clip = (GameObject)Instantiate(Resources.Load("Sound/CounterPauseClip", typeof(GameObject)));
        
    }
}
