/*
 * Describes one character for other scripts: the animation names for each reach (near, mid, far
 * and run on the left; near and run on the right), plus center, serve, celebrate, lament, intro
 * and outro. It also holds hit timing values for the moves that strike the ball, the paddle bone
 * name, and inspector-assigned sound clips. Awake fills all of these once, in four independent
 * steps. The clips are sorted into a hit list, a celebrate list and a lament list, and everything
 * is exposed through plain get/set properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class Yoko : MonoBehaviour {
	
	//All of the strings allow you to change animations without re-assigning them in the animation dropdown
	private string rightRun;
	private string leftRun;
	private string rightNear;
	private string leftNear;
	private string leftMid;
	private string leftFar;
	
	private string center;
	private string serve;
	private string idleRight;
	
	private string paddleBone;
	
	private string celebrate01;
	private string celebrate02;
	private string lament01;
	private string lament02;
	private string outroWin;
	private string outroLose;
	private string intro;
	
	//These control the creation of the hit effect. The ints break up the timeline into slices.
	private int rightNearHit;
	/// <summary>
	/// The left side has four timed moves and the right side two, while celebrate, lament, intro
	/// and outro have no hit value at all.
	/// </summary>
	private int rightRunHit;
	
	private int leftNearHit;
	private int leftMidHit;
	private int leftFarHit;
	private int leftRunHit;
	
	private int centerHit;
	private int serveHit;
	
	//Sounds all as audioclips. This allows me to play from this script, and add a random selection if I want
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
	public AudioClip serveSound;
	public AudioClip runSound;
	
	public AudioClip tauntSound01;
	public AudioClip tauntSound02;
	public AudioClip tauntSound03;
	
	public AudioClip serveShrinkSound;
	public AudioClip hitShrinkSound;
	public AudioClip loseCupSound;
	public AudioClip winCupSound;
	
	/// <summary>
	/// There is no taunt list here; the taunt clips are split between the celebrate and lament
	/// lists instead.
	/// </summary>
	List<AudioClip> hitSoundList;
	List<AudioClip> celebrateSoundList;
	List<AudioClip> lamentSoundList;

	//This script calls to assign the variables, right now
	private void Awake () {
		// Properties hold null, 0 or null lists until this runs, so scripts reading them in their
		// own Awake depend on which Awake runs first.
		AnimationNames ();
		HitFrameValues ();
		SoundList();
		BoneNames();
	}
	
	//Simple function that assigns the string names to the animations
	private void AnimationNames () {
		// Assigns fields directly, while HitFrameValues uses the properties; both routes store the
		// same values, because the properties only wrap the fields.
		rightNear = "RightNear";
		rightRun = "RightRun";
		
		leftNear = "LeftNear";
		leftMid = "LeftMid";
		leftFar = "LeftFar";
		leftRun = "LeftRun";
		
		center = "Center";
		serve = "Serve";
		idleRight = "IdleRight";
		
		celebrate01 = "Taunt01";
		celebrate02 = "Taunt03";
		lament01 = "Taunt04";
		lament02 = "Taunt04";
		// intro and outroWin both play "Taunt02", and lament01, lament02 and outroLose all play
		// "Taunt04", so changing one of these strings does not change the others that share its
		// clip.
		intro = "Taunt02";
		
		outroWin = "Taunt02";
		outroLose = "Taunt04";
	}

	private void HitFrameValues () {
		// Each value matches an animation only through its name, for example RightNearHit 11 with
		// rightNear "RightNear" and LeftFarHit 14 with leftFar "LeftFar". ServeHit 46 is by far
		// the largest value.
		RightNearHit = 11;
		RightRunHit = 18;
		
		LeftNearHit = 11;
		LeftMidHit = 10;
		LeftFarHit = 14;
		LeftRunHit = 16;
		
		CenterHit = 10;
		ServeHit = 46;
	}
	
	private void SoundList() {
		hitSoundList = new List<AudioClip> ();
		lamentSoundList = new List<AudioClip>();
		celebrateSoundList = new List<AudioClip>();
		
		// HitSoundList gets five entries, hitSound01 to hitSound05, and each is added even if the
		// clip is unassigned, so the count stays five.
		hitSoundList.Add (hitSound01);
		hitSoundList.Add (hitSound02);
		hitSoundList.Add (hitSound03);
		hitSoundList.Add (hitSound04);
		hitSoundList.Add (hitSound05);
		
		// The celebrate list holds one clip and the lament list two, so a random pick from the
		// celebrate list always returns tauntSound01.
		celebrateSoundList.Add(tauntSound01);
		lamentSoundList.Add (tauntSound02);
		lamentSoundList.Add (tauntSound03);
	}
	
	private void BoneNames () {
		// Only the bone's name is kept here; nothing checks that the model has it.
		paddleBone = "yokoRPalm";
	}
	
	public string Center {
		get { return center; }
		set { center = value; }
	}
	
	public string IdleRight {
		get { return idleRight; }
		set { idleRight = value; }
	}
	
	public string LeftNear {
		get { return leftNear; }
		set { leftNear = value; }
	}
	
	public string LeftMid {
		get { return leftMid; }
		set { leftMid = value; }
	}
	
	public string LeftFar {
		get { return leftFar; }
		set { leftFar = value; }
	}
	
	public string LeftRun {
		get { return leftRun; }
		set { leftRun = value; }
	}
	
	public string PaddleBone {
		get { return paddleBone; }
		set { paddleBone = value; }
	}
	
	public string RightNear {
		get { return rightNear; }
		set { rightNear = value; }
	}
	
	public string RightRun {
		get { return rightRun; }
		set { rightRun = value; }
	}
	
	public string Serve {
		get { return serve; }
		set { serve = value; }
	}
	
	public string Celebrate01 {
		get { return celebrate01; }
		set { celebrate01 = value; }
	}
	
	public string Celebrate02 {
		get { return celebrate02; }
		set { celebrate02 = value; }
	}
	
	public string Lament01 {
		get { return lament01; }
		set { lament01 = value; }
	}
	
	public string Lament02 {
		get { return lament02; }
		set { lament02 = value; }
	}
	
	public int CenterHit {
		get { return centerHit; }
		set { centerHit = value; }
	}
	
	public int RightNearHit {
		get { return rightNearHit; }
		set { rightNearHit = value; }
	}
	
	public int RightRunHit {
		get { return rightRunHit; }
		set { rightRunHit = value; }
	}
	
	public int ServeHit {
		get { return serveHit; }
		set { serveHit = value; }
	}
	
	public int LeftNearHit {
		get { return leftNearHit; }
		set { leftNearHit = value; }
	}
	
	public int LeftMidHit {
		get { return leftMidHit; }
		set { leftMidHit = value; }
	}
	
	public int LeftFarHit {
		get { return leftFarHit; }
		set { leftFarHit = value; }
	}
	
	public int LeftRunHit {
		get { return leftRunHit; }
		set { leftRunHit = value; }
	}
	
	/// <summary>
	/// The getter shares the live list, so edits by callers affect this object, and the setter
	/// replaces the list wholesale.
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
	
	public string OutroWin {
		get { return outroWin; }
		set { outroWin = value; }
	}
	
	public string OutroLose {
		get { return outroLose; }
		set { outroLose = value; }
	}
	
	public string Intro {
		get { return intro; }
		set { intro = value; }
	}
}
