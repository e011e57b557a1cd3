/*
 * Holds per-character data for this player: animation clip names for each shot direction and
 * taunt, a number per shot, a paddle bone name, and lists of hit, celebrate and lament sounds.
 * Awake fills in every value and builds the sound lists from the inspector clips. After that,
 * other code reads or replaces the values through the public properties.
 */
using UnityEngine;
using System.Collections.Generic;
public class Yu : MonoBehaviour {

	/// <summary>
	/// Backing fields for the name properties. AnimationNames sets them, except paddleBone, which
	/// BoneNames sets.
	/// </summary>
	string rightNear;
	string rightMid;
	string rightFar;
	string leftNear;
	string leftMid;
	string leftFar;
	string idleLeft;
	string idleRight;
	string celebrate01;
	string intro;
	string lament01;
	string outroWin;
	string outroLose;
	string serve;
	string center;
	string paddleBone;

	/// <summary>
	/// SoundList copies these inspector clips into lists at Awake, so reassigning a field
	/// afterwards does not change the lists.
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
	public AudioClip serveSound;
	public AudioClip loseCupSound;
	public AudioClip winCupSound;
	public AudioClip hitShrinkSound;
	public AudioClip serveShrinkSound;
	public AudioClip tauntSound01;
	public AudioClip tauntSound02;

	/// <summary>
	/// Set by HitFrameValues; for example, RightNear gets 8 and Serve gets 33.
	/// </summary>
	int rightNearHit;
	int rightMidHit;
	int rightFarHit; 
	int leftNearHit;
	int leftMidHit;
	int leftFarHit;
	int centerHit;
	int serveHit;

	List<AudioClip> hitSoundList;
	List<AudioClip> celebrateSoundList;
	List<AudioClip> lamentSoundList;



	/// <summary>
	/// Unity runs Awake before any Start, so values read in other components' Start already hold
	/// these defaults. Each setup step writes through the properties.
	/// </summary>
	void Awake() {
		AnimationNames();
		HitFrameValues();
		SoundList();
		BoneNames();
	}

	void AnimationNames() {
		RightFar = "RightFar";
		RightMid = "RightMid";
		RightNear = "RightNear";
		LeftNear = "LeftNear";
		LeftMid = "LeftMid";
		LeftFar = "LeftFar";
		IdleLeft = "IdleLeft";
		IdleRight = "IdleRight";
		// Several roles share a clip: Celebrate01, Intro and OutroWin all name "Taunt01", and
		// Lament01 and OutroLose name "Taunt02". These are separate strings, so replacing one
		// property leaves the others as they are.
		Celebrate01 = "Taunt01";
		Intro = "Taunt01";
		Lament01 = "Taunt02";
		OutroWin = "Taunt01";
		OutroLose = "Taunt02";
		Serve = "ServeLeft";
		Center = "Center";
	}

	void HitFrameValues() {
		RightNearHit = 8;
		RightMidHit = 7;
		RightFarHit = 14;
		LeftNearHit = 9;
		LeftMidHit = 10;
		LeftFarHit = 12;
		CenterHit = 7;
		ServeHit = 33;
	}

	/// <summary>
	/// Each call makes new lists. The hit list always gets 15 entries in a fixed order, and
	/// unassigned inspector slots go in as null at their index. The celebrate list gets
	/// tauntSound01 and the lament list gets tauntSound02, matching the Taunt01 and Taunt02
	/// animation roles.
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
		celebrateSoundList.Add(tauntSound01);
		lamentSoundList.Add(tauntSound02);
	}

	void BoneNames() {
		PaddleBone = "yuRPalm";
	}

	/// <summary>
	/// Plain get/set properties with no checks, so any caller can overwrite a value at any time,
	/// null included.
	/// </summary>
	public string Center {
		get {
			return this.center;
		}
		set {
			center = value;
		}
	}

	public int CenterHit {
		get {
			return this.centerHit;
		}
		set {
			centerHit = value;
		}
	}

	public string IdleLeft {
		get {
			return this.idleLeft;
		}
		set {
			idleLeft = value;
		}
	}

	public string IdleRight {
		get {
			return this.idleRight;
		}
		set {
			idleRight = value;
		}
	}

	public string LeftFar {
		get {
			return this.leftFar;
		}
		set {
			leftFar = value;
		}
	}

	public int LeftFarHit {
		get {
			return this.leftFarHit;
		}
		set {
			leftFarHit = value;
		}
	}

	public string LeftMid {
		get {
			return this.leftMid;
		}
		set {
			leftMid = value;
		}
	}

	public int LeftMidHit {
		get {
			return this.leftMidHit;
		}
		set {
			leftMidHit = value;
		}
	}

	public string LeftNear {
		get {
			return this.leftNear;
		}
		set {
			leftNear = value;
		}
	}

	public int LeftNearHit {
		get {
			return this.leftNearHit;
		}
		set {
			leftNearHit = value;
		}
	}

	public string RightFar {
		get {
			return this.rightFar;
		}
		set {
			rightFar = value;
		}
	}

	public int RightFarHit {
		get {
			return this.rightFarHit;
		}
		set {
			rightFarHit = value;
		}
	}

	public string RightMid {
		get {
			return this.rightMid;
		}
		set {
			rightMid = value;
		}
	}

	public int RightMidHit {
		get {
			return this.rightMidHit;
		}
		set {
			rightMidHit = value;
		}
	}

	public string RightNear {
		get {
			return this.rightNear;
		}
		set {
			rightNear = value;
		}
	}

	public int RightNearHit {
		get {
			return this.rightNearHit;
		}
		set {
			rightNearHit = value;
		}
	}

	public string Serve {
		get {
			return this.serve;
		}
		set {
			serve = value;
		}
	}

	public int ServeHit {
		get {
			return this.serveHit;
		}
		set {
			serveHit = value;
		}
	}

	public string Celebrate01 {
		get {
			return this.celebrate01;
		}
		set {
			celebrate01 = value;
		}
	}

	public string Intro {
		get {
			return this.intro;
		}
		set {
			intro = value;
		}
	}

	public string Lament01 {
		get {
			return this.lament01;
		}
		set {
			lament01 = value;
		}
	}

	public string OutroWin {
		get {
			return this.outroWin;
		}
		set {
			outroWin = value;
		}
	}

	public string OutroLose {
		get {
			return this.outroLose;
		}
		set {
			outroLose = value;
		}
	}

	public string PaddleBone {
		get {
			return this.paddleBone;
		}
		set {
			paddleBone = value;
		}
	}

	/// <summary>
	/// The getter returns the live list, so callers that add or remove clips change what this
	/// component holds. The setter replaces the whole list.
	/// </summary>
	public List<AudioClip> HitSoundList {
		get {
			return this.hitSoundList;
		}
		set {
			hitSoundList = value;
		}
	}

	public List<AudioClip> CelebrateSoundList {
		get {
			return this.celebrateSoundList;
		}
		set {
			celebrateSoundList = value;
		}
	}

	public List<AudioClip> LamentSoundList {
		get {
			return this.lamentSoundList;
		}
		set {
			lamentSoundList = value;
		}
	}


}
