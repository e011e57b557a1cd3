/*
 * Handles per-player network setup and post-match messages: a view ID for the local player, the
 * rematch handshake, a remote big paddle and emoticons. The first peer to ask for a rematch sends
 * RematchRPC, which sets rematchOK on the other peer. When that peer then calls Rematch, it tells
 * the first to load and loads too, so both reload OnlineMatch.
 */
using UnityEngine;

public class NetPlayer : MonoBehaviour {
	public bool BigPaddleActive=false;
	public Transform player1;
	bool rematchOK = false;
	public Transform player2;
	Vector3 position;
	
	public bool rematchReady = false;
	
	NetworkGrading netGrading;
	
	// Use this for initialization
	void Start () {		
		// The new view ID goes onto Player1 Network and is sent buffered, so the peer gives its
		// Player2 the same ID and the two objects share one NetworkView identity.
		NetworkViewID viewID = Network.AllocateViewID();
		NetworkView nView = GameObject.Find("Player1 Network").GetComponent<NetworkView>();
		nView.viewID = viewID;
		GetComponent<NetworkView>().RPC("AllocateNetworkID", RPCMode.OthersBuffered, viewID);
		rematchReady = false;
		
		netGrading = GameObject.Find("GameState").GetComponent<NetworkGrading>();
		
		
	}
	
	[RPC] void AllocateNetworkID(NetworkViewID viewID)
	{
		NetworkView nView = GameObject.Find("Player2").GetComponent<NetworkView>();
		nView.viewID = viewID;
	}
	
	public void Rematch()
	{
		print("Rematch - enviando RPC, rematchReady = true");
		rematchReady = true;
		if (rematchOK)
		{
            GetComponent<NetworkView>().RPC("RematchOKRPC", RPCMode.Others);
            RematchOK();
		}
		else
		{
			GetComponent<NetworkView>().RPC("RematchRPC", RPCMode.Others);
		}
		
	}
	[RPC] void RematchRPC()
	{
		print ("Rematch - recibido RPC, rematchReady = " + rematchReady);
		print ("Rematch - recibido, cambiando estado de rematchReady a true, encendiendo ventana de rematch");
		rematchReady = true;
		rematchOK = true;
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().ActivateRematchWindow();

	}
	
	
	/// <summary>
	/// Clears rematchOK here and on the peer and closes the peer's windows; rematchReady stays as
	/// it was.
	/// </summary>
	public void CancelRematch()
	{
		rematchOK = false;
		GetComponent<NetworkView>().RPC("RematchCancelRPC", RPCMode.Others);
	}
	
	[RPC] void RematchOKRPC()
	{
		print ("Rematch - listo, cargando nivel");
		// The time scale is forced back to 1 before the reload, both on this path and in
		// RematchOK.
		Time.timeScale = 1;
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().DeactivateRematchWindow();   
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().DeactivateWaitingWindow();
		Application.LoadLevel("OnlineMatch");	
	}
	public void RematchOK()
	{
		print ("RematchOK - Cargo Nivel");
		Time.timeScale = 1;
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().DeactivateRematchWindow();
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().DeactivateWaitingWindow();
		Application.LoadLevel("OnlineMatch");	
	}
	
	[RPC] void RematchCancelRPC()
	{
		rematchOK = false;
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().DeactivateRematchWindow();   
		GameObject.Find("Connection").GetComponent<ConfirmationManager>().DeactivateWaitingWindow();
	}
	
	public void ActivateRemoteBigPaddle()
	{
		GetComponent<NetworkView>().RPC("ActRemoteBigPaddle", RPCMode.Others);
	}
	
	[RPC] void ActRemoteBigPaddle()
	{		
		BigPaddleActive = true;	
		// The remote big paddle is counted as a quarter unit of opponent energy.
		netGrading.reportEnergyUseByOpponent(0.25f);
	}
	
	public void ActivateEmoticon(string type)
	{
		GetComponent<NetworkView>().RPC("ActEmoticon", RPCMode.Others, type);
	}
	
		[RPC] void ActEmoticon(string type)
	{			
		player2.FindChild("XD").gameObject.SetActive(true);
		player2.FindChild("XD").GetComponent<EmoticonDisplay>().Activate(type);
		PlayEmoticonSound();		
	}
	
	private void PlayEmoticonSound()
	{
		// Spawns the emoticon sound prefab from Resources; this class neither keeps nor destroys
		// the instance.
		GameObject due = (GameObject)Instantiate(Resources.Load("Sound/EmoticonClip", typeof(GameObject)));
	}
}
