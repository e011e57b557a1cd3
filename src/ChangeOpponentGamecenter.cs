/*
 * Clicks are routed to FindNewOpponentGc; no other behavior is defined here.
 */
using UnityEngine;

public class ChangeOpponentGamecenter : MonoBehaviour
{
	private void FindNewOpponentGc()
	{
	}

	private void OnClick()
	{
		this.FindNewOpponentGc();
	}

	private uint roomSelected;
}
