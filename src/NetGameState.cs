/*
 * Keeps match setup in step between two peers: who serves, when both are ready, and the state,
 * turn and serve sent from the other side. Each peer calls itself 1 and the opponent 2, so
 * received turn and serve values are swapped. Point and service calls are forwarded to the peer's
 * PuntosScript.
 */
using UnityEngine;

public class NetGameState : MonoBehaviour {
	private int serverPoints;
	private int clientPoints;
	
	public int remoteServiceTurn;
	public int localServiceTurn;
	
	private string endGameMessage;
	private bool end;
	
	public bool localReady = false;
	public bool remoteReady = false;
	
	private GameState gameState;
	
	public Estados estado;
	
	public bool wait = false;

    public bool earlyACK = false;
	
	void Start () {
		serverPoints = 0;
		clientPoints = 0;
		remoteServiceTurn = 0;
		localServiceTurn = 0;
		end = false;
		localReady = false;
		remoteReady = false;
		wait = false;
		//Referencias
		gameState = GameObject.Find("GameState").GetComponent<GameState>();
		estado = GameObject.Find("GameState").GetComponent<Estados>();
	}
	
	public void GameStateSender(int state, int turn, int saque)
	{
		debugmostrar.mostrar("Game state RPSent");
		GetComponent<NetworkView>().RPC("GameStateRPC",RPCMode.Others,state,turn,saque);
	}
	
	/// <summary>
	/// Sends the current remoteReady. If the peer's ready has not arrived yet, the peer receives
	/// false and sets earlyACK. Because the message is buffered, a peer that connects later still
	/// gets it.
	/// </summary>
	public void ReadyToPlay()
	{		
		localReady = true;
		GetComponent<NetworkView>().RPC("GetReady",RPCMode.OthersBuffered,remoteReady);
		debugmostrar.mostrar("ENvio estado de ready");
	}
	
	/// <summary>
	/// Picks 1 or 2 once, since Random.Range's int upper bound is exclusive. After that, a non-zero
	/// localServiceTurn, set here or by GetServiceTurnRPC, makes later calls return at once.
	/// </summary>
	public void ServiceTurn()
	{		
		if (localServiceTurn != 0)
		{
			return;
		}
		localServiceTurn = Random.Range(1,3);
		estado.saque = localServiceTurn;
		GetComponent<NetworkView>().RPC("GetServiceTurnRPC",RPCMode.OthersBuffered,localServiceTurn);
		debugmostrar.mostrar("Soy el servidor y decido el saque. Local es saque: " + localServiceTurn);
	}
	
	[RPC]private void GetServiceTurnRPC(int turn)
	{
		remoteServiceTurn = turn;
		// The peer sent its own view, so the value is swapped: 1 becomes 2, and any other value
		// becomes 1.
		localServiceTurn = (remoteServiceTurn == 1? 2 : 1);
		estado.saque = localServiceTurn;
		debugmostrar.mostrar("Soy el cliente y recibi el saque. Local es saque: " + localServiceTurn);
	}
	
	[RPC]private void GetReady(bool cant)
	{
        if (!cant)
        {
            earlyACK = true;
        }

		remoteReady = true;
		debugmostrar.mostrar("Recibi ready");
		
		// Leaves state 6 once the peer is ready: turno 2 gives state 2 and turno 1 gives state 1;
		// any other turno keeps 6.
		if (estado.Estado == 6)
		{
			if (estado.turno == 2)
			{
				estado.Estado = 2;
			}
			else if (estado.turno == 1)
			{
				estado.Estado = 1;
			}
		}	
	}
	
	public void sumarPuntoJugadorRemoto()
	{
		GetComponent<NetworkView>().RPC("SumarPuntoJugador",RPCMode.Others);		
	}
	
	[RPC]private void SumarPuntoJugador()
	{		
		gameState.GetComponent<PuntosScript>().remotePlayerPoint(); //Sumo punto
	}
	
	public void sumarPuntoOponenteRemoto()
	{
		GetComponent<NetworkView>().RPC("SumarPuntoOponente",RPCMode.Others);		
	}
	
	[RPC]private void SumarPuntoOponente()
	{
		gameState.GetComponent<PuntosScript>().remoteOponentPoint();  //Dejo que el oponente sume mi punto
		
	}
	
	[RPC] private void activateServRPC()
	{
		gameState.GetComponent<PuntosScript>().remoteActivateService();
	}
	
	public void activateServ()
	{
		GetComponent<NetworkView>().RPC("activateServRPC",RPCMode.Others);
	}
    
	[RPC] private void PointScored (bool server){
		if(server){
			serverPoints++;
		} else {
			clientPoints++;
		}		
	}
	
	[RPC] private void GameFinished(bool server)
	{
		end = true;		
		if(server){
			endGameMessage = "You lost";
		} else {
			endGameMessage = "You Win!";
		}
	}
	
	/// <summary>
	/// Acts only on a client. States 1 and 2 are swapped, 3 to 5 are copied, and anything else is
	/// ignored. For turn and serve, 1 becomes 2 and every other value becomes 1, e.g. turn 2
	/// becomes 1 and turn 0 also becomes 1.
	/// </summary>
	[RPC] private void GameStateRPC(int state, int turn, int saque)
	{
		if (Network.isClient)
		{
			debugmostrar.mostrar("GameState Recieved in the Client from the server FUCK");
			
			if (state == 2)
			{
				estado.Estado = 1;
			}
			else if (state == 1)
			{
				estado.Estado = 2;
				debugmostrar.mostrar("Cambio a estado 2");
			}
			else if (state == 3 || state == 4 || state == 5)
			{
				estado.Estado = state;
			}
			
			if(turn == 1)
			{
				estado.turno = 2;
			}
			else
			{
				estado.turno = 1;
			}
			
			if(saque == 1)
			{
				estado.saque = 2;
			}
			else
			{
				estado.saque = 1;
			}
		}
	}
}
