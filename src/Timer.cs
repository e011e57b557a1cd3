/*
 * Runs a nine-step countdown on a label and, when it reaches zero, leaves the match for the
 * intermediate loading scene. RewindTimer starts a 1.5 s punch-scale whose oncomplete calls
 * ChangeTimer. ChangeTimer lowers the count and either starts the next punch or, at zero, plays a
 * short final punch that calls LoadMainMenu. If skill points remain, the skill scene is loaded on
 * top first, and the countdown waits until Confirmed is set.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {

	public UILabel timer;
	private const int maxTime = 9;
	FlurryCenter flurryCenter;
	private int minTime;
	private int time;
	private bool skillLevelUIActive = false;
	public bool Confirmed;
	
	// Use this for initialization
	void Awake(){
		// The UISKILL check stops the skill scene from loading a second time when its UI is
		// already present.
		if(EncryptedPlayerPrefs.GetInt("SPleft",0) > 0 && !GameObject.Find("UISKILL")){
			Application.LoadLevelAdditive("SkillLevel");
			skillLevelUIActive = true;
		}
	}
	
	void Start () {
		timer.text = maxTime.ToString();
		time = maxTime;
		flurryCenter = GameObject.Find ("Flurry").GetComponent<FlurryCenter>();
		
		PlayCountdownSound();
	}
	
	// Update is called once per frame
	void Update () {
		if(skillLevelUIActive && Confirmed){
			skillLevelUIActive = false;
			RewindTimer();
		}
	}
	
	void OnEnable() {
		// While the skill scene is up, the first punch is deferred to Update.
		if(!skillLevelUIActive){
			RewindTimer();
		}
	}
	
	void OnClick(){
	}

	void RewindTimer(){
		debugmostrar.mostrar("Haciendo rewind del timer...");
		GameObject son = timer.gameObject;
		Hashtable hash = new Hashtable();
		hash.Add("name", "PunchTimer");
		hash.Add("x", 100f);
		hash.Add("y", 100f);
		hash.Add("time", 1.5f);
		hash.Add("oncomplete", "ChangeTimer");
		hash.Add("oncompletetarget", this.gameObject);
		
		iTween.PunchScale(son, hash);
	}
	
	void ChangeTimer(){
		// Trace: the count drops from 9 to 8 after the first 1.5 s punch. The ninth call reaches
		// 0, so about 13.5 s pass before the final punch.
		time = time-1;
		debugmostrar.mostrar("tiempo = "+time);
		timer.text = time.ToString();
		
		if(time > 0){
			PlayCountdownSound();
			RewindTimer();
		} else if(time == 0){
			ReturnToMainMenu();
		}
	}
	
	void ChangeTimerOnClick(){
		debugmostrar.mostrar("Cambiando timer al hacer click...");
		// The named tween is stopped first so that its own oncomplete cannot also decrement the
		// count.
		iTween.StopByName("PunchTimer");
		ChangeTimer();
	}
	
	void LoadMainMenu(){ //se ejecuta al finalizar el tiempo del countdown
		string cupnum = EncryptedPlayerPrefs.GetString("currentcup");
		string currentCupMatchDone = "currentmatch" + cupnum;
		// Marks the current cup's match as done under "currentmatch" plus the stored cup value.
		EncryptedPlayerPrefs.SetInt(currentCupMatchDone, 1);

		flurryCenter.SaveToMainAnalytics();
		SuspendMatch.ClearSuspendValues();
		SuspendMatch.ClearServiceSuspendValues();
		SuspendMatch.SaveSuspendState(0);
		Application.LoadLevel("Loading_Intermedio");
	}
	
	void ReturnToMainMenu(){
		GameObject son = timer.gameObject;
		Hashtable hash = new Hashtable();
		hash.Add("time", 0.3f);
		hash.Add("oncomplete", "LoadMainMenu");
		hash.Add("oncompletetarget", this.gameObject);
		
		iTween.PunchScale(son, hash);
	}
	
	public void ResetTimer(){
		// This resets only the count and the label. A running punch continues, and its next
		// ChangeTimer counts down from 9.
		time = maxTime;
		timer.text = maxTime.ToString();
	}

	void PlayCountdownSound(){
		GameObject counter = (GameObject)Instantiate(Resources.Load("Sound/CounterDefeatClip", typeof(GameObject)));
	}
}
