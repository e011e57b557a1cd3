/*
 * Each frame moves this marker onto the assigned MouseMovement's puntoAlImpacto when Follow is 1,
 * and onto puntoAlFinal for any other value.
 */
using UnityEngine;

public class DebugCubes : MonoBehaviour {
	
	public	MouseMovement	Father;
	public	int		Follow;
	
	void Update () {
		if(Follow==1){
			transform.position	=Father.puntoAlImpacto;
		}
		else{
			transform.position	=Father.puntoAlFinal;
		}
	}
}
