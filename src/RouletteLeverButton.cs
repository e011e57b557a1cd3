/*
 * Makes a draggable roulette lever whose local y runs from 60 at rest to -60 when pulled. Reaching
 * the bottom counts as a pull, which rolls a reward and stops the SurvivalRoulette on an outcome
 * code. Update watches the position to play sounds, detect the pull and snap the lever back at the
 * top. The Return coroutine tweens the lever back up and, after a pull, locks dragging until every
 * touch is lifted. The reward odds depend on whether the game is survival or tournament.
 */
using UnityEngine;
using System.Collections;

public class RouletteLeverButton : MonoBehaviour {

    private const int extraBall = 0;
    private const int big = 1;
    private const int shrink = 2;
    private const int frenzy = 3;
    private const int LightPaddle = 4;
    private const int EvilSensei = 5;
    private const int trainingWheels = 6;
    private const int noReward = -1;

    /// <summary>
    /// Tournament outcome codes are numbered on their own, so 1 means big in survival but
    /// threeCoins in tournament.
    /// </summary>
    private const int madness = 0;
    private const int threeCoins = 1;
    private const int fiveCoins = 2;
    private const int skillPoint = 3;

    public SurvivalRoulette roulette;
    public PuntosSurvival puntosSurvival;
    private GameType currentgame;

    public GameObject nextButton;

    private Vector3 uplimit = new Vector3(18.0f, 60f, 0);
    /// <summary>
    /// The rest and pulled heights in local y. RouletteRotation also reads them to scale the
    /// wheel's turn.
    /// </summary>
    public static float BUTTON_INITIAL_Y = 60f, BUTTON_FINAL_Y = -60f;


    private CharControllerMove charControl;

    private float rewardResult;
    private float randomResult;

    /// <summary>
    /// True from the frame the lever reaches the bottom until it is back at the top, so one drag
    /// rolls only once.
    /// </summary>
    public bool isLeverPulled;
    /// <summary>
    /// Set after a pull. Update turns dragging back on only when no touch remains, so the same
    /// finger cannot pull again straight away.
    /// </summary>
    private bool waitingForUnTouch;
    private bool generatedRandom;

    private bool soundStartPlayed;
    private bool soundBackPlayed;
    

    private MissionCenter missionCenter;


    void Start()
    {
        charControl = (CharControllerMove)GameObject.Find("Enemy").GetComponent("CharControllerMove");        
        currentgame = GameObject.Find("GameState").GetComponent<GameState>().GetCurrentGame();

        if (currentgame == GameType.survival)
        {
            missionCenter = GameObject.Find("GameState").GetComponent<MissionCenter>();
        }
    }

    void OnPress(bool isDown)
    {        
            // On release, a zero y scale on the drag stops vertical dragging while the lever
            // returns. It becomes 1 again at the top.
            if (!isDown)
            {
                debugmostrar.mostrar("devolver");
                StartCoroutine("Return");
                this.GetComponent<UIDragObject>().scale.y = 0;
                if (transform.localPosition.y <= -20)
                {
                    debugmostrar.mostrar("release");
                }                
            }     
    }

    void Update()
    {
        if (waitingForUnTouch && Input.touchCount == 0)
        {
            this.GetComponent<UIDragObject>().enabled = true;
            waitingForUnTouch = false;
        }

        // Plays the start creak once when the lever first drops below 45. Return clears the flag.
        if (transform.localPosition.y <= 45f && !isLeverPulled && !soundStartPlayed)
        {
            GameObject clip = (GameObject)Instantiate(Resources.Load("Sound/RuletaPalancaStart", typeof(GameObject)));
            soundStartPlayed = true;
        }
        

        // At the top the lever snaps to uplimit and is ready for another pull.
        if (transform.localPosition.y >= BUTTON_INITIAL_Y)
        {
            this.GetComponent<UIDragObject>().scale.y = 1;
            transform.localPosition = uplimit;
            isLeverPulled = false;
            debugmostrar.mostrar("reactivate");
        }

        // Reaching -60 is the pull. The next button exits, any running tween stops and the lever
        // starts back up, then the reward is rolled.
        if (transform.localPosition.y <= BUTTON_FINAL_Y && !isLeverPulled)
        {
            debugmostrar.mostrar("activate");

            soundBackPlayed = false;

            isLeverPulled = true;
            iTweenEvent.GetEvent(nextButton, "Sale").Play();
            iTween.Stop(gameObject);
            StartCoroutine("Return");

            GameObject clip = (GameObject)Instantiate(Resources.Load("Sound/RuletaPalancaEnd", typeof(GameObject)));
            
            // Survival rewards rolls of 0.60 and above, 40% of pulls, and tournament rolls of 0.70
            // and above, 30%. Other game types roll nothing.
            randomResult = Random.Range(0f,1.0f);
            if (currentgame == GameType.survival)
            {
                if (randomResult >= 0.60)
                {
                    SelectReward();
                
                }
                else
                {
                    SelectNoReward();
                }
            }
            else if (currentgame == GameType.tournament)
            {
                if (randomResult >= 0.70)
                {
                    SelectReward();

                }
                else
                {
                    SelectNoReward();
                }
            }
        }
    }

