/*
 * Shows and hides the rematch and waiting windows held in its two public fields; ConnectionScript
 * hides both after every scene load.
 */
using UnityEngine;

public class ConfirmationManager : MonoBehaviour
{
	public void ActivateRematchWindow()
	{
		this.rematch.SetActiveRecursively(true);
		this.rematch.transform.FindChild("DeclineButton").GetComponent<Collider>().enabled = true;
		this.rematch.transform.FindChild("AcceptButton").GetComponent<Collider>().enabled = true;
	}

	public void ActivateWaitingWindow()
	{
		this.waiting.SetActiveRecursively(true);
	}

	public void DeactivateWaitingWindow()
	{
		this.waiting.SetActiveRecursively(false);
	}

	/// <summary>
	/// Re-enables the accept button's collider before hiding, so it can be clicked the next time
	/// the window opens.
	/// </summary>
	public void DeactivateRematchWindow()
	{
		this.rematch.transform.FindChild("AcceptButton").GetComponent<Collider>().enabled = true;
		this.rematch.SetActiveRecursively(false);
	}

	public GameObject rematch;

	public GameObject waiting;
}
