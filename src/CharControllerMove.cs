/*
 * Animates and voices one of four paddle characters, chosen by a name stored in encrypted prefs.
 * At start it copies that character component's clip names, hit frames and sounds, then poses each
 * swing clip at its hit frame to record the paddle bone's x and the time to that frame. Each
 * Update handles freeze and bullet-time speeds, plays intro, outro and taunt clips from the game
 * state, and starts a per-character coroutine. Once the ball reports its end point during turno 2,
 * that coroutine picks a swing from that x, waits, plays it and tweens the character.
 * isAbleToAnimate limits this to one swing per stretch of turno 2, and the coroutine clears
 * ball.getInfo and timerSet when it ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Needs an AudioSource on this object and an Animation on character. InitialValues finds the Ball,
/// GameState and Pared objects by name.
/// </summary>
public class CharControllerMove : MonoBehaviour {

  /// <summary>
  /// Exclusive upper bound for Random.Range in SelectCelebrateAnimation, so it yields 0, 1 or 2,
  /// one for each branch in StartCelebrateAnimation.
  /// </summary>
  private const int celebrateAnimations = 3;
  /// <summary>
  /// With Random.Range(0, 1) the lament index is always 0, the only branch StartLamentAnimation
  /// handles.
  /// </summary>
  private const int lamentAnimations    = 1;

  /// <summary>
  /// Object holding the Animation component that every clip call goes through and that iTween
  /// moves; ChangeAnimationSpeed sets the speed of its AnimationStates.
  /// </summary>
  public GameObject character;

  /// <summary>
  /// Assigned only in survival games and cpu only in the others, so code that reads either one
  /// checks it for null first.
  /// </summary>
  private SurvivalAI    SenseiCpu;
  private AI            cpu;
  private BallMovWithWaypoint ball;
  private GameState     gameState;
  private Estados       estados;
  private GameObject    characterPaddleHand;
  /// <summary>
  /// Keyed by clip name: world x of the paddle bone, sampled at the clip's hit frame.
  /// </summary>
  private Hashtable     hashtablePaddlePositionX;
  /// <summary>
  /// Keyed by clip name: seconds from the start of the clip to its hit frame (frames / 30), not the
  /// full clip length.
  /// </summary>
  private Hashtable     hashtableAnimationLength;
  /// <summary>
  /// Parallel lists: entry i of hitAnimationName is a clip name and entry i of hitAnimationValue is
  /// its hit frame. PaddlePositionSampler walks both together, so they must be filled in the same
  /// order.
  /// </summary>
  private ArrayList     hitAnimationName;
  private ArrayList     hitAnimationValue;
  private List<AudioClip> characterHitSound;
  private List<AudioClip> characterVoiceHitSound;
  private List<AudioClip> characterCelebrateTauntSound;
  private List<AudioClip> characterLamentTauntSound;
  private AudioClip hitShrinkSound;
  private AudioClip serveSound;

  private GameType currentGame;
  private Sensei sensei;
  private Hal hal;
  private SenseiEvil evilsensei;
  private Slay slay;
  private Vector3 paredMin;
  private Vector3 paredMax;
  /// <summary>
  /// Clip names copied from the selected character component. Which ones get set depends on the
  /// character; Slay, for example, sets only right01 and right02 among the swings.
  /// </summary>
  private string right01;
  private string right02;
  private string right03;
  private string left01;
  private string left02;
  private string left03;
  private string center;
  private string serve;
  private string idleRight;
  private string paddleBone;
  private string celebrateTaunt01;
  private string celebrateTaunt02;
  private string celebrateTaunt03;
  private string lamentTaunt;
  private string actualTaunt;
  private string intro;
  private string outroWin;
  private string outroLose;
  /// <summary>
  /// Hit frames matching the clip fields above, counted at 30 frames per second as
  /// PaddlePositionSampler reads them.
  /// </summary>
  private int right01Hit;
  private int right02Hit;
  private int right03Hit;
  private int left01Hit;
  private int left02Hit;
  private int left03Hit;
  private int centerHit;
  private int serveHit;
  /// <summary>
  /// While true, Update crossfades to idle every frame. Idle sits on layer -1, so swings on the
  /// default layer still take over while they play.
  /// </summary>
  private bool isIdle;
  private bool isIntroAnimation;
  private bool isOutroWinAnimation;
  private bool isOutroLoseAnimation;
  private bool isAbleToAnimate;
  /// <summary>
  /// Lets the Sensei coroutines send the character back to its start spot once per point; each
  /// swing sets it again.
  /// </summary>
  private bool isBackToCenter;
  /// <summary>
  /// Set from outside; the next Update stops every clip and clears it.
  /// </summary>
  public bool isExtraBall = false;
  private bool animationfrozeSuperCampeones = false;  // to set animation speed 0
  private float lastMov;
  /// <summary>
  /// Captured in the character setup methods from the character component's transform;
  /// senseiBackToCenter tweens back to it.
  /// </summary>
  private Vector3 characterDefaultPosition;
  /// <summary>
  /// Target for the shrink-mode move, which takes both the ball's end x and its end height.
  /// </summary>
  private Vector3 nextPos;
  /// <summary>
  /// Edge flags, so Update changes animation speed once on entering or leaving bullet time rather
  /// than on every frame.
  /// </summary>
  private bool isBulletTimeFlag = false;
  private bool notBulletTimeFlag = false;
  /// <summary>
  /// timerSet makes Update store timer only on the first frame of a reported flight; the swing
  /// coroutines clear it again.
  /// </summary>
  private float timer;
  private bool timerSet;

  public string currentCharacter;
  // MISSIONS

  private MissionCenter missionCenter;

  private static Dictionary<string, int> pc;

  /// <summary>
  /// Order matters here. InitialValues reads the character name and game type that the later steps
  /// branch on, and the per-character setup fills the clip names that AnimationInitialValues and
  /// the list methods index with.
  /// </summary>
  void Start() {
    InitialValues ();
    CharacterInitialValues (currentCharacter);
    AnimationInitialValues ();

    // Any other character name leaves both lists empty, so the sampler adds nothing to the tables.
    if (currentCharacter == "sensei") {
      ArrayListInitialValuesSensei ();
    } else if (currentCharacter == "hal") {
      ArrayListInitialValuesHal ();
    } else if (currentCharacter == "evilsensei") {
      ArrayListInitialValuesEvilSensei ();
    } else if (currentCharacter == "slay") {
      ArrayListInitialValuesSlay ();
    }

    if (currentGame == GameType.tutorial || currentGame == GameType.survival || currentGame == GameType.tournament) {
        // Tutorial, survival and the cups (Slay, Hal) fill the two tables the swings read.
        PaddlePositionSampler ();
    }
    
  }

  /// <summary>
  /// Per frame: freeze handling for the tournament first, then game-state animations, bullet-time
  /// speed, the net pass, the swing launch, the Hal and Slay serve loop and the flight timer.
  /// </summary>
  void Update () {
    // SUPER CAMPEONES ADITIONAL MAN
    // if any of them hit, then freeze the animation
    if (currentGame == GameType.tournament && (cpu.hittingSuperCampeones) && !animationfrozeSuperCampeones) {
      ChangeAnimationSpeed(0);
      animationfrozeSuperCampeones = true;
    }

    // Restores normal speed once the CPU hit ends; the flag makes each change happen once per hit.
    if (animationfrozeSuperCampeones && currentGame == GameType.tournament && !cpu.hittingSuperCampeones) {
        ChangeAnimationSpeed(1);
        animationfrozeSuperCampeones = false;
    }  

    // currentGame is tested first, so cpu is only read in a tournament; cpu is null in survival.
    // While either hit flag is up in a tournament, this whole block is skipped, including swings
    // and taunts.
    if (currentGame != GameType.tournament || (!ball.hittingSuperCampeones && !cpu.hittingSuperCampeones)) {
      CheckGameState (gameState.ActualGameState ());

      // bullet time here!
      
      if(ball.getBulletTime() && (!isBulletTimeFlag)){
      
          // Slows every clip to a fifth of normal speed. TriggerSenseiAnimation resets
          // isBulletTimeFlag after each swing, so this runs again on the next frame for the states
          // present once that swing has started.
          ChangeAnimationSpeed(0.2f);
          isBulletTimeFlag = true;
          notBulletTimeFlag = false;
      
      }else if((!ball.getBulletTime()) && (!notBulletTimeFlag)){

          // Also runs on the first Update, since both flags start false.
          ChangeAnimationSpeed(1);
          notBulletTimeFlag = true;
          isBulletTimeFlag = false;
      }
      // Stopping every clip here drops whatever swing or taunt was playing.
      if (isExtraBall) character.GetComponent<Animation> ().Stop();

      //To the state makes no sense to return to default position
      isExtraBall = false; 

      if (isIdle) character.GetComponent<Animation> ().CrossFade (idleRight);
      // Runs before the swing launch, so a net pass for Slay or Hal clears isAbleToAnimate in time
      // to stop a coroutine starting this frame.
      AnimateNetPass ();
      // A new coroutine starts on each frame that isAbleToAnimate holds. Hal and Slay are not
      // launched while the ball's SuperSmashSlowMo is set.
      if (isAbleToAnimate && currentCharacter == "sensei") {
        StartCoroutine (TriggerSenseiAnimation ());
      } else if (isAbleToAnimate && currentCharacter == "hal" && !ball.SuperSmashSlowMo) {
        StartCoroutine (TriggerHalAnimation ());
      } else if (isAbleToAnimate && currentCharacter == "evilsensei") {
        StartCoroutine (TriggerEvilSenseiAnimation ());
      } else if (isAbleToAnimate && currentCharacter == "slay" && !ball.SuperSmashSlowMo) {
        StartCoroutine (TriggerSlayAnimation ());
      }

      // Re-arms swings whenever estados.turno is 1, so each stretch of turno 2 gets one swing.
      if (estados.turno == 1 && !isAbleToAnimate) isAbleToAnimate = true;

      // For Slay and Hal, while estados.Estado is 2 the serve restarts whenever it is not playing,
      // so it repeats for as long as that state lasts.
      if (currentCharacter == "slay"  || currentCharacter == "hal") {
        if (!character.GetComponent<Animation> ().IsPlaying (serve) && estados.Estado==2) {

          // A taunt that is still playing is stopped so the serve is not blended with it.
          if (character.GetComponent<Animation>().IsPlaying(actualTaunt)) {
            character.GetComponent<Animation>().Stop (actualTaunt);
          }
          // Rewind sets the serve back to time zero so the queued crossfade plays it from the
          // beginning.
          character.GetComponent<Animation> ().Rewind (serve);
          StartServeAnimation ();
        }
      }

      // to estimate ball trajectory when ball is flying
      if (estados.turno == 2 && ball.getInfo == true && !timerSet){
          timerSet = true;
          timer = Time.deltaTime; // empezo la cuenta
      }
    }
  }

  /// <summary>
  /// Sets every AnimationState of the character to the given speed: 0 freezes, 0.2 is bullet time,
  /// 1 is normal. Only the four known character names change anything, and all four branches do the
  /// same thing.
  /// </summary>
  private void ChangeAnimationSpeed(float speed) {

      if (currentCharacter == "sensei") {

          foreach(AnimationState state in character.GetComponent<Animation>()) {
              state.speed = speed;
          }

      } else if (currentCharacter == "hal") {
 
          foreach(AnimationState state in character.GetComponent<Animation>()) {
              state.speed = speed;
          }

      } else if (currentCharacter == "evilsensei") {

          foreach(AnimationState state in character.GetComponent<Animation>()) {
              state.speed = speed;
          }

      } else if (currentCharacter == "slay") {
 
          foreach(AnimationState state in character.GetComponent<Animation>()) {
              state.speed = speed;
          }

      }

  }
  
  //Gets the correct character initial values from their respective classes
  private void CharacterInitialValues(string currentCharacter) {
      if(currentCharacter == "sensei") {
        SenseiInitialValues ();
      } else if (currentCharacter == "hal") {
        HalInitialValues ();
      } else if (currentCharacter == "evilsensei") {
        EvilSenseiInitialValues ();
      } else if (currentCharacter == "slay") {
        SlayInitialValues ();
      }
  }

  /// <summary>
  /// Slay has no left or center swing: Slide goes to right01 and Near to right02. celebrateTaunt02,
  /// celebrateTaunt03, lamentTaunt and outroLose all use Taunt02, while intro and outroWin use
  /// Taunt01.
  /// </summary>
  private void SlayInitialValues() {
      slay = gameObject.GetComponentInChildren<Slay>();
      characterDefaultPosition = slay.transform.position;
      characterHitSound = slay.HitSoundList;
      characterCelebrateTauntSound = slay.CelebrateSoundList;
      characterLamentTauntSound = slay.LamentSoundList;
      right01 = slay.Slide;
      right02 = slay.Near;
      serve = slay.Serve;
      idleRight = slay.Idle;
      paddleBone = slay.PaddleBone;
      // GameObject.Find searches the whole scene by name, so the bone name must pick out the right
      // object; PaddlePositionSampler reads this object's x.
      characterPaddleHand = GameObject.Find (paddleBone);
      celebrateTaunt01 = slay.Taunt01;
      celebrateTaunt02 = slay.Taunt02;
      celebrateTaunt03 = slay.Taunt02;
      lamentTaunt = slay.Taunt02;
      intro = slay.Taunt01;
      outroWin = slay.Taunt01;
      outroLose = slay.Taunt02;
      right02Hit = slay.NearHit;
      serveHit = slay.ServeHit;
      hitShrinkSound = slay.hitShrinkSound;
      serveSound = slay.serveSound;
  }

  /// <summary>
  /// Sensei has three left and three right swings plus center and serve, each with its own hit
  /// frame.
  /// </summary>
  private void SenseiInitialValues() {
      sensei = gameObject.GetComponentInChildren<Sensei>();
      characterDefaultPosition = sensei.transform.position;
      characterHitSound = sensei.HitSoundList;
      right01 = sensei.Right01;
      right02 = sensei.Right02;
      right03 = sensei.Right03;
      left01 = sensei.Left01;
      left02 = sensei.Left02;
      left03 = sensei.Left03;
      idleRight = sensei.IdleRight;
      celebrateTaunt01 = sensei.Taunt01;
      celebrateTaunt02 = sensei.Taunt03;
      celebrateTaunt03 = sensei.Taunt04;
      lamentTaunt = sensei.Taunt02;
      intro = sensei.Taunt01;
      outroWin = sensei.Taunt01;
      outroLose = sensei.Taunt01;
      serve = sensei.Serve;
      center = sensei.Center;
      paddleBone = sensei.PaddleBone;
      characterPaddleHand = GameObject.Find (paddleBone);
      right01Hit = sensei.Right01Hit;
      right02Hit = sensei.Right02Hit;
      right03Hit = sensei.Right03Hit;
      left01Hit = sensei.Left01Hit;
      left02Hit = sensei.Left02Hit;
      left03Hit = sensei.Left03Hit;
      serveHit = sensei.ServeHit;
      centerHit = sensei.CenterHit;
  }

  /// <summary>
  /// Hal has one swing per side, stored as right01 and left01, plus center and serve. It is the
  /// only character with a voice list, which PlayHitSound layers over the hit.
  /// </summary>
  private void HalInitialValues() {
      hal = gameObject.GetComponentInChildren<Hal>();
      characterDefaultPosition = hal.transform.position;
      characterHitSound = hal.HitSoundList;
      characterVoiceHitSound = hal.VoiceHitList;
      characterCelebrateTauntSound = hal.CelebrateSoundList;
      characterLamentTauntSound = hal.LamentSoundList;
      right01 = hal.Right;
      left01 = hal.Left;
      idleRight = hal.IdleRight;
      celebrateTaunt01 = hal.Taunt01;
      celebrateTaunt02 = hal.Taunt03;
      celebrateTaunt03 = hal.Taunt04;
      lamentTaunt = hal.Taunt02;
      intro = hal.Taunt04;
      outroWin = hal.Taunt01;
      outroLose = hal.Taunt02;
      serve = hal.Serve;
      center = hal.Center;
      paddleBone = hal.PaddleBone;
      characterPaddleHand = GameObject.Find (paddleBone);
      right01Hit = hal.RightHit;
      left01Hit = hal.LeftHit;
      serveHit = hal.ServeHit;
      centerHit = hal.CenterHit;
      hitShrinkSound = hal.hitShrinkSound;
      serveSound = hal.serveSound;
  }

  /// <summary>
  /// Same field mapping as SenseiInitialValues, read from the SenseiEvil component.
  /// </summary>
  private void EvilSenseiInitialValues() {
      evilsensei = gameObject.GetComponentInChildren<SenseiEvil>();
      characterDefaultPosition = evilsensei.transform.position;
      characterHitSound = evilsensei.HitSoundList;
      right01 = evilsensei.Right01;
      right02 = evilsensei.Right02;
      right03 = evilsensei.Right03;
      left01 = evilsensei.Left01;
      left02 = evilsensei.Left02;
      left03 = evilsensei.Left03;
      idleRight = evilsensei.IdleRight;
      celebrateTaunt01 = evilsensei.Taunt01;
      celebrateTaunt02 = evilsensei.Taunt03;
      celebrateTaunt03 = evilsensei.Taunt04;
      lamentTaunt = evilsensei.Taunt02;
      intro = evilsensei.Taunt01;
      outroWin = evilsensei.Taunt01;
      outroLose = evilsensei.Taunt01;
      serve = evilsensei.Serve;
      center = evilsensei.Center;
      paddleBone = evilsensei.PaddleBone;
      characterPaddleHand = GameObject.Find (paddleBone);
      right01Hit = evilsensei.Right01Hit;
      right02Hit = evilsensei.Right02Hit;
      right03Hit = evilsensei.Right03Hit;
      left01Hit = evilsensei.Left01Hit;
      left02Hit = evilsensei.Left02Hit;
      left03Hit = evilsensei.Left03Hit;
      serveHit = evilsensei.ServeHit;
      centerHit = evilsensei.CenterHit;
  }
  
  //To set the initial animations and reset their animations
  private void AnimationInitialValues() {
      isIdle = false;
      isIntroAnimation = true;
      isOutroWinAnimation = false;
      isOutroLoseAnimation = false;
      isAbleToAnimate = false;
      isBackToCenter = true;

      character.GetComponent<Animation>()[idleRight].layer = -1;
      character.GetComponent<Animation>()[idleRight].wrapMode = WrapMode.Loop;
      character.GetComponent<Animation>()[intro].wrapMode = WrapMode.ClampForever;
  }
 
  //Sets the X position of the character paddle for each and every animation (SAMPLING!)
  private void PaddlePositionSampler() {
    AnimationState animationName;
    string animate;
    float paddlePositionX;
    float newPosition;
    int adjustPositionInFrames;
    float totalAnLength;

    for (int i = 0; i < hitAnimationName.Count; i++) {
      animate = (string)hitAnimationName [i];
      totalAnLength = character.GetComponent<Animation> () [animate].clip.length;
      adjustPositionInFrames = (int)hitAnimationValue [i];
      // Turns the hit frame into normalized time at 30 frames per second: frame 15 of a 1 s clip
      // gives 15 / (1 × 30) = 0.5. The float multiply keeps this from being integer division.
      newPosition = (adjustPositionInFrames / (totalAnLength * 30));
      animationName = character.GetComponent<Animation> () [animate];
      // Enabling the state at full weight and calling Sample poses the skeleton at that instant
      // without playing it, so the paddle bone's world x can be read.
      animationName.weight = 1.0f;
      animationName.enabled = true;
      animationName.normalizedTime = newPosition;
      character.GetComponent<Animation> ().Sample ();
      paddlePositionX = characterPaddleHand.transform.position.x;
      // Disabled again so the sampled pose does not stay blended into later playback.
      animationName.enabled = false;
      // Hashtable.Add throws on a repeated key, so the clip names in hitAnimationName must all be
      // distinct.
      hashtablePaddlePositionX.Add (animate, paddlePositionX);
      // The variable is reused for the time to the hit frame: 15 frames gives 15 / 30 = 0.5 s.
      paddlePositionX = adjustPositionInFrames / 30f;
      hashtableAnimationLength.Add (animate, paddlePositionX);
    }
  }

  //To Add the animations of the Character in an ArrayList
  private void ArrayListInitialValuesSlay() {
    hitAnimationName.Add(right02);
    hitAnimationName.Add(serve);
    hitAnimationValue.Add(right02Hit);
    hitAnimationValue.Add(serveHit);
  }

  /// <summary>
  /// Both lists follow the same order, left01 through serve, so index i pairs a clip with its own
  /// hit frame.
  /// </summary>
  private void ArrayListInitialValuesSensei() {
    hitAnimationName.Add (left01);
    hitAnimationName.Add (left02);
    hitAnimationName.Add (left03);
    hitAnimationName.Add (right01);
    hitAnimationName.Add (right02);
    hitAnimationName.Add (right03);
    hitAnimationName.Add (center);
    hitAnimationName.Add (serve);
    hitAnimationValue.Add (left01Hit);
    hitAnimationValue.Add (left02Hit);
    hitAnimationValue.Add (left03Hit);
    hitAnimationValue.Add (right01Hit);
    hitAnimationValue.Add (right02Hit);
    hitAnimationValue.Add (right03Hit);
    hitAnimationValue.Add (centerHit);
    hitAnimationValue.Add (serveHit);
  }

  /// <summary>
  /// Hal's four sampled clips; right01 and left01 hold its single right and left swings.
  /// </summary>
  private void ArrayListInitialValuesHal() {
    hitAnimationName.Add (left01);
    hitAnimationName.Add (right01);
    hitAnimationName.Add (center);
    hitAnimationName.Add (serve);
    hitAnimationValue.Add (left01Hit);
    hitAnimationValue.Add (right01Hit);
    hitAnimationValue.Add (centerHit);
    hitAnimationValue.Add (serveHit);
  }

  /// <summary>
  /// Same eight clips in the same order as the Sensei lists.
  /// </summary>
  private void ArrayListInitialValuesEvilSensei() {
    hitAnimationName.Add (left01);
    hitAnimationName.Add (left02);
    hitAnimationName.Add (left03);
    hitAnimationName.Add (right01);
    hitAnimationName.Add (right02);
    hitAnimationName.Add (right03);
    hitAnimationName.Add (center);
    hitAnimationName.Add (serve);
    hitAnimationValue.Add (left01Hit);
    hitAnimationValue.Add (left02Hit);
    hitAnimationValue.Add (left03Hit);
    hitAnimationValue.Add (right01Hit);
    hitAnimationValue.Add (right02Hit);
    hitAnimationValue.Add (right03Hit);
    hitAnimationValue.Add (centerHit);
    hitAnimationValue.Add (serveHit);
  }
 
  // Sets up the correct animation the character has to do. When talking about Sensei
  private IEnumerator TriggerSenseiAnimation() {
      float characterPaddlePosition = 0.3f;
      // Subtracted from the arrival time before each wait; the swings crossfade in over 0.2 s.
      float elapsedTime = 0.2f;
      if (ball.getInfo == true && estados.turno==2) {
          // Shrink mode exists only with SurvivalAI and always uses the right02 swing, wherever
          // the ball lands.
          if(SenseiCpu && SenseiCpu.getShrink()){
              isAbleToAnimate = false;
              isBackToCenter = true;
              float ballArrivalTime = ball.obtenerTiempoHit (); 
              float ballPosition = ball.endPosX();
              float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right02]); 
              nextPos = character.transform.position;
              // Clamped to 0.001..500 s, so a ball arriving late still gets its swing on the next
              // frame rather than a negative wait.
              float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [right02], 0.001f, 500.0f));
              ballPosition = ball.endPosX();
              // The end x and y are read before the wait, so the move targets the prediction as it
              // stood when the coroutine began.
              nextPos.x = ballPosition;
              nextPos.y = ball.endPosY();
              yield return new WaitForSeconds (delayAnimation);
              isBulletTimeFlag = false;
              StartRight02Animation();
              // Only a ball ending above height 1 lifts the character. The oncomplete then calls
              // BackToY(0), which brings it down to y 0 over 0.3 s.
              if(ball.endPosY()>1){
                  iTween.MoveTo (character, 
                                 iTween.Hash ("position", nextPos, "easetype", "easeOutQuad", "time", 0.35f,
                                              "oncompletetarget", gameObject, "oncomplete","BackToY","oncompleteparams",0f,"delay",0.1f));
              }
          }else{
              isAbleToAnimate = false;
              isBackToCenter = true;
              float ballArrivalTime = ball.obtenerTiempoHit ();    
              float ballPosition = ball.endPosX();
              lastMov = ballPosition - character.transform.position.x; 
              float XCharacterPos = character.transform.position.x;
              // The target keeps the current y and z and takes the ball's end x.
              Vector3 newPosition = new Vector3 (ballPosition, character.transform.position.y, character.transform.position.z);
              // Bands are tested in order and the first match wins. The left bands use the sampled
              // paddle x of left03, left02 and left01, which must rise in that order. With 0.5,
              // 1.0 and 1.5, an end at 1.2 picks left02 and one at 2.5 picks left01, whose band
              // reaches 3.0.
              if (ballPosition >= (float)hashtablePaddlePositionX [left03] && ballPosition < (float)hashtablePaddlePositionX [left02]) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [left03]); 
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [left03],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartLeft03Animation();
                  // In bullet time the move starts at once and lasts seven times the hit time, so
                  // 0.5 s becomes 3.5 s, to follow the slowed clip. Otherwise it starts 0.2 s late
                  // and lasts the hit time.
                  if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[left03]));
               
                  }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[left03])*7));
                  }
              
              } else if (ballPosition >= (float)hashtablePaddlePositionX [left02] && ballPosition < (float)hashtablePaddlePositionX [left01]) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [left02]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [left02],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartLeft02Animation();

                  if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[left02]));
               
                  }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[left02])*7));
                  }
              } else if(ballPosition >= (float)hashtablePaddlePositionX [left01] && ballPosition <= ((float)hashtablePaddlePositionX [left01] * 2f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [left01]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [left01],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartLeft01Animation();

                    if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[left01]));
               
                    }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[left01])*7));
                  } 

              }else if (ballPosition <= XCharacterPos - 0.2f && ballPosition > (XCharacterPos - 0.6f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right02]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [right02],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartRight02Animation();

                  if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[right02]));
               
                  }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[right02])*7));
                  }      
              } else if(ballPosition <= (XCharacterPos - 0.8f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right01]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [right01],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartRight01Animation();
                  if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[right01]));
               
                  }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[right01])*7));
                  }
              } else if(ballPosition <= (-(float)hashtablePaddlePositionX [right03]) && ballPosition >= (-(float)hashtablePaddlePositionX [right03] * 2f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right03]);
                  // This delay subtracts the time to the hit frame: a ball arriving in 1.0 s with
                  // a 0.5 s hit time waits 1.0 - 0.2 - 0.5 = 0.3 s.
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtableAnimationLength [right03],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartRight03Animation();

                  if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[right03]));
               
                  }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[right03])*7));
                  }        
              } else {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [center]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtableAnimationLength [center],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  isBulletTimeFlag = false;
                  StartCenterAnimation();
                  if(!ball.getBulletTime()){
               
                       iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "delay",0.2f, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[center]));
               
                  }else{
               
                      iTween.MoveTo (character, 
                                 iTween.Hash ("position", newPosition, "easetype", "easeInQuart", "time", ((float)hashtableAnimationLength[center])*7));
                  }      
              }
          }
      } else if (estados.Estado == 5 && isBackToCenter ) {
          isBackToCenter=false;
          senseiBackToCenter();
      }
      // Reached only after any wait. When neither branch ran, it runs on the frame the coroutine
      // started, so a getInfo that arrives outside turno 2 is dropped while swings are armed.
      ball.getInfo = false;
      timerSet = false;
  }
   
  /// <summary>
  /// Stops every clip, plays the left03 clip with no sound and tweens to the position captured at
  /// setup. The tween lasts left03's hit time.
  /// </summary>
  public void senseiBackToCenter() {
      character.GetComponent<Animation> ().Stop ();
      StartBackToCenterAnimation ();
      iTween.MoveTo (character,iTween.Hash("position", characterDefaultPosition, "easetype", "easeInQuad", "time", (float)hashtableAnimationLength[left03]));
  }
        

  // Sets up the correct animation the character has to do. When talking about Hal
  private IEnumerator TriggerHalAnimation() {

    // The smash and superpower waits happen before isAbleToAnimate is cleared, so Update starts
    // one of these each frame meanwhile; once one of them has swung, the rest end here.
    if (ball.isSmashShot) {
      yield return new WaitForSeconds(0.35f);
    }
    
    if (ball.getTimeForSuperpower ()) {
      yield return new WaitForSeconds (1.5f);
    }

    if (!isAbleToAnimate) yield break;

    if (ball.getInfo == true && estados.turno==2) {
      isAbleToAnimate = false;
      float ballArrivalTime = ball.obtenerTiempoHit ();
      float ballPosition = ball.endPosX ();
      // The center band is symmetric around 0 and uses the size of the center clip's sampled
      // paddle x: a sampled -0.4 gives a band from -0.4 to 0.4.
      float centerLimitLeft = Mathf.Abs ((float)hashtablePaddlePositionX [center]);
      float centerLimitRight = -centerLimitLeft;
      float XOffset = (ballPosition - 0.1f);
      Vector3 newPosition = new Vector3 (XOffset, character.transform.position.y, character.transform.position.z);
      // Ends beyond the wall's renderer bounds on either side get no swing, but getInfo is still
      // cleared below.
      if (ballPosition > centerLimitLeft && ballPosition <= paredMax.x) {
        // An absolute difference, not a clamp: arriving in 0.3 s with a 0.5 s hit time waits 0.2
        // s, the same wait as arriving in 0.7 s.
        float delayAnimation = Mathf.Abs (ballArrivalTime - (float)hashtableAnimationLength [left01]);
        iTween.MoveTo (character,iTween.Hash("position", newPosition, "easetype", "easeInQuad","time", (float)hashtableAnimationLength [left01]));
        yield return new WaitForSeconds (delayAnimation);
        StartLeft01Animation ();
      } else if (ballPosition < centerLimitRight && ballPosition >= paredMin.x) {
        float delayAnimation = Mathf.Abs (ballArrivalTime - (float)hashtableAnimationLength [right01]);
        iTween.MoveTo (character,iTween.Hash("position", newPosition, "easetype", "easeInQuad","time", (float)hashtableAnimationLength [right01]));
        yield return new WaitForSeconds (delayAnimation);
        StartRight01Animation ();
      } else if (ballPosition >= centerLimitRight && ballPosition <= centerLimitLeft) {
        float delayAnimation = Mathf.Abs (ballArrivalTime - (float)hashtableAnimationLength [center]);
        iTween.MoveTo (character,iTween.Hash("position", newPosition, "easetype", "easeInQuad","time", (float)hashtableAnimationLength [center]));
        yield return new WaitForSeconds (delayAnimation);
        StartCenterAnimation ();
      }
    }
    ball.getInfo = false;
    timerSet = false;
  }

  // Sets up the correct animation the character has to do. When talking about EvilSensei
  private IEnumerator TriggerEvilSenseiAnimation() {
      float characterPaddlePosition = 0.3f;
      float elapsedTime = 0.2f;
      if (ball.getInfo == true && estados.turno==2) {

          if(SenseiCpu && SenseiCpu.getShrink()){
              isAbleToAnimate = false;
              isBackToCenter = true;
              float ballArrivalTime = ball.obtenerTiempoHit (); 
              float ballPosition = ball.endPosX();
              float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right02]); 
              nextPos = character.transform.position;
              float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [right02], 0.001f, 500.0f));
              ballPosition = ball.endPosX();
              nextPos.x = ballPosition;
              nextPos.y = ball.endPosY();
              yield return new WaitForSeconds (delayAnimation);
              StartRight02Animation();
              if(ball.endPosY()>1){
                  iTween.MoveTo (character, 
                                 iTween.Hash ("position", nextPos, "easetype", "easeOutQuad", "time", 0.35f, 
                                              "oncompletetarget", gameObject, "oncomplete","BackToY","oncompleteparams",0f,"delay",0.1f));  
              } 
          }else{              

              isAbleToAnimate = false;
              isBackToCenter = true;
              float ballArrivalTime = ball.obtenerTiempoHit ();    
              float ballPosition = ball.endPosX();
              lastMov = ballPosition - character.transform.position.x; 
              float XCharacterPos = character.transform.position.x;
              Vector3 newPosition = new Vector3 (ballPosition, character.transform.position.y, character.transform.position.z);
              if (ballPosition >= (float)hashtablePaddlePositionX [left03] && ballPosition < (float)hashtablePaddlePositionX [left02]) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [left03]); 
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [left03],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartLeft03Animation();
                  debugmostrar.mostrar("left03");
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtableAnimationLength[left03]));
              } else if (ballPosition >= (float)hashtablePaddlePositionX [left02] && ballPosition < (float)hashtablePaddlePositionX [left01]) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [left02]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [left02],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartLeft02Animation();
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtableAnimationLength[left02]));
              } else if(ballPosition >= (float)hashtablePaddlePositionX [left01] && ballPosition <= ((float)hashtablePaddlePositionX [left01] * 2f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [left01]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [left01],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartLeft01Animation();
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtablePaddlePositionX[left01]));
              }else if (ballPosition <= XCharacterPos - 0.2f && ballPosition > (XCharacterPos - 0.6f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right02]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [right02],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartRight02Animation();
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtableAnimationLength[right02]));
              } else if(ballPosition <= (XCharacterPos - 0.8f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right01]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtablePaddlePositionX [right01],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartRight01Animation();
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtablePaddlePositionX[right01]));
              } else if(ballPosition <= (-(float)hashtablePaddlePositionX [right03]) && ballPosition >= (-(float)hashtablePaddlePositionX [right03] * 2f)) {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [right03]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtableAnimationLength [right03],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartRight03Animation();
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtableAnimationLength[right03]));
              } else {
                  float xAdjust = Mathf.Abs (ballPosition - (float)hashtablePaddlePositionX [center]);
                  float delayAnimation = (Mathf.Clamp(ballArrivalTime - elapsedTime - (float)hashtableAnimationLength [center],0.001f, 500.0f));
                  yield return new WaitForSeconds (delayAnimation);
                  StartCenterAnimation();
                  iTween.MoveTo (character, iTween.Hash ("position", newPosition, "delay", 0.1f
                      ,"easetype", "easeInQuad", "time", (float)hashtableAnimationLength[center]));
              }          
          }
          
      } else if (estados.Estado == 5 && isBackToCenter ) {
          isBackToCenter=false;
          senseiBackToCenter();
      }
      ball.getInfo = false;
      timerSet = false;
  }

  // Sets up the correct animation the character has to do. When talking about Slay
  private IEnumerator TriggerSlayAnimation() {

      // As with Hal, only the first of the coroutines started during these waits swings.
      if (ball.isSmashShot) {
        yield return new WaitForSeconds(0.35f);
      }
      
      if (ball.getTimeForSuperpower ()) {
        yield return new WaitForSeconds (1.5f);
      }

      if (!isAbleToAnimate) yield break;

      float elapsed = Mathf.Abs(Time.deltaTime - timer);
    
    if (ball.getInfo == true && estados.turno==2) {
          isAbleToAnimate = false;
          float ballArrivalTime = ball.obtenerTiempoHit ();    
          float ballPosition = ball.endPosX();
          
          // corregir para que se pare frente a la pelota:
          float XOffset = (ballPosition + 0.63f);
          
          Vector3 newPosition = new Vector3 (XOffset, character.transform.position.y, character.transform.position.z);
          // Ends outside the wall's renderer bounds get no swing, but getInfo is still cleared.
          if (ballPosition >= paredMin.x && ballPosition <= paredMax.x) {
              // The absolute gap between the arrival time and right02's hit time, as in Hal's
              // version.
              float delayAnimation = Mathf.Abs (ballArrivalTime - (float)hashtableAnimationLength [right02]); 
              StartSlideAnimation ();
              // The slide move lasts a fixed 0.35 s, whatever the delay is.
              iTween.MoveTo (character, iTween.Hash ("position", newPosition, "easetype", 
                  "easeInOutQuad", "time", 0.35f));       
              yield return new WaitForSeconds (delayAnimation);       
              StartNearAnimation ();
          }
      }
      ball.getInfo = false;
      timerSet = false;
  }
  
  /// <summary>
  /// The slide clip (right01) is set to clamp forever, so it holds its last pose until
  /// StartNearAnimation sets it back to Default.
  /// </summary>
  private void StartSlideAnimation()
  {
      isIdle = false;
      character.GetComponent<Animation> ().CrossFade (right01);
      PlaySlideSound ();
      character.GetComponent<Animation> () [right01].wrapMode = WrapMode.ClampForever;
  }

  /// <summary>
  /// Reached from TriggerSlayAnimation and, by name, from the net-pass shake's oncomplete. With a
  /// shrunk AI the character also rises to a ball ending above height 1, then drops back through
  /// BackToY(0); in survival cpu is null and the else path runs.
  /// </summary>
  private void StartNearAnimation() {

      if (cpu && cpu.getShrink()){
        isIdle = false;
        // Stopping every clip first ends the clamped slide, so the crossfade starts from a clean
        // state.
        character.GetComponent<Animation> ().Stop ();
        if(ball.endPosY()>1){
            iTween.MoveTo (character, iTween.Hash ("y", ball.endPosY(),
                "easetype", "easeInQuad", "time", 0.1f,"oncompletetarget", gameObject, "oncomplete","BackToY","oncompleteparams"
                    ,0f)); 
              }
        character.GetComponent<Animation> ().CrossFade (right02);
        PlayHitSound ();
        character.GetComponent<Animation> () [right01].wrapMode = WrapMode.Default;
      }else{
        isIdle = false;
        character.GetComponent<Animation> ().Stop ();
        character.GetComponent<Animation> ().CrossFade (right02);
        PlayHitSound ();
        character.GetComponent<Animation> () [right01].wrapMode = WrapMode.Default;
      }
  }

  /// <summary>
  /// Each swing queues its clip with PlayNow and a 0.2 s fade, then sets isIdle right back.
  /// Update's idle crossfade runs on a lower layer, so it does not cut the swing.
  /// </summary>
  private void StartLeft01Animation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (left01,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
    // Left01 and right03 are the only swings that report to missions, and the report only counts
    // in survival.
    ReportAnimation ();
  }

  private void StartLeft02Animation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (left02,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
  }
  
  private void StartLeft03Animation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (left03,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
  }

  private void StartRight01Animation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (right01,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
  }

  private void StartRight02Animation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (right02,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
  }
  
  private void StartRight03Animation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (right03,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
    ReportAnimation ();
  }
  
  /// <summary>
  /// Queued with the default queue mode, so the serve waits for playing clips to finish, unlike the
  /// swings' PlayNow. It also clears the ball's net-animation trigger.
  /// </summary>
  private void StartServeAnimation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (serve);
    PlayServeSound ();
    isIdle = true;
    ball.SetTriggerNetAnimation (false);
  }

  /// <summary>
  /// Reuses the left03 clip, with no hit sound.
  /// </summary>
  private void StartBackToCenterAnimation()
  {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (left03,0.2f,QueueMode.PlayNow);
    isIdle = true;
  }

  private void StartCenterAnimation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFadeQueued (center,0.2f,QueueMode.PlayNow);
    PlayHitSound ();
    isIdle = true;
  }

  /// <summary>
  /// Clearing isIntroAnimation keeps CheckGameState from replaying the intro; state 1 clears it as
  /// well.
  /// </summary>
  private void StartIntroAnimation() {
    character.GetComponent<Animation> ()[intro].layer = -1;
    isIdle = false;
    character.GetComponent<Animation> ().CrossFade (intro);
    isIntroAnimation = false;
  }

  /// <summary>
  /// Stores actualTaunt so Update can stop it when the Hal or Slay serve begins. Indices outside 0
  /// to 2 do nothing.
  /// </summary>
  private void StartCelebrateAnimation(int animationSelected) {
    if (animationSelected == 0) {
      isIdle = false;
      character.GetComponent<Animation> ().CrossFade (celebrateTaunt01);
      actualTaunt = celebrateTaunt01;
      PlayCelebrateSound ();
      isIdle = true;
    } else if (animationSelected == 1) {
      isIdle = false;
      character.GetComponent<Animation> ().CrossFade (celebrateTaunt02);
      actualTaunt = celebrateTaunt02;
      PlayCelebrateSound ();
      isIdle = true;
    } else if (animationSelected == 2) {
      isIdle = false;
      character.GetComponent<Animation> ().CrossFade (celebrateTaunt03);
      actualTaunt = celebrateTaunt03;
      PlayCelebrateSound ();
      isIdle = true;
    }
    
  }

  private void StartLamentAnimation(int animationSelected) {
    if (animationSelected == 0) {
      isIdle = false;
      character.GetComponent<Animation> ().CrossFade (lamentTaunt);
      actualTaunt = lamentTaunt;
      PlayLamentSound ();
      isIdle = true;
    }
  }

  /// <summary>
  /// Raises the intro state to layer 1. For Sensei, EvilSensei and Slay that clip is also outroWin,
  /// so the outro sits above idle and the swings. ResetAnimationClamp puts it back to -1.
  /// </summary>
  private void StartOutroWinAnimation() {
    character.GetComponent<Animation> ()[intro].layer = 1;
    isIdle = false;
    character.GetComponent<Animation> ().CrossFade (outroWin);
    PlayWinCupSound ();
  }

  /// <summary>
  /// Plays on the clip's own layer; the sound goes to the OutroCamera object's source.
  /// </summary>
  private void StartOutroLoseAnimation() {
    isIdle = false;
    character.GetComponent<Animation> ().CrossFade (outroLose);
    PlayLoseCupSound ();
  }

  //Selects celebrate animation randomly
  private void SelectCelebrateAnimation() {
      int animationSelected = Random.Range (0, celebrateAnimations);
      StartCelebrateAnimation (animationSelected);
  }

  //Selects lament animation randomly
  private void SelectLamentAnimation() {
      int animationSelected = Random.Range (0, lamentAnimations);
      StartLamentAnimation (animationSelected);
  }

  /// <summary>
  /// Uses slay.slideSound directly, so it depends on the Slay component. Like the hit sounds, it
  /// does not cut a clip already playing.
  /// </summary>
  private void PlaySlideSound() {
      if (!GetComponent<AudioSource> ().isPlaying) {
          GetComponent<AudioSource> ().clip = slay.slideSound;
          GetComponent<AudioSource> ().Play();
      }
  }

  /// <summary>
  /// Picks a random hit clip and plays it only if the source is idle, so rapid swings never cut
  /// each other off. Pitch 1.5 marks shrink mode, and EvilSensei otherwise plays at 0.85.
  /// </summary>
  private void PlayHitSound() {
      int numRand, voiceRand;
      int hitSoundListCount = characterHitSound.Count;
      numRand = Random.Range (0, hitSoundListCount);
      switch (currentCharacter) {
      case "sensei":
          if(SenseiCpu){
              if(SenseiCpu.getShrink()){
                  if (!GetComponent<AudioSource> ().isPlaying) {
                      GetComponent<AudioSource> ().pitch = 1.5f;
                      GetComponent<AudioSource>().clip=characterHitSound[numRand];
                      GetComponent<AudioSource> ().Play();
                  }
              }
              else {
                  if (!GetComponent<AudioSource> ().isPlaying) {
                      GetComponent<AudioSource> ().pitch = 1f;
                      GetComponent<AudioSource>().clip=characterHitSound[numRand];
                      GetComponent<AudioSource> ().Play();
                  }
              }
          }else {
              if (!GetComponent<AudioSource> ().isPlaying) {
                  GetComponent<AudioSource>().clip=characterHitSound[numRand];
                  GetComponent<AudioSource> ().pitch = 1f;
                  GetComponent<AudioSource> ().Play();
              }
          }
          break;
      case "evilsensei":
          if(SenseiCpu){
              if(SenseiCpu.getShrink()){
                  if (!GetComponent<AudioSource> ().isPlaying) {
                      GetComponent<AudioSource> ().pitch = 1.5f;
                      GetComponent<AudioSource>().clip=characterHitSound[numRand];
                      GetComponent<AudioSource> ().Play();
                  }
              }
              else {
                  if (!GetComponent<AudioSource> ().isPlaying) {
                      GetComponent<AudioSource> ().pitch = 0.85f;
                      GetComponent<AudioSource>().clip=characterHitSound[numRand];
                      GetComponent<AudioSource> ().Play();
                  }
              }
          }else {
              if (!GetComponent<AudioSource> ().isPlaying) {
                  GetComponent<AudioSource>().clip=characterHitSound[numRand];
                  GetComponent<AudioSource> ().pitch = 0.85f;
                  GetComponent<AudioSource> ().Play();
              }
          }
          break;
      case "hal":
          // Hal never sets pitch, so the source keeps its last one. Its voice line is layered with
          // PlayOneShot on top of the hit clip.
          int voiceCount = characterVoiceHitSound.Count;
          debugmostrar.mostrar(voiceCount);
          voiceRand = Random.Range (0, voiceCount);
          if (!GetComponent<AudioSource> ().isPlaying) {
              GetComponent<AudioSource>().clip=characterHitSound[numRand];
              GetComponent<AudioSource> ().Play ();
              GetComponent<AudioSource> ().PlayOneShot (characterVoiceHitSound [voiceRand]);
          }
          break;
      case "slay":
          // Slay reads the AI component's shrink state; cpu is null in survival, which takes the
          // plain path.
          if(cpu){
              if(cpu.getShrink()){
                  if (!GetComponent<AudioSource> ().isPlaying) {
                      GetComponent<AudioSource> ().pitch = 1.5f;
                      GetComponent<AudioSource>().clip=characterHitSound[numRand];
                      GetComponent<AudioSource> ().Play();
                  }
              }
              else {
                  if (!GetComponent<AudioSource> ().isPlaying) {
                      GetComponent<AudioSource> ().pitch = 1f;
                      GetComponent<AudioSource>().clip=characterHitSound[numRand];
                      GetComponent<AudioSource> ().Play();
                  }
              }
          }else {
              if (!GetComponent<AudioSource> ().isPlaying) {
                  GetComponent<AudioSource>().clip=characterHitSound[numRand];
                  GetComponent<AudioSource> ().pitch = 1f;
                  GetComponent<AudioSource> ().Play();
              }
          }
          break;
      }
  }

  /// <summary>
  /// Celebrate and lament sounds replace whatever is playing, unlike the hit sounds.
  /// </summary>
  private void PlayCelebrateSound() {
      int numRand;
      int musicCount = characterCelebrateTauntSound.Count;
      numRand = Random.Range (0, musicCount);
      GetComponent<AudioSource> ().clip = characterCelebrateTauntSound [numRand];
      GetComponent<AudioSource> ().Play ();
  }

  private void PlayLamentSound() {
      int numRand;
      int musicCount = characterLamentTauntSound.Count;
      numRand = Random.Range (0, musicCount);
      GetComponent<AudioSource> ().clip = characterLamentTauntSound [numRand];
      GetComponent<AudioSource> ().Play ();
  }

  /// <summary>
  /// The clip plays on the OutroCamera object's source, but only when this object's own source is
  /// idle. EvilSensei has no branch here and plays nothing.
  /// </summary>
  private void PlayLoseCupSound() {
    GameObject Camera = GameObject.Find ("OutroCamera");
    if (!GetComponent<AudioSource> ().isPlaying && currentCharacter == "hal") {
      Camera.GetComponent<AudioSource> ().clip = hal.loseCupSound;
      Camera.GetComponent<AudioSource> ().Play ();
    } else if (!GetComponent<AudioSource> ().isPlaying && currentCharacter == "slay") {
      Camera.GetComponent<AudioSource> ().clip = slay.loseCupSound;
      Camera.GetComponent<AudioSource> ().Play ();
    } else if (!GetComponent<AudioSource> ().isPlaying && currentCharacter == "sensei") {
      Camera.GetComponent<AudioSource> ().clip = sensei.loseCupSound;
      Camera.GetComponent<AudioSource> ().Play ();
    }
  }

  /// <summary>
  /// The win sound uses this object's source; again there is no EvilSensei branch.
  /// </summary>
  private void PlayWinCupSound() {
    if (!GetComponent<AudioSource> ().isPlaying && currentCharacter == "hal") {
      GetComponent<AudioSource> ().clip = hal.winCupSound;
      GetComponent<AudioSource> ().Play ();
    } else if (!GetComponent<AudioSource> ().isPlaying && currentCharacter == "slay") {
      GetComponent<AudioSource> ().clip = slay.winCupSound;
      GetComponent<AudioSource> ().Play ();
    } else if (!GetComponent<AudioSource> ().isPlaying && currentCharacter == "sensei") {
      GetComponent<AudioSource> ().clip = sensei.winCupSound;
      GetComponent<AudioSource> ().Play ();
    }
  }

  private void PlayServeSound() {
    if (!GetComponent<AudioSource> ().isPlaying) {
      GetComponent<AudioSource> ().clip = serveSound;
      GetComponent<AudioSource> ().Play ();
    }
  }

  /// <summary>
  /// Both shrink helpers layer hitShrinkSound with PlayOneShot without stopping the current clip.
  /// </summary>
  private void PlayServeShrinkSound() {
    GetComponent<AudioSource> ().PlayOneShot (hitShrinkSound);
  }

  private void PlayServeHitShrinkSound() {
    GetComponent<AudioSource> ().PlayOneShot (hitShrinkSound);
  }

  // Detects the game state and executes a certain animation
  private void CheckGameState(int state) {
    switch (state) {
      case 1:                  //PAUSE STATE
        isIntroAnimation = false;
        isIdle = true;
        break;
      case 2:                 //SERVE STATE
        
        break;
      case 3:                 //IN-GAME STATE
        
        break;
      case 4:                  //MATCH POINT STATE
        // The first visit while isIntroAnimation holds plays the intro; later visits play an outro
        // only at the end of the game.
        if (isIntroAnimation) {
          StartIntroAnimation ();
        } else if (gameState.IsEndOfGame) {
          if (gameState.IsOutroWin) {
            StartOutroWinAnimation ();
            gameState.IsOutroWin = false;
          } else if(gameState.IsOutroLose) {
            StartOutroLoseAnimation ();
            gameState.IsOutroLose = false;
          }    
        }
        break;
      case 5:                  //POINT STATE
        if (gameState.IsCelebrate) {
          // During a net pass AnimateNetPass handles the reaction, so the taunt is skipped, but
          // the flag is still cleared.
          if (!ball.GetTriggerNetAnimation ()) {
              SelectCelebrateAnimation ();
          }
          gameState.IsCelebrate = false;
          
        } else if (gameState.IsLament) {
          if (!ball.GetTriggerNetAnimation ()) {
            SelectLamentAnimation ();
          }
          gameState.IsLament = false;
        }
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// Called by name as an iTween oncomplete with 0; moves the character linearly to that y over 0.3
  /// s.
  /// </summary>
  void BackToY(float ypos){
    iTween.MoveTo (character, iTween.Hash ("y", ypos, "easetype", "linear", 
        "time", 0.3f));
  }
//  MISSIONS
    
  private void ReportAnimation(){
        if(currentGame == GameType.survival){
            missionCenter.ReportSenseiBackflip();
        }
    }

  /// <summary>
  /// When the ball flags a net pass, any pending lament is cancelled. Slay and Hal give up their
  /// armed swing, shake for 0.3 s and then play their near or center swing by name. The flag is
  /// cleared, so this runs once per pass; Sensei characters only have the lament cancelled.
  /// </summary>
  private void AnimateNetPass() {
      if (ball.GetTriggerNetAnimation ()) {
          gameState.IsLament = false;
          if (currentCharacter == "slay") {
              isAbleToAnimate = false;
              iTween.ShakeScale (gameObject, iTween.Hash ("time", 0.3f, "oncomplete",
                  "StartNearAnimation","oncompletetarget", gameObject));
          }
          if (currentCharacter == "hal") {
              isAbleToAnimate = false;
              iTween.ShakeScale (gameObject, iTween.Hash ("time", 0.3f, "oncomplete",
                  "StartCenterAnimation","oncompletetarget", gameObject));
          }
          ball.SetTriggerNetAnimation (false);
      }
  }

  private void InitialValues() {

    // Overwrites the public currentCharacter with the stored choice, so any value set in the
    // Inspector is replaced before anything reads it.
    currentCharacter = EncryptedPlayerPrefs.GetString("character");
    currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
    
    lastMov = 0f;

    timer = 0f;
    hashtablePaddlePositionX = new Hashtable();
    hashtableAnimationLength = new Hashtable();
    hitAnimationName = new ArrayList ();
    hitAnimationValue = new ArrayList ();
    ball = GameObject.Find ("Ball").GetComponent<BallMovWithWaypoint> ();
    gameState = GameObject.Find ("GameState").GetComponent<GameState> ();
    estados= GameObject.Find ("GameState").GetComponent<Estados> ();
    paredMin = GameObject.FindGameObjectWithTag ("Pared").GetComponent<Renderer> ().bounds.min; //Returns the pared minimum x position adjusted for the collider
    paredMax = GameObject.FindGameObjectWithTag ("Pared").GetComponent<Renderer> ().bounds.max; //Returns the pared maximum x position adjusted for the collider
    // Survival gets SurvivalAI and MissionCenter, and every other mode gets AI, so only one of
    // SenseiCpu and cpu is assigned.
    if (currentGame == GameType.survival) {
        SenseiCpu = GameObject.Find ("Pared").GetComponent<SurvivalAI> ();
        missionCenter = GameObject.Find ("GameState").GetComponent<MissionCenter>();
    } else {
        cpu = GameObject.Find ("Pared").GetComponent<AI> ();
    }
  }

  /// <summary>
  /// Stops every clip and returns the intro state to layer -1, undoing StartOutroWinAnimation. Idle
  /// and both outros go to Default wrap mode, then the character fades back to idle.
  /// </summary>
  public void ResetAnimationClamp()
  {
      character.GetComponent<Animation>().Stop();
      character.GetComponent<Animation>()[intro].layer = -1;
      character.GetComponent<Animation>()[idleRight].wrapMode = WrapMode.Default;
      character.GetComponent<Animation>()[outroWin].wrapMode = WrapMode.Default;
      character.GetComponent<Animation>()[outroLose].wrapMode = WrapMode.Default;
      isIdle = true;
      character.GetComponent<Animation> ().CrossFade (idleRight);
  }
}
