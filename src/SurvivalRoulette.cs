/*
 * Runs a three-reel roulette that spends one coin per spin and lands the reels on either a prize
 * or a miss, in survival or tournament games. OnEnable loads the settings and starts the reels
 * looping. StopRoulette halts them, spends a coin and raises isReward or isNoReward. The next
 * Update acts on that flag by tweening each reel onto a symbol angle through SetReward or
 * SetNoReward and then Reward. Each finished reel tween calls NextScreen. Once the right reel
 * lands, SavePower grants the prize and schedules a GameState callback, or after a miss it calls
 * ActivateButtonCollider to spin again or end the game.
 */
using UnityEngine;
using System.Collections;

public class SurvivalRoulette : MonoBehaviour
{
	private const float delay = 3f;
	private const float endDelay = 1f;
	/// <summary>
	/// Pause before ActivateButtonCollider after a miss; endDelay is the pause before ToEndGame
	/// when the coins run out.
	/// </summary>
	private const float delayNoReward = 0.5f;

	private PuntosSurvival puntosSurvival;
	private RouletteSound rouletteSound;
	private GameObject gameState;
    private PlayerState playerState1;

	public GameObject leftReel;
	public GameObject midReel;
	public GameObject rightReel;
	public GameObject button;

	/// <summary>
	/// Name of the right reel. NextScreen applies the prize only for this reel, whose stop time (3
	/// or 6 s) is the longest, so the reward follows the last reel to land.
	/// </summary>
	private string reelName;

	private GameObject parent;

	/// <summary>
	/// Seconds each reel's stop tween lasts. Update and NoRewardRandom reassign them, keeping left
	/// at 1.5 and mid at 2 and choosing 3 or 6 for right.
	/// </summary>
	private float leftReelTime;
	private float midReelTime;
	private float rightReelTime;

	/// <summary>
	/// Looping spin speeds handed to iTween; the different values keep the three reels visibly out
	/// of step.
	/// </summary>
	private float leftSpeed;
	private float midSpeed;
	private float rightSpeed;

	private float leftReelDegree;
	private float midReelDegree;

	private bool leftReelStopped;
	private bool midReelStopped;
	private bool rightReelStopped;

	/// <summary>
	/// Target x-rotations in degrees for each symbol. Survival uses ExtraBall through
	/// TrainingWheels and tournament uses Madness, the coin angles and Skill, so values such as 0
	/// and 180 repeat across the two modes.
	/// </summary>
	private double AngleExtraBall;
	private double AngleBig;
	private double AngleShrink;
	private double AngleFrenzy;
	private double AngleLightPaddle;
	private double AngleEvilSensei;
	private double AngleTrainingWheels;
	private double AngleMadness;
	private double Angle3Coins;
	private double Angle5Coins;
	private double AngleSkill;

	/// <summary>
	/// Extra degrees (360*4, four full turns) added to each target so a stopping reel keeps
	/// spinning before it settles.
	/// </summary>
	private int lapsAfterStop;
	/// <summary>
	/// Prize index stored by StopRoulette: -1 means a miss, 0 to 6 pick a survival prize and 0 to 3
	/// a tournament prize.
	/// </summary>
	private int rewardPower;

	/// <summary>
	/// Symbol indices a missed spin shows on each reel, drawn by NoRewardRandom and read by
	/// SetNoReward.
	/// </summary>
	private int noRewardLeft;
	private int noRewardRight;
	private int noRewardMid;

	/// <summary>
	/// Read once per enable in DefaultValues. Every branch below compares against it, and any type
	/// other than survival or tournament matches none of them.
	/// </summary>
	private GameType currentgame;

