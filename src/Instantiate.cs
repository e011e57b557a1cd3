using UnityEngine;

/// <summary>
/// Holds a prefab reference; its network callbacks do nothing.
/// </summary>
public class Instantiate : MonoBehaviour {

	public Transform PrefabTransform;

	// Use this for initialization
	void Start () {

	}

	void OnNetworkLoadedLevel(){
	}

	void OnPlayerDisconnected(NetworkPlayer player){
	}

} // END INSTANTIATE
