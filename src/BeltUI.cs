using UnityEngine;
using System;

/// <summary>
/// Objeto de control de las misiones superior en el game survival y menuitems. Si una misión es completada,
/// el objeto mueve todas las misiones hacia la izquierda haciendo aparecer la siguiente misión.
/// </summary>
/// <remarks>
/// Aplica en survival e interconecta con Flurry, Facebook, MissionCenter, SurvivalUI, iTween, UILabel, UITexture, UILocalize
/// </remarks>

public class BeltUI : MonoBehaviour {

	public GameObject level;
	public GameObject mission1;
	public GameObject mission2;
	public GameObject mission3;
	public GameObject stars;
	public GameObject blackback;
	
	public string currentUnlock;
	
	private string[] missionArray;
	
	public bool isFinished;
	private bool isRewardApplied;
	
	private UILocalize mission1NameUI;
	private UILocalize mission1UI;	
	
	private UILocalize mission2NameUI;
	private UILocalize mission2UI;

	private UILocalize mission3NameUI;
	private UILocalize mission3UI;
	private UILocalize missionRankAndLevel;

	private UILocalize levelUI;

	private UITexture star1;
	private UITexture star2;
	private UITexture star3;
	
	private int levelProgress;
	private int lastMission;
	
	private MissionCenter missionCenter;
	private FlurryCenter flurryCenter;
	
	private int beltPositionX;
	private int beltItemPositionX;
	
	FacebookInit facebookGO;
	
	
	void OnEnable(){
		InitializeBeltUI();
		CheckForOtherUnlocks();
	}
	/// <summary>
	/// Runs on both pause and resume, and only refreshes the colours of held missions.
	/// </summary>
	void OnApplicationPause(){
		CheckForMissionComplete();	
	}
	
	/// <summary>
	/// Inicializar Objeto Belt UI
	/// </summary>
	private void InitializeBeltUI() {

		AspectRatioMissions();
		
		missionCenter = GameObject.Find("GameState").GetComponent<MissionCenter>();
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		facebookGO = GameObject.Find("FacebookGO").GetComponent<FacebookInit>();

		missionArray = missionCenter.LoadMissionsFromFile();
		// This is the list length, not the last index. The guards in ChangeMission1,
		// ChangeMission2 and ChangeMission3 depend on that.
		lastMission = missionArray.Length;

		levelUI = (UILocalize)level.GetComponent("UILocalize");

		mission1NameUI = (UILocalize)mission1.transform.FindChild("Label_Name").GetComponent("UILocalize");
		mission1UI = (UILocalize)mission1.transform.FindChild("Label_Mission").GetComponent("UILocalize");
		
		mission2NameUI = (UILocalize)mission2.transform.FindChild("Label_Name").GetComponent("UILocalize");
		mission2UI = (UILocalize)mission2.transform.FindChild("Label_Mission").GetComponent("UILocalize");

		mission3NameUI = (UILocalize)mission3.transform.FindChild("Label_Name").GetComponent("UILocalize");
		mission3UI = (UILocalize)mission3.transform.FindChild("Label_Mission").GetComponent("UILocalize");
		
		star1 = (UITexture)stars.transform.FindChild("Star1").GetComponent("UITexture");
		star2 = (UITexture)stars.transform.FindChild("Star2").GetComponent("UITexture");
		star3 = (UITexture)stars.transform.FindChild("Star3").GetComponent("UITexture");
		
		CurrentData();
		// The stored slot names are checked against the loaded list. A name not in the list marks
		// its slot complete, so the next MissionComplete replaces it instead of keeping a mission
		// that cannot be found.
		CheckNonExistentMission(EncryptedPlayerPrefs.GetString("currmission1"), 1);
		CheckNonExistentMission(EncryptedPlayerPrefs.GetString("currmission2"), 2);
		CheckNonExistentMission(EncryptedPlayerPrefs.GetString("currmission3"), 3);
		CheckForMissionComplete();
		refreshMissionsProgression();
		
	}
	/// <summary>
	/// Comprobar si se han desbloqueado otros elementos como paletas 
	/// </summary>
	private void CheckForOtherUnlocks() {
		
		bool isUnlock = GameObject.Find("GameState").GetComponent<SurvivalUI>().IsStaffUnlocked(); // chequear si hay algun unlock
		
		// When a staff unlock is shown, MissionComplete is not called during this enable, so the
		// mission changes wait for a later call.
		if(isUnlock && Time.timeScale > 0){ // chequear si se desbloqueo y si el juego sigue vigente
			GameObject.Find("GameState").GetComponent<SurvivalUI>().ShowStaffUnlocked();
		}else{
			MissionComplete();
		}
		
	}
	/// <summary>
	/// Chequear si alguna misión está en hold para cambiar el color y mostrar que está completa
	/// </summary>
	private void CheckForMissionComplete() {

		// Held missions are shown in the completed colour. Their stored state is left unchanged
		// here.
		if(EncryptedPlayerPrefs.GetInt("mission1hold", 0)==1){				
			ChangeMissionColor(mission1);
		}
		if(EncryptedPlayerPrefs.GetInt("mission2hold", 0)==1){				
			ChangeMissionColor(mission2);
		}
		if(EncryptedPlayerPrefs.GetInt("mission3hold", 0)==1){				
			ChangeMissionColor(mission3);
		}
			
	}
	/// <summary>
	/// Cambiar los holds por complete cuando el stage termina
	/// </summary>
	private void ChangeHoldToComplete(){	
		Transform g1 = base.transform.parent;
		Transform g2 = g1.parent;
		// Holds become completions only when this belt's grandparent object has "end" in its name.
		// On other screens, held missions only show the completed colour.
		if(g2.name.ToLower().Contains("end")){
			if(EncryptedPlayerPrefs.GetInt("mission1hold", 0)==1){
				EncryptedPlayerPrefs.SetInt("mission1complete",1);
			}
			if(EncryptedPlayerPrefs.GetInt("mission2hold", 0)==1){
				EncryptedPlayerPrefs.SetInt("mission2complete",1);
			}
			if(EncryptedPlayerPrefs.GetInt("mission3hold", 0)==1){
				EncryptedPlayerPrefs.SetInt("mission3complete",1);
			}
		}	
	}
	
