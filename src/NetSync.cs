using UnityEngine;

/** NetSync esta incluido en el objeto Conexion de cada escenario de juego.
 * Su funcion es la de servir de punto intermedio de contacto entre el juego
 * y los scripts de red (netBall / netPlayer / game state).
 * Cada modo de juego tiene su NetSync propio, aunque muchos metodos son compartidos.
 */

public class NetSync : MonoBehaviour {

    //Variables locales y remotas basicas del juego
    GameObject localPlayer;
    GameObject remotePlayer;
    PlayerState localPlayerState;
    PlayerState remotePlayerState;
    BallMovWithWaypoint ball;
    BallChild ballHija;
    GameState gameState;
    Estados estado;

    //Variables scripts NetWork
    NetPlayer netPlayer;
    NetGameState netGameState;
    NetBall netBall;
    NetworkInterpolatedTransform NIT;
    RemotePlayer remotePlayerScript;//No borrar
    
    // Use this for initialization
    void Start () {

        // Start looks these objects up by name, so the scene must contain Player1, Player2, Ball
        // and Hija, or Start throws before the network scripts are wired.
        localPlayer = GameObject.Find("Player1");
        localPlayerState = localPlayer.GetComponent<PlayerState>();

        remotePlayer = GameObject.Find("Player2");
        remotePlayerState = remotePlayer.GetComponent<PlayerState>();

        ball = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>() as BallMovWithWaypoint;
        ballHija = GameObject.Find("Hija").GetComponent<BallChild>() as BallChild;

        // The components are fetched by type name from this same object. A missing one leaves its
        // field null, and every forwarding call below then throws NullReferenceException.
        netPlayer = GetComponent("NetPlayer") as NetPlayer;
        netGameState = GetComponent("NetGameState") as NetGameState;
        netBall = GetComponent("NetBall") as NetBall;

        NIT = remotePlayer.GetComponent ("NetworkInterpolatedTransform") as NetworkInterpolatedTransform;

        remotePlayerScript = remotePlayer.GetComponent("RemotePlayer") as RemotePlayer;//No borrar

        // ServiceTurn acts only on the server, so a client learns the first service turn from the
        // server's broadcast. It is deferred so that NetGameState.Start has run first.
        Invoke("ServiceTurn", 0f);
    }

    //--------------- 1. INICIO DE PARTIDA ------------------//

    /** Metodo para informar, enviar a los demas jugadores y checkear en el estado del juego
     *  que el jugador local esta listo para comenzar la partida.
     * */ 
    public void ReadyToPlay()
    {
        netGameState.ReadyToPlay();
    }

    /** Envia el turno de servicio al server para informar a ambos jugadores.
     * */ 
    public void ServiceTurn()
    {
        if(Network.isServer)
            netGameState.ServiceTurn();
    }

    /** El serividor envia el estado del juego a los clientes, incluyendo variables como
     * turno de servicio y numero de servicios realizados.*/
    public void SendGameState(int state, int turn, int saque)
    {
        if (Network.isServer)
            netGameState.GameStateSender(state, turn, saque);
    }

    /** Si ambos estan listos, resetea los flags de listo (salvo que haya llegado un earlyACK,
     * en cuyo caso solo se limpia ese flag).*/
    public void WaitForReadyToPlay()
    {
        // Nothing changes until both sides are ready. A pending earlyACK uses up this reset
        // instead: both flags stay true, so the next wait passes at once.
        if(netGameState.localReady && netGameState.remoteReady)
        { 
            if(!netGameState.earlyACK)
            {
                debugmostrar.mostrar("!netGameState.earlyACK");
                netGameState.localReady = false;
                netGameState.remoteReady = false;
            }
            else
            {
                netGameState.earlyACK = false;
            }
        }
        debugmostrar.mostrar("___wait for ready to play ("+netGameState.localReady+""+netGameState.remoteReady+")");  
    }

    //--------------- 2. DURANTE EL RALLY ------------------//
    /** Devuelve si ambos jugadores estan listos para jugar.*/
    public bool IsReadyToPlay()
    {
        return netGameState.localReady && netGameState.remoteReady;
    }

