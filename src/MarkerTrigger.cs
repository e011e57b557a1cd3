/*
 * Routes ball hits on a marker to a scoring component chosen by the game mode stored under
 * "currentgame". Start caches the game state and the marker components once, and OnTriggerEnter
 * then uses the object's own name and the current turno to register either a hit or a bullseye. In
 * the tournament-style modes the collider switches itself off after a registered hit, and OnEnable
 * turns it back on.
 */
using UnityEngine;

public class MarkerTrigger : MonoBehaviour {

	

	
	private GameType currentGame;
	private MarkerPower MarkerTournament;
    private MarkerPower MarkerTournament2;
	private MarkerScore MarkerSurvival;
	private MarkerScore MarkerFrenzy;
	private Estados Control;
    
    public GameObject mF;
    public bool isFrenzy;
	// Use this for initialization
	void Start () {
		currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
		Control = GameObject.Find("GameState").GetComponent<Estados>();
		MarkerTournament = GameObject.FindGameObjectWithTag("MarkerPower").GetComponent<MarkerPower>();
        if (currentGame == (GameType.split))
        {
            MarkerTournament2 = GameObject.FindGameObjectWithTag("MarkerPower2").GetComponent<MarkerPower>();
        }
		// Reads a MarkerScore from the same tagged object that supplies MarkerTournament, so that
		// one object serves both scoring styles.
		MarkerSurvival = GameObject.FindGameObjectWithTag("MarkerPower").GetComponent<MarkerScore>();
	   if (currentGame == GameType.survival)
	   {
	        // mF is only read in survival mode; in every other mode MarkerFrenzy stays null.
	        MarkerFrenzy = mF.GetComponent<MarkerScore>();
	   }
	}
	
	void OnEnable () {
		this.GetComponent<Collider>().enabled = true;
	}
	
	void  OnTriggerEnter ( Collider other  ){

		if (currentGame == GameType.tournament || currentGame == GameType.tutorial || currentGame == GameType.onlinematch || currentGame == GameType.split){

			// turno 2 scores for the first MarkerPower. In split mode, turno 1 falls through to
			// the branch below and scores for the second player's marker instead.
			if ( other.name == "Ball" && Control.turno == 2)
			{
				if ( name == "Marker" ||  name ==  "MarkerPower" || name == "MarkerCoin" ){
					// The collider is only disabled when the target component exists, so a missing
					// marker leaves the trigger active.
					if (MarkerTournament) {
						MarkerTournament.registrarHit();
						this.GetComponent<Collider>().enabled = false;
					}
				}
				if ( name == "Marker_centro"){
					if (MarkerTournament) {
						MarkerTournament.registrarBulleye();
						this.GetComponent<Collider>().enabled = false;
					}
				}

			}
            else if (currentGame == GameType.split && other.name == "Ball" && Control.turno == 1)
            {
                if (name == "Marker" || name == "MarkerPower" || name == "MarkerCoin")
                {
                    if (MarkerTournament2) {
                        MarkerTournament2.registrarHit();
                        this.GetComponent<Collider>().enabled = false;
                    }
                }
                if (name == "Marker_centro")
                {
                    if (MarkerTournament2) {
                        MarkerTournament2.registrarBulleye();
                        this.GetComponent<Collider>().enabled = false;
                    }
                }

            }
        }

		if (currentGame == GameType.survival)
		{

			if(isFrenzy){//modo Frenzy

				// Survival and frenzy look up GameState again on every trigger instead of using
				// Control. They also never disable the collider, so repeated contacts can score
				// more than once.
				if (other.name == "Ball"  && GameObject.Find("GameState").GetComponent<Estados>().turno == 2 )
				{
					if ( name == "Marker2x" || name == "Marker4x" || name == "Marker8x" || name == "MarkerFocus" || name == "MarkerHoly"  ||  name ==  "MarkerPower" || name == "MarkerCoin" ){
						if (MarkerFrenzy)
							MarkerFrenzy.registrarHit();
					}
					if ( name == "Marker_centro"){
						if (MarkerFrenzy)
						MarkerFrenzy.registrarBulleye();
					}

				}


			}else{//Survival

				if (other.name == "Ball"  && GameObject.Find("GameState").GetComponent<Estados>().turno == 2 )
				{

					if ( name == "Marker2x" || name == "Marker4x" || name == "Marker8x" || name == "MarkerFocus" || name == "MarkerHoly"  ||  name ==  "MarkerPower" || name == "MarkerCoin" ){
						if (MarkerSurvival)
							MarkerSurvival.registrarHit();
					}
					if ( name == "Marker_centro"){
						if (MarkerSurvival.GetComponent<MarkerScore>())
						MarkerSurvival.registrarBulleye();
					}

				}

			}

		}
	}
}
