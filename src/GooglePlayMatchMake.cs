using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Text;

/// <summary>
/// Manages the matchmake process through Google Play
/// </summary>
public class GooglePlayMatchMake : MonoBehaviour, RealTimeMultiplayerListener {

/*
 * Variables which handle the random numbers
 * */
int localRand;
/// <summary>
/// 999 means no remote roll yet: Random.Range(0, 100) only yields 0 to 99, so Update waits until a
/// real value replaces it.
/// </summary>
int remoteRand = 999;
bool readyToRoll;
bool isInviteFreind;
string[] playerIds;
string playerName;
string opponentName;
bool searchTimerActivated;
/// <summary>
/// Seconds left before a random search gives up; StopSearchTimer puts it back to 90 so each search
/// starts full.
/// </summary>
float searchTimer = 90f;//tiempo en segundos que estará esperando a que se encuentre un oponente
bool disconnectWindowShown;
/// <summary>
/// Set while a next-rival quick game is being created, so the leave caused by swapping rooms raises
/// no "left room" window; the first setup progress callback clears it.
/// </summary>
bool isNextRivalMatch;
float lastProgressPercent;//progreso de lo que lleva para crear un cuarto

public string PlayerName {

    get { return playerName; }
    set { playerName = value; }
}

public string OpponentName {

    get { return opponentName; }
    set { opponentName = value; }
}

/*
 * Functions which handle the GooglePlayGames framework connection 
 * */
public void FindMatch(int playerGroup) {
    Debug.Log("FindMatch sala " + playerGroup);
    Debug.Log("Inicia interfaz de Matchmake general");
    RoomFriendMatch(playerGroup);
}
void LeaveRoom()
{
    PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    remoteRand = 999;
    // In the main menu the Unity network link is dropped directly; in other scenes EndConnection
    // is sent to components on this object.
    if (Application.loadedLevelName == "MainMenu")
    {
        Network.Disconnect();
    }
    else
    {
        SendMessage("EndConnection");
    }
}
void SetConnection()
{
    Debug.Log("GooglePlayMatchMake (SetConnection) - Jugadores conectados "+PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants().Count);
    //obteniendo el nombre del jugador
    PlayerName = PlayGamesPlatform.Instance.GetUserDisplayName();
    Debug.Log("GooglePlayMatchMake (SetConnection) - Nombre de jugador obtenido");
	
    //obteniendo el nombre del jugador oponente
    Debug.Log("GooglePlayMatchMake (SetConnection) - Obteniendo nombre de oponente");
    // The opponent is the one connected participant whose id differs from ours; with a
    // one-opponent room at most one matches.
    string self = PlayGamesPlatform.Instance.RealTime.GetSelf().ParticipantId;
    List<Participant> playersOnRoom = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
	Participant playerOpponent = null;
    foreach(Participant player in playersOnRoom)
    {
        if(player.ParticipantId!=self)
        {
            Debug.Log("GooglePlayMatchMake (SetConnection) - Nombre de oponente obtenido");
            playerOpponent = player;
        }
    }
    // Throws if nobody but us is connected, since playerOpponent stays null.
    OpponentName = playerOpponent.DisplayName;
    Debug.Log("GooglePlayMatchMake (SetConnection) - Jugador: " + PlayerName + ", Oponente: " + OpponentName);
    // Rolling starts only after the room is connected, so the roll message reaches the opponent.
    LocalDice();
}

void RoomFriendMatch(int playerGroup){
    if (PlayGamesPlatform.Instance.RealTime.IsRoomConnected())
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();

    //Se crea la interfaz de seleccion de amigos "CreateWithInvitationScreen"(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) 
    PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(1, 1, (uint)playerGroup, this);
    isInviteFreind = true;
    ShowInfoAnyoneMatch();
}

void RoomAnyoneMatch(int playerGroup)
{
    if (PlayGamesPlatform.Instance.RealTime.IsRoomConnected())
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();

    //Se crea un cuarto para jugar en automatico
    PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, (uint)playerGroup, this);//le pasamos el argumeto this ya que aqui se elementan los metodos que nos implemanta el listener RealTimeMultiplayerListener
    // Only random searches are timed; the friend invite path never starts the timer.
    StartSearchTimer();
    ShowInfoAnyoneMatch();
    isInviteFreind = false;
}

