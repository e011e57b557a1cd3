/*
 * Pauses and resumes play by freezing Time.timeScale, pausing the ball and the player, and hiding
 * the paddle trail; FixedUpdate brings the trail back gradually after resuming. pauseGame also
 * shows the pause camera, while semiPauseGame freezes play without it. Both do nothing while
 * Estado is 4 or play is already paused, and online matches are never frozen. unpauseGame hides
 * the pause view and activates the countdown object but leaves time stopped. semiUnpauseGame
 * resumes at once through resumeGameTime.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {
	
	bool isGamePaused;
	
    public GameObject CameraPause, Count;
    public MouseMovement player;
    private GameState gState;
    private Estados Control;
    private GameType currentGame;
    private PuntosSurvival SurvivalGUI;		
	private BallMovWithWaypoint pelota;
	private TrailRenderer paddleTrail;
	private bool isTrailActiveBool;
	/// <summary>
	/// Counts up toward the 0.32 trail time after a resume. Each pause resets it to 0.
	/// </summary>
	private float isTrailActiveTime;
	
	// Use this for initialization
	void Start () {
        gState = GameObject.Find("GameState").GetComponent<GameState>();
        currentGame = gState.GetCurrentGame();

        if (currentGame == GameType.survival)
            SurvivalGUI = GameObject.Find("GameState").GetComponent<PuntosSurvival>();
			
        pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
        Control = GameObject.Find("GameState").GetComponent<Estados>();
	
		paddleTrail = GameObject.FindGameObjectWithTag("trail").GetComponent<TrailRenderer>();
		paddleTrail.time = 0.32f;
		isTrailActiveTime = 0.32f;
		isTrailActiveBool = true;
	}
	
    void FixedUpdate()
    {
        // resumeGameTime sets the flag, and the counter then grows by 0.1 per fixed step. Starting
        // from 0 it reads 0.1, 0.2, about 0.3 and about 0.4, so the trail comes back on the fifth
        // step, and only if the UI_Off setting is 0.
        if (this.isTrailActiveBool == true)
        {
            if (this.isTrailActiveTime >= 0.32f)
            {
                this.paddleTrail.time = 0.32f;

                if (EncryptedPlayerPrefs.GetInt("UI_Off", 0) == 0)
                    this.paddleTrail.enabled = true;

                this.isTrailActiveBool = false;
            }

            else
                this.isTrailActiveTime += 0.1f;
        }
    }
	
    void OnApplicationPause() {
        if(!this.isGamePaused)
			pauseGame();
    }
	
    public void pauseGame() {
        if (!this.isGamePaused && Control.Estado != 4)
        {
            CameraPause.SetActiveRecursively(true);

            // In an online match only the pause camera is shown. Nothing is frozen and
            // isGamePaused stays false.
            if(this.currentGame != GameType.onlinematch) {
                if (currentGame == GameType.survival)
                    SurvivalGUI.PauseGame();

                this.pelota.Pause();
                this.player.Pause();
				this.isGamePaused = true;
				this.paddleTrail.time = 0f;
				this.isTrailActiveTime = 0f;
				this.paddleTrail.enabled = false;
				Time.timeScale = 0f;
			}
		}
    }
	
    public void semiPauseGame()
    {
        if (!this.isGamePaused && Control.Estado != 4 && this.currentGame != GameType.onlinematch)
        {
            if (currentGame == GameType.survival)
                SurvivalGUI.PauseGame();

            this.pelota.Pause();
            this.player.Pause();
			this.isGamePaused = true;
			this.paddleTrail.time = 0f;
			this.isTrailActiveTime = 0f;
			this.paddleTrail.enabled = false;
			Time.timeScale = 0f;
		}
    }
    public void unpauseGame() {
        CameraPause.SetActiveRecursively(false);

        if (currentGame == GameType.survival)
            SurvivalGUI.ReturnFromPause();

        player.EnableMove();

        paddleTrail.enabled = false;
        // Time.timeScale and isGamePaused are not restored here; only resumeGameTime restores
        // them.
        if (currentGame != GameType.onlinematch) {
            Count.SetActiveRecursively(true);
        }

        gState.SendMessage("OnWindowClose");
    }
	
    public void semiUnpauseGame()
    {
        if (currentGame == GameType.survival)
            SurvivalGUI.ReturnFromPause();

        player.EnableMove();
		paddleTrail.enabled = false;
		resumeGameTime();
    }
	
	public void resumeGameTime()
	{
		this.pelota.Resume();
		Time.timeScale = 1f;
		this.isGamePaused = false;
		
        if (currentGame == GameType.survival)
            SurvivalGUI.PowerButtonCollider(true);

        this.player.Resume();
		this.isTrailActiveBool = true;
	}
}
