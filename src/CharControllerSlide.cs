/*
 * Drives a character's animation and sounds. Start reads clip names, hit frames and sounds from
 * the child Slay component, then poses each hit clip at its hit frame to record where the paddle
 * bone sits and how long the swing takes. Update polls the game state every frame and freezes or
 * slows the listed clips during special shots. When estados.turno becomes 2 with ball.getInfo set,
 * Update starts TriggerAnimation, which slides the character to the ball's end x and times the
 * near swing to the ball's arrival. Most sounds share this object's AudioSource and play only
 * while it is idle.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class CharControllerSlide : MonoBehaviour {
    /// <summary>
    /// Every clip lookup goes through this object's Animation component, so it must be assigned
    /// before Start.
    /// </summary>
    public GameObject character;

    private AI cpu;
    private BallMovWithWaypoint ball;
    private GameState gameState;
    private Estados estados;
    private GameObject characterPaddleHand;

    /// <summary>
    /// Maps a hit clip name to the world x of the paddle bone at that clip's hit frame, filled once
    /// by PaddlePositionSampler.
    /// </summary>
    private Hashtable hashtablePaddlePositionX;
    /// <summary>
    /// Maps a hit clip name to the seconds from clip start to its hit frame (hit frame / 30).
    /// TriggerAnimation uses it as both the slide duration and the swing lead time.
    /// </summary>
    private Hashtable hashtableAnimationLength;
    /// <summary>
    /// Parallel lists: entry i of hitAnimationName is a clip name and entry i of hitAnimationValue
    /// is its hit frame as a boxed int.
    /// </summary>
    private ArrayList hitAnimationName;
    private ArrayList hitAnimationValue;

    private List<AudioClip> characterHitSound;

    private AudioClip hitShrinkSound;

    /// <summary>
    /// Renderer bounds of the Pared object. A ball end x outside [paredMin.x, paredMax.x] makes
    /// TriggerAnimation skip the move and the swing.
    /// </summary>
    private Vector3 paredMin;
    private Vector3 paredMax;

    private Slay slay;

    private string slide;

    private string leftRun;

    private string rightNear;
    private string rightMid;
    private string rightFar;
    private string near;
    private string center;
    private string serve;
    private string idle;
    private string paddleBone;
    private string taunt01;
    private string taunt02;
    private string taunt03;
    private string taunt04;
    private string intro;
    private string outroWin;
    private string outroLose;
    
    private int rightNearHit;
    private int rightMidHit;
    private int rightFarHit;
    private int nearHit;
    private int centerHit;
    private int serveHit;
    
    private string currentCharacter;
    
    private bool isIdle;
    private bool isIntroAnimation;
    private bool isOutroWinAnimation;
    private bool isOutroLoseAnimation;
    /// <summary>
    /// Latch so TriggerAnimation starts only once per turno 2. Update clears it only when turno
    /// returns to 1.
    /// </summary>
    private bool isAbleToAnimate;
    private bool isBackToCenter;

    /// <summary>
    /// Records that the super shot freeze is applied, so speeds change only on the transition into
    /// or out of cpu.hittingSuperCampeones.
    /// </summary>
    private bool animationfrozeSuperCampeones;
    
    private float lastMov;
    
    private Vector3 characterDefaultPosition;

    /// <summary>
    /// Time.deltaTime captured when turno 2 ball info first arrives. timerSet stops it from being
    /// overwritten until TriggerAnimation clears the flag.
    /// </summary>
    private float timer;
    private bool timerSet;

    /// <summary>
    /// Order matters: InitialValues creates the collections and CharacterInitialValues reads names
    /// and hit frames. ArrayListInitialValues copies those into the parallel lists, and only then
    /// can PaddlePositionSampler walk them.
    /// </summary>
    void Start () {
        InitialValues();
        CharacterInitialValues();
        AnimationInitialValues();
        ArrayListInitialValues();
        PaddlePositionSampler();
    }

    void Update() {
        CheckGameState(gameState.ActualGameState());

        // Speed 0 stops every listed clip while the AI's super shot plays. The flag brings speed
        // back to 1 once the shot ends.
        if (cpu.hittingSuperCampeones && !animationfrozeSuperCampeones)
        {
        	ChangeAnimationSpeed(0.0f);

        	animationfrozeSuperCampeones = true;
        }

        if (animationfrozeSuperCampeones && !cpu.hittingSuperCampeones)
        {
        	ChangeAnimationSpeed(1.0f);

        	animationfrozeSuperCampeones = false;
        }    

        // Turn, idle, bullet time and serve handling all pause while either the ball or the AI is
        // in a super shot.
        if (!ball.hittingSuperCampeones && !cpu.hittingSuperCampeones)
        {
		    if (estados.turno == 2 && isAbleToAnimate == false && ball.getInfo == true) {
		        isAbleToAnimate = true;
		        StartCoroutine(TriggerAnimation());
		    } else if (estados.turno == 1 && isAbleToAnimate == true) {
		        isAbleToAnimate = false;
		    }
		
			if (isIdle) {
		        character.GetComponent<Animation>().CrossFade(idle);
		    }
		
		    if(estados.turno == 2 && ball.getInfo == true && timerSet != true)
		    {
		    	timerSet = true;
		    	timer = Time.deltaTime;	
		    }

		    // Bullet time plays the listed clips at one fifth speed; otherwise speed is reset to 1
		    // every frame.
		    if (ball.getBulletTime())
			{
				ChangeAnimationSpeed(0.2f);
			} else if(ball.getBulletTime() == false){
				ChangeAnimationSpeed(1.0f);
			}

		    // While Estado is 2, the serve clip is rewound and queued again whenever it stops, so
		    // it repeats.
		    if (!character.GetComponent<Animation>().IsPlaying(serve) && estados.Estado == 2) {
		        character.GetComponent<Animation>().Rewind(serve);
		        StartServeAnimation();
		    }          
        }
    }

    /// <summary>
    /// Only these named states change; any other clip keeps its current speed.
    /// </summary>
    void ChangeAnimationSpeed(float speed)
    {
    	character.GetComponent<Animation>()[idle].speed = speed;
    	character.GetComponent<Animation>()[slide].speed = speed;
    	character.GetComponent<Animation>()[near].speed = speed;
    	character.GetComponent<Animation>()[serve].speed = speed;

    	character.GetComponent<Animation>()[taunt01].speed = speed;
    	character.GetComponent<Animation>()[taunt02].speed = speed;
    	character.GetComponent<Animation>()[intro].speed = speed;
    	character.GetComponent<Animation>()[outroWin].speed = speed;
    	character.GetComponent<Animation>()[outroLose].speed = speed;
    }
    
    void InitialValues()
	{
	    currentCharacter = "slay";
	    lastMov = 0f;
	    hashtablePaddlePositionX = new Hashtable();
	    hashtableAnimationLength = new Hashtable();
	
	    hitAnimationName = new ArrayList();
	    hitAnimationValue = new ArrayList();
	
	    // Pared, Ball and GameState must exist in the scene with these components, because each
	    // Find result is used directly.
	    paredMin = GameObject.Find("Pared").GetComponent<Renderer>().bounds.min;
	    paredMax = GameObject.Find("Pared").GetComponent<Renderer>().bounds.max;
	
	    cpu = GameObject.Find("Pared").GetComponent<AI>();
	    ball = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
	    gameState = GameObject.Find("GameState").GetComponent<GameState>();
	    estados = GameObject.Find("GameState").GetComponent<Estados>();
	}
	
	void CharacterInitialValues()
	{
	    // Slay must be on this object or a child. The paddle bone is found by name across the
	    // whole scene.
	    slay = gameObject.GetComponentInChildren<Slay>();
	    characterDefaultPosition = slay.transform.position;

	    characterHitSound = slay.HitSoundList;

	    slide = slay.Slide;
	    near = slay.Near;
	    serve = slay.Serve;
	    idle = slay.Idle;
	    paddleBone = slay.PaddleBone;
	    characterPaddleHand = GameObject.Find(paddleBone);
	
	    taunt01 = slay.Taunt01;
	    taunt02 = slay.Taunt02;
	
	    // intro and both outros take the Taunt01 name, so they address the same animation state as
	    // taunt01.
	    intro = slay.Taunt01;
	    outroWin = slay.Taunt01;
	    outroLose = slay.Taunt01;
	
	    nearHit = slay.NearHit;
	    serveHit = slay.ServeHit;
	
	    hitShrinkSound = slay.hitShrinkSound;
	}
	
	void AnimationInitialValues()
	{
	    isIdle = false;
	    isIntroAnimation = true;  
	    isOutroWinAnimation = false;  
	    isOutroLoseAnimation = false;
	    isAbleToAnimate = false;
	    isBackToCenter = true;
	    // Layer -1 puts idle beneath clips on the default layer 0, so a crossfaded slide or swing
	    // overrides it. Looping keeps it running between swings.
	    character.GetComponent<Animation>()[idle].layer = -1;
	    character.GetComponent<Animation>()[idle].wrapMode = WrapMode.Loop;
	}

	/// <summary>
	/// Poses each hit clip at its hit frame, assuming 30 frames per second, and reads the paddle
	/// bone's world x. Example: hit frame 3 in a 0.5 s clip gives normalized time 3 / (0.5 * 30) =
	/// 0.2, and 3 / 30 = 0.1 s is stored as its hit time.
	/// </summary>
	void PaddlePositionSampler() {
	    AnimationState anim;
	    string animName;
	    float posx;
	    float time;
	
	    float float_hitAnimationValue;
	    int int_hitAnimationValue;
	
	    for (int i = 0; i < hitAnimationName.Count; i++) {
	        animName = (string) hitAnimationName[i];
	        time = character.GetComponent<Animation>()[animName].clip.length;
	
	        int_hitAnimationValue = (int) hitAnimationValue[i];
	        float_hitAnimationValue = int_hitAnimationValue / (time * 30);
	
	        anim = character.GetComponent<Animation>()[animName];
	        anim.weight = 1.0f;
	        anim.enabled = true;
	        anim.normalizedTime = float_hitAnimationValue;
	        // Sample applies the pose at once, so the bone transform can be read in the same
	        // frame. Disabling the state afterwards keeps it out of normal playback.
	        character.GetComponent<Animation>().Sample();
	
	        posx = characterPaddleHand.transform.position.x;
	        anim.enabled = false;
	
	        // Hashtable.Add throws on a duplicate key, so the near and serve names must differ.
	        hashtablePaddlePositionX.Add(animName, posx);
	        float actualTime = int_hitAnimationValue / 30.0f;
	        hashtableAnimationLength.Add(animName, actualTime);
	    }
	
	    for (int i = 0; i < hitAnimationName.Count; i++) {
	        debugmostrar.mostrar(hitAnimationName[i] + ": " + hashtablePaddlePositionX[hitAnimationName[i]]);
	    }
	}
	
	void ArrayListInitialValues() {
	    hitAnimationName.Add(near);
	    hitAnimationName.Add(serve);
	    
	    hitAnimationValue.Add(nearHit);
	    hitAnimationValue.Add(serveHit);
	}
	
	/// <summary>
	/// Coroutine started from Update. It waits extra before reading the ball's arrival time and end
	/// x: 0.35 s for a smash shot and 1.5 s for a superpower shot.
	/// </summary>
	IEnumerator TriggerAnimation()
	{
	
		if (ball.isSmashShot) {
		    yield return new WaitForSeconds(0.35f);
		}
	
	  	if(ball.getTimeForSuperpower())
	  	{
	  		yield return new WaitForSeconds(1.5f);
	  	}
	    float characterPaddlePosition = 0.3f;
	    // elapsed is the absolute difference between this frame's Time.deltaTime and timer, and it
	    // is taken off the swing delay below.
	    float elapsed = Mathf.Abs(Time.deltaTime - timer);
	
	    isBackToCenter = true;
	
	    float ballArrivalTime = ball.obtenerTiempoHit();
	    float ballPosition = ball.endPosX();
	
	    lastMov = ballPosition - character.transform.position.x;
	
	    Vector3 newPosition = new Vector3(ballPosition, character.transform.position.y, character.transform.position.z);
	   
	    debugmostrar.mostrar("pos " + character.transform.position.x + " localpos " + character.transform.localPosition.x);
	        
	    // getInfo and timerSet are cleared after this block whether or not the ball lands in
	    // range, so the next turn can be tracked.
	    if (ballPosition >= paredMin.x && ballPosition <= paredMax.x) {
	        float xAdjust = Mathf.Abs(ballPosition - (float) hashtablePaddlePositionX[near]);
	        // Delay that lines the swing's hit frame up with the ball. For example, arrival 1.0 s,
	        // hit time 0.1 s and elapsed 0.02 s give 0.88 s.
	        float delayAnimation = ballArrivalTime - (float) hashtableAnimationLength[near] - elapsed;
		    StartSlideAnimation();
		    // Slides to the ball's end x over the near clip's hit time, keeping y and z.
		    iTween.MoveTo(character, iTween.Hash(
		      "position", newPosition,
		      "easetype", "easeInQuad",
		      "time", (float) hashtableAnimationLength[near]
		    ));
	
		    yield return new WaitForSeconds(delayAnimation);
		    StartNearAnimation();
		    // The same delay is waited again before isIdle lets Update crossfade idle.
		    yield return new WaitForSeconds(delayAnimation);
		    isIdle = true;
	     }
	    ball.getInfo = false;
	    timerSet = false;
	}
	
	void StartSlideAnimation() {
	    isIdle = false;
	
	    debugmostrar.mostrar("hola");
	    character.GetComponent<Animation>().CrossFade(slide);
	    PlaySlideSound();
	    // ClampForever holds the slide's last pose while iTween moves the character.
	    // StartNearAnimation sets it back to Default.
	    character.GetComponent<Animation>()[slide].wrapMode = WrapMode.ClampForever;
	}
	
	void StartNearAnimation() {
	
		// Both branches stop every clip and crossfade near. The shrink branch also lifts the
		// character toward a ball ending above y 1.0.
		if (!cpu.getShrink())
		{
			isIdle = false;
		    character.GetComponent<Animation>().Stop();
		    character.GetComponent<Animation>().CrossFade(near);
		    PlayHitSound();
		    character.GetComponent<Animation>()[slide].wrapMode = WrapMode.Default;
		}
		else
		{
			isIdle = false;
		    character.GetComponent<Animation>().Stop();

		    if (ball.endPosY() > 1.0f)
		    {
				// When the tween completes, iTween calls BackToY on this object by name with 0.0,
				// so renaming BackToY breaks the return.
				iTween.MoveTo(character, iTween.Hash(
		      		"y", ball.endPosY(),
		      		"easetype", "easeInQuad",
				    "time", 0.1f,
				    "oncompletetarget", gameObject,
					"oncomplete", "BackToY",
					"oncompleteparams", 0.0f
				));
			}

		    character.GetComponent<Animation>().CrossFade(near);
		    PlayHitSound();
		    character.GetComponent<Animation>()[slide].wrapMode = WrapMode.Default;
		}
	}
	
	void StartServeAnimation() {
	    isIdle = false;
	    // CrossFadeQueued starts the serve after the current clips end instead of cutting them
	    // off.
	    character.GetComponent<Animation>().CrossFadeQueued(serve);
	    PlayServeSound();
	    isIdle = true;
	}
	
	void StartIntroAnimation() {
	    character.GetComponent<Animation>()[intro].layer = -1;
	    isIdle = false;
	    character.GetComponent<Animation>().CrossFade(intro);
	    isIntroAnimation = false;
	}
	
	void StartCelebrateAnimation() {
	    isIdle = false;
	    character.GetComponent<Animation>().CrossFade(taunt01);
	    PlayCelebrateSound();
	    isIdle = true;
	}
	
	void StartLamentAnimation() {
	    isIdle = false;
	    character.GetComponent<Animation>().CrossFade(taunt02);
	    PlayLamentSound();
	    isIdle = true;
	}
	
	void StartOutroWinAnimation() {
	    // intro and taunt01 name the same state, so this raises the clip crossfaded next to layer
	    // 1, above idle.
	    character.GetComponent<Animation>()[intro].layer = 1;
	    isIdle = false;
	    character.GetComponent<Animation>().CrossFade(taunt01);
	    PlayWinCupSound();
	}
	
	void StartOutroLoseAnimation() {
	    isIdle = false;
	    character.GetComponent<Animation>().CrossFade(taunt02);
	    PlayLoseCupSound();
	}
	
	void PlayHitSound()
	{
	    int hitSoundIndex;
	    int poolCount = characterHitSound.Count;
	    // Integer Random.Range excludes the upper bound, so the index lies in [0, poolCount). An
	    // empty list leaves it at 0, and the lookup below would throw.
	    hitSoundIndex = UnityEngine.Random.Range(0, poolCount);
	
	    // In shrink mode, hitShrinkSound replaces the random hit clip.
	    if (cpu.getShrink()) {
			if (!GetComponent<AudioSource>().isPlaying) {
	            PlayServeHitShrinkSound();
	        }
	    } else {
	        // Skipped while the AudioSource plays, so a hit never cuts off another sound.
	        if (!GetComponent<AudioSource>().isPlaying) {
	            GetComponent<AudioSource>().clip = characterHitSound[hitSoundIndex];
	            GetComponent<AudioSource>().Play();
	        }
	    }
	}
	
	void PlaySlideSound()
	{
	    if (!GetComponent<AudioSource>().isPlaying) {
	        GetComponent<AudioSource>().clip = slay.slideSound;
	        GetComponent<AudioSource>().Play();
	    }
	}
	
	void PlayCelebrateSound()
	{
	    if (!GetComponent<AudioSource>().isPlaying) {
	
	        GetComponent<AudioSource>().clip = slay.tauntSound01;
	        GetComponent<AudioSource>().Play();
	    }
	}
	
	void PlayLamentSound()
	{
	    if (!GetComponent<AudioSource>().isPlaying)
	    {
	        GetComponent<AudioSource>().clip = slay.tauntSound02;
	        GetComponent<AudioSource>().Play();
	    }
	}
	
	void PlayLoseCupSound()
	{
	    GameObject outroCamera = GameObject.Find("OutroCamera");
	
	    if (!GetComponent<AudioSource>().isPlaying)
	    {
	        outroCamera.GetComponent<AudioSource>().clip = slay.loseCupSound;
	        outroCamera.GetComponent<AudioSource>().Play();
	    }
	}
	
	void PlayWinCupSound()
	{
	    GameObject outroCamera = GameObject.Find("OutroCamera");
	
	    // Plays on OutroCamera's AudioSource only when this object's own source is idle and the
	    // camera exists.
	    if (!GetComponent<AudioSource>().isPlaying && outroCamera != null)
	    {
	        outroCamera.GetComponent<AudioSource>().clip = slay.winCupSound;
	        outroCamera.GetComponent<AudioSource>().Play();
	    }
	}
	
	void PlayServeSound()
	{
	    if (!GetComponent<AudioSource>().isPlaying)
	    {
	        GetComponent<AudioSource>().clip = slay.serveSound;
	        GetComponent<AudioSource>().Play();
	    }
	}
	
	void PlayServeShrinkSound()
	{
		// PlayOneShot layers the clip over anything already playing without replacing the assigned
		// clip.
		GetComponent<AudioSource>().PlayOneShot(slay.serveShrinkSound);
	}

	void PlayServeHitShrinkSound()
	{
		if (!GetComponent<AudioSource>().isPlaying)
	    {
	        GetComponent<AudioSource>().clip = hitShrinkSound;
	        GetComponent<AudioSource>().Play();
	    }
	}

	/// <summary>
	/// State 1 ends the intro and sets idle. State 4 plays the intro once, otherwise the outro
	/// matching IsOutroWin or IsOutroLose. State 5 plays celebrate or lament, and each gameState
	/// flag is cleared after use so its animation starts once.
	/// </summary>
	void CheckGameState(int state) {
	    switch (state) {
	        case 1:
	            isIntroAnimation = false;
	            isIdle = true;
	            break;
	
	        case 2:
	            break;
	
	        case 3:
	            break;
	
	        case 4:
	            if (isIntroAnimation) {
	                StartIntroAnimation();
	            } else if (gameState.IsEndOfGame) {
	                if (gameState.IsOutroWin) {
	                    StartOutroWinAnimation();
	                    gameState.IsOutroWin = false;
	                } else if (gameState.IsOutroLose) {
	                    StartOutroLoseAnimation();
	                    gameState.IsOutroLose = false;
	                }
	            }
	            break;
	
	        case 5:
	            if (gameState.IsCelebrate) {
	                StartCelebrateAnimation();
	                gameState.IsCelebrate = false;
	            } else if (gameState.IsLament) {
	                StartLamentAnimation();
	                gameState.IsLament = false;
	            }
	            break;
	    }
	}

	/// <summary>
	/// Reached through iTween's oncomplete in StartNearAnimation; it eases the character back to
	/// ypos over 0.12 s.
	/// </summary>
	void BackToY(float ypos){
		iTween.MoveTo(character, iTween.Hash(
	      "y", ypos,
	      "easetype", "easeInQuad",
	      "time", 0.12f
	    ));
	}
}
