/*
 * Holds one character's animation clip names, hit timing values, paddle bone name and sound clips,
 * which other scripts read through the public properties. Awake fills everything once, in four
 * steps that each write only their own fields, so the steps do not depend on each other's order.
 * The clips come from the inspector as public fields and are gathered into lists. The names and
 * timing values are private and set in code, so the inspector cannot change them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sensei : MonoBehaviour {
	
	//All of the strings allow you to change animations without re-assigning them in the animation dropdown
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
	
	private string taunt01;
	private string taunt02;
	private string taunt03;
	private string taunt04;
	
	//These control the creation of the hit effect. The ints break up the timeline into slices.
	private int right01Hit;
	private int right02Hit;
	private int right03Hit;
	private int left01Hit;
	private int left02Hit;
	private int left03Hit;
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
	public AudioClip hitSound12;
	public AudioClip hitSound13;
	public AudioClip hitSound14;
	public AudioClip hitSound15;
	public AudioClip serveSound;
	
	public AudioClip tauntSound01;
	public AudioClip tauntSound02;
	public AudioClip tauntSound03;
	public AudioClip tauntSound04;
	
	public AudioClip serveShrinkSound;
	public AudioClip hitShrinkSound;
	public AudioClip loseCupSound;
	public AudioClip winCupSound;
	
	/// <summary>
	/// Built in SoundList from the fifteen public hit clips as they stand at Awake, so a clip
	/// reassigned later in the inspector does not reach this list unless the list itself is
	/// replaced.
	/// </summary>
	List<AudioClip> hitSoundList;
	List<AudioClip> tauntSoundList;

	//This script calls to assign the variables, right now
	private void Awake () {
		// Until this runs, names read as null, hit values as 0 and the lists as null, so another
		// script reading them in its own Awake may see those defaults, depending on which Awake
		// runs first.
		AnimationNames ();
		HitFrameValues ();
		SoundList();
		BoneNames();
	}
	
	//Simple function that assigns the string names to the animations
	private void AnimationNames () {
		// Written through the properties, which only wrap the fields, so this has the same effect
		// as assigning the fields directly.
		Right01 = "jump01";
		Right02 = "jump02";
		Right03 = "jump03";
		
		Left01 = "jump04";
		Left02 = "jump05";
		Left03 = "jump06";
		
		Center = "jump07";
		Serve = "BacktoCenter";
		IdleRight = "IdleRight";
		
		Taunt01 = "stick";
		// Taunt02, Taunt03 and Taunt04 name the same clip as Center, so all four play one
		// animation.
		Taunt02 = "jump07";
		Taunt03 = "jump07";
		Taunt04 = "jump07";
	}

	private void HitFrameValues () {
		// Each value pairs with an animation only by name, for example Right01Hit 16 with Right01
		// "jump01" and ServeHit 7 with Serve "BacktoCenter". No code links the two, so swapping a
		// clip leaves its value as it was.
		Right01Hit = 16;
		Right02Hit = 16;
		Right03Hit = 12;
		Left01Hit = 12;
		Left02Hit = 17;
		Left03Hit = 12;
		CenterHit = 10;
		ServeHit = 7;
	}
	
	private void SoundList() {
		hitSoundList = new List<AudioClip> ();
		tauntSoundList = new List<AudioClip>();
		
		// Each slot is added whether or not a clip is assigned, so HitSoundList always holds 15
		// entries and a random index can land on an unassigned one.
		hitSoundList.Add (hitSound01);
		hitSoundList.Add (hitSound02);
		hitSoundList.Add (hitSound03);
		hitSoundList.Add (hitSound04);
		hitSoundList.Add (hitSound05);
		hitSoundList.Add (hitSound06);
		hitSoundList.Add (hitSound07);
		hitSoundList.Add (hitSound08);
		hitSoundList.Add (hitSound09);
		hitSoundList.Add (hitSound10);
		hitSoundList.Add (hitSound11);
		hitSoundList.Add (hitSound12);
		hitSoundList.Add (hitSound13);
		hitSoundList.Add (hitSound14);
		hitSoundList.Add (hitSound15);
		
		// TauntSoundList gets four entries, while serveSound and the shrink and cup clips stay
		// outside any list and are read as fields.
		tauntSoundList.Add (tauntSound01);
		tauntSoundList.Add (tauntSound02);
		tauntSoundList.Add (tauntSound03);
		tauntSoundList.Add (tauntSound04);
	}
	
	private void BoneNames () {
		// Stored as a plain name only; nothing here checks that a bone with this name exists.
		PaddleBone = "chaoRPalm";
	}
	
	public string Center {
		get { return center; }
		set { center = value; }
	}
	
	public int CenterHit {
		get { return centerHit; }
		set { centerHit = value; }
	}
	
	public string IdleRight {
		get { return idleRight; }
		set { idleRight = value; }
	}
	
	public string Left01 {
		get { return left01; }
		set { left01 = value; }
	}
	
	public int Left01Hit {
		get { return left01Hit; }
		set { left01Hit = value; }
	}
	
	public string Left02 {
		get { return left02; }
		set { left02 = value; }
	}
	
	public int Left02Hit {
		get { return left02Hit; }
		set { left02Hit = value; }
	}
	
	public string Left03 {
		get { return left03; }
		set { left03 = value; }
	}
	
	public int Left03Hit {
		get { return left03Hit; }
		set { left03Hit = value; }
	}
	
	public string PaddleBone {
		get { return paddleBone; }
		set { paddleBone = value; }
	}
	
	public string Right01 {
		get { return right01; }
		set { right01 = value; }
	}
	
	public int Right01Hit {
		get { return right01Hit; }
		set { right01Hit = value; }
	}
	
	public string Right02 {
		get { return right02; }
		set { right02 = value; }
	}
	
	public int Right02Hit {
		get { return right02Hit; }
		set { right02Hit = value; }
	}
	
	public string Right03 {
		get { return right03; }
		set { right03 = value; }
	}
	
	public int Right03Hit {
		get { return right03Hit; }
		set { right03Hit = value; }
	}
	
	public string Serve {
		get { return serve; }
		set { serve = value; }
	}
	
	public int ServeHit {
		get { return serveHit; }
		set { serveHit = value; }
	}
	
	public string Taunt01 {
		get { return taunt01; }
		set { taunt01 = value; }
	}
	
	public string Taunt02 {
		get { return taunt02; }
		set { taunt02 = value; }
	}
	
	public string Taunt03 {
		get { return taunt03; }
		set { taunt03 = value; }
	}
	
	public string Taunt04 {
		get { return taunt04; }
		set { taunt04 = value; }
	}
	
	/// <summary>
	/// The getter hands out the same list object, so callers that add or remove items change this
	/// object's list, and the setter swaps in a whole new one.
	/// </summary>
	public List<AudioClip> HitSoundList {
		get { return hitSoundList; }
		set { hitSoundList = value; }
	}
	
	public List<AudioClip> TauntSoundList {
		get { return tauntSoundList; }
		set { tauntSoundList = value; }
	}
}