	// Use this for initialization
	void DefaultValues () 
	{
		// Runs on every OnEnable, so reel times, speeds, flags and object lookups are reset each
		// time the roulette is shown.
		currentgame = GameObject.Find ("GameState").GetComponent<GameState> ().GetCurrentGame ();
        playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");

		leftReelTime = 1.5f;
		midReelTime = 2f;
		rightReelTime = 3f;

		parent = this.gameObject;
		reelName = rightReel.name;

		lapsAfterStop = 360*4;

		leftReelDegree = 360f;

		leftReelStopped = false;
		midReelStopped = false;
		rightReelStopped = false;

		leftSpeed = 900f;
		midSpeed = 1100f;
		rightSpeed = 1300f;

		AngleExtraBall = 120;	//extrabola
		AngleBig = 240; //big
		AngleShrink = 180;	//shrist
		AngleFrenzy = 60;	//frenzy
		AngleTrainingWheels = 0;	//Wheels
		AngleEvilSensei = 300;	//evilSensei
		AngleSkill = 0;	//Skill

		Angle3Coins = 90;	//3monedas
		AngleMadness = 180;	//madness
		Angle5Coins = 270;	//5monedas

		puntosSurvival = GameObject.Find("GameState").GetComponent<PuntosSurvival>();
		gameState = GameObject.Find ("GameState");
		// The RouletteSound component sits on the reels' shared parent, reached here through the
		// left reel.
		rouletteSound = leftReel.transform.parent.GetComponent<RouletteSound>();

		// Re-enables the lever collider that DeactivateButtonCollider may have turned off during
		// an earlier showing.
		button.GetComponent<Collider>().enabled = true;

		// rewardRange is the exclusive upper bound used by NoRewardRandom: 4 gives indices 0-3 for
		// the tournament switches, and 7 gives 0-6 for the survival ones.
		if(currentgame == GameType.tournament)
		{
			rewardRange = 4;
		}
		else if(currentgame == GameType.survival)
		{
			rewardRange = 7;
		}
	}

	void IniciaSoundLoop() 
	{
		// Unity names this instance RuletaLoop(Clone), which is the name the Destroy calls in
		// Update, SetNoReward and SetReward search for to stop the loop.
		GameObject roulete = (GameObject)Instantiate(Resources.Load("Sound/RuletaLoop", typeof(GameObject)));
	}

	/// <summary>
	/// Set by StopRoulette and cleared in Update after one use, so each stop is handled exactly
	/// once, on the following frame.
	/// </summary>
	bool isNoReward = false;
	bool isReward = false;
	int rewardRange;
	void Update()
	{
		if(isNoReward)
		{
			// A miss keeps the reel times from the last spin or from NoRewardRandom, and the
			// length of the stop sound follows the right reel's time.
			Destroy (GameObject.Find("RuletaLoop(Clone)"));
			SetNoReward(leftReel, leftReelTime, noRewardLeft);
			SetNoReward(midReel, midReelTime, noRewardMid);
			SetNoReward(rightReel, rightReelTime, noRewardRight);
			isNoReward = false;

			if(rightReelTime == 3) 
			{
				GameObject stop3segs = (GameObject)Instantiate(Resources.Load("Sound/RuletaStop3segs", typeof(GameObject)));
			} 
			else
			{
				GameObject stop6segs = (GameObject)Instantiate(Resources.Load("Sound/RuletaStop6segs", typeof(GameObject)));
			}
		}

		if(isReward)
		{
			Destroy (GameObject.Find("RuletaLoop(Clone)"));

			// Coin flip between a 3 s and a 6 s final reel; the matching stop sound is then picked
			// from the same value.
			if (Random.value >= 0.5f) 
			{
				leftReelTime = 1.5f;
				midReelTime = 2f;
				rightReelTime = 3f;
			}
			else
			{
				leftReelTime = 1.5f;
				midReelTime = 2f;
				rightReelTime = 6f;
			}

			if(rightReelTime == 3) 
			{
				GameObject stop3segs = (GameObject)Instantiate(Resources.Load("Sound/RuletaStop3segs", typeof(GameObject)));
			} 
			else
			{
				GameObject stop6segs = (GameObject)Instantiate(Resources.Load("Sound/RuletaStop6segs", typeof(GameObject)));
			}

			SetReward(leftReel, leftReelTime);
			SetReward(midReel, midReelTime);
			SetReward(rightReel, rightReelTime);
			isReward = false;
		}
	}

	void OnEnable()
	{
		// Must run before the Rotate calls, which read the reel speeds and leftReelDegree that it
		// sets.
		DefaultValues ();
		RotateLeftReel ();
		RotateMidReel ();
		RotateRightReel ();
	}

	void RotateLeftReel()
	{
		// Loops a full 360-degree turn on x at the given speed until iTween.Stop. The mid and
		// right reels reuse leftReelDegree with their own speeds.
		iTween.RotateBy(leftReel, iTween.Hash("x", leftReelDegree, "easetype", "linear",  "looptype", "loop", "speed", leftSpeed));
	}

