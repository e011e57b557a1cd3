/*
 * Stores per-character settings on a MonoBehaviour: animation state names, integer hit values for
 * each stroke, a paddle bone name and three sound clip lists. Awake fills all of these through the
 * public properties. Unity calls every Awake before any Start, so other components can safely read
 * the values from their own Start onward. The class only stores data and leaves playback to its
 * readers.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeyFey : MonoBehaviour
{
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
	/// Clips are set in the Unity Inspector. Unset clips are null, and a null that is added to a
	/// list still counts as an entry.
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
	/// <summary>
	/// These five clips are not added to any list; callers reach them only through their public
	/// fields.
	/// </summary>
	public AudioClip serveSound;
	public AudioClip loseCupSound;
	public AudioClip winCupSound;
	public AudioClip hitShrinkSound;
	public AudioClip serveShrinkSound;
	
	public AudioClip tauntSound01;
	public AudioClip tauntSound02;
	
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
	
	// Use this for initialization
	void Awake ()
	{
		// The four calls share no state apart from what each one writes, so their order does not
		// matter. Running them in Awake makes the values available before any Start runs.
		AnimationNames();
		HitFrameValues();
		SoundList();
		BoneNames();
		
	}
	
	void BoneNames()
	{
		// Stored as a plain string; nothing here checks that a transform with this name exists.
		PaddleBone = "PandaRPalm";		
	}
	
	void AnimationNames()
	{
		RightFar = "RightFar";
		RightMid = "RightMid";
		RightNear = "RightNear";
		LeftNear = "LeftNear";
		LeftMid = "LeftMid";
		LeftFar = "LeftFar";
	
		IdleLeft = "IdleLeft";
		IdleRight = "IdleLeft";
	
		// Celebrate01, Celebrate02, Intro and OutroWin all resolve to Taunt01. Lament01, Lament02
		// and OutroLose resolve to Taunt02, so this character has only two distinct taunt
		// animations.
		Celebrate01 = "Taunt01";
		Celebrate02 = "Taunt01";
		Intro = "Taunt01";
		Lament01 = "Taunt02";
		Lament02 = "Taunt02";
		OutroWin = "Taunt01";
		OutroLose = "Taunt02";

		Serve = "Serve";
		
		Center = "Center";
		
	}
	
	void HitFrameValues()
	{
		// Fixed values per stroke; for example, LeftFarHit is 12 and ServeHit is 37.
		RightNearHit = 7;
		RightMidHit = 9;
		RightFarHit = 16;
		LeftNearHit = 8;
		LeftMidHit = 9;
		LeftFarHit = 12;
		CenterHit = 9;
		ServeHit = 37;
		
	}
	
	void SoundList(){
		// Each call creates new lists, so any list that was handed out earlier is no longer the
		// one this component holds.
		hitSoundList = new List<AudioClip>();
		lamentSoundList = new List<AudioClip>();
		celebrateSoundList = new List<AudioClip>();
		
		// Insertion order sets the index: hitSound01 is at index 0 and hitSound09 at index 8, nine
		// entries.
		hitSoundList.Add(hitSound01);
		hitSoundList.Add(hitSound02);
		hitSoundList.Add(hitSound03);
		hitSoundList.Add(hitSound04);
		hitSoundList.Add(hitSound05);
		hitSoundList.Add(hitSound06);
		hitSoundList.Add(hitSound07);
		hitSoundList.Add(hitSound08);
		hitSoundList.Add(hitSound09);
		

		// The celebrate and lament lists hold exactly one entry each, so any index other than 0 is
		// out of range for either.
		celebrateSoundList.Add(tauntSound01);
		lamentSoundList.Add(tauntSound02);
				
	}
	
	/// <summary>
	/// Every property below is a plain get/set over its private field with no checks, so values can
	/// be overwritten after Awake.
	/// </summary>
	public string Center
	{
		get { return center; }
		set { center = value; }
	}
	
	public int CenterHit
	{
		get { return centerHit; }
		set { centerHit = value; }
	}
	
	public string IdleLeft
	{
		get { return idleLeft; }
		set { idleLeft = value; }
	}
	
	public string IdleRight
	{
		get { return idleRight; }
		set { idleRight = value; }
	}
	
	public string LeftFar
	{
		get { return leftFar; }
		set { leftFar = value; }
	}
	
	public int LeftFarHit
	{
		get { return leftFarHit; }
		set { leftFarHit = value; }
	}
	
	public string LeftMid
	{
		get { return leftMid; }
		set { leftMid = value; }
	}
	
	public int LeftMidHit
	{
		get { return leftMidHit; }
		set { leftMidHit = value; }
	}
	
	public string LeftNear
	{
		get { return leftNear; }
		set { leftNear = value; }
	}
	
	public int LeftNearHit
	{
		get { return leftNearHit; }
		set { leftNearHit = value; }
	}
	
	public string RightFar
	{
		get { return rightFar; }
		set { rightFar = value; }
	}
	
	public int RightFarHit
	{
		get { return rightFarHit; }
		set { rightFarHit = value; }
	}
	
	public string RightMid
	{
		get { return rightMid; }
		set { rightMid = value; }
	}
	
	public int RightMidHit
	{
		get { return rightMidHit; }
		set { rightMidHit = value; }
	}
	
	public string RightNear
	{
		get { return rightNear; }
		set { rightNear = value; }
	}
	
	public int RightNearHit
	{
		get { return rightNearHit; }
		set { rightNearHit = value; }
	}
	
	public string Serve
	{
		get { return serve; }
		set { serve = value; }
	}
	
	public int ServeHit
	{
		get { return serveHit; }
		set { serveHit = value; }
	}
	
	public string Celebrate01
	{
		get { return celebrate01; }
		set { celebrate01 = value; }
	}
	
	public string Celebrate02
	{
		get { return celebrate02; }
		set { celebrate02 = value; }
	}
	
	public string Intro
	{
		get { return intro; }
		set { intro = value; }
	}
	
	public string Lament01
	{
		get { return lament01; }
		set { lament01 = value; }
	}
	
	public string Lament02
	{
		get { return lament02; }
		set { lament02 = value; }
	}
	
	public string OutroWin
	{
		get { return outroWin; }
		set { outroWin = value; }
	}
	
	public string OutroLose
	{
		get { return outroLose; }
		set { outroLose = value; }
	}
	
	public string PaddleBone
	{
		get { return paddleBone; }
		set { paddleBone = value; }
	}
	
	/// <summary>
	/// The getter returns the list instance itself; changes a caller makes to it affect this
	/// component.
	/// </summary>
	public List<AudioClip> HitSoundList
	{
		get { return hitSoundList; }
		set { hitSoundList = value; }
	}
	
	public List<AudioClip> CelebrateSoundList
	{
		get { return celebrateSoundList; }
		set { celebrateSoundList = value; }
	}
	
	public List<AudioClip> LamentSoundList
	{
		get { return lamentSoundList; }
		set { lamentSoundList = value; }
	}
}
