using UnityEngine;

public class SetGameType : MonoBehaviour {


//Este script se activa desde el prefab, es el que indica el tipo de juego. Su funcion sera
// la de setear una variable en el player prefs para que ciertas caracteristias de los distintos
// sistemas de control y fisica del juempeado se comporte de cierto modo. Por ejemplo, si es juego
// simple o complejo, si se activan sonidos o no, si se guarda la posicion del paddle o no, etc.

    public SetGameType()
    {

    }
	
	void Start () {

        //Juego Online casual
        EncryptedPlayerPrefs.SetInt("currentgame", 5);
	}
	

}
