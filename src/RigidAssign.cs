/*
 * When the object is network-instantiated, the owner disables its NetworkRigidbody. Copies owned
 * by another peer get a " Remote" name suffix and have the component enabled.
 */
using UnityEngine;

public class RigidAssign : MonoBehaviour {

	void Start () {}

    void OnNetworkInstantiate(NetworkMessageInfo msg)
    {
        if (GetComponent<NetworkView>().isMine)
        {
            NetworkRigidbody rigid = GetComponent("NetworkRigidbody") as NetworkRigidbody;
            rigid.enabled = false;
        }
        else
        {
            gameObject.name += " Remote";
            NetworkRigidbody rigid = GetComponent("NetworkRigidbody") as NetworkRigidbody;
            rigid.enabled = true;

        }
    }
}
