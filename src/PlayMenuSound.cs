/*
 * Component whose only method, PlayStab, does nothing.
 */
using UnityEngine;

public class PlayMenuSound : MonoBehaviour {

	void PlayStab () 
	{
	}
}
