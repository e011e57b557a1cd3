/*
 * Prints a message to the console unless running on iPhone or messageMustBeHidden is set.
 */
using UnityEngine;

public class debugmostrar : MonoBehaviour {
	
	public static bool messageMustBeHidden;
	public	static	void	mostrar(object	message){
		if(Application.platform!=RuntimePlatform.IPhonePlayer && !messageMustBeHidden){
			print (message);
		}
	}
}
