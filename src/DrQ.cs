/*
 * Holds one character's configuration: Awake fills in clip names, per-clip hit values, the paddle
 * bone name and sound lists. Public properties expose these values to other components. Unity runs
 * Awake before any Start, so a component reading them in its own Start finds them filled. Each
 * property is a plain get/set over a private field, so any reader can also overwrite the values.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrQ : MonoBehaviour {
    private string rightNear;
    private string rightMid;
    private string rightFar;
    private string leftNear;
    private string leftMid;
    private string leftFar;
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

    /// <summary>
    /// Assigned in the inspector. SoundList copies these clips into lists in Awake, so later
    /// changes to the fields do not reach the lists.
    /// </summary>
    public AudioClip hitSound01;
    public AudioClip hitSound02;
    public AudioClip hitSound03;
    public AudioClip hitSound04;
    public AudioClip hitSound05;
    public AudioClip hitSound06;
    public AudioClip hitSound07;
    public AudioClip hitSound08;
    public AudioClip hitSound09;
    public AudioClip hitSound10;
    public AudioClip hitSound11;
    public AudioClip hitSound12;
    public AudioClip hitSound13;
    public AudioClip hitSound14;
    public AudioClip hitSound15;
    public AudioClip hitSound16;
    public AudioClip hitSound17;
    public AudioClip hitSound18;
    public AudioClip hitSound19;
    public AudioClip serveSound;
    public AudioClip loseCupSound;
    public AudioClip winCupSound;
    public AudioClip hitShrinkSound;
	public AudioClip serveShrinkSound;
	public AudioClip tauntSound01;
    public AudioClip tauntSound02;
	public AudioClip tauntSound03;

    private int rightNearHit;
    private int rightMidHit;
    private int rightFarHit;
    private int leftNearHit;
    private int leftMidHit;
    private int leftFarHit;
    private int centerHit;
    private int serveHit;
    private List<AudioClip> hitSoundList;
    private List<AudioClip> celebrateSoundList;
    private List<AudioClip> lamentSoundList;

    /// <summary>
    /// Each step writes through the matching setters. SoundList relies on the inspector clips,
    /// which are loaded before Awake runs.
    /// </summary>
    void Awake() {
        AnimationNames();
        HitFrameValues();
        SoundList();
        BoneNames();
    }

    /// <summary>
    /// Several roles share a clip: Celebrate01, Celebrate02 and OutroWin all name Taunt01, while
    /// Lament02 and OutroLose both name Taunt03. Renaming one of those clips affects every role
    /// that uses it.
    /// </summary>
    void AnimationNames() {
        RightFar = "RightFar";
        RightMid = "RightMid";
        RightNear = "RightNear";
        LeftNear = "LeftNear";
        LeftMid = "LeftMid";
        LeftFar = "LeftFar";
        IdleLeft = "IdleLeft";
        IdleRight = "IdleRight";
        Celebrate01 = "Taunt01";
        Celebrate02 = "Taunt01";
        Intro = "Intro";
        Lament01 = "Taunt02";
        Lament02 = "Taunt03";
        OutroWin = "Taunt01";
        OutroLose = "Taunt03";
        Serve = "Serve";
        Center = "Center";
    }

    /// <summary>
    /// One integer for each swing clip and the serve, read back through the matching ...Hit
    /// properties. Idle, taunt and intro clips get none.
    /// </summary>
    void HitFrameValues() {
        RightNearHit = 2;
        RightMidHit = 7;
        RightFarHit = 11;
        LeftNearHit = 3;
        LeftMidHit = 8;
        LeftFarHit = 8;
        CenterHit = 3;
        ServeHit = 58;
    }

    /// <summary>
    /// Builds new lists on each Awake, in field order, so index 0 of the hit list is hitSound01.
    /// Unassigned fields still add null entries, so the hit list always has 19 items, celebrate 2
    /// and lament 1.
    /// </summary>
    void SoundList() {
        hitSoundList = new List<AudioClip>();
        lamentSoundList = new List<AudioClip>();
        celebrateSoundList = new List<AudioClip>();
        hitSoundList.Add(hitSound01);
        hitSoundList.Add(hitSound02);
        hitSoundList.Add(hitSound03);
        hitSoundList.Add(hitSound04);
        hitSoundList.Add(hitSound05);
        hitSoundList.Add(hitSound06);
        hitSoundList.Add(hitSound07);
        hitSoundList.Add(hitSound08);
        hitSoundList.Add(hitSound09);
        hitSoundList.Add(hitSound10);
        hitSoundList.Add(hitSound11);
        hitSoundList.Add(hitSound12);
        hitSoundList.Add(hitSound13);
        hitSoundList.Add(hitSound14);
        hitSoundList.Add(hitSound15);
        hitSoundList.Add(hitSound16);
        hitSoundList.Add(hitSound17);
        hitSoundList.Add(hitSound18);
        hitSoundList.Add(hitSound19);

		celebrateSoundList.Add(tauntSound01);
		celebrateSoundList.Add(tauntSound02);
		lamentSoundList.Add(tauntSound03);
    }

    /// <summary>
    /// Only the bone's name is stored; a reader has to find the object itself.
    /// </summary>
    void BoneNames() {
        PaddleBone = "DrQRPalm";
    }

    /// <summary>
    /// None of these properties checks its value, so a null or empty name is stored as given.
    /// </summary>
    public string Center {
        get { return center; }
        set { center = value; }
    }
    
    public int CenterHit {
        get { return centerHit; }
        set { centerHit = value; }
    }
    
    public string IdleLeft {
        get { return idleLeft; }
        set { idleLeft = value; }
    }
    
    public string IdleRight {
        get { return idleRight; }
        set { idleRight = value; }
    }
    
    public string LeftFar {
        get { return leftFar; }
        set { leftFar = value; }
    }
    
    public int LeftFarHit {
        get { return leftFarHit; }
        set { leftFarHit = value; }
    }
    
    public string LeftMid {
        get { return leftMid; }
        set { leftMid = value; }
    }
    
    public int LeftMidHit {
        get { return leftMidHit; }
        set { leftMidHit = value; }
    }
    
    public string LeftNear {
        get { return leftNear; }
        set { leftNear = value; }
    }
    
    public int LeftNearHit {
        get { return leftNearHit; }
        set { leftNearHit = value; }
    }
    
    public string RightFar {
        get { return rightFar; }
        set { rightFar = value; }
    }
    
    public int RightFarHit {
        get { return rightFarHit; }
        set { rightFarHit = value; }
    }
    
    public string RightMid {
        get { return rightMid; }
        set { rightMid = value; }
    }
    
    public int RightMidHit {
        get { return rightMidHit; }
        set { rightMidHit = value; }
    }
    
    public string RightNear {
        get { return rightNear; }
        set { rightNear = value; }
    }
    
    public int RightNearHit {
        get { return rightNearHit; }
        set { rightNearHit = value; }
    }
    
    public string Serve {
        get { return serve; }
        set { serve = value; }
    }
    
    public int ServeHit {
        get { return serveHit; }
        set { serveHit = value; }
    }

    public string Celebrate01 {
        get { return celebrate01; }
        set { celebrate01 = value; }
    }

    public string Celebrate02 {
        get { return celebrate02; }
        set { celebrate02 = value; }
    }

    public string Intro {
        get { return intro; }
        set { intro = value; }
    }

    public string Lament01 {
        get { return lament01; }
        set { lament01 = value; }
    }

    public string Lament02 {
        get { return lament02; }
        set { lament02 = value; }
    }

    public string OutroWin {
        get { return outroWin; }
        set { outroWin = value; }
    }

    public string OutroLose {
        get { return outroLose; }
        set { outroLose = value; }
    }
    
    public string PaddleBone {
        get { return paddleBone; }
        set { paddleBone = value; }
    }

    /// <summary>
    /// The getters return the list instances themselves, so a caller that adds or removes items
    /// changes what every other reader sees.
    /// </summary>
    public List<AudioClip> HitSoundList {
        get { return hitSoundList; }
        set { hitSoundList = value; }
    }

    public List<AudioClip> CelebrateSoundList {
        get { return celebrateSoundList; }
        set { celebrateSoundList = value; }
    }

    public List<AudioClip> LamentSoundList {
        get { return lamentSoundList; }
        set { lamentSoundList = value; }
    }
}
