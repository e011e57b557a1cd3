/*
 * Spawns the Characters/Enemy prefab from Resources once, when the component starts.
 */
using UnityEngine;

public class Loadresources : MonoBehaviour
{
	private GameObject Enemy;
	
	void Start()
	{
		Enemy = (GameObject)Instantiate(Resources.Load("Characters/Enemy", typeof(GameObject)));
	}
}