	void RotateMidReel()
	{
		iTween.RotateBy(midReel, iTween.Hash("x", leftReelDegree, "easetype", "linear",  "looptype", "loop", "speed", midSpeed));
	}

	void RotateRightReel()
	{
		iTween.RotateBy(rightReel, iTween.Hash("x", leftReelDegree, "easetype", "linear",  "looptype", "loop", "speed", rightSpeed));
	}

	public void StopRoulette(int prize)
	{
		// The looping spins are stopped first, so the landing tweens started from Update are the
		// only ones on the reels.
		leftReelStopped = true;
		midReelStopped = true;
		rightReelStopped = true;
		iTween.Stop (leftReel);
		iTween.Stop (midReel);
		iTween.Stop (rightReel);

		// The coin is spent here, before any prize is granted; NextScreen later only checks that
		// the remaining count is not negative.
		rewardPower  = prize;
		if(currentgame == GameType.survival)
		{
			puntosSurvival.DecreaseCoins ();
			puntosSurvival.ShowCoinAmount ();
		}
		else if(currentgame == GameType.tournament)
		{
            playerState1.DecreaseCoins();
            gameState.GetComponent<TournamentUI>().ChangeRuletaCoinUI(playerState1.GetCoins());
		}

		// Only flags are set here; the landing tweens start in the next Update.
		if(rewardPower != -1)
		{
			isReward = true;
		}
		else if(rewardPower == -1)
		{
			isNoReward = true;
		}
	}

	IEnumerator RestartReel(int reward) 
	{
		// After a prize, restarts the reels 0.2 s apart; on a miss it only draws fresh miss
		// indices.
		yield return new WaitForSeconds(.2f);
		if(reward != -1)
		{
			RotateLeftReel();
			yield return new WaitForSeconds(.2f);
			RotateMidReel();
			yield return new WaitForSeconds(.2f);
			RotateRightReel();

		}
		else if(reward == -1)
		{
			NoRewardRandom();
		}
	}

	void Reward(GameObject reel, float time, double angle) 
	{
		// The Euler y of localRotation is always in [0, 360), so this branch is taken unless y is
		// below 0.1 degrees.
		if(reel.transform.localRotation.eulerAngles.y % 360 >= 0.1f)
		{
			// NextScreen on this object receives the reel's name so it can tell which reel
			// finished.
			iTween.RotateTo(reel, iTween.Hash(
				"x", angle + lapsAfterStop, 
				"easetype", "easeOutQuad",
				"time", time, 
				"oncomplete", "NextScreen", 
				"oncompletetarget", parent, 
				"oncompleteparams", reel.name));
		} 
		else
		{
			// With AngleBig (240) the first branch targets 240 + 1440 = 1680 degrees, while this
			// one targets -(240 + 1440 + 180) = -1860.
			iTween.RotateTo(reel, iTween.Hash(
				"x", -(angle + lapsAfterStop + 180), 
				"easetype", "easeOutQuad",
				"time", time, 
				"oncomplete", "NextScreen", 
				"oncompletetarget", parent, 
				"oncompleteparams", reel.name));
		}
	}

	/// <summary>
	/// Left and right are redrawn until they show different symbols, so a miss never lines up all three reels.
	/// </summary>
	public void NoRewardRandom()
	{
		// Random.Range with ints excludes rewardRange, so every index runs from 0 to rewardRange -
		// 1.
		noRewardLeft = Random.Range (0, rewardRange);
		noRewardRight = Random.Range (0, rewardRange);
		noRewardMid = Random.Range (0, rewardRange);

		// Only when mid matches left are the reel times rerolled, and delayToReactivate becomes
		// their sum, 6.5 or 9.5 seconds; otherwise both keep their earlier values.
		if(noRewardMid == noRewardLeft)
		{
			if (Random.value >= 0.5f) 
			{
				leftReelTime = 1.5f;
				midReelTime = 2f;
				rightReelTime = 3f;
				delayToReactivate = leftReelTime + midReelTime + rightReelTime;
			}
			else
			{
				leftReelTime = 1.5f;
				midReelTime = 2f;
				rightReelTime = 6f;
				delayToReactivate = leftReelTime + midReelTime + rightReelTime;
			}
		}
		// In survival, indices 4 and 6 both land on AngleTrainingWheels, so that pair is rejected
		// just like an equal pair, keeping left and right on different symbols.
		while(noRewardRight == noRewardLeft || (currentgame == GameType.survival && ((noRewardLeft == 4 && noRewardRight == 6) || (noRewardLeft == 6 && noRewardRight == 4))))
		{
			noRewardRight = Random.Range (0, rewardRange);
		}
	}

