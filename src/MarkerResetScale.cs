/*
 * Collapses this object to zero scale whenever it is enabled or disabled.
 */
using UnityEngine;

public class MarkerResetScale : MonoBehaviour
{
	void OnEnable()
	{
		transform.localScale= new Vector3 (0,0,0);
	}
	
	void OnDisable()
	{
		transform.localScale= new Vector3 (0,0,0);
	}
}