	/// <summary>
	/// Resetear el hold de una misión específica 
	/// </summary>
	/// <param name="mission">GameObject de la misión</param>
	/// <param name="hold">Numero misión</param>
	private void ResetMissionHold(GameObject mission, int hold){
	
		// The key is built from the slot number. Example: slot 2 gives "mission2hold". Clearing it
		// stops CheckForMissionComplete from colouring the new mission as done.
		string missionHold = "mission"+hold+"hold";
		EncryptedPlayerPrefs.SetInt(missionHold,0);
		
		TweenColor.Begin(mission.transform.FindChild("Patch").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		TweenColor.Begin(mission.transform.FindChild("Divider").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		
	}
	
	/*---------------------CAMBIOS DE MISIÓN--------------------*/		
	
	/// <summary>
	/// Se encarga de saber qué misión no está completa y llama la función para efectuar el cambio
	/// </summary>
	public void MissionComplete() {
		
		// A time scale of 0 means the game is paused. Then no hold is promoted and no mission
		// changes.
		if(Time.timeScale > 0){
		
			ChangeHoldToComplete();
			
			// Chequear que misiones están completas para llamar el cambio pertinente.
			
			if(EncryptedPlayerPrefs.GetInt("mission1complete", 0)==1){
				ChangeMission1();
			}else if(EncryptedPlayerPrefs.GetInt("mission2complete", 0)==1 && EncryptedPlayerPrefs.GetInt("mission1complete", 0)==0){
				ChangeMission2();
			}else if(EncryptedPlayerPrefs.GetInt("mission3complete", 0)==1 && EncryptedPlayerPrefs.GetInt("mission1complete", 0)==0 && EncryptedPlayerPrefs.GetInt("mission2complete", 0)==0){
				ChangeMission3();
			}
	
			missionCenter.MissionCenterStart();
			GameObject.Find("GameState").GetComponent<SurvivalUI>().CheckFacebookPublishPermissionWindow();
			
		}
		
	}
	
	/// <summary>
	/// CurrentData() - guarda la información de lo que será inyectado a las misiones y el estatus del belt UI
	/// </summary>
	private void CurrentData() {		
		SelectMisionBeltText(EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget"),mission1NameUI,mission1UI);
		SelectMisionBeltText(EncryptedPlayerPrefs.GetString("currmission2", "16xMulti"),mission2NameUI,mission2UI);
		SelectMisionBeltText(EncryptedPlayerPrefs.GetString("currmission3", "make30Hits"),mission3NameUI,mission3UI);
		SelectLevelBeltText(EncryptedPlayerPrefs.GetInt("missionlevel",1),levelUI);
		
		levelProgress = EncryptedPlayerPrefs.GetInt("levelProgress", 0);
		
		// At 0, all three stars fade to 20% alpha. This covers the reset after a level-up.
		if(levelProgress == 0){
			TweenColor.Begin(star1.gameObject, 1f, new Color(1f,1f,1f,0.2f));
			TweenColor.Begin(star2.gameObject, 1f, new Color(1f,1f,1f,0.2f));
			TweenColor.Begin(star3.gameObject, 1f, new Color(1f,1f,1f,0.2f));
		}
		
		// These thresholds light the stars instantly to match the stored progress. The 1 s fade in
		// FillStars is only for the star that was just earned.
		if(levelProgress >= 33){
			TweenColor.Begin(star1.gameObject, 0.01f, new Color(1f,1f,1f,1f));
		}
		
		if(levelProgress >= 66){
			TweenColor.Begin(star2.gameObject, 0.01f, new Color(1f,1f,1f,1f));
		}
		
		if(levelProgress >= 99){
			TweenColor.Begin(star3.gameObject, 0.01f, new Color(1f,1f,1f,1f));
		}
		
	}

	/// <summary>
	/// ChangeMission1 () - Cambia la misión 1 a la siguiente.
	/// </summary>
	private void ChangeMission1() {
		
		facebookGO.PublishStory("complete","mission", EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget"));
		
		int currentMission = System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget"));
		int nextMission = currentMission+1;
		
		debugmostrar.mostrar("1current mission index"+currentMission);
		debugmostrar.mostrar("1nextmission index"+nextMission);
		
		flurryCenter.SaveMissionAnalytics(EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget"));
		
		// lastMission is the full list length, so this passes only while the next index is at most
		// length-2. Example: with 10 missions, current index 7 gives next 8, which passes. Current
		// index 8 gives next 9, which fails, so the slot keeps its mission and nothing animates,
		// logs or resets here.
		if(nextMission <= lastMission-2) {
			
			// Moves the candidate past the list positions of the other two slots so the belt never
			// shows a mission that is already in, or behind, another slot. Example: slot 1 at
			// index 3, slot 2 at 5, slot 3 at 6, so the candidate starts at 4 and stops at 7. A
			// slot whose stored name is not in the list gives IndexOf -1, which adds no condition.
			while(nextMission <= System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission2", "16xMulti")) || nextMission <= System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission3", "make30Hits"))) {
				nextMission++;
			}
			
			debugmostrar.mostrar("1nextmission index"+nextMission);
			
			// The skip loop can push the index past the end of the list. Past this bound the slot
			// is left as it is, so missionArray[nextMission] below never reads out of range.
			if(nextMission < missionArray.Length) {
				
				ResetMissionHold(mission1,1);
				
				iTween.MoveTo(this.gameObject, iTween.Hash("x",beltPositionX,"time",0.2f,"islocal",true,"easetype","easeOutQuad")); // movemos el belt hacia la izquierda
				
				blackback.active = true;
				TweenColor.Begin(blackback, 0.2f, new Color(1f,1f,1f,0.7f)); // agregar layer negro	
				
				// FillStars runs when this scale ends, about 1 s in (0.5 s delay plus 0.5 s). So
				// each changed slot adds exactly one step of star progress.
				iTween.ScaleTo(mission1, iTween.Hash("delay",0.5f,"time",0.5f,"scale",new Vector3(1.1f,1.1f,1f),"oncomplete","FillStars","oncompletetarget",this.gameObject)); //Efecto scale en misión
				
				TweenColor.Begin(mission1.transform.FindChild("Patch").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
				TweenColor.Begin(mission1.transform.FindChild("Divider").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
				
				
				// When the slide-out ends, NewMission1 runs with the new index. NewMission1 then
				// starts the change of slot 2 or 3 if those are complete, so several completions
				// play one after another instead of all at once.
				iTween.MoveTo(mission1, iTween.Hash("delay",2.5f,"x", beltItemPositionX,"time",0.2f,"islocal",true,"easetype","easeOutQuad","oncomplete","NewMission1","oncompleteparams", nextMission, "oncompletetarget",this.gameObject));
				// The new mission is stored before the animation runs. NewMission1 calls
				// CurrentData about 2.7 s later (2.5 s delay plus 0.2 s move), and by then it
				// reads this value, so the label changes while the item is off to the side.
				EncryptedPlayerPrefs.SetString("currmission1",missionArray[nextMission]);
				
			}
		}
	}
	
	/// <summary>
	/// NewMission1(int) - Imprime los datos de la nueva misión
	/// </summary>
	/// <param name="nextmission">Indice de la nueva misión en el array de misiones</param>
	private void NewMission1 (int nextmission) {
		
		CurrentData();
		
		// The buy, complete and hold flags for slot 1 are cleared only when both buy and complete
		// are set. A completed mission that was not bought keeps its complete flag.
		if(EncryptedPlayerPrefs.GetInt("mission1buy", 0)==1 && EncryptedPlayerPrefs.GetInt("mission1complete", 0)==1){
			EncryptedPlayerPrefs.SetInt("mission1buy", 0);
			EncryptedPlayerPrefs.SetInt("mission1complete", 0);
			EncryptedPlayerPrefs.SetInt("mission1hold", 0);
		}
		
		TweenColor.Begin(mission1.transform.FindChild("Patch").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		TweenColor.Begin(mission1.transform.FindChild("Divider").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		
		// Returns the item to local x 25 after the slide-out to beltItemPositionX. It then shrinks
		// from 1.1 back to normal size.
		iTween.MoveTo(mission1, iTween.Hash("delay", 0.5f, "x", 25,"time",0.2f,"islocal",true,"easetype","easeOutQuad"));	 // movemos la misión hacia atras		
		iTween.ScaleTo(mission1, iTween.Hash("delay",0.8f,"time",0.7f,"scale",new Vector3(1f,1f,1f))); //Efecto scale en misión
		
		if(EncryptedPlayerPrefs.GetInt("mission2complete", 0)==1){
			ChangeMission2();
		}else if(EncryptedPlayerPrefs.GetInt("mission3complete", 0)==1 && EncryptedPlayerPrefs.GetInt("mission2complete", 0)==0){
			ChangeMission3();
		}  
		
		// The progress text is cleared because it belonged to the mission that was replaced.
		mission1.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = String.Empty;
		
	}

	/// <summary>
	/// ChangeMission2 () - Cambia la misión 2 a la siguiente.
	/// </summary>
	private void ChangeMission2 () {
		
		facebookGO.PublishStory("complete","mission", EncryptedPlayerPrefs.GetString("currmission2", "16xMulti"));
		
		int currentMission = System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission2", "16xMulti"));
		int nextMission = currentMission+1;
		
		debugmostrar.mostrar("2current mission index"+currentMission);
		debugmostrar.mostrar("2nextmission index"+nextMission);
		
		flurryCenter.SaveMissionAnalytics(EncryptedPlayerPrefs.GetString("currmission2", "16xMulti"));
		
		if(nextMission <= lastMission-2) {
			while(nextMission <= System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget")) || nextMission <= System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission3", "make30Hits"))) {
				nextMission++;
			}
			
			debugmostrar.mostrar("2nextmission index"+nextMission);
			
			if(nextMission < missionArray.Length) {
				
				ResetMissionHold(mission2,2);
				iTween.MoveTo(this.gameObject, iTween.Hash("x",beltPositionX,"time",0.2f,"islocal",true,"easetype","easeOutQuad")); // movemos el belt hacia la izquierda
				
				blackback.active = true;
				TweenColor.Begin(blackback, 0.2f, new Color(1f,1f,1f,0.7f)); // agregar layer negro
					
				iTween.ScaleTo(mission2, iTween.Hash("delay",0.5f,"time",0.5f,"scale",new Vector3(1.1f,1.1f,1f),"oncomplete","FillStars","oncompletetarget",this.gameObject)); //Efecto scale en misión
				
				TweenColor.Begin(mission2.transform.FindChild("Patch").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
				TweenColor.Begin(mission2.transform.FindChild("Divider").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
				
				iTween.MoveTo(mission2, iTween.Hash("delay",2.5f,"x", beltItemPositionX,"time",0.2f,"islocal",true,"easetype","easeOutQuad","oncomplete","NewMission2","oncompleteparams", nextMission, "oncompletetarget",this.gameObject));
				
				EncryptedPlayerPrefs.SetString("currmission2",missionArray[nextMission]);
			}
		}
	}
	
	/// <summary>
	/// NewMission2(int) - Imprime los datos de la nueva misión
	/// </summary>
	/// <param name="nextmission">Indice de la nueva misión en el array de misiones</param>
	private void NewMission2 (int nextmission) {
		
		CurrentData();
		
		if(EncryptedPlayerPrefs.GetInt("mission2buy", 0)==1 && EncryptedPlayerPrefs.GetInt("mission2complete", 0)==1){
			EncryptedPlayerPrefs.SetInt("mission2buy", 0);
			EncryptedPlayerPrefs.SetInt("mission2complete", 0);
			EncryptedPlayerPrefs.SetInt("mission2hold", 0);
		}
		
		TweenColor.Begin(mission2.transform.FindChild("Patch").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		TweenColor.Begin(mission2.transform.FindChild("Divider").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		
		iTween.MoveTo(mission2, iTween.Hash("delay", 0.5f, "x", 25,"time", 0.2f,"islocal",true,"easetype","easeOutQuad"));// movemos la misión hacia atras		
		iTween.ScaleTo(mission2, iTween.Hash("delay",0.8f,"time",0.7f,"scale",new Vector3(1f,1f,1f))); //Efecto scale en misión
		
		if(EncryptedPlayerPrefs.GetInt("mission3complete", 0)==1){
			ChangeMission3();
		} 
		
		mission2.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = String.Empty;
	}

	/// <summary>
	/// ChangeMission3 () - Cambia la misión 3 a la siguiente.
	/// </summary>
	private void ChangeMission3 () {
		
		facebookGO.PublishStory("complete","mission", EncryptedPlayerPrefs.GetString("currmission3", "make30Hits"));
		
		int currentMission = System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission3", "make30Hits"));
		int nextMission = currentMission+1;
		
		debugmostrar.mostrar("3current mission index"+currentMission);
		debugmostrar.mostrar("3nextmission index"+nextMission);
		
		flurryCenter.SaveMissionAnalytics(EncryptedPlayerPrefs.GetString("currmission3", "make30Hits"));
		
		if(nextMission <= lastMission-2) {
			
			while(nextMission <= System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget")) || nextMission <= System.Array.IndexOf(missionArray,EncryptedPlayerPrefs.GetString("currmission2", "16xMulti"))) {
				nextMission++;
			}
			
			debugmostrar.mostrar("3nextmission index"+nextMission);
			
			if(nextMission < missionArray.Length) {
				
				ResetMissionHold(mission3,3);
				iTween.MoveTo(this.gameObject, iTween.Hash("x",beltPositionX,"time",0.2f,"islocal",true,"easetype","easeOutQuad")); // movemos el belt hacia la izquierda
				
				blackback.active = true;
				TweenColor.Begin(blackback, 0.2f, new Color(1f,1f,1f,0.7f)); // agregar layer negro
					
				
				iTween.ScaleTo(mission3, iTween.Hash("delay",0.5f,"time",0.5f,"scale",new Vector3(1.1f,1.1f,1f),"oncomplete","FillStars","oncompletetarget",this.gameObject)); //Efecto scale en misión
				
				TweenColor.Begin(mission3.transform.FindChild("Patch").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
				TweenColor.Begin(mission3.transform.FindChild("Divider").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
				
				iTween.MoveTo(mission3, iTween.Hash("delay",2.5f,"x", beltItemPositionX,"time",0.2f,"islocal",true,"easetype","easeOutQuad","oncomplete","NewMission3","oncompleteparams", nextMission, "oncompletetarget",this.gameObject));
				
				EncryptedPlayerPrefs.SetString("currmission3",missionArray[nextMission]);
			}
		}
	}
	
	/// <summary>
	/// NewMission3(int) - Imprime los datos de la nueva misión
	/// </summary>
	/// <param name="nextmission">Indice de la nueva misión en el array de misiones</param>
	private void NewMission3(int nextmission) {
		
		CurrentData();
		
		if(EncryptedPlayerPrefs.GetInt("mission3buy", 0)==1 && EncryptedPlayerPrefs.GetInt("mission3complete", 0)==1){
			EncryptedPlayerPrefs.SetInt("mission3buy", 0);
			EncryptedPlayerPrefs.SetInt("mission3complete", 0);
			EncryptedPlayerPrefs.SetInt("mission3hold", 0);
		}	
		
		TweenColor.Begin(mission3.transform.FindChild("Patch").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		TweenColor.Begin(mission3.transform.FindChild("Divider").gameObject, 0.1f, new Color(1f,1f,1f,1f));
		
		iTween.MoveTo(mission3, iTween.Hash("delay", 0.5f, "x", 25,"time", 0.2f,"islocal",true,"easetype","easeOutQuad")); // movemos la misión hacia atras		
		iTween.ScaleTo(mission3, iTween.Hash("delay",0.8f,"time",0.7f,"scale",new Vector3(1f,1f,1f))); //Efecto scale en misión
		
		mission3.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = String.Empty;
	}
	private void ChangeMissionColor(GameObject mission) {
		
		TweenColor.Begin(mission.transform.FindChild("Patch").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
		TweenColor.Begin(mission.transform.FindChild("Divider").gameObject, 0.5f, new Color(0.3f,1f,1f,1f));
		
	}

	/// <summary>
	/// FillStars() - Llena las estrellas que miden el progreso al siguiente level, crea level reward.
	/// </summary>
	private void FillStars(){
		
		// This is set once the first star fill has happened and is passed to the progress text on
		// later refreshes.
		isFinished = true;
		levelProgress = EncryptedPlayerPrefs.GetInt("levelProgress", 0);
		// Each completed mission adds 33. Three completions give 33, 66 and 99. The checks below
		// use ==, so a stored value that is not a multiple of 33 lights no star and never reaches
		// ChangeLevel.
		levelProgress = levelProgress + 33;
		EncryptedPlayerPrefs.SetInt("levelProgress", levelProgress);
		
		if(levelProgress == 33){
			TweenColor.Begin(star1.gameObject, 1f, new Color(1f,1f,1f,1f));
		}
		
		if(levelProgress == 66){
			TweenColor.Begin(star2.gameObject, 1f, new Color(1f,1f,1f,1f));
		}
		
		if(levelProgress == 99){
			TweenColor.Begin(star3.gameObject, 1f, new Color(1f,1f,1f,1f));
			// Reaching 99 raises the level. ChangeLevel sets progress back to 0, so the fourth
			// completion starts a new row of stars at 33.
			ChangeLevel();
		}		
	}

	/// <summary>
	/// ChangeLevel () - Sube el level de misión, reinicia el progreso de estrellas y otorga el level reward.
	/// </summary>
	private void ChangeLevel() {

		int currentMissionLevel = EncryptedPlayerPrefs.GetInt("missionlevel",1);
		EncryptedPlayerPrefs.SetInt("missionlevel", currentMissionLevel+1);
		levelProgress = 0;
		EncryptedPlayerPrefs.SetInt("levelProgress",levelProgress);
		
		// The level is read back after being stored, so the story and the reward use the saved
		// value. Example: level 4 becomes 5, which unlocks the champion paddle.
		int newMissionLevel = EncryptedPlayerPrefs.GetInt("missionlevel",1);
		facebookGO.PublishStory("reach","level", newMissionLevel.ToString());
		LevelReward(newMissionLevel);
		
		CurrentData();
	}

	/// <summary>
	/// UnlockChampionPaddle () - Activa paleta de campeón en survival
	/// </summary>
	private void UnlockChampionPaddle() {
		
		currentUnlock = "champion";
		EncryptedPlayerPrefs.SetInt("championlocked", 1);	
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "champion");
		EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
		
		Application.LoadLevelAdditive("Unlocks_Survival");
		
	}
	/// <summary>
	/// UnlockMasterPaddle () - Activa paleta de maestro en survival
	/// </summary>
	private void UnlockMasterPaddle () {
		
		currentUnlock = "master";
		EncryptedPlayerPrefs.SetInt("masterlocked", 1);	
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "master");
		EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
		
		Application.LoadLevelAdditive("Unlocks_Survival");
	}
	
	/// <summary>
	/// UnlockIdolPaddle () - Activa paleta de ídolo en survival
	/// </summary>
	private void UnlockIdolPaddle () {
		
		currentUnlock = "idol";
		EncryptedPlayerPrefs.SetInt("idollocked", 1);	
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "idol");
		EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
		
		Application.LoadLevelAdditive("Unlocks_Survival");
	
	}
	
	
	/// <summary>
	/// IncrementMarkerFrenzy () - Sube el nivel de la habilidad MarkerFrenzy
	/// </summary>
	private void IncrementMarkerFrenzy () {
		
		currentUnlock = "markerFrenzy";	
		
		// The frenzy level rises at most once per component instance. isRewardApplied is never set
		// back to false in this class. The unlock scene still loads every time.
		if(isRewardApplied == false){
			int currentMarkerFrenzyLevel = EncryptedPlayerPrefs.GetInt("markerfrenzylevel", 1);
			EncryptedPlayerPrefs.SetInt("markerfrenzylevel",currentMarkerFrenzyLevel+1);
			debugmostrar.mostrar("incremento de nivel de MarkerFrenzy");
			EncryptedPlayerPrefs.SetString("extrapower", "frenzy");
			isRewardApplied = true;
		}
	
		Application.LoadLevelAdditive("Unlocks_Survival");
	}
	
	/// <summary>
	/// IncrementTrainingWheels () - Muestra el alerta de que se han ganado ruedas adicionales de entrenamiento en survival
	/// </summary>
	private void IncrementTrainingWheels () {
		
		currentUnlock = "trainingWheels";	
		
		// The default of 2 is the starting count, so the first award stores 5.
		int currentWheels = EncryptedPlayerPrefs.GetInt("wheels", 2)+3;
		EncryptedPlayerPrefs.SetInt("wheels",currentWheels);
		debugmostrar.mostrar("incrementar Wheels + 1, TE LO GANASTEEEEEE");
		EncryptedPlayerPrefs.SetInt("senseiItemUnlock",1);
		Application.LoadLevelAdditive("Unlocks_Survival");
		
	}
	/// <summary>
	/// RewardExtraBall () - Muestra el alerta de que se ha ganado una bola extra en survival
	/// </summary>
	private void RewardExtraBall () {
		
		currentUnlock = "extraball";	
		
		int currentWheels = EncryptedPlayerPrefs.GetInt("extraballs", 0)+1;
		EncryptedPlayerPrefs.SetInt("extraballs",currentWheels);
		debugmostrar.mostrar("incrementar extraballs + 1, TE LO GANASTEEEEEE");
		EncryptedPlayerPrefs.SetInt("senseiItemUnlock",1);
		Application.LoadLevelAdditive("Unlocks_Survival");
		
	}
	/// <summary>
	/// RewardSuperPaddle () - Muestra el alerta de que se ha ganado un superpaddle en survival
	/// </summary>
	private void RewardSuperPaddle () {
		
		currentUnlock = "superPaddle";	
		
		int currentWheels = EncryptedPlayerPrefs.GetInt("bigpaddles", 0)+1;
		EncryptedPlayerPrefs.SetInt("bigpaddles",currentWheels);
		debugmostrar.mostrar("incrementar BIGPADDLES + 1, TE LO GANASTEEEEEE");
		EncryptedPlayerPrefs.SetInt("senseiItemUnlock",1);
		Application.LoadLevelAdditive("Unlocks_Survival");
		
	}
	/// <summary>
	/// RewardTimerReset () - Muestra el alerta de que se ha ganado un timer para resetear en survival
	/// </summary>
	private void RewardTimerReset () {
		
		currentUnlock = "timerReset";	
		
		int currentWheels = EncryptedPlayerPrefs.GetInt("timers", 0)+1;
		EncryptedPlayerPrefs.SetInt("timers",currentWheels);
		debugmostrar.mostrar("incrementar TIMERS + 1, TE LO GANASTEEEEEE");
		EncryptedPlayerPrefs.SetInt("senseiItemUnlock",1);
		Application.LoadLevelAdditive("Unlocks_Survival");
		
	}
	/// <summary>
	/// RewardFleaSpell () - Muestra el alerta de que se ha ganado un flea para achicar el marcador en survival
	/// </summary>
	private void RewardFleaSpell () {
		
		currentUnlock = "shrink";	
		
		int currentWheels = EncryptedPlayerPrefs.GetInt("fleas", 0)+1;
		EncryptedPlayerPrefs.SetInt("fleas",currentWheels);
		EncryptedPlayerPrefs.SetInt("senseiItemUnlock",1);
		Application.LoadLevelAdditive("Unlocks_Survival");
		
	}
	
	/// <summary>
	/// LevelReward(int) - Recibe los datos del level actual y otorga el reward de acuerdo al nivel - crea efecto de interfaz para premio
	/// </summary>
	/// <param name="level">Level de misión en Belt</param>
	private void LevelReward(int level) {
		
		// Levels with no case here give no reward, but the level still goes up.
		switch(level) {
		
		case 2:
			RewardExtraBall();
			break;
		case 3:
		case 6:
		case 9:
		case 12:
		case 15:
		case 18:
		case 21:
		case 24:
		case 27:
		case 30:
			IncrementMarkerFrenzy();
			break;
		case 4:
		case 13:
			IncrementTrainingWheels();
			break;
		case 5:
			UnlockChampionPaddle();
			break;
		case 7:
			RewardFleaSpell();
			break;
		case 8:
			RewardSuperPaddle();
			break;
		case 10:
			UnlockMasterPaddle();
			break;
		case 11:
			RewardTimerReset();
			break;
		case 20:
			UnlockIdolPaddle();
		break;
		}		
	}

	/// <summary>
	/// SelectMisionBeltText(string,UILocalize,UILocalize) - Traduce las etiquetas de misión del belt 
	/// </summary>
	/// <param name="currentMission">Misión actual</param>
	/// <param name="name">Etiqueta de nombre de misión de belt</param>
	/// <param name="description">Etiqueta de descripción de misión de belt</param>
	private void SelectMisionBeltText(string currentMission,UILocalize name, UILocalize description){
		
		debugmostrar.mostrar("Localizando etiquetas de Belt UI...");
		
		debugmostrar.mostrar("currentMission Localize: "+currentMission);
		
		for (int i=0;i<missionArray.Length;i++){
			
			// This is substring matching, so a name that is part of a longer entry also matches.
			// The localization keys are built from currentMission itself, not from the matched
			// entry. If nothing matches, the keys keep their previous values before Localize runs.
			if(missionArray[i].Contains(currentMission)) {
				
				name.key = "mission_"+currentMission;
				description.key = "belt_"+currentMission;
				break;			
			}
		}
		
		name.Localize();
		description.Localize();
		
		ScaleMissionBeltText(name.gameObject);
	}
	/// <summary>
	/// CheckNonExistentMission(string,int) - Revisa que el valor obtenido en la PlayerPrefs exista en las misiones cargadas, si no se encuentra entonces la pref es inválida y se completa a favor del usuario - evita el crash por misiones inexistentes
	/// </summary>
	/// <param name="currentMission">Misión actual</param>
	/// <param name="missionNumber">Número de columna a modificar</param>
	private void CheckNonExistentMission(string currentMission, int missionNumber) {
		
		bool hasMission = false;
		
		for (int i=0;i<missionArray.Length;i++){
			
			if(missionArray[i].Contains(currentMission)) {				
				hasMission = true;
				break;			
			}
		}
		// Missing means no list entry contains the stored name as a substring.
		if(hasMission == false){
			EncryptedPlayerPrefs.SetInt("mission"+missionNumber+"complete", 1);
		}		
	}
	/// <summary>
	/// SelectLevelBeltText(int,UILocalize) - Traduce el level del belt
	/// </summary>
	/// <param name="missionLevel">Level de misión actual</param>
	/// <param name="label">Etiqueta de nombre de misión de belt</param>
	private void SelectLevelBeltText(int missionLevel,UILocalize label){
		
		label.key = "SurvBeltLvl"+missionLevel;
		label.Localize();
	}
	/// <summary>
	/// ScaleMissionBeltText(GameObject) - Escalar tamaño de etiqueta de missión en belt por idioma
	/// </summary>
	/// <param name="label">Etiqueta de nombre de misión</param>
	private void ScaleMissionBeltText(GameObject label){
		ScaleLabel scale;

		scale = label.GetComponent<ScaleLabel>();
		scale.GetScaleValueFromKey(label);		
	}
	
	
	/// <summary>
	/// CompleteFacebookShare() - Completa la misión de compartir si es que ésta fue asignada al usuario
	/// </summary>
	public void CompleteFacebookShare(){
		
		string mission1 = EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget");
		string mission2 = EncryptedPlayerPrefs.GetString("currmission2", "16xMulti");
		string mission3 = EncryptedPlayerPrefs.GetString("currmission3", "make30Hits");
		
		if(Time.timeScale > 0){

			// A share acts only on the slot that holds "shareScore". It moves on only when no
			// lower-numbered slot is complete, which matches the order used in MissionComplete.
			if(mission1=="shareScore"){
				if(EncryptedPlayerPrefs.GetInt("mission1complete", 0)==1){
					ChangeMission1();
				}
			}else if(mission2=="shareScore"){
				if(EncryptedPlayerPrefs.GetInt("mission2complete", 0)==1 && EncryptedPlayerPrefs.GetInt("mission1complete", 0)==0){
					ChangeMission2();
				}
			}else if(mission3=="shareScore"){
				if(EncryptedPlayerPrefs.GetInt("mission3complete", 0)==1 && EncryptedPlayerPrefs.GetInt("mission1complete", 0)==0 && EncryptedPlayerPrefs.GetInt("mission2complete", 0)==0){
					ChangeMission3();
				}
			}
	
		}
	}
	/// <summary>
	/// Chequea si el aspect ratio del dispositivo es widescreen para variar el movimiento del belt
	/// </summary>
	private void AspectRatioMissions() {
		
		float aspectRatio = (float)Screen.width/(float)Screen.height;
		
		// 16:9 screens (1.78) and wider slide mission items to 840. Narrower screens, such as 4:3
		// (1.33), use 820. The belt target is 625 in both cases.
		if(aspectRatio >= 1.7f) {
			beltPositionX = 625;
			beltItemPositionX = 840;
		} else {
			beltPositionX = 625;
			beltItemPositionX = 820;
		}	
		
		
		
	}
	
	
	/// <summary>
	/// Refresh all the texts for missions.
	/// </summary>
	private void refreshMissionsProgression(){
		
		if(EncryptedPlayerPrefs.GetInt("mission1hold", 0)==0){
			// A held mission shows no progress text. Otherwise the text comes from missionCenter
			// for slot 1, using isFinished.
			mission1.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = missionCenter.getMissionProgress(1,isFinished);
		}else{
			mission1.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = String.Empty;
		}
		
		if(EncryptedPlayerPrefs.GetInt("mission2hold", 0)==0){
			mission2.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = missionCenter.getMissionProgress(2,isFinished);
		}else{
			mission2.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = String.Empty;
		}
		
		if(EncryptedPlayerPrefs.GetInt("mission3hold", 0)==0){			
			mission3.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = missionCenter.getMissionProgress(3,isFinished);	
		}else{
			mission3.transform.FindChild("Label_Left").gameObject.GetComponent<UILabel>().text = String.Empty;
		}
		
	}
}