	void SetNoReward (GameObject reel, float time, int noReward)
	{
		Destroy (GameObject.Find("RuletaLoop(Clone)"));
		// Maps a miss index to a symbol angle per game type; an index outside a mode's cases
		// starts no tween for that reel.
		if(currentgame == GameType.survival)
		{
			switch(noReward)
			{
			case 0:
				Reward (reel, time, AngleExtraBall);
				break;
			case 1:
				Reward (reel, time, AngleBig);
				break;
			case 2:
				Reward (reel, time, AngleShrink);
				break;
			case 3:
				Reward (reel, time, AngleFrenzy);
				break;
			case 4:
				Reward (reel, time, AngleTrainingWheels);
				break;
			case 5:
				Reward (reel, time, AngleEvilSensei);
				break;
            case 6:
                Reward(reel, time, AngleTrainingWheels);
                break;
			}

		}

		if(currentgame == GameType.tournament)
		{
			switch(noReward)
			{
			case 0:
				Reward (reel, time, AngleMadness);
				break;
			case 1:
				Reward (reel, time, Angle3Coins);
				break;
			case 2:
				Reward (reel, time, Angle5Coins);
				break;
			case 3:
				Reward (reel, time, AngleSkill);
				break;
			}
		}
	}

	void SetReward (GameObject reel, float time) 
	{
		Destroy (GameObject.Find("RuletaLoop(Clone)"));
		// Every reel gets the same rewardPower angle, so a prize lines up all three reels.
		if(currentgame == GameType.survival)
		{
			switch(rewardPower)
			{
			case 0:
				Reward (reel, time, AngleExtraBall);
				break;
			case 1:
				Reward (reel, time, AngleBig);
				break;
			case 2:
				Reward (reel, time, AngleShrink);
				break;
			case 3:
				Reward (reel, time, AngleFrenzy);
				break;
			case 4:
				break;
			case 5:
				Reward (reel, time, AngleEvilSensei);
				break;
            case 6:
                Reward(reel, time, AngleTrainingWheels);
                break;
			}
			
		}
		
		if(currentgame == GameType.tournament)
		{
			switch(rewardPower)
			{
			case 0:
				Reward (reel, time, AngleMadness);
				break;
			case 1:
				Reward (reel, time, Angle3Coins);
				break;
			case 2:
				Reward (reel, time, Angle5Coins);
				break;
			case 3:
				Reward (reel, time, AngleSkill);
				break;
			}
		}
	}

	void NextScreen(string name)
	{
		rouletteSound.PlaySelectSound ();
		// Looks the reel up by name, so reel names need to be unique in the scene for the right
		// object to be punched.
		GameObject reel = GameObject.Find(name);
        // Punch of 40 on each axis over 1 s as each reel lands.
        iTween.PunchScale(reel, iTween.Hash("amount", new Vector3(40, 40, 40), "time", 1f));

		// The left and mid reels finish earlier and only get the sound and the punch.
		if(name == reelName)
		{
			// The coin was already spent in StopRoulette, so a remaining count of 0 still grants
			// the prize.
			if(currentgame == GameType.survival && puntosSurvival.GetCoins() >= 0)
			{
				SavePower(rewardPower);
				
			}

			if(currentgame == GameType.tournament && playerState1.GetCoins() >= 0)
			{
				SavePower(rewardPower);
			}
		}
	}
	
