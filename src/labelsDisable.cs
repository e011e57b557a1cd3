/*
 * At start it hides this object and its children when the linked button's isLocked is 0, and adds
 * a MenuReset component when it is 1.
 */
using UnityEngine;

public class labelsDisable : MonoBehaviour
{
	private void Start()
	{
		if (this.buttonControler.GetComponent<ButtonIsLocked>().isLocked == 0)
		{
			base.gameObject.SetActiveRecursively(false);
		}
		else if (this.buttonControler.GetComponent<ButtonIsLocked>().isLocked == 1)
		{
			base.gameObject.AddComponent<MenuReset>();
		}
	}

	public GameObject buttonControler;
}