public void RoomNextRivalMatch(int playerGroup)
{
    if (PlayGamesPlatform.Instance.RealTime.IsRoomConnected())
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    isNextRivalMatch = true;
    //Se crea un cuarto para jugar en automatico
    PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, (uint)playerGroup, this);//le pasamos el argumeto this ya que aqui se elementan los metodos que nos implemanta el listener RealTimeMultiplayerListener
    StartSearchTimer();
    ShowInfoAnyoneMatch();
    isInviteFreind = false;
}

/*
 * Functions which handle the random generated numbers
 * */
void LocalDice(){
    Debug.Log("LocalDice");
    // 0 to 99, int Range excludes the upper bound.
    localRand = Random.Range(0, 100);
    readyToRoll = true;
    // Sent as "RemoteDice.<n>"; the receiver splits on '.' and parses the second part.
    byte[] mdata = new UTF8Encoding().GetBytes("RemoteDice." + localRand); //Transmitimos el mensaje como el numero generado
    PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, mdata);//Enviamos el mensaje SendMessageToAll(reliable?, data)
}

void RemoteDice(string remote)
{
    // Keeps this component alive across the scene load that follows matchmaking.
    DontDestroyOnLoad(this);
    Debug.Log("RemoteDice");
    remoteRand = int.Parse(remote);
    // Scores go out only after a roll arrives from the other side.
    shareScore();//aqui se comparte el puntaje para que cada jugador en cada cliente cargue el puntaje de su rival
}

void Update()
{
    // Runs once both rolls are known; readyToRoll is cleared first so the decision is made a
    // single time.
    if (readyToRoll && remoteRand!=999)
    {
        readyToRoll = false;
        // Higher roll hosts. Example: local 72, remote 15, we start the server and the other peer,
        // seeing 15 against 72, acts as client.
        if (localRand > remoteRand)
        {
            //Si el numero generado en mi es mayor al generado en mi oponente entonces soy el servidor
            StartServer();
        }
        else if (localRand < remoteRand)
        {
            //Si el numero generado en mi es menor al generado en mi oponente entonces soy el cliente
            ConnectToServer();
        }
        else if (localRand == remoteRand)
        {
            //En caso de que el numero generado en mi es igual al generado en mi oponente entonces se reinicia el dado y se genera otro numero
            Debug.Log("salieron iguales");
            // On a tie both sides reset and reroll; each peer sees the same tie, so both send a
            // fresh number.
            remoteRand = 999;
            LocalDice();
        }
    }
	
    if(searchTimerActivated)
    {
        OpponentSearchTimer();
    }
}

void StartServer()
{
    Debug.Log("Soy Server");
    GetComponent<ConnectionScript>().StartServer();
}

void ConnectToServer()
{
    Debug.Log("Soy Cliente");
}

void shareScore()
{
    // Ranking is sent as "receiveScore.<n>" and stored by the opponent as its opponentranking.
    byte[] mdata = new UTF8Encoding().GetBytes("receiveScore." + EncryptedPlayerPrefs.GetInt("playerranking", 0)); //Transmitimos el puntaje
    PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, mdata);
}

void receiveScore(string opponentRanking)
{
    EncryptedPlayerPrefs.SetInt("opponentranking",int.Parse(opponentRanking));
}

/*
 * Functions which handle the connection to the server
 * */
void AndroidConnect(string playerConnectionID)//este metodo es ejecutado por todod los jugadores cuando se va a realizar la conexion al server
{
    GetComponent<ConnectionScript>().Connect(playerConnectionID);
}

void AndroidSendConnectMessage(string playerConnectionID)//este metodo es el que manda la info al otro jugador de la conexion que va a establecer servidor y cliente
{
    // "IpConnect." is 10 characters, so the receiver's Substring(10) yields exactly the id.
    byte[] mdata = new UTF8Encoding().GetBytes("IpConnect." + playerConnectionID); //Transmitimos el mensaje como la palabra IpConnect y el id con el q hay que conectarse
    PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, mdata);
}

