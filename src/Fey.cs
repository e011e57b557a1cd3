/*
 * Stores per-character settings on a MonoBehaviour: animation state names, integer hit values for
 * each stroke, a paddle bone name and three sound clip lists. Start fills all of these once by
 * calling four setup methods, which write through the public properties. Other components then
 * read the properties; the class itself never plays a sound or an animation. Until Start has run,
 * readers get null strings, zero ints and null lists, so a reader running in another component's
 * Awake sees nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fey : MonoBehaviour
{
	/// <summary>
	/// Animation state names, assigned in AnimationNames. Several slots are given the same string,
	/// so different properties can lead to the same animation.
	/// </summary>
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
	
	/// <summary>
	/// BoneNames sets this to string.Empty, so callers get an empty name rather than null.
	/// </summary>
	private string paddleBone;
	
	/// <summary>
	/// Clips are set in the Unity Inspector. A clip left unset stays null and is still added to
	/// HitSoundList, so code that picks from the list must cope with null entries.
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
	public AudioClip tauntSound03;
	
	public AudioClip tauntSound04;
	public AudioClip tauntSound05;
	public AudioClip tauntSound06;
	public AudioClip tauntSound07;
	
	/// <summary>
	/// Integer values paired by name with the stroke animations. HitFrameValues sets them to
	/// constants, and they are read through the matching properties.
	/// </summary>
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
	void Start ()
{
		// The first three calls only assign constants, and SoundList only reads Inspector fields,
		// so the calls do not depend on each other's order.
		AnimationNames();
		HitFrameValues();
		SoundList();
		BoneNames();
		
	}
	
	void BoneNames()
{
		PaddleBone = string.Empty;		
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
		
		// Both celebrate slots and Intro map to Taunt01, both lament slots to Taunt02, and both
		// outro slots to Taunt03. Choosing between Celebrate01 and Celebrate02 therefore gives the
		// same animation.
		Celebrate01 = "Taunt01";
		Celebrate02 = "Taunt01";
		Intro = "Taunt01";
		Lament01 = "Taunt02";
		Lament02 = "Taunt02";
		OutroWin = "Taunt03";
		OutroLose = "Taunt03";
		
		Serve = "Serve";
	
		Center = "Center";
		
	}
	
	void HitFrameValues()
{
		// Fixed values per stroke; for example, a caller reading RightFarHit gets 16 and ServeHit
		// gets 37.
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
		// Each call creates new lists, so calling SoundList again drops any list that was handed
		// out before or assigned through the setters.
		hitSoundList = new List<AudioClip>();
		lamentSoundList = new List<AudioClip>();
		celebrateSoundList = new List<AudioClip>();
		
		// Insertion order sets the index: hitSound01 is at index 0 and hitSound09 at index 8, nine
		// entries in all, nulls included.
		hitSoundList.Add(hitSound01);
		hitSoundList.Add(hitSound02);
		hitSoundList.Add(hitSound03);
		hitSoundList.Add(hitSound04);
		hitSoundList.Add(hitSound05);
		hitSoundList.Add(hitSound06);
		hitSoundList.Add(hitSound07);
		hitSoundList.Add(hitSound08);
		hitSoundList.Add(hitSound09);
		
		// tauntSound01 to 03 make up the celebrate list and tauntSound04 to 06 the lament list,
		// three entries each.
		celebrateSoundList.Add(tauntSound01);
		celebrateSoundList.Add(tauntSound02);
		celebrateSoundList.Add(tauntSound03);
		
		lamentSoundList.Add(tauntSound04);
		lamentSoundList.Add(tauntSound05);
		lamentSoundList.Add(tauntSound06);
		
				
	}
	
	/// <summary>
	/// Every property below is a plain get/set over its private field with no checks. Another
	/// component can overwrite any value after Start, and later readers see that change.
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
	/// The getter returns the list instance itself, so a caller that adds or removes clips changes
	/// this component's list. The setter replaces the reference entirely.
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
