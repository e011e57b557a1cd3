/*
 * Drives the player character's swing, taunt, intro, outro and serve animations and voice clips in
 * a paddle game, timing each swing so the paddle meets the ball. Start reads the game type and
 * character from EncryptedPlayerPrefs, copies that character's clip names, hit frames and sounds,
 * then samples every hit clip to learn where the paddle bone sits and when it hits. FixedUpdate
 * opens one swing per human turn through a coroutine that picks a clip from the ball's end x,
 * waits until arrival minus hit time, tweens the character and plays it. Update turns GameState
 * flags into one-shot animations and handles bullet time and serving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharControllerCenter : MonoBehaviour {
    /// <summary>
    /// Upper bound for Random.Range in SelectCelebrateAnimation; the int overload excludes it, so
    /// the pick is 0 or 1, matching the two branches of StartCelebrateAnimation.
    /// </summary>
    private const int celebrateAnimations = 2;
    /// <summary>
    /// Same role for SelectLamentAnimation: the pick is 0 or 1, one per lament branch in
    /// StartLamentAnimation.
    /// </summary>
    private const int lamentAnimations = 2;
    /// <summary>
    /// Object whose legacy Animation component holds every clip named below; all clip playback,
    /// sampling and tweening act on it.
    /// </summary>
    public GameObject character;
    private BallMovWithWaypoint ball;
    private AI cpu;
    private SurvivalAI SurvivalCpu;
	private GameType gameType;
	private bool isShrinked;
    private GameState gameState;
    private Estados gameStateScript;
    private MrTee mrtee;
    private FeyFey feyfey;
    private Yu yu;
    private Yoko yoko;
    private DrQ drQ;
    private GameObject characterPaddleHand;
    /// <summary>
    /// Maps a hit clip name to the paddle bone's x at that clip's hit frame, filled by
    /// PaddlePositionSampler and scaled by RescaleAnimation; the trigger coroutines add these
    /// values to the character's x to find which swing reaches the ball.
    /// </summary>
    private Hashtable hashtablePaddlePositionX;
    /// <summary>
    /// Maps a hit clip name to the seconds from clip start to the hit frame (frame / 30);
    /// subtracted from the ball's arrival time to know when to start the clip.
    /// </summary>
    private Hashtable hashtableAnimationHitTime;
    /// <summary>
    /// Parallel to hitAnimationValue: entry i here is a clip name and entry i there is its hit
    /// frame, so both lists must always be filled in the same order.
    /// </summary>
    private ArrayList hitAnimationName;
    private ArrayList hitAnimationValue;
    private List<AudioClip> characterHitSound;
    private List<AudioClip> characterCelebrateTauntSound;
    private List<AudioClip> characterLamentTauntSound;
    private AudioClip hitShrinkSound;
    private AudioClip characterLoseCupSound;
    private AudioClip characterWinCupSound;
    private string currentCharacter;
    private string rightNear;
    private string rightMid;
    private string rightFar;
    private string rightRun;
    private string leftNear;
    private string leftMid;
    private string leftFar;
    private string leftRun;
    private string idleLeft;
    private string idleRight;
    private string celebrate01;
    private string celebrate02;
    private string intro;
    private string lament01;
    private string lament02;
    private string outroWin;
    private string outroLose;
    private string serve;
    private string center;
    private string paddleBone;
    private string paddleName;
    private int rightNearHit;
    private int rightMidHit;
    private int rightFarHit;
    private int rightRunHit;
    private int leftNearHit;
    private int leftMidHit;
    private int leftFarHit;
    private int leftRunHit;
    private int centerHit;
    private int serveHit;
    private bool isIdle;
    private bool isLeftAnimation;
    private bool isRightAnimation;
    private bool isIntroAnimation;
    private bool isOutroWinAnimation;
    private bool isOutroLoseAnimation;
    /// <summary>
    /// Gate for starting a swing: FixedUpdate sets it before AnimateCharacter so one human turn
    /// starts at most one coroutine, and clears it again when turno becomes 1.
    /// </summary>
    public bool isAbleToAnimate;
    private Vector3 nextPos;
    private float xAdjust;
    private float timer;
    /// <summary>
    /// Accumulates fixed-step time while a smash shot is pending, so the swing starts only after
    /// just over 0.35 seconds.
    /// </summary>
    private float timerSuperSmash = 0;
    /// <summary>
    /// Negative when a swing's wait came out below zero; the Start*Animation methods use its
    /// magnitude as a start offset into the clip and then reset it.
    /// </summary>
    private float timeAhead;
    /// <summary>
    /// This flag and notBulletTimeFlag alternate so ChangeAnimationSpeed runs only when bullet time
    /// turns on or off, not every frame.
    /// </summary>
    private bool isBulletTimeFlag;
    private bool notBulletTimeFlag;
    private bool spinCalc = true;
    private bool animationSelected;
    private bool timerSet;
    /// <summary>
    /// True while animations are frozen for the CPU's hittingSuperCampeones move, so the freeze and
    /// the restore each happen once.
    /// </summary>
    private bool animationfrozeSuperCampeones;
    /// <summary>
    /// Last celebrate or lament clip played; Update stops it before rewinding the serve clip.
    /// </summary>
    private string actualTaunt;

    /// <summary>
    /// Order matters: gameType must be read before InitialValues picks the AI component,
    /// InitialValues must set currentCharacter and create the collections before they are filled,
    /// and sampling comes last because it needs the lists and the paddle bone.
    /// </summary>
    void Start() {
	    //we want to define our aiType variable from the previous scene.
	    gameType = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
	    // Sets currentCharacter and the scene references that everything after this line depends
	    // on.
	    InitialValues();
        CharacterInitialValues();
        AnimationInitialValues();
        // Yoko's hit set swaps the right mid and far swings for two run swings, so her lists are
        // built in a different order and with different clips.
        if (currentCharacter != "yoko") {
            ArrayListInitialValues();
        }
        else if (currentCharacter == "yoko") {
            ArrayListInitialValuesYoko();
        }
        // Poses the character once per hit clip; until this has run the hash tables are empty and
        // the trigger coroutines would fail on lookup.
        PaddlePositionSampler();
    }

    /// <summary>
    /// Runs on the physics step, so the swing trigger and the smash delay advance at the fixed rate
    /// rather than per rendered frame.
    /// </summary>
    void FixedUpdate() {
        // While the CPU is doing its hittingSuperCampeones move every clip is held at speed zero;
        // the next block restores speed once the move ends or the AI is absent.
        if (cpu != null && cpu.hittingSuperCampeones && !animationfrozeSuperCampeones) {
            ChangeAnimationSpeed(0.0f);
            animationfrozeSuperCampeones = true;
        }
        if (animationfrozeSuperCampeones && (cpu == null || !cpu.hittingSuperCampeones)) {
            ChangeAnimationSpeed(1.0f);
            animationfrozeSuperCampeones = false;
        }
        // A swing starts only when no super move is running, no swing is pending for this turn, it
        // is the human's turn (turno 2) in Estado 3, the ball has flagged getInfoHumano, and the
        // ball is not in super-smash slow motion.
        if (!ball.hittingSuperCampeones && (cpu == null || !cpu.hittingSuperCampeones) && !isAbleToAnimate && gameStateScript.turno == 2 && gameStateScript.Estado == 3 && ball.getInfoHumano && !ball.SuperSmashSlowMo) {
            // Smash shots get an extra delay. With a 0.02 s fixed step, the timer passes 0.34 on
            // step 17 and 0.36 on step 18, each time returning, and on step 19 it is above 0.35,
            // so it resets and the swing starts.
            if (ball.isSmashShot && timerSuperSmash <= 0.35f) {
                timerSuperSmash += Time.deltaTime;
                return;
            }
            // Resetting here leaves the timer at zero for the next smash shot.
            if (ball.isSmashShot && timerSuperSmash > 0.35f) {
                timerSuperSmash = 0f;
            }
            // Closes the gate before starting the coroutine so later fixed steps in the same turn
            // do not start a second swing.
            isAbleToAnimate = true;
            AnimateCharacter();
        }
        else if (gameStateScript.turno == 1 && isAbleToAnimate) {
            isAbleToAnimate = false;
        }

        if (ball.hittingSuperCampeones && isAbleToAnimate) {
            isAbleToAnimate = true;
        }
    }

    /// <summary>
    /// Runs every rendered frame: game-state reactions first, then idle blending, bullet-time
    /// speed, serve looping and the speed reset.
    /// </summary>
    void Update() {
        // May start intro, outro, celebrate or lament clips for this frame before the idle
        // cross-fade below runs.
        CheckGameState(gameState.ActualGameState());
        // Idle clips sit on layer -1, and CrossFade in its default mode stops only clips on the
        // same layer, so a swing on the default layer keeps playing over the idle and the idle
        // shows once the swing ends. isRightAnimation is checked first, so it wins when both flags
        // are set.
        if (isIdle) {
            if (isRightAnimation) {
                character.GetComponent<Animation>().CrossFade(idleRight);
            }
            else if (isLeftAnimation) {
                character.GetComponent<Animation>().CrossFade(idleLeft);
            }
        }
        // On entering bullet time every clip drops to 0.2 speed; a 0.5 s hit frame then takes 2.5
        // s of real time.
        if (ball.getBulletTime() && !isBulletTimeFlag) {
            ChangeAnimationSpeed(0.2f);
            isBulletTimeFlag = true;
            notBulletTimeFlag = false;
        }
        else if (!ball.getBulletTime() && !notBulletTimeFlag) {
            ChangeAnimationSpeed(1.0f);
            notBulletTimeFlag = true;
            isBulletTimeFlag = false;
        }
        // In Estado 2 the serve clip is restarted whenever it is not playing, so it repeats for as
        // long as that state lasts; any taunt still running is stopped first so it does not blend
        // with the serve.
        if (!character.GetComponent<Animation>().IsPlaying(serve) && gameStateScript.Estado == 2) {
            if (character.GetComponent<Animation>().IsPlaying(actualTaunt)) {
                character.GetComponent<Animation>().Stop(actualTaunt);
            }
            // Rewinding sets the serve clip back to its start so the cross-fade plays it from the
            // beginning.
            character.GetComponent<Animation>().Rewind(serve);
            StartServeAnimation();
        }
        // Outside Estado 3 speed is forced back to 1 every frame, so the bullet-time slowdown and
        // the super-move freeze only last while the rally state holds.
        if (gameStateScript.Estado != 3) {
            ChangeAnimationSpeed(1.0f);
        }
    }

    /// <summary>
    /// Applies one speed to every AnimationState on the character, both playing and stopped, so
    /// clips started later inherit it.
    /// </summary>
    void ChangeAnimationSpeed(float speed) {
        foreach (AnimationState state in character.GetComponent<Animation>()) {
            state.speed = speed;
        }
    }

    /// <summary>
    /// Eight name and frame pairs for the non-Yoko characters; index i of each list describes the
    /// same clip, and PaddlePositionSampler reads them together.
    /// </summary>
    void ArrayListInitialValues() {
        hitAnimationName.Add(leftNear);
        hitAnimationName.Add(leftMid);
        hitAnimationName.Add(leftFar);
        hitAnimationName.Add(rightNear);
        hitAnimationName.Add(rightMid);
        hitAnimationName.Add(rightFar);
        hitAnimationName.Add(center);
        hitAnimationName.Add(serve);
        hitAnimationValue.Add(leftNearHit);
        hitAnimationValue.Add(leftMidHit);
        hitAnimationValue.Add(leftFarHit);
        hitAnimationValue.Add(rightNearHit);
        hitAnimationValue.Add(rightMidHit);
        hitAnimationValue.Add(rightFarHit);
        hitAnimationValue.Add(centerHit);
        hitAnimationValue.Add(serveHit);
    }

    /// <summary>
    /// Yoko's eight pairs: leftRun and rightRun replace rightMid and rightFar, which are never
    /// assigned for her and so must stay out of these lists.
    /// </summary>
    void ArrayListInitialValuesYoko() {
        hitAnimationName.Add(leftFar);
        hitAnimationName.Add(leftMid);
        hitAnimationName.Add(leftNear);
        hitAnimationName.Add(rightRun);
        hitAnimationName.Add(leftRun);
        hitAnimationName.Add(rightNear);
        hitAnimationName.Add(center);
        hitAnimationName.Add(serve);
        hitAnimationValue.Add(leftFarHit);
        hitAnimationValue.Add(leftMidHit);
        hitAnimationValue.Add(leftNearHit);
        hitAnimationValue.Add(rightRunHit);
        hitAnimationValue.Add(leftRunHit);
        hitAnimationValue.Add(rightNearHit);
        hitAnimationValue.Add(centerHit);
        hitAnimationValue.Add(serveHit);
    }

    /// <summary>
    /// Matches the lowercase character key; "ken" shares the MrTee component. Any other key assigns
    /// nothing, leaving clip names null for the setup that follows.
    /// </summary>
    void CharacterInitialValues() {
        if (currentCharacter == "mrtee" || currentCharacter == "ken") {
            MrTeeInitialValues();
        }
        else if (currentCharacter == "feyfey") {
            FeyFeyInitialValues();
        }
        else if (currentCharacter == "drq") {
            DrQInitialValues();
        }
        else if (currentCharacter == "yu") {
            YuInitialValues();
        }
        else if (currentCharacter == "yoko") {
            YokoInitialValues();
        }
    }

    /// <summary>
    /// Copies one character's clip names, hit frames and sound clips into this controller's fields
    /// so the rest of the class never touches the character component again.
    /// </summary>
    void MrTeeInitialValues() {
        // Searches this object and its children for the MrTee component; the later field reads
        // need it to be found.
        mrtee = gameObject.GetComponentInChildren<MrTee>();
        characterHitSound = mrtee.HitSoundList;
        characterCelebrateTauntSound = mrtee.CelebrateSoundList;
        characterLamentTauntSound = mrtee.LamentSoundList;
        characterLoseCupSound = mrtee.loseCupSound;
        characterWinCupSound = mrtee.winCupSound;
        //---------------------------------
        rightFar = mrtee.RightFar;
        rightMid = mrtee.RightMid;
        rightNear = mrtee.RightNear;
        leftNear = mrtee.LeftNear;
        leftMid = mrtee.LeftMid;
        leftFar = mrtee.LeftFar;
        idleLeft = mrtee.IdleLeft;
        idleRight = mrtee.IdleRight;
        celebrate01 = mrtee.Celebrate01;
        celebrate02 = mrtee.Celebrate02;
        lament01 = mrtee.Lament01;
        lament02 = mrtee.Lament02;
        intro = mrtee.Intro;
        outroWin = mrtee.OutroWin;
        outroLose = mrtee.OutroLose;
        serve = mrtee.Serve;
        center = mrtee.Center;
        paddleBone = mrtee.PaddleBone;
        rightNearHit = mrtee.RightNearHit;
        rightMidHit = mrtee.RightMidHit;
        rightFarHit = mrtee.RightFarHit;
        leftNearHit = mrtee.LeftNearHit;
        leftMidHit = mrtee.LeftMidHit;
        leftFarHit = mrtee.LeftFarHit;
        centerHit = mrtee.CenterHit;
        serveHit = mrtee.ServeHit;
        //---------------------------------
        characterPaddleHand = GameObject.Find(paddleBone);
        hitShrinkSound = mrtee.hitShrinkSound;
    }

    /// <summary>
    /// Same copy as MrTeeInitialValues for FeyFey, with one idle clip used for both sides.
    /// </summary>
    void FeyFeyInitialValues() {
        feyfey = gameObject.GetComponentInChildren<FeyFey>();
        characterHitSound = feyfey.HitSoundList;
        characterCelebrateTauntSound = feyfey.CelebrateSoundList;
        characterLamentTauntSound = feyfey.LamentSoundList;
        characterLoseCupSound = feyfey.loseCupSound;
        characterWinCupSound = feyfey.winCupSound;
        //---------------------------------
        rightFar = feyfey.RightFar;
        rightMid = feyfey.RightMid;
        rightNear = feyfey.RightNear;
        leftNear = feyfey.LeftNear;
        leftMid = feyfey.LeftMid;
        leftFar = feyfey.LeftFar;
        idleLeft = feyfey.IdleLeft;
        // FeyFey has a single idle clip, so both idle sides play it.
        idleRight = idleLeft;
        celebrate01 = feyfey.Celebrate01;
        celebrate02 = feyfey.Celebrate02;
        lament01 = feyfey.Lament01;
        lament02 = feyfey.Lament02;
        intro = feyfey.Intro;
        outroWin = feyfey.OutroWin;
        outroLose = feyfey.OutroLose;
        serve = feyfey.Serve;
        center = feyfey.Center;
        paddleBone = feyfey.PaddleBone;
        rightNearHit = feyfey.RightNearHit;
        rightMidHit = feyfey.RightMidHit;
        rightFarHit = feyfey.RightFarHit;
        leftNearHit = feyfey.LeftNearHit;
        leftMidHit = feyfey.LeftMidHit;
        leftFarHit = feyfey.LeftFarHit;
        centerHit = feyfey.CenterHit;
        serveHit = feyfey.ServeHit;
        //---------------------------------
        characterPaddleHand = GameObject.Find(paddleBone);
        hitShrinkSound = feyfey.hitShrinkSound;
    }

    /// <summary>
    /// Same copy as MrTeeInitialValues, from the DrQ component.
    /// </summary>
    void DrQInitialValues() {
        drQ = gameObject.GetComponentInChildren<DrQ>();
        characterHitSound = drQ.HitSoundList;
        characterCelebrateTauntSound = drQ.CelebrateSoundList;
        characterLamentTauntSound = drQ.LamentSoundList;
        characterLoseCupSound = drQ.loseCupSound;
        characterWinCupSound = drQ.winCupSound;
        //---------------------------------
        rightFar = drQ.RightFar;
        rightMid = drQ.RightMid;
        rightNear = drQ.RightNear;
        leftNear = drQ.LeftNear;
        leftMid = drQ.LeftMid;
        leftFar = drQ.LeftFar;
        idleLeft = drQ.IdleLeft;
        idleRight = drQ.IdleRight;
        celebrate01 = drQ.Celebrate01;
        celebrate02 = drQ.Celebrate02;
        lament01 = drQ.Lament01;
        lament02 = drQ.Lament02;
        intro = drQ.Intro;
        outroWin = drQ.OutroWin;
        outroLose = drQ.OutroLose;
        serve = drQ.Serve;
        center = drQ.Center;
        paddleBone = drQ.PaddleBone;
        rightNearHit = drQ.RightNearHit;
        rightMidHit = drQ.RightMidHit;
        rightFarHit = drQ.RightFarHit;
        leftNearHit = drQ.LeftNearHit;
        leftMidHit = drQ.LeftMidHit;
        leftFarHit = drQ.LeftFarHit;
        centerHit = drQ.CenterHit;
        serveHit = drQ.ServeHit;
        //---------------------------------
        characterPaddleHand = GameObject.Find(paddleBone);
        hitShrinkSound = drQ.hitShrinkSound;
    }

    /// <summary>
    /// Same copy as MrTeeInitialValues for Yu, who has one celebrate and one lament clip.
    /// </summary>
    void YuInitialValues() {
        yu = gameObject.GetComponentInChildren<Yu>();
        characterHitSound = yu.HitSoundList;
        characterCelebrateTauntSound = yu.CelebrateSoundList;
        characterLamentTauntSound = yu.LamentSoundList;
        characterLoseCupSound = yu.loseCupSound;
        characterWinCupSound = yu.winCupSound;
        //---------------------------------
        rightFar = yu.RightFar;
        rightMid = yu.RightMid;
        rightNear = yu.RightNear;
        leftNear = yu.LeftNear;
        leftMid = yu.LeftMid;
        leftFar = yu.LeftFar;
        idleLeft = yu.IdleLeft;
        idleRight = yu.IdleRight;
        celebrate01 = yu.Celebrate01;
        // Both random picks in StartCelebrateAnimation therefore play the same clip for Yu.
        celebrate02 = celebrate01;
        lament01 = yu.Lament01;
        // Likewise both lament picks play the same clip.
        lament02 = lament01;
        intro = yu.Intro;
        outroWin = yu.OutroWin;
        outroLose = yu.OutroLose;
        serve = yu.Serve;
        center = yu.Center;
        paddleBone = yu.PaddleBone;
        rightNearHit = yu.RightNearHit;
        rightMidHit = yu.RightMidHit;
        rightFarHit = yu.RightFarHit;
        leftNearHit = yu.LeftNearHit;
        leftMidHit = yu.LeftMidHit;
        leftFarHit = yu.LeftFarHit;
        centerHit = yu.CenterHit;
        serveHit = yu.ServeHit;
        //---------------------------------
        characterPaddleHand = GameObject.Find(paddleBone);
        hitShrinkSound = yu.hitShrinkSound;
    }
	
    /// <summary>
    /// Copies Yoko's data; rightMid, rightFar and their hit frames are not set here, matching
    /// ArrayListInitialValuesYoko.
    /// </summary>
    void YokoInitialValues() {
        yoko = gameObject.GetComponentInChildren<Yoko>();
        characterHitSound = yoko.HitSoundList;
        characterCelebrateTauntSound = yoko.CelebrateSoundList;
        characterLamentTauntSound = yoko.LamentSoundList;
        characterLoseCupSound = yoko.loseCupSound;
        characterWinCupSound = yoko.winCupSound;
        //---------------------------------
        leftFar = yoko.LeftFar;
        leftMid = yoko.LeftMid;
        leftNear = yoko.LeftNear;
        leftRun = yoko.LeftRun;
        rightNear = yoko.RightNear;
        rightRun = yoko.RightRun;
        // Both idle sides use Yoko's right idle clip.
        idleLeft = yoko.IdleRight;
        idleRight = yoko.IdleRight;
        celebrate01 = yoko.Celebrate01;
        celebrate02 = yoko.Celebrate02;
        lament01 = yoko.Lament01;
        lament02 = yoko.Lament02;
        intro = yoko.Intro;
        outroWin = yoko.OutroWin;
        outroLose = yoko.OutroLose;
        serve = yoko.Serve;
        center = yoko.Center;
        paddleBone = yoko.PaddleBone;
        rightNearHit = yoko.RightNearHit;
        rightRunHit = yoko.RightRunHit;
        leftNearHit = yoko.LeftNearHit;
        leftMidHit = yoko.LeftMidHit;
        leftFarHit = yoko.LeftFarHit;
        leftRunHit = yoko.LeftRunHit;
        centerHit = yoko.CenterHit;
        serveHit = yoko.ServeHit;
        //---------------------------------
        characterPaddleHand = GameObject.Find(paddleBone);
        hitShrinkSound = yoko.hitShrinkSound;
    }

    /// <summary>
    /// Sets the flags so the first state-4 frame plays the intro, and puts the idle clips on layer
    /// -1 so swings and taunts play over them.
    /// </summary>
    void AnimationInitialValues() {
        //Set Animation initial values
        isIdle = false;
        isRightAnimation = false;
        isLeftAnimation = false;
        // CheckGameState plays the intro while this is true; StartIntroAnimation and state 1 clear
        // it.
        isIntroAnimation = true;
        isOutroWinAnimation = false;
        isOutroLoseAnimation = false;
        isAbleToAnimate = true;
        //------------------------------
        //Multiple layers allow character to play more than one animation at the same time
        character.GetComponent<Animation>()[idleRight].layer = -1;
        // Both idle clips go under the default layer; for FeyFey and Yoko both names are the same
        // clip, so this sets it twice.
        character.GetComponent<Animation>()[idleLeft].layer = -1;
        //------------------------------
        //Set WrapMode for idle (repeat it always)
        if (currentCharacter != "yoko") {
            // Yoko's idle clips keep the wrap mode set on the clip itself; the other characters'
            // idles loop here.
            character.GetComponent<Animation>()[idleRight].wrapMode = WrapMode.Loop;
            character.GetComponent<Animation>()[idleLeft].wrapMode = WrapMode.Loop;
        }
        //------------------------------
    }

    /// <summary>
    /// Resolves which character is playing and finds the scene objects the class reads each frame;
    /// the collections must exist before the list and sampler methods fill them.
    /// </summary>
    void InitialValues() {
        currentCharacter = EncryptedPlayerPrefs.GetString("character");

        // In survival the stored key is a placeholder, so the key comes from the name of the
        // object tagged "Character", lowercased to match the comparisons in
        // CharacterInitialValues.
        if (currentCharacter == "survivalenemies") {
            currentCharacter = (GameObject.FindWithTag("Character")).name.ToString();
            currentCharacter = currentCharacter.ToLower();
        }
        //------------------------------
        //HashTables
        hashtablePaddlePositionX = new Hashtable();
        hashtableAnimationHitTime = new Hashtable();
        hitAnimationName = new ArrayList();
        hitAnimationValue = new ArrayList();
        //------------------------------
        gameState = GameObject.Find("GameState").GetComponent<GameState>();
        gameStateScript = GameObject.Find("GameState").GetComponent<Estados>();
        ball = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
	    // Only the tournament AI is looked up here; for other game types cpu stays null, which
	    // FixedUpdate allows for.
	    if (gameType == GameType.tournament) {
            cpu = GameObject.Find("Pared").GetComponent<AI> ();
        }

	    // Survival uses a different AI component on the same "Pared" object; for any other game
	    // type the shrink check is skipped and isShrinked keeps its last value.
	    if (gameType == GameType.survival) {
		    SurvivalCpu = GameObject.Find("Pared").GetComponent<SurvivalAI> ();
	    }
    }

    /// <summary>
    /// For each hit clip, poses the skeleton at the clip's hit frame and records the paddle bone's
    /// x and the hit time. Requires the two lists, the character's Animation and
    /// characterPaddleHand to be set.
    /// </summary>
    void PaddlePositionSampler() {
        for (int i = 0; i < hitAnimationName.Count; i++) {
            string animationName = (string)(hitAnimationName[i]);
            // Clip length in seconds, used to turn the frame number into a normalized time.
            float animationLength = character.GetComponent<Animation>()[animationName].clip.length;
            debugmostrar.mostrar(hitAnimationName[i] + " = " + hitAnimationValue[i]);
            int animationValue = (int)(hitAnimationValue[i]);
            // Hit frames are counted at 30 fps: frame 15 in a 1.0 s clip gives 15 / 30 = 0.5. The
            // divisor is a float, so the int frame does not truncate the result.
            float normalizedTime = animationValue / (animationLength * 30);
            // The state is enabled at full weight only for the sample, then disabled again below
            // so it does not stay blended into play.
            AnimationState state = character.GetComponent<Animation>()[animationName];
            state.weight = 1.0f;
            state.enabled = true;
            state.normalizedTime = normalizedTime;
            
            // Sample evaluates the enabled states now without advancing time, so the bone's
            // transform reflects the hit pose before it is read.
            character.GetComponent<Animation>().Sample();
            // World x of the paddle bone at the hit pose; the trigger coroutines treat it as an
            // offset from the character's x.
            float xPosValue = characterPaddleHand.transform.position.x;
            state.enabled = false;

            // Keyed by clip name, so the coroutines look up offsets by the same strings they play.
            hashtablePaddlePositionX.Add(animationName, xPosValue);
            // Hit frame 15 becomes 0.5 s, the lead time a swing needs before the ball arrives.
            float animationTime = animationValue / 30f;//30fps
            // Logs the run swing's hit frame; only Yoko has one, so other characters never reach
            // this log with a real name.
            if (animationName == rightRun)
            {
                debugmostrar.mostrar("assigned: " + animationValue + " from: " + rightRunHit);
            }
            hashtableAnimationHitTime.Add(animationName, animationTime);
        }
    }
    
    /// <summary>
    /// Scales every stored paddle offset: a positive valor multiplies and a negative valor divides
    /// by its magnitude, so 0.4 becomes 0.2 for 0.5 and 0.8 for -0.5. Zero counts as positive and
    /// sets all offsets to 0; repeated calls compound.
    /// </summary>
    public void RescaleAnimation(float valor) {
        bool posi = true;
        // The sign selects multiply or divide and the magnitude is the factor.
        if (valor < 0) {
            valor *= -1;
            posi = false;
        }
        float actualValue = 1;
        for (int i = 0; i < hitAnimationName.Count; i++) {
            actualValue = (float)(hashtablePaddlePositionX[(string)(hitAnimationName[i])]);
            if (posi) {
                hashtablePaddlePositionX[(string)(hitAnimationName[i])] = actualValue * valor;
            }
            else {
                hashtablePaddlePositionX[(string)(hitAnimationName[i])] = actualValue / valor;
            }
        }
    }

    /// <summary>
    /// Yoko's swing choice: sorts the ball's end x into bands around the character's x, waits so
    /// the clip's hit frame lines up with arrival, optionally tweens her under the ball, and plays
    /// the matching clip. Shrink mode instead lifts her to the ball's height for a center swing.
    /// </summary>
    IEnumerator TriggerYokoAnimation() {
        // A pending superpower delays the whole decision by 1.5 seconds.
        if (ball.getTimeForSuperpower()) {
            yield return new WaitForSeconds(1.5f);
        }
        Vector3 pos = character.transform.position;
        float XCharacterPos = pos.x;
        // Subtracted from every wait below so the clip starts that much earlier.
        float elapsed = Time.deltaTime - timer;
        debugmostrar.mostrar("YOKO ANIMATION");
	    // Shrink state comes from whichever AI this game type found in InitialValues.
	    if (gameType == GameType.survival) {
		    isShrinked = SurvivalCpu.getShrink ();
	    }
	    if (gameType == GameType.tournament) {
		    isShrinked = cpu.getShrink ();
	    }
        // Bands, with character x = 0, leftMid offset 0.5 and leftFar offset 0.9: ball at 0.3 is
        // leftNear, 0.7 leftMid, 1.0 leftFar, 1.3 (past 0.9 + 0.3) leftRun, -0.4 rightNear, -0.8
        // rightRun, and -0.1 falls through to center.
        if (!isShrinked)
        {
                // Arrival time and end x are read before the wait; the move target below re-reads
                // end x after it.
                float ballArrivalTime = ball.obtenerTiempoHit();
                float ballPosition = ball.endPosX();
            debugmostrar.mostrar("ballArrivalTime: " + ballArrivalTime);
                // The leftNear band ends where leftMid's offset begins, so each band's upper limit
                // is the next swing's reach.
                if (ballPosition >= XCharacterPos && ballPosition < XCharacterPos + (float)hashtablePaddlePositionX[leftMid]) {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftNear]);

                    // Arrival 1.2 s with a 0.5 s hit time waits about 0.7 s, so the hit frame
                    // lands as the ball arrives.
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftNear] - elapsed;

                    Vector3 nextPos = character.transform.position;

                    // Time left in the clip after the hit frame; MoveAfterHit uses it as the drift
                    // duration, so a 1.2 s clip hitting at 0.5 s drifts for 0.7 s.
                    float aniDiff = character.GetComponent<Animation>()[leftNear].length - (float)hashtableAnimationHitTime[leftNear];

                    // While waiting, the ball may move on; later checks re-read its end values.
                    yield return new WaitForSeconds(delayAnimation);

                    // The character is only moved when the ball ends above height 1; otherwise the
                    // clip plays from where she stands.
                    if (ball.endPosY() > 1)
                    {
                        // Puts her x so that her x plus the paddle offset equals the ball's end x,
                        // reached over the hit time so the paddle arrives with the swing.
                        nextPos.x = ball.endPosX() - (float)hashtablePaddlePositionX[leftNear];
                        iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftNear], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                    }
                
                    // Cross-fades the clip, plays a hit sound and marks the left idle for
                    // afterwards.
                    StartLeftNearAnimation();
                }
                else if (ballPosition >= XCharacterPos + (float)hashtablePaddlePositionX[leftMid] && ballPosition < XCharacterPos + (float)hashtablePaddlePositionX[leftFar])
                {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftMid]);

                    Vector3 nextPos = character.transform.position;

                    float aniDiff = character.GetComponent<Animation>()[leftMid].length - (float)hashtableAnimationHitTime[leftMid];
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftMid] - elapsed;

                    yield return new WaitForSeconds(delayAnimation);

                    if (ball.endPosY() > 1)
                    {
                        nextPos.x = ball.endPosX() - (float)hashtablePaddlePositionX[leftMid];
                        iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftMid], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                    }
                    StartLeftMidAnimation();
                }
                else if (ballPosition >= XCharacterPos + (float)hashtablePaddlePositionX[leftFar] && ballPosition < XCharacterPos + (float)hashtablePaddlePositionX[leftFar] + 0.3f)
                {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftFar]);

                    Vector3 nextPos = character.transform.position;

                    float aniDiff = character.GetComponent<Animation>()[leftFar].length - (float)hashtableAnimationHitTime[leftFar];
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftFar] - elapsed;

                    yield return new WaitForSeconds(delayAnimation);

                    if (ball.endPosY() > 1)
                    {
                        nextPos.x = ball.endPosX() - (float)hashtablePaddlePositionX[leftFar];
                        iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftFar], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                    }
                    StartLeftFarAnimation();
                }
                else if (ballPosition >= XCharacterPos + (float)hashtablePaddlePositionX[leftFar] + 0.3f) {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftRun]);

                    Vector3 nextPos = character.transform.position;

                    float aniDiff = character.GetComponent<Animation>()[leftRun].length - (float)hashtableAnimationHitTime[leftRun];
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftRun] - elapsed;

                    yield return new WaitForSeconds(delayAnimation);

                    if (ball.endPosY() > 1)
                    {
                        nextPos.x = ball.endPosX() - (float)hashtablePaddlePositionX[leftRun];
                        iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftRun], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                    }
                    StartLeftRunAnimation();
                }
                else if (ballPosition <= XCharacterPos + -0.2f && ballPosition > XCharacterPos + -0.6f)
                {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[rightNear]);

                    Vector3 nextPos = character.transform.position;

                    float aniDiff = character.GetComponent<Animation>()[rightNear].length - (float)hashtableAnimationHitTime[rightNear];
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[rightNear] - elapsed;

                    yield return new WaitForSeconds(delayAnimation);

                    if (ball.endPosY() > 1)
                    {
                        nextPos.x = ball.endPosX() - (float)hashtablePaddlePositionX[rightNear];
                        iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftNear], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                    }
                    StartRightNearAnimation();
                }
                else if (ballPosition <= XCharacterPos + -0.2f)
                {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[rightRun]);

                    Vector3 nextPos = character.transform.position;

                    float aniDiff = character.GetComponent<Animation>()[rightRun].length - (float)hashtableAnimationHitTime[rightRun];
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[rightRun] - elapsed;

                    yield return new WaitForSeconds(delayAnimation);

                    if (ball.endPosY() > 1)
                    {
                        nextPos.x = ball.endPosX() - (float)hashtablePaddlePositionX[rightRun];
                        iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[rightRun], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                    }
                
                    StartRightRunAnimation();
                }
                else
                {
                    // Center band: between 0.2 below the character's x and the lowest left band.
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[center]);

                    Vector3 nextPos = character.transform.position;

                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[center] - elapsed;
                    yield return new WaitForSeconds(delayAnimation);
                    // End x is read again after the wait, and every branch below sets the target x
                    // to it, so the character centers on the ball with no paddle offset.
                    ballPosition = ball.endPosX();
                    if (ballPosition > nextPos.x)
                    {
                        nextPos.x = ballPosition;
                    }
                    else if (ballPosition > nextPos.x)
                    {
                        nextPos.x = ballPosition;
                    }
                    else
                    {
                        nextPos.x = ballPosition;
                    }
                    print("Posicion Center" + nextPos);
                    // Center moves have no drift callback, so the character stays where the tween
                    // leaves her.
                    iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[center]));
                    StartCenterAnimation();
                }
            
        }
        else
        {
            // Shrink mode always uses the center swing and also moves the character vertically
            // toward the ball.
            float ballArrivalTime = ball.obtenerTiempoHit();
            float ballPosition = ball.endPosX();
            xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[center]);

            // Uses the nextPos field here, not a local copy as in the other branches.
            nextPos = character.transform.position;

            float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[center] - elapsed;
            ballPosition = ball.endPosX();
            nextPos.x = ballPosition;
            // Target height is 0.9 below the ball's end height: an end y of 1.4 lifts the
            // character to 0.5.
            nextPos.y = ball.endPosY() - 0.9f;
                yield return new WaitForSeconds(delayAnimation);
                // Below the height limit no move is made, but the center clip still plays.
                if (ball.endPosY() > 1)
                {
                    // When the linear move finishes, BackToY brings the character's y back to 0.
                    iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "linear", "time", (float)hashtableAnimationHitTime[center], "oncompletetarget", this.gameObject, "oncomplete", "BackToY",
                                                         "oncompleteparams", 0.0f));
                }
                StartCenterAnimation();
        }
        // Clearing getInfoHumano keeps FixedUpdate from starting another swing until the ball sets
        // it again.
        ball.getInfoHumano = false;
        timerSet = false;
        ball.SetAnimateInNetPass(false);
    }

    /// <summary>
    /// Swing choice for every character but Yoko: a center band around the character's x, and near,
    /// mid and far bands on each side scaled by the sampled paddle offsets. A negative wait is
    /// stored in timeAhead so the clip can start partway in.
    /// </summary>
    IEnumerator TriggerAnimation() {
        if (ball.getTimeForSuperpower()) {
            yield return new WaitForSeconds(1.5f);
        }
        Vector3 pos = character.transform.position;
        float XCharacterPos = pos.x;
        // No frame time is subtracted here, unlike the Yoko path.
        float elapsed = 0.0f;
        // Cleared each swing so a late value from an earlier swing never offsets this one.
        timeAhead = 0;
        debugmostrar.mostrar("TRIGGER ANIMATION");
        // Together these clamp the center band to [x + min(rightNear, 0), x + max(leftNear, 0)],
        // so it always contains the character's x. Example: x = 1, rightNear -0.3, leftNear 0.4
        // gives [0.7, 1.4]; with rightNear +0.2 the lower edge becomes 1.
        float rightOffset;
        if ((float)hashtablePaddlePositionX[rightNear] > 0) {
            rightOffset = (float)hashtablePaddlePositionX[rightNear];
        }
        else {
            rightOffset = 0;
        }
        // Mirror of rightOffset for the left side: a leftNear offset below zero is cancelled out
        // of the upper edge.
        float leftOffset;
        if ((float)hashtablePaddlePositionX[leftNear] < 0) {
            leftOffset = -(float)hashtablePaddlePositionX[leftNear];
        }
        else {
            leftOffset = 0;
        }
	    // Shrink state comes from whichever AI this game type found.
	    if (gameType == GameType.survival) {
		    isShrinked = SurvivalCpu.getShrink ();
	    }
	    if (gameType == GameType.tournament) {
		    isShrinked = cpu.getShrink ();
	    }
        // Without shrink, the ball's end x picks one of seven swings.
        if (!isShrinked)
        {
            //Non Shrinked version
            float ballArrivalTime = ball.obtenerTiempoHit() ;
            float ballPosition = ball.endPosX();
			    // Inside the center band the character moves straight under the ball and plays the
			    // center clip.
			    if (ballPosition >= XCharacterPos + (float)hashtablePaddlePositionX[rightNear] - rightOffset && ballPosition <= XCharacterPos + (float)hashtablePaddlePositionX[leftNear] + leftOffset) {
                    xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[center]);

                    Vector3 nextPos = character.transform.position;

                    // A negative delay means the ball arrives before the hit frame could be
                    // reached from the clip's start.
                    float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[center] - elapsed;
                    debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                    // Arrival 0.3 s with a 0.5 s hit time gives -0.2, so StartCenterAnimation sets
                    // the clip time to 0.2 before the cross-fade.
                    if (delayAnimation < 0)
                    {
                        timeAhead = delayAnimation;
                        debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                    }

                    // The character's x is read before this wait, so bands are judged from where
                    // it stood when the coroutine began.
                    yield return new WaitForSeconds(delayAnimation);

                    // Center moves place the character's x on the ball with no paddle offset.
                    nextPos.x = ballPosition;
                    iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[center]));
                    StartCenterAnimation();
                    debugmostrar.mostrar("center");
                }
                else if (ballPosition > XCharacterPos + (float)hashtablePaddlePositionX[leftNear] + leftOffset)
                {
                    // Left side tested outermost first: at or beyond the far edge is leftFar, at
                    // or beyond the mid edge is leftMid, anything closer is leftNear.
                    if (ballPosition >= XCharacterPos + (float)hashtablePaddlePositionX[leftFar] + leftOffset)
                    {
                        xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftFar]);

                        Vector3 nextPos = character.transform.position;

                        float aniDiff = character.GetComponent<Animation>()[leftFar].length - (float)hashtableAnimationHitTime[leftFar];
                        float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftFar] - elapsed;
                        debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                        if (delayAnimation < 0)
                        {
                            timeAhead = delayAnimation;
                            debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                        }
                        yield return new WaitForSeconds(delayAnimation);

                        if (ball.endPosY() > 1)
                        {
                            // Unlike the Yoko path, this uses the end x read before the wait.
                            nextPos.x = ballPosition - (float)hashtablePaddlePositionX[leftFar];
                            iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftFar], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                             "oncompleteparams", aniDiff));
                        }
                        StartLeftFarAnimation();
                        debugmostrar.mostrar("leftFar");
                    }
                    else if (ballPosition >= XCharacterPos + (float)hashtablePaddlePositionX[leftMid] + leftOffset)
                    {
                        xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftMid]);

                        Vector3 nextPos = character.transform.position;

                        float aniDiff = character.GetComponent<Animation>()[leftMid].length - (float)hashtableAnimationHitTime[leftMid];
                        float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftMid] - elapsed;
                        debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                        if (delayAnimation < 0)
                        {
                            timeAhead = delayAnimation;
                            debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                        }
                        yield return new WaitForSeconds(delayAnimation);
                        if (ball.endPosY() > 1)
                        {
                            nextPos.x = ballPosition - (float)hashtablePaddlePositionX[leftMid];
                            iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftMid], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                        }
                        StartLeftMidAnimation();
                        debugmostrar.mostrar("leftMid");
                    }
                    else
                    {
                        xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[leftNear]);

                        float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[leftNear] - elapsed;

                        Vector3 nextPos = character.transform.position;

                        float aniDiff = character.GetComponent<Animation>()[leftNear].length - (float)hashtableAnimationHitTime[leftNear];
                        debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                        if (delayAnimation < 0)
                        {
                            timeAhead = delayAnimation;
                            debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                        }
                        yield return new WaitForSeconds(delayAnimation);

                        if (ball.endPosY() > 1)
                        {
                            nextPos.x = ballPosition - (float)hashtablePaddlePositionX[leftNear];
                            iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[leftNear], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                        }
                        StartLeftNearAnimation();
                        debugmostrar.mostrar("leftNear");
                    }
                }
                else if (ballPosition < XCharacterPos + (float)hashtablePaddlePositionX[rightNear] - rightOffset)
                {
                    // Right side mirrors the left, using <= against the right offsets: far first,
                    // then mid, then near.
                    if (ballPosition <= XCharacterPos + (float)hashtablePaddlePositionX[rightFar] - rightOffset)
                    {
                        xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[rightFar]);

                        Vector3 nextPos = character.transform.position;

                        float aniDiff = character.GetComponent<Animation>()[rightFar].length - (float)hashtableAnimationHitTime[rightFar];
                        float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[rightFar] - elapsed;
                        debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                        if (delayAnimation < 0)
                        {
                            timeAhead = delayAnimation;
                            debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                        }
                        yield return new WaitForSeconds(delayAnimation);
                        if (ball.endPosY() > 1)
                        {
                            nextPos.x = ballPosition - (float)hashtablePaddlePositionX[rightFar];
                            // The rightFar move has no MoveAfterHit callback, so there is no drift
                            // after this swing.
                            iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[rightFar]));
                        }
                        StartRightFarAnimation();
                        debugmostrar.mostrar("rightFar");
                    }
                    else if (ballPosition <= XCharacterPos + (float)hashtablePaddlePositionX[rightMid] - rightOffset)
                    {
                        xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[rightMid]);

                        Vector3 nextPos = character.transform.position;

                        float aniDiff = character.GetComponent<Animation>()[rightMid].length - (float)hashtableAnimationHitTime[rightMid];
                        float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[rightMid] - elapsed;
                        debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                        if (delayAnimation < 0)
                        {
                            timeAhead = delayAnimation;
                            debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                        }
                        yield return new WaitForSeconds(delayAnimation);
                        if (ball.endPosY() > 1)
                        {
                            nextPos.x = ballPosition - (float)hashtablePaddlePositionX[rightMid];
                            iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[rightMid], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                        }
                        StartRightMidAnimation();
                        debugmostrar.mostrar("rightMid");
                    }
                    else
                    {
                        xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[rightNear]);
                        Vector3 nextPos = character.transform.position;

                        float aniDiff = character.GetComponent<Animation>()[rightNear].length - (float)hashtableAnimationHitTime[rightNear];
                        float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[rightNear] - elapsed;
                        debugmostrar.mostrar("DELAY ANIMATION" + delayAnimation);
                        if (delayAnimation < 0)
                        {
                            timeAhead = delayAnimation;
                            debugmostrar.mostrar("TIME AHEAD: " + timeAhead);
                        }
                        yield return new WaitForSeconds(delayAnimation);

                        if (ball.endPosY() > 1)
                        {
                            nextPos.x = ballPosition - (float)hashtablePaddlePositionX[rightNear];
                            iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[rightNear], "oncompletetarget", this.gameObject, "oncomplete", "MoveAfterHit",
                                                         "oncompleteparams", aniDiff));
                        }
                        StartRightNearAnimation();
                        debugmostrar.mostrar("rightNear");
                    }
                }
        }
        else {
            //Shrinked Version
            float ballArrivalTime = ball.obtenerTiempoHit();
            float ballPosition = ball.endPosX();
            // Shrink mode: always the center swing, with the character lifted toward the ball's
            // height.
            xAdjust = Mathf.Abs(ballPosition - (float)hashtablePaddlePositionX[center]);

            nextPos = character.transform.position;

            // Uses the same center hit time as the non-shrink center swing.
            float delayAnimation = ballArrivalTime - (float)hashtableAnimationHitTime[center] - elapsed;
            ballPosition = ball.endPosX();
            nextPos.x = ballPosition;
            // An end y of 1.4 targets a character y of 0.5; BackToY returns it to 0 after the
            // move.
            nextPos.y = ball.endPosY() - 0.9f;
            debugmostrar.mostrar("DELAY ANIMATION RARA" + delayAnimation);
                yield return new WaitForSeconds(delayAnimation);
            // Reopens the gate after the wait, so the next time the ball sets getInfoHumano a
            // swing can start without waiting for turno 1.
            isAbleToAnimate = false;
            debugmostrar.mostrar("center2");
                if (ball.endPosY() > 1)
                {
                    iTween.MoveTo(character, iTween.Hash("position", nextPos, "easetype", "easeInQuad", "time", (float)hashtableAnimationHitTime[center], "oncompletetarget", this.gameObject, "oncomplete", "BackToY",
                                                         "oncompleteparams", 0.0f));
                }
                StartCenterAnimation();
        }
        // Ends this turn's request so FixedUpdate does not re-trigger before the ball asks again.
        ball.getInfoHumano = false;
        debugmostrar.mostrar("GET INFO FALSE!!!!");
        timerSet = false;
        ball.SetAnimateInNetPass(false);
    }

    /// <summary>
    /// Each Start*Animation method follows the same pattern: apply any negative timeAhead as a
    /// start offset, cross-fade the clip at once over 0.2 s, play a hit sound, choose the idle
    /// side, then reset the clip time and timeAhead.
    /// </summary>
    void StartLeftFarAnimation() {
        isIdle = false;
        // A delay of -0.15 positions the clip 0.15 s in before the cross-fade.
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[leftFar].time = -timeAhead;
        }
        // PlayNow starts the queued cross-fade immediately instead of after the current clip.
        character.GetComponent<Animation>().CrossFadeQueued(leftFar, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = true;
        isRightAnimation = false;
        isIdle = true;
        // Clip time and timeAhead go back to 0 so the next use of this clip starts from the
        // beginning.
        character.GetComponent<Animation>()[leftFar].time = 0;
        timeAhead = 0;
    }

    void StartLeftMidAnimation() {
        isIdle = false;
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[leftMid].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(leftMid, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = true;
        isRightAnimation = false;
        isIdle = true;
        character.GetComponent<Animation>()[leftMid].time = 0;
        timeAhead = 0;
    }

    void StartLeftNearAnimation() {
        isIdle = false;
        if(timeAhead < 0) {
            character.GetComponent<Animation>()[leftNear].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(leftNear, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = true;
        isRightAnimation = false;
        isIdle = true;
        character.GetComponent<Animation>()[leftNear].time = 0;
        timeAhead = 0;
    }

    /// <summary>
    /// The left run swing sets the right-side idle flag, and it applies no timeAhead offset.
    /// </summary>
    void StartLeftRunAnimation() {
        isIdle = false;
        character.GetComponent<Animation>().CrossFadeQueued(leftRun, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        isIdle = true;
        timeAhead = 0;
    }

    void StartRightFarAnimation() {
        isIdle = false;
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[rightFar].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(rightFar, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        isIdle = true;
        character.GetComponent<Animation>()[rightFar].time = 0;
        timeAhead = 0;
    }

    void StartRightMidAnimation() {
        isIdle = false;
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[rightMid].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(rightMid, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        isIdle = true;
        character.GetComponent<Animation>()[rightMid].time = 0;
        timeAhead = 0;
    }

    void StartRightNearAnimation() {
        isIdle = false;
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[rightNear].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(rightNear, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        isIdle = true;
        character.GetComponent<Animation>()[rightNear].time = 0;
        timeAhead = 0;
    }

    /// <summary>
    /// Same pattern for the center swing; it sets the right idle side and leaves timeAhead as it
    /// is.
    /// </summary>
    void StartCenterAnimation() {
        isIdle = false;
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[center].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(center, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        character.GetComponent<Animation>()[center].time = 0;
        isIdle = true;
    }

    /// <summary>
    /// Plays the right run clip; the start offset and reset are applied to the center clip's state.
    /// </summary>
    void StartRightRunAnimation() {
        isIdle = false;
        if (timeAhead < 0) {
            character.GetComponent<Animation>()[center].time = -timeAhead;
        }
        character.GetComponent<Animation>().CrossFadeQueued(rightRun, 0.2f, QueueMode.PlayNow);
        PlayHitSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        isIdle = true;
        character.GetComponent<Animation>()[center].time = 0;
        timeAhead = 0;
    }

    /// <summary>
    /// Serve clip for Estado 2, restarted by Update each time it ends; it also clears the ball's
    /// net-animation trigger.
    /// </summary>
    void StartServeAnimation() {
        isIdle = false;
        character.GetComponent<Animation>().CrossFadeQueued(serve, 0.2f, QueueMode.PlayNow);
        PlayServeSound();
        isLeftAnimation = false;
        isRightAnimation = true;
        isIdle = true;
        timeAhead = 0;
        // With the trigger cleared, CheckGameState's celebrate and lament checks can fire again.
        ball.SetTriggerNetAnimation(false);
    }

    /// <summary>
    /// 0 plays the first celebrate clip and 1 the second; any other value plays nothing.
    /// </summary>
    void StartCelebrateAnimation(int animationSelected) {
        debugmostrar.mostrar("CELEBRATE TAUNT");
        //Select specific celebrate animation
        if (animationSelected == 0) {
            isIdle = false;
            character.GetComponent<Animation>().CrossFadeQueued(celebrate01, 0.2f, QueueMode.PlayNow);
            // Remembered so Update can stop the taunt when the serve starts.
            actualTaunt = celebrate01;
            PlayCelebrateSound();
            // isLeftAnimation is not cleared here, but Update checks the right flag first, so the
            // right idle follows the taunt.
            isRightAnimation = true;
            isIdle = true;
        }
        else if (animationSelected == 1) {
            isIdle = false;
            character.GetComponent<Animation>().CrossFadeQueued(celebrate02, 0.2f, QueueMode.PlayNow);
            actualTaunt = celebrate02;
            PlayCelebrateSound();
            isRightAnimation = true;
            isIdle = true;
        }
    }

    /// <summary>
    /// Plays the intro on layer -1 once; clearing isIntroAnimation keeps CheckGameState from
    /// restarting it each frame.
    /// </summary>
    void StartIntroAnimation() {
        //Set layer to -1 for mix with other animations
        character.GetComponent<Animation>()[intro].layer = -1;
        //------------------
        isIdle = false;
        character.GetComponent<Animation>().CrossFade(intro);
        isIntroAnimation = false;
    }

    /// <summary>
    /// 0 plays the first lament clip and 1 the second; other values play nothing.
    /// </summary>
    void StartLamentAnimation(int animationSelected) {
        debugmostrar.mostrar("LAMENT TAUNT");
        //Select specific lament animation
        if (animationSelected == 0) {
            isIdle = false;
            character.GetComponent<Animation>().CrossFadeQueued(lament01, 0.2f, QueueMode.PlayNow);
            actualTaunt = lament01;
            PlayLamentSound();
            isRightAnimation = true;
            isIdle = true;
        }
        else if (animationSelected == 1) {
            isIdle = false;
            character.GetComponent<Animation>().CrossFadeQueued(lament02, 0.2f, QueueMode.PlayNow);
            actualTaunt = lament02;
            PlayLamentSound();
            isRightAnimation = true;
            isIdle = true;
        }
    }

    /// <summary>
    /// Moves the intro clip to layer 1, then plays the win outro and the win-cup sound.
    /// </summary>
    void StartOutroWinAnimation() {
        //Set layer to 1 for prioritise outro animations
        character.GetComponent<Animation>()[intro].layer = 1;
        //------------------

        isIdle = false;
        // With both side flags cleared, Update stops cross-fading idle, so nothing fades the outro
        // out.
        isRightAnimation = false;
        isLeftAnimation = false;
        character.GetComponent<Animation>().CrossFadeQueued(outroWin, 0.2f, QueueMode.PlayNow);
        PlayWinCupSound();
    }

    /// <summary>
    /// ClampForever holds the last frame of each outro clip instead of ending it;
    /// ResetAnimationClamp sets them back to Default.
    /// </summary>
    void StartOutroLoseAnimation() {
        character.GetComponent<Animation>()[outroWin].wrapMode = WrapMode.ClampForever;
        character.GetComponent<Animation>()[outroLose].wrapMode = WrapMode.ClampForever;
        isIdle = false;
        isRightAnimation = false;
        isLeftAnimation = false;
        character.GetComponent<Animation>().CrossFadeQueued(outroLose, 0.2f, QueueMode.PlayNow);
        PlayLoseCupSound();
    }

    /// <summary>
    /// Picks 0 or 1 uniformly and plays that celebrate clip.
    /// </summary>
    void SelectCelebrateAnimation() {
        debugmostrar.mostrar("SELECT CELEBRATE");
        int selected = UnityEngine.Random.Range(0, celebrateAnimations);
        StartCelebrateAnimation(selected);
    }

    void SelectLamentAnimation() {
        debugmostrar.mostrar("SELECT LAMENT");
        int selected = UnityEngine.Random.Range(0, lamentAnimations);
        StartLamentAnimation(selected);
    }

    /// <summary>
    /// Maps the GameState code to animations; the flags it reads are cleared on gameState after
    /// use, so each taunt or outro plays once per flag.
    /// </summary>
    void CheckGameState(int state) {
        switch (state) {
            // State 1 clears the intro request, puts the character in right idle and clears the
            // ball's net trigger.
            case 1:
                isIntroAnimation = false;
                isIdle = true;
                isRightAnimation = true;
                ball.SetTriggerNetAnimation(false);
                break;
            case 2:
				break;
            case 3:
				break;
            case 4:
                // In state 4 the intro comes first, then the outro at the end of the game, then a
                // taunt; only one of these runs per frame.
                if (isIntroAnimation) {
                    StartIntroAnimation();
                }
                else if (gameState.IsEndOfGame) {
                    if (gameState.IsOutroWin) {
                        StartOutroWinAnimation();
                        gameState.IsOutroWin = false;
                    }
                    else if (gameState.IsOutroLose) {
                        StartOutroLoseAnimation();
                        gameState.IsOutroLose = false;
                    }
                }
                else if (gameState.IsCelebrate && !ball.GetTriggerNetAnimation()) {
                    //Celebrate only one time
                    debugmostrar.mostrar("IsCelebrate es true");
                    //Select celebrate animation
                    SelectCelebrateAnimation();
                    // Cleared on gameState so the next frame does not start the celebrate again.
                    gameState.IsCelebrate = false;
                }
                else if (gameState.IsLament && !ball.GetTriggerNetAnimation()) {
                    //Lament only one time
                    debugmostrar.mostrar("IsLament es true");
                    //Select lament animation
                    SelectLamentAnimation();
                    gameState.IsLament = false;
                }
                break;
            // State 5 has no intro or outro, only the taunts, and they wait while the ball's net
            // trigger is set.
            case 5:
                if (gameState.IsCelebrate && !ball.GetTriggerNetAnimation()) {
                    //Celebrate only one time
                    debugmostrar.mostrar("IsCelebrate es true");
                    //Select celebrate animation
                    SelectCelebrateAnimation();
                    gameState.IsCelebrate = false;
                }
                else if (gameState.IsLament && !ball.GetTriggerNetAnimation()) {
                    //Lament only one time
                    debugmostrar.mostrar("IsLament es true");
                    //Select lament animation
                    SelectLamentAnimation();
                    gameState.IsLament = false;
                }
                break;
        }
    }

    /// <summary>
    /// Picks a random hit clip and plays it unless the AudioSource is busy; in shrink mode it plays
    /// the shrink hit sound instead.
    /// </summary>
    void PlayHitSound() {
        int random;
        int count = characterHitSound.Count;
        // Random.Range with ints excludes the upper bound, so with 3 clips the index is 0, 1 or 2.
        // An empty list gives 0, and indexing it throws.
        random = UnityEngine.Random.Range(0, count);
	    // The shrink flag is read again here, since the hit sound may come after the trigger's
	    // wait.
	    if (gameType == GameType.survival) {
		    isShrinked = SurvivalCpu.getShrink ();
	    }
	    if (gameType == GameType.tournament) {
		    isShrinked = cpu.getShrink ();
	    }
        if (isShrinked) {
            // A voice already playing is not cut off; the hit is then silent.
            if (!GetComponent<AudioSource>().isPlaying) {
                PlayServeHitShrinkSound();
            }
        }
        else if (!GetComponent<AudioSource>().isPlaying) {
            // Pitch is set on every play, since the shrink hit sound leaves it at 1.5.
            GetComponent<AudioSource>().clip = characterHitSound[random];
            //Caso especial de Ken que necesita la voz mas apagada
            if (currentCharacter != "ken") {
                GetComponent<AudioSource>().pitch = 1.0f;
            }
            else if (currentCharacter == "ken") {
                GetComponent<AudioSource>().pitch = 0.85f;
            }
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Always interrupts whatever this AudioSource is playing, unlike PlayHitSound.
    /// </summary>
    void PlayCelebrateSound() {
        int random;
        int count = characterCelebrateTauntSound.Count;
        random = UnityEngine.Random.Range(0, count);
        // Random index as in PlayHitSound; an empty celebrate list throws here.
        GetComponent<AudioSource>().clip = characterCelebrateTauntSound[random];
        //Caso especial de Ken que necesita la voz mas apagada
        if (currentCharacter != "ken") {
            GetComponent<AudioSource>().pitch = 1.0f;
        }
        else if (currentCharacter == "ken") {
            GetComponent<AudioSource>().pitch = 0.85f;
        }
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Same as PlayCelebrateSound with the lament clips; an empty list throws at the index.
    /// </summary>
    void PlayLamentSound() {
        int random;
        int count = characterLamentTauntSound.Count;
        random = UnityEngine.Random.Range(0, count);
        GetComponent<AudioSource>().clip = characterLamentTauntSound[random];
        //Caso especial de Ken que necesita la voz mas apagada
        if (currentCharacter != "ken") {
            GetComponent<AudioSource>().pitch = 1.0f;
        }
        else if (currentCharacter == "ken") {
            GetComponent<AudioSource>().pitch = 0.85f;
        }
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The lose-cup clip plays on the OutroCamera's AudioSource, but only while this object's
    /// source is silent.
    /// </summary>
    void PlayLoseCupSound() {
        GameObject OutroCameraObject = GameObject.Find("OutroCamera");
        if (!GetComponent<AudioSource>().isPlaying) {
            // The pitch lines below are set on this object's source, while the clip plays on the
            // camera's.
            OutroCameraObject.GetComponent<AudioSource>().clip = characterLoseCupSound;
            //Caso especial de Ken que necesita la voz mas apagada
            if (currentCharacter != "ken") {
                GetComponent<AudioSource>().pitch = 1.0f;
            }
            else if (currentCharacter == "ken") {
                GetComponent<AudioSource>().pitch = 0.85f;
            }
            OutroCameraObject.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Like PlayLoseCupSound, but it also requires the OutroCamera to exist and be active.
    /// </summary>
    void PlayWinCupSound() {
        GameObject OutroCameraObject = GameObject.Find("OutroCamera");
        // GameObject.Find returns null for inactive objects, so the null check and the activeSelf
        // check both keep this from playing without an active camera.
        if (!GetComponent<AudioSource>().isPlaying && OutroCameraObject != null && OutroCameraObject.activeSelf) {
            OutroCameraObject.GetComponent<AudioSource>().clip = characterWinCupSound;
            //Caso especial de Ken que necesita la voz mas apagada
            if (currentCharacter != "ken") {
                GetComponent<AudioSource>().pitch = 1.0f;
            }
            else if (currentCharacter == "ken") {
                GetComponent<AudioSource>().pitch = 0.85f;
            }
            OutroCameraObject.GetComponent<AudioSource>().Play();
        }
    }

    void PlayServeSound() {
    }

    /// <summary>
    /// Uses the clip on the MrTee component, which is only looked up for mrtee and ken.
    /// </summary>
    void PlayServeShrinkSound() {
        GetComponent<AudioSource>().pitch = 1.0f;
        // PlayOneShot layers the clip over whatever the source is playing, without changing its
        // clip.
        GetComponent<AudioSource>().PlayOneShot(mrtee.serveShrinkSound);
    }

    /// <summary>
    /// Only plays if the source is silent; the 1.5 pitch stays until another Play* method sets it
    /// again.
    /// </summary>
    void PlayServeHitShrinkSound() {
        if (!GetComponent<AudioSource>().isPlaying) {
            GetComponent<AudioSource>().clip = hitShrinkSound;
            GetComponent<AudioSource>().pitch = 1.5f;
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// iTween callback after a side swing: drifts the character up to 0.1 toward x = 0 over the
    /// clip time left after the hit. At x 0.8 with an offset of 0.05 it ends near 0.75.
    /// </summary>
    void MoveAfterHit(object time) {
        // The float overload returns a value between 0 and 0.1.
        float randomOffset = UnityEngine.Random.Range(0.0f, 0.1f);
        Vector3 pos = character.transform.position;
        // Positive x drifts left and zero or negative x drifts right, so the character always
        // moves toward the center.
        if (pos.x > 0) {
            iTween.MoveBy(character, iTween.Hash("x", -randomOffset, "easetype", "easeOutQuad", "time", (float)time));
        }
        else {
            iTween.MoveBy(character, iTween.Hash("x", randomOffset, "easetype", "easeOutQuad", "time", (float)time));
        }
    }

    /// <summary>
    /// iTween callback after a shrink-mode lift; brings the character's y to ypos over 0.12 s with
    /// linear easing.
    /// </summary>
    void BackToY(float ypos) {
        iTween.MoveTo(character, iTween.Hash("y", ypos, "easetype", "linear", "time", 0.12f));
    }

    /// <summary>
    /// Called by FixedUpdate right after it closes the gate; starts the swing coroutine that fits
    /// the character unless the ball has flagged a net animation.
    /// </summary>
    void AnimateCharacter() {
        // The net trigger blocks the normal swing choice for this turn.
        if (!ball.GetTriggerNetAnimation()) {
            if (currentCharacter != "yoko") {
                StartCoroutine(TriggerAnimation());
            }
            else {
                StartCoroutine(TriggerYokoAnimation());
            }
        }
        else if (ball.GetTriggerNetAnimation() && !isAbleToAnimate) {
            // Reopens the gate and drops any pending lament for the net case.
            isAbleToAnimate = true;
            gameState.IsLament = false;
            if (currentCharacter != "yoko") {
                StopCoroutine("TriggerAnimation");
                // A 0.05 s scale shake on this object, with StartCenterAnimation as its completion
                // callback.
                iTween.ShakeScale(gameObject, iTween.Hash("time", 0.05f, "oncomplete", "StartCenterAnimation", "oncompletetarget",
                                                         this.gameObject));
            }
            else {
                StopCoroutine("TriggerYokoAnimation");
                iTween.ShakeScale(gameObject, iTween.Hash("time", 0.05f, "oncomplete", "StartCenterAnimation", "oncompletetarget",
                                                         this.gameObject));
            }
        }
    }

    /// <summary>
    /// Plays one celebrate or lament taunt in Estado 5 and clears that flag, the same logic as
    /// CheckGameState's state 5 but tested against Estados.
    /// </summary>
    void CelebrateAnimations() {
        if (gameState.IsCelebrate && gameStateScript.Estado == 5) {
            //Celebrate only one time
            debugmostrar.mostrar("IsCelebrate es true");
            //Select celebrate animation
            SelectCelebrateAnimation();
            gameState.IsCelebrate = false;
        }
        else if (gameState.IsLament && gameStateScript.Estado == 5) {
            //Lament only one time
            debugmostrar.mostrar("IsLament es true");
            //Select lament animation
            SelectLamentAnimation();
            gameState.IsLament = false;
        }
    }

    /// <summary>
    /// Puts the animation set back to its starting state: stops all clips, returns the intro to
    /// layer -1, resets the wrap modes and goes to right idle.
    /// </summary>
    public void ResetAnimationClamp() {
        character.GetComponent<Animation>().Stop();
        character.GetComponent<Animation>()[intro].layer = -1;
        //--------------------
        character.GetComponent<Animation>()[idleRight].wrapMode = WrapMode.Default;
        // The outro clamps set by StartOutroLoseAnimation are undone here and on the line below.
        character.GetComponent<Animation>()[outroWin].wrapMode = WrapMode.Default;
        character.GetComponent<Animation>()[outroLose].wrapMode = WrapMode.Default;
        //--------------------
        isIdle = true;
        // With right idle chosen, Update keeps cross-fading idleRight from the next frame.
        isRightAnimation = true;
        character.GetComponent<Animation>().CrossFade(idleRight);
    }
}
