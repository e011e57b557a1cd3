/*
 * Holds a two-player session over Unity's legacy networking. One peer starts a NAT-enabled server.
 * The other connects by local IP first and falls back to GUID. Each step shows an information
 * window that is chosen by the current scene. Once connected, the client picks a stage and sends
 * its paddle and upgrade levels through the GetPaddle RPC. The server stores them and replies with
 * its own loadout and the same stage, and both sides then load the match. Disconnects and failures
 * open a window whose OK calls EndConnection, unless the end-of-match flag is set; in that case
 * the rematch controls are tweened away instead.
 */
using System;
using UnityEngine;

public class ConnectionScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// Runs after every scene load. In any scene it hides the connecting indicator and both
	/// confirmation windows. On entering OnlineMatch it sends the local ranking to the opponent,
	/// and in any scene whose name contains Loading_OnlineMatch it closes the information window.
	/// </summary>
	private void OnLevelWasLoaded()
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			this.connectingGo.SetActive(false);
			base.transform.GetComponent<ConfirmationManager>().DeactivateWaitingWindow();
			base.transform.GetComponent<ConfirmationManager>().DeactivateRematchWindow();
		}
		else
		{
			this.connectingGo.SetActive(false);
			base.transform.GetComponent<ConfirmationManager>().DeactivateWaitingWindow();
			base.transform.GetComponent<ConfirmationManager>().DeactivateRematchWindow();
		}
		if (Application.loadedLevelName == "OnlineMatch")
		{
			// The receiver's setOpponentRanking stores this value as opponentranking; the ranking
			// is 0 when none is saved.
			base.GetComponent<NetworkView>().RPC("setOpponentRanking", RPCMode.Others, new object[]
			{
				EncryptedPlayerPrefs.GetInt("playerranking", 0)
			});
		}
		if (Application.loadedLevelName.Contains("Loading_OnlineMatch"))
		{
			this.CloseInfoWindow();
		}
	}

	/// <summary>
	/// Client entry point. conData is used as an IP address when conType is localIp and as a server
	/// GUID otherwise, so the same string is kept in both remoteIp and remoteGuid. A connect is
	/// attempted only from the Disconnected state, but soyServer is cleared either way.
	/// </summary>
	public void Connect(string conData)
	{
		this.soyServer = false;
		if (Network.peerType == NetworkPeerType.Disconnected)
		{
			Debug.Log("Show Opponent Found desde connect");
			this.ShowInfoOpponentFound("LeaveRoom");
			this.remoteIp = conData;
			this.remoteGuid = conData;
			Debug.Log("Server ip es " + this.remoteIp);
			Debug.Log("connecting to the server");
			if (this.conType == "localIp")
			{
				Network.Connect(this.remoteIp, this.remotePort);
				Debug.Log("connecting by ip");
			}
			else
			{
				Network.Connect(this.remoteGuid);
				Debug.Log("connecting by guid");
			}
		}
		// Runs whenever the peer is not Disconnected at this point. It records the local address
		// and port, marks the session connected and keeps the component across scene loads.
		if (Network.peerType != NetworkPeerType.Disconnected)
		{
			this.yourIP = Network.player.ipAddress;
			this.yourPort = Network.player.port.ToString();
			this.Connected = true;
			this.connectionStat = "Connected";
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// Server entry point. From the Disconnected state it shows the waiting window and takes the
	/// local display name from Google Play Games, falling back to Player. It then starts a server
	/// for 2 connections on listenPort with NAT enabled, and OnServerInitialized follows once Unity
	/// reports the server is up.
	/// </summary>
	public void StartServer()
	{
		if (Network.peerType == NetworkPeerType.Disconnected)
		{
			this.soyServer = true;
			Debug.Log("Voy a crear el server");
			this.ShowInfoStartServer("LeaveRoom");
			if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
			{
				this.localName = GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName();
			}
			else
			{
				this.localName = "Player";
			}
			Network.InitializeServer(2, this.listenPort, this.useNAT);
		}
		if (Network.peerType != NetworkPeerType.Disconnected)
		{
			Debug.Log("Ya habia conneccion");
			this.yourIP = Network.player.ipAddress;
			this.yourPort = Network.player.port.ToString();
			this.Connected = true;
			this.connectionStat = "Connected";
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// Client callback once the connection succeeds. It chooses this match's stage, reads the local
	/// paddle (default 0) and upgrade levels (default 1), and sends them with the stage to the
	/// server through GetPaddle.
	/// </summary>
	private void OnConnectedToServer()
	{
		Debug.Log("Conectado al servidor");
		this.yourIP = Network.player.ipAddress;
		this.yourPort = Network.player.port.ToString();
		this.Connected = true;
		this.connectionStat = "Connected";
		UnityEngine.Object.DontDestroyOnLoad(this);
		this.StageSelection();
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			this.localName = GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName();
		}
		else
		{
			this.localName = "Player";
		}
		this.localPaddle = EncryptedPlayerPrefs.GetInt("paddle", 0);
		this.localEnergyLevel = EncryptedPlayerPrefs.GetInt("EnergyLvl", 1);
		this.localBombLevel = EncryptedPlayerPrefs.GetInt("BombLvl", 1);
		this.localMultiLevel = EncryptedPlayerPrefs.GetInt("MultiballLvl", 1);
		this.localExtensionLevel = EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 1);
		// The name argument carries the display name only on iOS with crossPlayService 0. Android,
		// the Windows editor and iOS with crossPlayService 1 send an empty string, and other
		// platforms make no GetPaddle call.
		if (Application.platform == RuntimePlatform.IPhonePlayer && EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 0)
		{
			base.GetComponent<NetworkView>().RPC("GetPaddle", RPCMode.Others, new object[]
			{
				this.localPaddle,
				this.localEnergyLevel,
				this.localBombLevel,
				this.localMultiLevel,
				this.localExtensionLevel,
				this.stage,
				this.localName
			});
		}
		else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor || (Application.platform == RuntimePlatform.IPhonePlayer && EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 1))
		{
			base.GetComponent<NetworkView>().RPC("GetPaddle", RPCMode.Others, new object[]
			{
				this.localPaddle,
				this.localEnergyLevel,
				this.localBombLevel,
				this.localMultiLevel,
				this.localExtensionLevel,
				this.stage,
				string.Empty
			});
		}
	}

	/// <summary>
	/// Client callback when the server is lost. It resets the shown address to loopback and the
	/// port text to listenPort, giving "25000". During play it opens a window whose OK ends the
	/// connection; at the end of a match it shows the left-room tip and retires the rematch button
	/// instead.
	/// </summary>
	private void OnDisconnectedFromServer()
	{
		this.yourIP = "127.0.0.1";
		this.yourPort = string.Empty + this.listenPort;
		this.Connected = false;
		this.connectionStat = "Disconnected";
		Debug.Log("La conexion con el servidor se ha perdido");
		if (!this.isOnlineEndGame)
		{
			this.ShowInfoOnDisconnectedFromServer();
		}
		else
		{
			this.ActivateLeftRoomTip();
			this.DeactivateRematchButton();
		}
	}

	/// <summary>
	/// Server counterpart for a lost client; unlike the client path, it leaves yourIP and yourPort
	/// unchanged.
	/// </summary>
	private void OnPlayerDisconnected()
	{
		this.Connected = false;
		this.connectionStat = "Disconnected";
		Debug.Log("La conexion con el cliente se ha perdido");
		if (!this.isOnlineEndGame)
		{
			this.ShowInfoOnPlayerDisconnected();
		}
		else
		{
			this.ActivateLeftRoomTip();
			this.DeactivateRematchButton();
		}
	}

	/// <summary>
	/// The first failure in localIp mode opens no error window. It hides the connecting indicator,
	/// switches to GUID mode and shares this peer's GUID through AndroidPlayerIDShare. Later
	/// failures open a punch-through error window or a generic one, and both call EndConnection on
	/// OK.
	/// </summary>
	private void OnFailedToConnect(NetworkConnectionError errorType)
	{
		if (this.conType == "localIp")
		{
			this.connectingGo.SetActiveRecursively(false);
			this.conType = "guid";
			base.SendMessage("AndroidPlayerIDShare", Network.player.guid, SendMessageOptions.DontRequireReceiver);
			Debug.Log("Intentando conexion externa");
		}
		else if (errorType == NetworkConnectionError.NATPunchthroughFailed)
		{
			this.ShowInfoOnFailedToPunch();
			Debug.Log("NAT Punchthrough Failed");
		}
		else
		{
			this.ShowInfoOnFailedToConnect();
			Debug.Log("No se logro la conexion");
		}
	}

	/// <summary>
	/// Server callback when the client joins; it shows the opponent-found window again with
	/// LeaveRoom as its button method.
	/// </summary>
	private void OnPlayerConnected()
	{
		Debug.Log("El Cliente esta conectado");
		Debug.Log("Show Opponent Found desde OnPlayerConnected");
		this.ShowInfoOpponentFound("LeaveRoom");
	}

	/// <summary>
	/// The argument is ignored; this always sends this peer's GUID through
	/// AndroidSendConnectMessage.
	/// </summary>
	public void SendGUIDdata(string cero)
	{
		base.SendMessage("AndroidSendConnectMessage", Network.player.guid, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Tears down the session. It disconnects, destroys the object named Connection, resets the
	/// stored opponent ranking to 0 and loads MainMenu unless that scene is already loaded. The
	/// error and disconnect windows name this method for their OK button.
	/// </summary>
	private void EndConnection()
	{
		Network.Disconnect();
		UnityEngine.Object.Destroy(GameObject.Find("Connection"));
		EncryptedPlayerPrefs.SetInt("opponentranking", 0);
		if (Application.loadedLevelName != "MainMenu")
		{
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Server callback. It resets conType to localIp and advertises this peer's IP address through
	/// AndroidSendConnectMessage, so the other side first tries a direct connection.
	/// </summary>
	private void OnServerInitialized()
	{
		Debug.Log("Show Opponent Found desde OnServerInitialized");
		this.ShowInfoOpponentFound("LeaveRoom");
		Debug.Log("Se inicio el server");
		this.conType = "localIp";
		base.SendMessage("AndroidSendConnectMessage", Network.player.ipAddress, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Receives the other peer's loadout. On the server it also saves the client's stage and
	/// answers with its own loadout and that same stage; the client never answers, so the exchange
	/// ends after one round trip. Then each side loads a scene: iOS picks the iOS or Android
	/// loading scene by crossPlayService, and Android uses the Android loading scene. Any other
	/// platform clears the end-of-match flag and loads OnlineMatch directly.
	/// </summary>
	[RPC]
	private void GetPaddle(int paddle, int recvEnxLvl, int recvBombLvl, int recvMultiLvl, int recvExtLvl, string remoteStage, string recvName)
	{
		Debug.Log("GetPaddle");
		this.remotePaddle = paddle;
		this.remoteEnergyLevel = recvEnxLvl;
		this.remoteBombLevel = recvBombLvl;
		this.remoteMultiLevel = recvMultiLvl;
		this.remoteExtensionLevel = recvExtLvl;
		this.remoteName = recvName;
		// The opponent's paddle is saved as paddle2 on both peers.
		EncryptedPlayerPrefs.SetInt("paddle2", this.remotePaddle);
		if (Network.isServer)
		{
			EncryptedPlayerPrefs.SetString("stage", remoteStage);
			this.localPaddle = EncryptedPlayerPrefs.GetInt("paddle", 0);
			this.localEnergyLevel = EncryptedPlayerPrefs.GetInt("EnergyLvl", 1);
			this.localBombLevel = EncryptedPlayerPrefs.GetInt("BombLvl", 1);
			this.localMultiLevel = EncryptedPlayerPrefs.GetInt("MultiballLvl", 1);
			this.localExtensionLevel = EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 1);
			if (Application.platform == RuntimePlatform.IPhonePlayer && EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 0)
			{
				base.GetComponent<NetworkView>().RPC("GetPaddle", RPCMode.Others, new object[]
				{
					this.localPaddle,
					this.localEnergyLevel,
					this.localBombLevel,
					this.localMultiLevel,
					this.localExtensionLevel,
					remoteStage,
					this.localName
				});
			}
			else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor || (Application.platform == RuntimePlatform.IPhonePlayer && EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 1))
			{
				base.GetComponent<NetworkView>().RPC("GetPaddle", RPCMode.Others, new object[]
				{
					this.localPaddle,
					this.localEnergyLevel,
					this.localBombLevel,
					this.localMultiLevel,
					this.localExtensionLevel,
					remoteStage,
					string.Empty
				});
			}
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Debug.Log("Loading Scene");
			if (EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 0)
			{
				Application.LoadLevel("Loading_OnlineMatchIOS");
			}
			else if (EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 1)
			{
				Application.LoadLevel("Loading_OnlineMatchAndroid");
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("Loading Scene");
			Application.LoadLevel("Loading_OnlineMatchAndroid");
		}
		else
		{
			this.SetEndGameOnline(false);
			Application.LoadLevel("OnlineMatch");
		}
		this.ShowInfoClose();
	}

	/// <summary>
	/// Stores the ranking sent from the opponent's OnLevelWasLoaded; EndConnection resets it to 0.
	/// </summary>
	[RPC]
	private void setOpponentRanking(int opPoints)
	{
		EncryptedPlayerPrefs.SetInt("opponentranking", opPoints);
	}

	/// <summary>
	/// Destroying this object, including through EndConnection, also closes the network session.
	/// </summary>
	private void OnDestroy()
	{
		Debug.Log("Disconected");
		Network.Disconnect();
	}

	/// <summary>
	/// Chooses the stage from roomselected (default 1). 0 draws from all six stages, 1 from the
	/// dojo group, 2 from the streets group and 3 from the lairs group; any other value leaves
	/// stage unchanged. Every branch writes both the stage field and the saved stage setting.
	/// </summary>
	private void StageSelection()
	{
		this.selectedRoom = EncryptedPlayerPrefs.GetInt("roomselected", 1);
		switch (this.selectedRoom)
		{
		case 0:
			this.FriendsStageGroup();
			break;
		case 1:
			this.DojoStageGroup();
			break;
		case 2:
			this.StreetsStageGroup();
			break;
		case 3:
			this.LairsStageGroup();
			break;
		}
	}

	/// <summary>
	/// Integer Random.Range excludes its maximum, so num is 1 or 2: 1 gives dojo and 2 gives
	/// garden.
	/// </summary>
	private void DojoStageGroup()
	{
		int num = UnityEngine.Random.Range(1, 3);
		if (num != 1)
		{
			if (num != 2)
			{
				this.stage = "dojo";
				EncryptedPlayerPrefs.SetString("stage", "dojo");
			}
			else
			{
				this.stage = "garden";
				EncryptedPlayerPrefs.SetString("stage", "garden");
			}
		}
		else
		{
			this.stage = "dojo";
			EncryptedPlayerPrefs.SetString("stage", "dojo");
		}
	}

	/// <summary>
	/// num is 1 or 2: 1 gives gym and 2 gives alley.
	/// </summary>
	private void StreetsStageGroup()
	{
		int num = UnityEngine.Random.Range(1, 3);
		if (num != 1)
		{
			if (num != 2)
			{
				this.stage = "alley";
				EncryptedPlayerPrefs.SetString("stage", "alley");
			}
			else
			{
				this.stage = "alley";
				EncryptedPlayerPrefs.SetString("stage", "alley");
			}
		}
		else
		{
			this.stage = "gym";
			EncryptedPlayerPrefs.SetString("stage", "gym");
		}
	}

	/// <summary>
	/// num is 1 or 2: 1 gives castle and 2 gives lab.
	/// </summary>
	private void LairsStageGroup()
	{
		int num = UnityEngine.Random.Range(1, 3);
		if (num != 1)
		{
			if (num != 2)
			{
				this.stage = "castle";
				EncryptedPlayerPrefs.SetString("stage", "castle");
			}
			else
			{
				this.stage = "lab";
				EncryptedPlayerPrefs.SetString("stage", "lab");
			}
		}
		else
		{
			this.stage = "castle";
			EncryptedPlayerPrefs.SetString("stage", "castle");
		}
	}

	/// <summary>
	/// Random.Range(1, 7) yields 1 to 6, one case per stage, each equally likely.
	/// </summary>
	private void FriendsStageGroup()
	{
		int num = UnityEngine.Random.Range(1, 7);
		switch (num)
		{
		case 1:
			this.stage = "dojo";
			EncryptedPlayerPrefs.SetString("stage", "dojo");
			break;
		case 2:
			this.stage = "garden";
			EncryptedPlayerPrefs.SetString("stage", "garden");
			break;
		case 3:
			this.stage = "castle";
			EncryptedPlayerPrefs.SetString("stage", "castle");
			break;
		case 4:
			this.stage = "lab";
			EncryptedPlayerPrefs.SetString("stage", "lab");
			break;
		case 5:
			this.stage = "gym";
			EncryptedPlayerPrefs.SetString("stage", "gym");
			break;
		case 6:
			this.stage = "alley";
			EncryptedPlayerPrefs.SetString("stage", "alley");
			break;
		}
	}

	/// <summary>
	/// Picks the window by scene: MainMenu uses OnlineInformationWindow and any other scene uses
	/// InformationWindow. The ShowInfo methods below, except ShowInfoUnstableConnection, follow the
	/// same rule.
	/// </summary>
	private void ShowInfoClose()
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").SendMessage("Close");
		}
		else
		{
			GameObject.Find("InformationWindow").SendMessage("Close");
		}
	}

	/// <summary>
	/// Each showWindow call passes a title key, a text key, this object's name, a method name and
	/// the button type; here the method name comes from the caller, LeaveRoom from StartServer.
	/// </summary>
	private void ShowInfoStartServer(string onPressMethodName)
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "ConfirmConnection", base.name, onPressMethodName, ConnectionWindowButton.cancel);
		}
		else
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "ConfirmConnection", base.name, onPressMethodName, ConnectionWindowButton.cancel);
		}
	}

	private void ShowInfoOnPlayerDisconnected()
	{
		Debug.Log("Ventana Opponnet has left the room. ConnectionScript");
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextLeftRoom", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
		else
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextLeftRoom", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
	}

	private void ShowInfoOnDisconnectedFromServer()
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowTextDisconnectedServer", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
		else
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowTextDisconnectedServer", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
	}

	private void ShowInfoOpponentFound(string onPressMethodName)
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextFound", base.name, onPressMethodName, ConnectionWindowButton.cancel);
		}
		else
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextFound", base.name, onPressMethodName, ConnectionWindowButton.cancel);
		}
	}

	private void ShowInfoOnFailedToConnect()
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextError", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
		else
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextError", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
	}

	private void ShowInfoOnFailedToPunch()
	{
		if (Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextErrorPunch", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
		else
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextErrorPunch", base.name, "EndConnection", ConnectionWindowButton.ok);
		}
	}

	/// <summary>
	/// Uses InformationWindow in every scene.
	/// </summary>
	private void ShowInfoUnstableConnection()
	{
		GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowTextUnstableConnection", base.name, "EndConnection", ConnectionWindowButton.ok);
	}

	/// <summary>
	/// The Find check prevents a null reference in scenes without an InformationWindow.
	/// </summary>
	private void CloseInfoWindow()
	{
		if (GameObject.Find("InformationWindow"))
		{
			GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().Close();
		}
	}

	/// <summary>
	/// ChangeOpponentChooser sets this to true when it is enabled, and GetPaddle sets it to false
	/// before a non-mobile match loads. The disconnect callbacks read it to choose between the
	/// end-connection window and the rematch tweens.
	/// </summary>
	private void SetEndGameOnline(bool state)
	{
		this.isOnlineEndGame = state;
	}

	/// <summary>
	/// Each of the three tween helpers does nothing when its object is not in the scene.
	/// </summary>
	private void ActivateLeftRoomTip()
	{
		if (GameObject.Find("InGameTip/SenseiTip"))
		{
			GameObject gameObject = GameObject.Find("InGameTip/SenseiTip");
			iTweenEvent.GetEvent(gameObject, "Entra").Play();
		}
	}

	/// <summary>
	/// The next-rival button moves only when the rematch button exists and plays its Exit tween.
	/// </summary>
	private void DeactivateRematchButton()
	{
		if (GameObject.Find("Button_Rematch_Tween"))
		{
			GameObject gameObject = GameObject.Find("Button_Rematch_Tween");
			iTweenEvent.GetEvent(gameObject, "Exit").Play();
			this.MoveNextRivalButton();
		}
	}

	private void MoveNextRivalButton()
	{
		if (GameObject.Find("Button_Next_Tween"))
		{
			GameObject gameObject = GameObject.Find("Button_Next_Tween");
			iTweenEvent.GetEvent(gameObject, "Move").Play();
		}
	}

	/// <summary>
	/// Public so that ChangeOpponentChooser can copy it before rebuilding the connection.
	/// </summary>
	public string remoteIp = string.Empty;

	/// <summary>
	/// Port used for direct IP connects; listenPort is the server's port, and both are 25000.
	/// </summary>
	private int remotePort = 25000;

	private int listenPort = 25000;

	/// <summary>
	/// Enables NAT punch-through when the server starts.
	/// </summary>
	private bool useNAT = true;

	public string remoteGuid;

	/// <summary>
	/// Connected, connectionStat, yourIP and yourPort are set together whenever a connection is
	/// established, and both disconnect callbacks set Connected to false.
	/// </summary>
	public bool Connected;

	public string connectionStat = string.Empty;

	public string yourIP = string.Empty;

	public string yourPort = string.Empty;

	/// <summary>
	/// Sent to the opponent only on the iOS path with crossPlayService 0.
	/// </summary>
	private string localName = "Player";

	/// <summary>
	/// localPaddle and the four local levels are refreshed from saved settings just before each
	/// GetPaddle send.
	/// </summary>
	public int localPaddle;

	/// <summary>
	/// remotePaddle and the other remote fields are filled by GetPaddle from the opponent's
	/// message.
	/// </summary>
	public int remotePaddle;

	/// <summary>
	/// Set by StageSelection on the client and sent in GetPaddle.
	/// </summary>
	public string stage;

	public int localEnergyLevel;

	public int localBombLevel;

	public int localMultiLevel;

	public int localExtensionLevel;

	public int remoteEnergyLevel;

	public int remoteBombLevel;

	public int remoteMultiLevel;

	public int remoteExtensionLevel;

	public string remoteName;

	/// <summary>
	/// Hidden after every scene load and after the first local-IP failure.
	/// </summary>
	public GameObject connectingGo;

	public GameObject failedGo;

	/// <summary>
	/// True after StartServer and false after Connect; ChangeOpponentChooser reads it to learn
	/// which role to restore.
	/// </summary>
	public bool soyServer;

	/// <summary>
	/// With localIp, Connect uses remoteIp and remotePort. Any other value, such as guid after a
	/// local failure, makes it connect by GUID, and OnServerInitialized resets it to localIp.
	/// </summary>
	public string conType = "localIp";

	private bool triedToPunch;

	private bool isOnlineEndGame;

	/// <summary>
	/// Last roomselected value read by StageSelection.
	/// </summary>
	private int selectedRoom;
}