    /** Informa que el jugador esta listo para sacar */
    public void sendReadyToServ()
    {
        netGameState.activateServ();
    }

    /** Devuelve la posicion en terminos netos del jugador remoto */
    public Vector3 GetPlayer2Position()
    {
        return netPlayer.player2.transform.position;
    }

    /** Devuelve el turno de servicio al estado del juego (local) */
    public int GetServiceTurn()
    {
        return netGameState.localServiceTurn;
    }

    /** funcion utilizada cuando un rally finalizo con el ball:out, y la pelota del remoto
     * llego al local justo entre que le llego el ball:out y este sale de la escena. De modo que al entrar en la siguiente, recibise esa pelota residuo
     * como serviceReady (lo cual lo pondria en estado de rally instantaneamente). Este metodo limpia eso.
     * */
    public void RestartEarlyACKS()
    {
        netGameState.earlyACK = false;
    }

    /** Informa al server del ball w/ paddle de remoto, para que se ejecute en la pelota del server-local y en la pelota del
     * remoto*/
    public void ActivateBigPaddle()
    {
        netPlayer.ActivateRemoteBigPaddle();
    }

    /** Evalua si desde el remoto se activo un big paddle. En caso de ser verdadero, el flag se desactiva
     * de modo que la funcion devolvera componente solo una vez. Util para activarse como booleano en una
     * funcion de tipo update.
     * */ 
    public bool isRemoteBigPaddleAct()
    {
        // Read-once flag: the first true read clears it. Only one caller, such as a single Update
        // loop, should poll it, because a second poller would miss the event.
        if (netPlayer.BigPaddleActive)
        {
            netPlayer.BigPaddleActive = false;
            return true;
        }
        return false;
    }

    /** Ambos jugadores presionan rematch post-partida, esta funcion resetea las variables booleanas
     * encargadas de indicar que ambos estan ready, para poner en marcha la siguiente partida 
     */
    public void RestoreRematchACK()
    {
        // Clears the flag without reporting it, and any rematch confirmation not yet read by
        // IsRematchReady is lost.
        netPlayer.rematchReady = false;
    }

    /** Pregunta por rematch */
    public void Rematch()
    {
        netPlayer.Rematch();
    }

    /** Manda el cancel del rematch, el pop-up de tipo bool sonara en el remoto */
    public void CancelRematch()
    {
        netPlayer.CancelRematch();
    }

    /** Indica si ambos jugadores tocaron el rematch, para comenzar la siguiente partida*/
    public bool IsRematchReady()
    {
        // Same read-once rule as isRemoteBigPaddleAct, so a true result is seen by one caller
        // only.
        if (netPlayer.rematchReady)
        {
            netPlayer.rematchReady = false;
            return true;
        }
        return false;
    }

    /** Metodo para enviarle al server el resultado del supercampeones liberado localmente, [true=hit perfecto, false=falla], la respuesta
     * la informa el server locamente y remotamente.
     * */ 
    public void SuperCampeonesResultSender(bool win)
    {
        netBall.SuperCampeonesResults(win);
    }

    /** Envio de la pelota al metodo brindado por netBall */
    public void HitBall(float newForceZ, int type, bool withNetPass, PaddleAbility ability)
    {
        netBall.HitBall(newForceZ,type,withNetPass,ability);
    }

    //Metodo opcional para crear mejor coordinacion entre el control local y el control del red
    public void setSpinControl(int type, float forceX, float SpinValue, Vector3 initialPos)
    {
        netBall.setSpinControl(type, forceX, SpinValue, initialPos);
    }

    /** Resetea el time de HitDelay (remoto) */
    public void HitDelay()
    {
        // Time.time is local game seconds, so this stamp is not a network timestamp.
        netBall.timeHitBall = Time.time;
    }

    public void SendSpinMarkerActive(float val)
    {
        netBall.SpinMarkerActive(val);
    }

    /** devuelve la fuerza, normalizada, que selecciono localmente al golpear la pelota */
    public float GetBallForceZ()
    {
        return netBall.forceZ;
    }

    /** informacion de pelota:net */
    public void NetHit()
    {
        netBall.HitNet();
    }