void AndroidPlayerIDShare(string playerId)
{
    byte[] mdata = new UTF8Encoding().GetBytes("IdShare." + playerId); //Transmitimos el mensaje como la palabra IdShare y el id del jugador
    PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, mdata);
}

void DisconnectFromRtmpRoom()
{
    remoteRand = 999;
    print("GooglePlayMatchMake - DisconnectFromRtmpRoom");

    PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    
}

void StopSearchTimer()
{
	print("GooglePlayMatchMake - timer detenido");
    searchTimerActivated = false;
    // Reset here so the next StartSearchTimer begins from a full 90 seconds.
    searchTimer = 90f;
}

void StartSearchTimer()
{
    searchTimerActivated = true;
}

void OpponentSearchTimer()
{
    // Counts down by frame time; at zero the timer is stopped before the not-found window is
    // shown, so the window appears once.
    if(searchTimer>0)
    {
        searchTimer -= Time.deltaTime;
    }
    else
    {
        StopSearchTimer();
        ShowInfoNoOpponentsFound();
    }
}
/*
 * Functions to show information to the user about  what is going on
 * */

void ShowInfoFriendMatch()
{
    //***metodo para mostrar la vetana de que se aceptara la invitacion del amigo

    if(Application.loadedLevelName == "MainMenu")
    {
        // The window calls back by method name on this object, so renaming LeaveRoom breaks the
        // cancel button.
        GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleFriend", "WindowAndroidTextInvite", name, "LeaveRoom",ConnectionWindowButton.cancel);//se manda allamar el metodo del scrip donde se manipula la ventan, y se le pasan estos parametros
        //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
    }
    else
    {
        GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleFriend", "WindowAndroidTextInvite", name, "LeaveRoom", ConnectionWindowButton.cancel); 
        // InformationWindow es el panel que usa el script ConnectionwindowController en la escena, que este script ya ejecuta el metodo "showWindow":
    }
}

void ShowInfoAnyoneMatch()
{
    //***metodo para mostrar la vetana de que se buscara un rival en linea

    if(Application.loadedLevelName == "MainMenu")
    {
        GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextMatchmaking", name, "LeaveRoom",ConnectionWindowButton.cancel);
        //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
    }
    else
    {
        GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextMatchmaking", name, "LeaveRoom", ConnectionWindowButton.cancel);
    }
}

void ShowInfoNoOpponentsFound()
{
    if (Application.loadedLevelName == "MainMenu")
    {
        GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleFriend", "WindowAndroidTextNotFound", name, "EndConnection",ConnectionWindowButton.ok);
        //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
    }
    else
    {
        GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleFriend", "WindowAndroidTextNotFound", name, "EndConnection", ConnectionWindowButton.ok);
    }
}

void ShowInfoOnRoomConnected()
{
    if (Application.loadedLevelName == "MainMenu")
    {
        GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowTextRoomConnectionError", name, "EndConnection",ConnectionWindowButton.ok);
        //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
    }
    else
    {
        GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowTextRoomConnectionError", name, "EndConnection", ConnectionWindowButton.ok);
    }
}

void ShowInfoOnPeersDisconnected()
{
    Debug.Log("Ventana Opponnet has left the room. GooglePlayMatchMake OnPeersDisconnected");
    if (Application.loadedLevelName == "MainMenu")
    {
        // Checked first because the window may not exist when a peer drops during a scene change.
        if (GameObject.Find("OnlineInformationWindow"))
        {
            GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextLeftRoom", name, "DisconnectFromRtmpRoom",ConnectionWindowButton.ok);
            //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
        }
    }
    else
    {
        if (GameObject.Find("InformationWindow"))
        {
            GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextLeftRoom", name, "DisconnectFromRtmpRoom", ConnectionWindowButton.ok);
        }
    }
}

void ShowInfoOnLeftRoom()
{
    Debug.Log("Ventana Opponnet has left the room. GooglePlayMatchMake OnLeftRoom");
    if (Application.loadedLevelName == "MainMenu")
    {
        GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextLeftRoom", name, "LeaveRoom",ConnectionWindowButton.ok);
        //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
    }
    else
    {
        GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleOnline", "WindowAndroidTextLeftRoom", name, "LeaveRoom", ConnectionWindowButton.ok);
    }
}

