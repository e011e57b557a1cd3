/*
 * Deactivates its own GameObject through DisableThis, recursively when includechildren is set.
 */
using UnityEngine;

public class UIDisable : MonoBehaviour 
{
	public bool includechildren;

	void Start () 
	{
	
	}
	
	void DisableThis()
	{
		if (includechildren)
		{
			this.gameObject.SetActiveRecursively(false);	
		}
		else
			this.gameObject.active=false;
	}
}