    /** informacion de pelota:ball:left */
    public void IllegalBounceSendHit()
    {
        netBall.hitIllegalBounce();
    }

    /** informacion de pelota:outball */
    public void outSendHit()
    {
        netBall.hitOut();
    }

    /** informacion de pelota en terreno del remoto */
    public void normalPointSendNoHit()
    {
        netBall.noHit();
    }

    /** informacion de pelota:obstruction */ 
    public void ObstructionHit()
    {
        netBall.HitObstruction();
    }

    /** Metodo para activar la antesala de supercampeones y habilitar a quien corresponda a seleccionar la zona del impacto */ 
    public void SetRemoteFocus(bool focus)
    {
        netBall.SetRemoteFocus(focus);
    }

    /** devuelve un tiempo que ejerce de marcador de tiempo para cuando se activo el RPC ReceiveNetBallData,
     * que es pidiendo entonces que se devuelva el path de la nueva trayectoria (ver metodo que sigue). Da timing a lo que tarda el remoto en
     * volver a calcular la parabola antes de recibir el ball:path.
     * */ 
    public double GetTimeRecieved()
    {
        return netBall.timeRPC;
    }

    /** Si la pelota fue golpeada por el remoto, habilitando el flag en true cambia a false (vuelve abajo)
     * y aqui aparece en true. Solo aparece una vez por cada golpe.
     * */ 
    public bool BallWasHit()
    {
        // Consumed on read, so each remote hit is reported once; RemotePlayer.FixedUpdate polls
        // it.
        if (netBall.ballWasHit)
        {
            netBall.ballWasHit = false;
            return true;
        }
        return false;
    }

    /** Chequeo de si la pelota salio por el net*/ 
    public bool BallHitNet()
    {
        // Same read-once rule: a net ball is reported to one caller only.
        if (netBall.wasANet)
        {
            netBall.wasANet = false;
            return true;
        }
        return false;
    }

    public bool BallWasObstruction()
    {
        // Same read-once rule for obstructions.
        if (netBall.wasObstr)
        {
            netBall.wasObstr = false;
            return true;
        }
        return false;
    }

    public bool RemotePathRecieved()
    {
        // Same read-once rule for the arrival of the remote path.
        if (netBall.remotePathACK)
        {
            netBall.remotePathACK = false;
            return true;
        }
        return false;
    }

    public void SendSuperButtonClicked()
    {
        netBall.SuperButtonClicked();
    }

    public void SendSuperSpinStopped(Vector3 ballPos)
    {
        netBall.StopSuperSpin(ballPos);
    }

    public void SendBombActivated()
    {
        netBall.ActivateBomb();
    }

    public void SendBombDetonate(float zpos)
    {
        // The z position is sent negated, and the 2 is passed through unchanged. Callers pass
        // their own unnegated value.
        netBall.DetonateBomb(-zpos, 2);
    }

    public void SendActivateExtensions()
    {
        netBall.ActivateExtensions();
    }

    public void SendRefill()
    {
        netBall.Refill();
    }

    public bool HitHasToStop()
    {
        // Same read-once rule: the stop request from a remote super spin is acted on once.
        if (netBall.stopHitWithSuperSpin)
        {
            debugmostrar.mostrar("Ball has to stop (REMOTE SUPER SPIN STOP)");
            netBall.stopHitWithSuperSpin = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the same value as GetBallForceZ.
    /// </summary>
    public float getNetBallForceZ()
    {
        return netBall.forceZ;
    }

    public bool getWillBeFocus()
    {
        return netBall.willBeFocus;
    }

    public Vector3[] GetRemotePath()
    {
        // Returns netBall's own array, so a caller that writes to it changes netBall's path.
        return netBall.path;
    }

    public int getShotTypeRecieved()
    {
        return netBall.shotTypeRecieved;
    }

    public void setShotTypeRecieved(int t)
    {
        netBall.shotTypeRecieved = t;
    }

    public void sumarPuntosJugador()
    {
        netGameState.sumarPuntoJugadorRemoto();
    }

    public void sumarPuntosOponente()
    {
        netGameState.sumarPuntoOponenteRemoto();
    }
}
