/*
 * Stores per-character settings on a MonoBehaviour with a smaller stroke set: Right, Left, Center
 * and Serve, each with an integer hit value. It also holds one idle name, four taunt names, a
 * paddle bone name and four clip lists, one of them for voice clips. Awake fills all of these
 * through the public properties, so the values are ready before any Start runs. This class has no
 * near, mid or far strokes and no celebrate, lament or outro name properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hal : MonoBehaviour
{
	private string right;
	private string left;
	private string center;
	private string serve;
	private string idleRight;
	private string paddleBone;
	
	private string taunt01;
	private string taunt02;
	private string taunt03;
	private string taunt04;
	
	/// <summary>
	/// Hit values paired by name with the four stroke animations; HitFrameValues sets them.
	/// </summary>
	private int rightHit;
	private int leftHit;
	private int centerHit;
	private int serveHit;
	
	public AudioClip hitSound01;
	public AudioClip hitSound02;
	public AudioClip hitSound03;
	public AudioClip hitSound04;
	public AudioClip hitSound05;
	public AudioClip hitSound06;
	public AudioClip serveSound;
	
	public AudioClip tauntSound01;
	public AudioClip tauntSound02;
	public AudioClip tauntSound03;
	public AudioClip tauntSound04;

	/// <summary>
	/// Voice clips are kept in their own list, separate from the impact sounds in HitSoundList.
	/// </summary>
	public AudioClip voiceHit01;
	public AudioClip voiceHit02;
	public AudioClip voiceHit03;
	public AudioClip voiceHit04;

	public AudioClip serveShrinkSound;
	public AudioClip hitShrinkSound;
	public AudioClip loseCupSound;
	public AudioClip winCupSound;
	
	private List<AudioClip> hitSoundList;
	private List<AudioClip> voiceHitList;
	private List<AudioClip> celebrateSoundList;
	private List<AudioClip> lamentSoundList;

	
	// Use this for initialization
	void Awake ()
	{
		AnimationNames();
		HitFrameValues();
		SoundList();
		BoneNames();
	}
	
	void BoneNames()
	{
		PaddleBone = "Robotracket";
		
	}
	
	void AnimationNames()
	{
		Right = "Right";
		Left = "Left";
		Center = "Center";
		Serve = "Serve";
		// Only one idle name exists here, stored under IdleRight; this class has no IdleLeft
		// property.
		IdleRight = "Idle";
		
		Taunt01 = "Taunt01";
		Taunt02 = "Taunt02";
		Taunt03 = "Taunt03";
		Taunt04 = "Taunt04";
	}
	
	void HitFrameValues()
	{
		// Fixed values; for example, a caller reading ServeHit gets 45 and CenterHit gets 11.
		RightHit = 10;
		LeftHit = 12;
		CenterHit = 11;
		ServeHit = 45;
		
	}
	
	void SoundList(){
		hitSoundList = new List<AudioClip>();
		voiceHitList = new List<AudioClip>();
		lamentSoundList = new List<AudioClip>();
		celebrateSoundList = new List<AudioClip>();
		
		// The voice list holds four entries, voiceHit01 at index 0 through voiceHit04 at index 3,
		// nulls included if any are unset.
		voiceHitList.Add(voiceHit01);
		voiceHitList.Add(voiceHit02);
		voiceHitList.Add(voiceHit03);
		voiceHitList.Add(voiceHit04);

		hitSoundList.Add(hitSound01);
		hitSoundList.Add(hitSound02);
		hitSoundList.Add(hitSound03);
		hitSoundList.Add(hitSound04);
		hitSoundList.Add(hitSound05);
		hitSoundList.Add(hitSound06);
		
		// The odd-numbered taunts fill the celebrate list and the even-numbered ones the lament
		// list, two entries each.
		celebrateSoundList.Add(tauntSound01);
		celebrateSoundList.Add(tauntSound03);
		lamentSoundList.Add(tauntSound02);
		lamentSoundList.Add(tauntSound04);			
				
	}
	
	/// <summary>
	/// Every property below is a plain get/set over its private field with no checks.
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
	
	public string IdleRight
	{
		get { return idleRight; }
		set { idleRight = value; }
	}
	
	public string Left
	{
		get { return left; }
		set { left = value; }
	}
	
	public int LeftHit
	{
		get { return leftHit; }
		set { leftHit = value; }
	}
	
	public string PaddleBone
	{
		get { return paddleBone; }
		set { paddleBone = value; }
	}
	
	public string Right
	{
		get { return right; }
		set { right = value; }
	}
	
	public int RightHit
	{
		get { return rightHit; }
		set { rightHit = value; }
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
	
	public string Taunt01
	{
		get { return taunt01; }
		set { taunt01 = value; }
	}
	
	public string Taunt02
	{
		get { return taunt02; }
		set { taunt02 = value; }
	}
	
	public string Taunt03
	{
		get { return taunt03; }
		set { taunt03 = value; }
	}
	
	public string Taunt04
	{
		get { return taunt04; }
		set { taunt04 = value; }
	}
	
	/// <summary>
	/// The list getters return the instances themselves, so a caller's changes affect this
	/// component; the setters replace the references.
	/// </summary>
	public List<AudioClip> HitSoundList
	{
		get { return hitSoundList; }
		set { hitSoundList = value; }
	}
	
	public List<AudioClip> VoiceHitList
	{
		get { return voiceHitList; }
		set { voiceHitList = value; }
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
