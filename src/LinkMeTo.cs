/*
 * Link reparents this object under the assigned Parent's transform when called.
 */
using UnityEngine;

public class LinkMeTo : MonoBehaviour {

	public GameObject Parent;
	private bool linkOn;


	public void Link(){
		transform.parent = Parent.transform;
	}

}