	void SavePower(int reward)
	{
		if(currentgame == GameType.survival)
		{
			// MoveTo with only a time acts here as a timer: after 3 s iTween calls the named
			// GameState method, Revive for an extra ball and ToEndGame for stored powers.
			switch(reward)
			{
			case 0:
				puntosSurvival.ShowReward(0);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "Revive", "oncompletetarget", gameState));
				break;
			case 1:
				puntosSurvival.SavePower("big");
				puntosSurvival.ShowReward(1);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
			case 2:
				puntosSurvival.SavePower("shrink");
				puntosSurvival.ShowReward(2);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
			case 3:
				puntosSurvival.SavePower("frenzy");
				puntosSurvival.ShowReward(3);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
			case 4:
				break;
			case 5:
				puntosSurvival.ShowReward(5);
				puntosSurvival.SavePower("evilsensei");
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
            case 6:
                puntosSurvival.SavePower("wheels");
                puntosSurvival.ShowReward(6);
                iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
                break;
			// A miss waits delayNoReward (0.5 s) and then calls ActivateButtonCollider on this
			// object to reload or end.
			case -1:
				iTween.MoveTo(gameObject, iTween.Hash("time", delayNoReward, "oncomplete", "ActivateButtonCollider", "oncompletetarget", parent));
				break;
			}
		}
		
		if(currentgame == GameType.tournament)
		{
			switch(reward)
			{
			case 0:
				gameState.GetComponent<TournamentUI>().ShowReward(0);
                // Madness and skill points add one to stored counters, while giftcoins is
                // overwritten with 3 or 5 rather than added to.
                EncryptedPlayerPrefs.SetInt("Gmadness", EncryptedPlayerPrefs.GetInt("Gmadness", 0) + 1);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
			case 1:
                EncryptedPlayerPrefs.SetInt("giftcoins", 3);
                playerState1.SaveCoinPrize(3);
				gameState.GetComponent<TournamentUI>().ShowReward(1);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
			case 2:
                EncryptedPlayerPrefs.SetInt("giftcoins", 5);
                playerState1.SaveCoinPrize(5);
				gameState.GetComponent<TournamentUI>().ShowReward(2);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
				break;
			case 3:
				gameState.GetComponent<TournamentUI>().ShowReward(3);
				EncryptedPlayerPrefs.SetInt("SPleft", EncryptedPlayerPrefs.GetInt("SPleft", 0) + 1);
				iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "oncomplete", "ToEndGameSkillPoint", "oncompletetarget", gameState));
				break;
			case -1:
				iTween.MoveTo(gameObject, iTween.Hash("time", delayNoReward, "oncomplete", "ActivateButtonCollider", "oncompletetarget", parent));
				break;
			}
		}
	}
	
	public void ActivateButtonCollider()
	{
		// At 0 coins the game ends after endDelay. With coins left, the sound loop restarts,
		// leftover tweens are stopped before the spins restart, and the lever is shown with
		// EntraFast and made pressable again.
		if(currentgame == GameType.survival)
		{
			debugmostrar.mostrar("REACTIVAR COLLIDER");
			if(puntosSurvival.GetCoins() == 0)
			{
				iTween.MoveTo(gameObject, iTween.Hash("time", endDelay, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
			}
			else if(puntosSurvival.GetCoins() > 0)
			{	
				IniciaSoundLoop();
				leftReelStopped = false;
				midReelStopped = false;
				rightReelStopped = false;
				iTween.Stop (leftReel);
				iTween.Stop (midReel);
				iTween.Stop (rightReel);
				RotateLeftReel ();
				RotateMidReel ();
				RotateRightReel ();
				iTweenEvent.GetEvent(button.GetComponent<RouletteLeverButton>().nextButton.gameObject, "EntraFast").Play();
				button.GetComponent<RouletteLeverButton>().ActivateLeverCollider(true);
			}
		}
		else if(currentgame == GameType.tournament)
		{
			if(playerState1.GetCoins() == 0)
			{
				iTween.MoveTo(gameObject, iTween.Hash("time", endDelay, "oncomplete", "ToEndGame", "oncompletetarget", gameState));
			}
			else if(playerState1.GetCoins() > 0)
			{	
				IniciaSoundLoop();
				leftReelStopped = false;
				midReelStopped = false;
				rightReelStopped = false;
				iTween.Stop (leftReel);
				iTween.Stop (midReel);
				iTween.Stop (rightReel);
				RotateLeftReel ();
				RotateMidReel ();
				RotateRightReel ();
				iTweenEvent.GetEvent(button.GetComponent<RouletteLeverButton>().nextButton.gameObject, "EntraFast").Play();
				button.GetComponent<RouletteLeverButton>().ActivateLeverCollider(true);
			}
		}
	}

	public void DeactivateButtonCollider()
	{
		// DefaultValues re-enables this collider on the next OnEnable.
		button.GetComponent<Collider>().enabled = false;
	}

	float delayToReactivate;
	/// <summary>
	/// Set in NoRewardRandom only when mid matches left, for example 1.5 + 2 + 3 = 6.5. Otherwise
	/// it keeps its last value, which is 0 before any such draw.
	/// </summary>
	public float DelayToReactivateButton()
	{
		return delayToReactivate;
	}
}