    IEnumerator Return()
    {
        yield return new WaitForSeconds(0.5f);

        // This flag is cleared only on a pull, so after a pull the back sound plays once rather
        // than on every later release.
        if (!soundBackPlayed)
        {
            GameObject audioSource = (GameObject)Instantiate(Resources.Load("Sound/RuletaPalancaBack", typeof(GameObject)));
            soundBackPlayed = true;
        }

        // After a pull the collider and drag are switched off. Update restores dragging when the
        // touches end, but the collider stays off until ActivateLeverCollider(true) is called.
        if(isLeverPulled)
        {
            ActivateLeverCollider(false);
            waitingForUnTouch = true;
            this.GetComponent<UIDragObject>().enabled = false;
        }
        this.GetComponent<UIDragObject>().scale.y = 0;
        // Tweens back to the rest position (18, 60, 0) over one second. Update then snaps the
        // lever there and restores vertical drag.
        iTween.MoveTo(gameObject, iTween.Hash("x", 18, "y", 60, "z", 0, "time", 1, "easetype", "easeOutQuad", "islocal", true));
        soundStartPlayed = false;

    }

    void SelectReward()
    {
        rewardResult = Random.Range(0f, 1.0f);

        // The survival split gives extra ball up to 0.16 (16%) and big to 0.40 (24%). Shrink and
        // frenzy get 20% each, training wheels and evil sensei 10% each. For example, 0.55 gives
        // shrink.
        if (currentgame == GameType.survival)
        {
            if (rewardResult <= 0.16f)
            {
                roulette.StopRoulette(extraBall);
                // Extra ball also flags the enemy's controller and reports to missions.
                // missionCenter is looked up only in survival, the same mode as this branch.
                charControl.isExtraBall = true;
                missionCenter.ReportRouletteExtraBall();
            }
            if (rewardResult > 0.16f && rewardResult <= 0.40f)
            {
                roulette.StopRoulette(big);
            }
            if (rewardResult > 0.40f && rewardResult <= 0.60f)
            {
                roulette.StopRoulette(shrink);
            }
            if (rewardResult > 0.60f && rewardResult <= 0.80f)
            {
                roulette.StopRoulette(frenzy);
            }
            if (rewardResult > 0.80f && rewardResult <= 0.90f)
            {
                roulette.StopRoulette(trainingWheels);
            }
            if (rewardResult > 0.90f && rewardResult <= 1.0f)
            {
                roulette.StopRoulette(EvilSensei);
            }

           
        }

        else if (currentgame == GameType.tournament)
        {
            // The tournament split gives madness 35%, three coins 40%, five coins 15% and skill
            // point 10%.
            if (rewardResult > 0f && rewardResult <= 0.35f)
            {
                roulette.StopRoulette(madness);
            }
            else if (rewardResult > 0.35f && rewardResult <= 0.75f)
                roulette.StopRoulette(threeCoins);
            else if (rewardResult > 0.75f && rewardResult <= 0.90f)
                roulette.StopRoulette(fiveCoins);                
            else if (rewardResult > 0.90f && rewardResult <= 1.0f)
            {
                // When every upgrade is maxed, SelectReward runs again with a new number. Each
                // retry lands on the skill point 10% of the time, so a maxed player ends up with
                // one of the other three rewards.
                if(CheckIfSkillPointsAreMaxedOut())
                    SelectReward();
                else if (!CheckIfSkillPointsAreMaxedOut())
                    roulette.StopRoulette(skillPoint);
                
            }
        }
    }

    void SelectNoReward()
    {
        roulette.NoRewardRandom();
        roulette.StopRoulette(noReward);
    }


    public void ActivateLeverCollider(bool state)
    {
        this.gameObject.GetComponent<Collider>().enabled = state;
    }

    /// <summary>
    /// True only when all five upgrade levels equal 3. A missing key reads as 0.
    /// </summary>
    private bool CheckIfSkillPointsAreMaxedOut()
    {
        int energyUpgrade = EncryptedPlayerPrefs.GetInt("EnergyLvl", 0);
        int bombUpgrade = EncryptedPlayerPrefs.GetInt("BombLvl", 0);
        int multiballUpgrade = EncryptedPlayerPrefs.GetInt("MultiballLvl", 0);
        int stashUpgrade = EncryptedPlayerPrefs.GetInt("StashLvl", 0);
        int extensionUpgrade = EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0);

        if (energyUpgrade == 3 &&
            bombUpgrade == 3 &&
            multiballUpgrade == 3 &&
            stashUpgrade == 3 &&
            extensionUpgrade == 3)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
