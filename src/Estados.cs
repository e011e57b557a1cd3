/*
 * Holds the match state that other scripts read and write: Estado starts at 4 and is set to 1
 * elsewhere to begin play, and turno alternates between 1 and 2. The three turn-change methods
 * each flip turno. Depending on the mode, they report the hit to scoring, the AI or the tutorial.
 * When turno goes back to 1, the player's turn is reset.
 */
using UnityEngine;

public class Estados : MonoBehaviour {


	public int Estado;
	public int turno;

	private int PuntosJugador1;
	private int PuntosJugador2;

	public MouseMovement player;
	public int saque = 1;

	private PuntosScript CP;
	private PuntosSurvival puntosSurvival;
	private GameState gameState;

	public AI cpu;
	public SurvivalAI cpuSurvival;

	public bool checkForLightExtensionActi;
	// The survival tutorial holds Estado at 4 (nothing plays) until ShowUIAfterSurvivalTutorial sets 1.
	public enum estado { SurvivalTutorial = 4 }
	// Use this for initialization
	void Start () {
		CP = GetComponent<PuntosScript>();
		puntosSurvival = GetComponent<PuntosSurvival>();
		gameState = GetComponent<GameState>();
		turno = 1;
		Estado = 4;
		saque = 1;
	}
	
	public void cambiarTurno()
	{  
		if (turno == 1)
		{
			debugmostrar.mostrar("EL NUEVO TURNO ES 2");
			turno = 2;
			ProfileData.SaveBallHits();

			// The branch depends on which AI reference is assigned. With only the survival AI, the
			// shot is registered without a rally. With only the regular AI, a rally is added and
			// the shot registered. With both or neither, only a rally is added.
			if (gameState.GetCurrentGame() != GameType.tutorial)
			{
				if (cpu == null && cpuSurvival != null)
				{
					cpuSurvival.RegistrarTiro();
				}
				else if (cpuSurvival == null && cpu != null)
				{
					CP.SumarRally();
					cpu.RegistrarTiro();
				}
				else
				{
					CP.SumarRally();
				}
			}
			else if (gameState.GetCurrentGame() == GameType.tutorial)
			{
				gameObject.GetComponent<TutorialState>().reportHit();
			}
			
		}
		else if (turno == 2)
		{
			debugmostrar.mostrar("EL NUEVO TURNO ES 1");
			turno = 1;
			if (gameState.GetCurrentGame() != GameType.tutorial && cpuSurvival == null)
			{
				CP.SumarRally();
			}

			player.resetTurn();
		}

		// A one-shot flag: the next turn change of this kind starts the extension once and then
		// clears it.
		if (checkForLightExtensionActi)
		{
			GetComponent<PuntosScript>().startExtension(true);
			checkForLightExtensionActi = false;
		}

    }

	public void cambiarTurnoSurvival(float fuerzaHit)
	{
		// When turno is not 1, it goes back to 1 only if a survival AI is assigned. Without one,
		// neither branch changes anything.
		if (turno == 1)
		{
			if (cpuSurvival != null)
			{	
				puntosSurvival.IncreaseHitCount(fuerzaHit);
				turno = 2;
				cpuSurvival.RegistrarTiro();
				ProfileData.SaveBallHits();

			}
		}
		else if (cpuSurvival != null)
		{
			turno = 1;
			player.resetTurn();

		}

	}

	public void cambiarTurnoTutorial()
	{

		if (turno == 1)
		{
			turno = 2;
		}

		else
		{
			turno = 1;
			player.resetTurn();
		}


	}
}
