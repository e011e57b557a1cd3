/*
 * MatchRooms class allows to handle the interface that user sees when the user wants to play online 
 *      matchmake.
 */
using UnityEngine;

public class MatchRooms : MonoBehaviour {

public GameObject buttonDojo;
public GameObject buttonStreet;
public GameObject buttonLair;
private int playerLevel;

void OnEnable()
{
    // Este metódo sirve para determinar el nivel de tu jugador y a la vez desbloquear la sala correspondiente, ademas de oncroporar la coneccion gloabal al menu principal, y por ultimo hacer persistente al objeto conexion global
    CalculatePlayerLevel();
    // Level must be calculated before unlocking, since UnlockRoom reads playerLevel.
    UnlockRoom();
    InitializeConnection();
}

void UnlockRoom()
{
    //Este metodo se ejecuta en el OnEnable de este mismo script, sirve para desbloquear los botones de la sala correspondiente
    if (playerLevel >= 2 && playerLevel < 4)
    {
        // The Dojo lock sits two parents up, the others one; this matches the button hierarchy in
        // the scene.
        buttonDojo.transform.parent.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
        buttonStreet.transform.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
    }
    else if (playerLevel >= 4)
    {
        buttonDojo.transform.parent.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
        buttonStreet.transform.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
        buttonLair.transform.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
    }
    else if (EncryptedPlayerPrefs.GetInt("unlockonlinerooms", 0) == 1)
    {
        buttonDojo.transform.parent.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
        buttonStreet.transform.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
        buttonLair.transform.parent.GetComponent<ButtonIsLocked>().isLocked = 1;
    }
}

void CalculatePlayerLevel()
{
    // Integer division happens before the float cast, so a ranking of 25000 gives 2 + 1 = level 3;
    // ranking 0 gives level 1.
    playerLevel = Mathf.FloorToInt((float)(EncryptedPlayerPrefs.GetInt("playerranking", 0) / 10000)) + 1;
}

void InitializeConnection()
{
    // Creates the shared Connection only if none exists, so reopening the panel never makes a
    // second one; the name is set so this lookup finds it later.
    if(!GameObject.Find("Connection"))
    {
        Debug.Log("Conexion instanciada desde MatchRooms (al entrar al panel de online)");
        GameObject conn = (GameObject)Instantiate(Resources.Load("Online/Connection", typeof(GameObject)));
        conn.name = "Connection";
        conn.transform.position = new Vector3(0, 0, 0);
        DontDestroyOnLoad(conn);
    }
}
}//Termina Script
