using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opponent with only a slide, a near hit and a serve, plus celebrate and lament sound lists built
/// from the same clips as the other lists.
/// </summary>
public class Slay : MonoBehaviour {
	
	//All of the strings allow you to change animations without re-assigning them in the animation dropdown
	private string slide;
	private string near;
	
	private string center;
	private string serve;
	private string idleRight;
	
	private string paddleBone;
	
	private string taunt01;
	private string taunt02;
	
	//These control the creation of the hit effect. The ints break up the timeline into slices.
	private int nearHit;
	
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
	public AudioClip hitSound16;
	
	public AudioClip serveSound;
	public AudioClip slideSound;
	
	public AudioClip tauntSound01;
	public AudioClip tauntSound02;
	
	public AudioClip serveShrinkSound;
	public AudioClip hitShrinkSound;
	public AudioClip loseCupSound;
	public AudioClip winCupSound;
	
	List<AudioClip> hitSoundList;
	List<AudioClip> tauntSoundList;
	List<AudioClip> celebrateSoundList;
	List<AudioClip> lamentSoundList;

	//This script calls to assign the variables, right now
	private void Awake () {
		AnimationNames ();
		HitFrameValues ();
		SoundList();
		BoneNames();
	}
	
	//Simple function that assigns the string names to the animations
	private void AnimationNames () {
		// Center is never assigned here, so center stays null; only the clips below have names.
		slide = "Slide01";
		near = "Hit01";
		
		serve = "Serve";
		// Idle is backed by the idleRight field.
		Idle = "Idle";
		taunt01 = "Taunt01";
		taunt02 = "Taunt02";
	}

	private void HitFrameValues () {
		// Hit frames for Near and Serve only; the serve hit lands late, at frame 37.
		NearHit = 3;
		ServeHit = 37;
	}
	
	private void SoundList() {
		hitSoundList = new List<AudioClip> ();
		tauntSoundList = new List<AudioClip>();
		lamentSoundList = new List<AudioClip>();
		celebrateSoundList = new List<AudioClip>();
		
		//Add the sounds to the hitSound List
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
		hitSoundList.Add (hitSound16);
		
		//Add the sounds to the tauntSound List
		tauntSoundList.Add (tauntSound01);
		tauntSoundList.Add (tauntSound02);
		
		
		// Celebrate and lament lists share clips with the hit and taunt lists, e.g. tauntSound01
		// and hitSound16, so reassigning one of those slots changes both lists.
		celebrateSoundList.Add (tauntSound01);
		celebrateSoundList.Add (hitSound16);
		celebrateSoundList.Add (hitSound07);
		
		// Lament draws from the cup-loss and shrink sounds as well as a taunt; each list always
		// has 3 entries, nulls included.
		lamentSoundList.Add (loseCupSound);
		lamentSoundList.Add (tauntSound02);
		lamentSoundList.Add (hitShrinkSound);
		
	}
	
	private void BoneNames () {
		// Must match a bone name in this character's rig.
		paddleBone = "SlayRArmPalm";
	}
	
	/// <summary>
	/// Reads and writes the idleRight field; no separate idle field exists.
	/// </summary>
	public string Idle {
		get { return idleRight; }
		set { idleRight = value; }
	}
	
	public string Near {
		get { return near; }
		set { near = value; }
	}
	
	public string PaddleBone {
		get { return paddleBone; }
		set { paddleBone = value; }
	}
	
	public string Slide {
		get { return slide; }
		set { slide = value; }
	}
	
	public string Serve {
		get { return serve; }
		set { serve = value; }
	}
	
	public string Taunt01 {
		get { return taunt01; }
		set { taunt01 = value; }
	}
	
	public string Taunt02 {
		get { return taunt02; }
		set { taunt02 = value; }
	}
	
	public int ServeHit {
		get { return serveHit; }
		set { serveHit = value; }
	}
	
	public int NearHit {
		get { return nearHit; }
		set { nearHit = value; }
	}
	
	public List<AudioClip> HitSoundList {
		get { return hitSoundList; }
		set { hitSoundList = value; }
	}
	
	public List<AudioClip> TauntSoundList {
		get { return tauntSoundList; }
		set { tauntSoundList = value; }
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