void ShowInfoDeclineInvitation()
{
    if (Application.loadedLevelName == "MainMenu")
    {
        GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleFriend", "WindowAndroidTextDenied", name, "LeaveRoom",ConnectionWindowButton.ok);
        //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
    }
    else
    {
        GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().showWindow("WindowAndroidTitleFriend", "WindowAndroidTextDenied", name, "LeaveRoom",ConnectionWindowButton.ok);
    }

}

void ShowInfoRoomSetup()
{
    // roomselected defaults to 1, so the invitation label is shown only when it is explicitly 0.
    if (EncryptedPlayerPrefs.GetInt("roomselected", 1) == 0)
    {
        if (Application.loadedLevelName == "MainMenu")
        {
            GameObject.Find("OnlineInformationWindow").GetComponent<ConnectionWindowController>().ShowInvitationSentLabel();
            //Actualmente desde aquí se llama al scrip OnlineInformationWindow q está en el MainMenu
        }
        else
        {
            GameObject.Find("InformationWindow").GetComponent<ConnectionWindowController>().ShowInvitationSentLabel();
        }
    }
}
/*
 * Implementation of the delegates of RealTimeMultiplayerListener interface
 * */
public void OnRoomSetupProgress(float percent)//este método se le mandaquí GooglePlayGames.PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, playerGroup, this); en el metodo RoomAnyoneMatch(int playerGroup)
{
    // Every progress callback reopens the waiting room UI and clears isNextRivalMatch.
    PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI();
    isNextRivalMatch = false;
}

public void OnRoomConnected(bool success)
{
    if (success)
    {
        Debug.Log("Se connecto al cuarto");
        // The timer is stopped on both outcomes so a not-found window cannot follow a connected or
        // failed room.
        StopSearchTimer();
        SetConnection();
    }
    else
    {
        Debug.Log("No se pudo conectar al cuarto");
        StopSearchTimer();
        ShowInfoOnRoomConnected();
    }
}

public void OnLeftRoom()
{
    if(!isNextRivalMatch)
    {
        Debug.Log("Se dejo el cuarto");
        // disconnectWindowShown keeps a peer disconnect and the following room leave from showing
        // two windows; OnPeersConnected resets it.
        if (!disconnectWindowShown)
        {
            ShowInfoOnLeftRoom();
            disconnectWindowShown = true;
        }
    }
}

public void OnPeersConnected(string[] participantIds)
{
    Debug.Log("GooglePlayMatchMale (OnPeersConnected Android) - Nuevo jugador conectado, cantidad actual: "+participantIds.Length);
    playerIds = participantIds;
    StopSearchTimer();
    disconnectWindowShown = false;
}

public void OnPeersDisconnected(string[] participantIds)
{
    Debug.Log("Jugador desconectado, cantidad actual: "+participantIds.Length);
    // Set before showing so the OnLeftRoom that follows skips its own window.
    disconnectWindowShown = true;
    ShowInfoOnPeersDisconnected();
}

public void onPeerDeclined(string[] participantIds)
{
    ShowInfoDeclineInvitation();
}

public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
{
    Debug.Log("Mensaje recibido por el api de google play");
    string message = new UTF8Encoding().GetString(data);
    Debug.Log("Mensaje: " + message);
    // Prefixes are matched with Contains and every check runs, so one message can trigger several
    // handlers; new prefixes must not contain existing ones.
    if (message.Contains("RemoteDice"))
    {
        // Si el mensaje contiene el RemoteDice se ejecuta el método RemoteDice
        RemoteDice(message.Split('.')[1]);
    }
    if(message.Contains("IpConnect"))
    {
        // Skips "IpConnect." (10 characters); the id may itself contain dots, so it is not split.
        AndroidConnect(message.Substring(10));
    }
    if(message.Contains("IdShare"))
    {
        GetComponent<ConnectionScript>().SendGUIDdata("0");
    }
    if (message.Contains("receiveScore"))
    {
        // Si el mensaje contiene el receiveScore se ejecuta el método receiveScore
        receiveScore(message.Split('.')[1]);
    }
}

public void OnParticipantLeft(Participant participant)
{
}
void OnDisable()
{
    // Stops a pending search so it cannot fire after this object is disabled.
    StopSearchTimer();
}
}//Termina Script
