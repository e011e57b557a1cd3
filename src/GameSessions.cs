using UnityEngine;
using System;

public class GameSessions : MonoBehaviour {

	public static void SetGameSession(int gameSession){
		EncryptedPlayerPrefs.SetInt("session", gameSession);
	}

	public static int GetGameSession(){
		// A missing key yields 1.
		return EncryptedPlayerPrefs.GetInt("session", 1);          // Valores nunca inferiores a 1
	}

	public static void SetGameSessionDate(string date){
		EncryptedPlayerPrefs.SetString("sessiondate", date);//Guardamos la fecha para establecer duracion de sesion maxima
	}

	public static string GetGameSessionDate(){
		// A missing key yields the current time as text in the local culture's format.
		return EncryptedPlayerPrefs.GetString ("sessiondate", DateTime.Now.ToString()); // Valores nunca menores a la hora actual
	}

	public static string GetOldGameSessionDate(){
		return EncryptedPlayerPrefs.GetString ("oldsessiondate", DateTime.Now.ToString()); // Valores nunca menores a la hora actual
	}

	public static void SetOldGameSessionDate(string date){
		EncryptedPlayerPrefs.SetString ("oldsessiondate", date);
	}
}
