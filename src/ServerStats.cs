using UnityEngine;
using System.Collections;

public class ServerStats : MonoBehaviour {

	void Start () {
		GetCoinsFromServer();
		GetAiModifierFromServer();
	}

	/************GET COINS***************/
	/// <summary>
	/// Se ejecuta al inicio para comprobar la existencia de red y poder arrojar las monedas que el server indique. 
	/// </summary>
	void GetCoinsFromServer(){

		// Coins and modifier are checked separately, so one may come from the server while the
		// other falls back to its offline value.
		if(TestConnection.TestInternetConnection()){
			StartCoroutine("getCoins");
		}else{
			//Usar monedas ofline
			SetCoinsOffline();
		}
	}

	/// <summary>
	/// Establece las monedas del tutorial a 25, cuando no hay internet. 
	/// </summary>
	void SetCoinsOffline(){
		debugmostrar.mostrar("Monedas offlne: 25");
		EncryptedPlayerPrefs.SetInt("tutorialcoins",25);
	}

	/// <summary>
	/// Establece la cantidad de monedas del mensaje que recibió del server (aun estando online). 
	/// </summary>
	/// <param name="msgFromServer">Monedas del mensaje del server.</param>
	void SetCoinsOnline(string msgFromServer){
		int aux;
		// A non-integer reply such as an empty body or an error page stores the offline 25 instead
		// of leaving the old value.
		if(!int.TryParse(msgFromServer, out aux)){
			debugmostrar.mostrar("Monedas - Respuesta invalida, colocando valores offline");
			SetCoinsOffline();
			return;
		}
		// Any parsed integer is stored as is, including zero or a negative number.
		EncryptedPlayerPrefs.SetInt("tutorialcoins",aux);
		debugmostrar.mostrar("Monedas por server: " + msgFromServer);
	}

	/// <summary>
	/// Corrutina para acceder al server para obtener las monedas que retornará. 
	/// </summary>
	IEnumerator getCoins(){
		string url = "http://www.game-studio.example/facebookServ/values/getcoins.php";
		WWW www = new WWW(url);
		yield return www;
		// A request error takes priority; the null check after it never sees a null www, since its
		// error was already read.
		if(!string.IsNullOrEmpty(www.error)){
			debugmostrar.mostrar("Monedas - Error, colocando valores offline");
			SetCoinsOffline();
		}else if (www != null){
				SetCoinsOnline(www.text);
			}else{
				SetCoinsOffline();
		}
	}
	/*************************GET COINS*********************/

	/*************************GET MODIFIER*****************/
	/// <summary>
	/// //Método que se ejecuta al inicio para comprobar la existencia de red y poter arrojar el valor del modificador del server
	/// </summary>
	void GetAiModifierFromServer(){
		if(TestConnection.TestInternetConnection()){
			StartCoroutine("getModifier");
		}else{
			//Usar modificador offline
			SetModifierOffline();
		}
	}

	/// <summary>
	/// Corrutina que pide al server que le retorne el valor del modificador para la difulcad del ai. 
	/// </summary>
	IEnumerator getModifier(){
		string url = "http://www.game-studio.example/facebookServ/values/getmodifier.php";
		WWW www = new WWW(url);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)){
			debugmostrar.mostrar("Modificadores - Error, colocando valores offline");
			SetModifierOffline();
		}else if (www != null){
			SetModifierOnline(www.text.ToString());
		}else{
			SetModifierOffline();
		}
	}

	/// <summary>
	/// Método que establece el valor del modificador si no hay conexión a red. Establece 1.0f
	/// </summary>
	void SetModifierOffline(){
		// 1.0 is the neutral modifier used whenever the server value is unavailable.
		EncryptedPlayerPrefs.SetFloat("diffModifier",1.0f);
		debugmostrar.mostrar("Modificador offline: 1.0f");
	}

	/// <summary>
	/// Método que establece el valor del modificador cunado recibe un mensaje del servidor. 
	/// </summary>
	/// <param name="modifier">Modifier.</param>
	void SetModifierOnline(string modifier){
		float aux;
		// Invariant culture so "1.5" parses the same on devices whose locale uses a comma decimal
		// separator.
		if(!float.TryParse(modifier, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out aux)
			|| float.IsNaN(aux) || float.IsInfinity(aux)){
			debugmostrar.mostrar("Modificadores - Respuesta invalida, colocando valores offline");
			SetModifierOffline();
			return;
		}
		EncryptedPlayerPrefs.SetFloat("diffModifier",aux);
		debugmostrar.mostrar("Modificador por server: "+aux);
	}

	/**************************GET MODIFIER***************/

}
