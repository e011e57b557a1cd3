/*
 * Shows and hides the two objects Aro1 and Aro2 by playing named iTween events on them. Growing
 * activates both, plays their FadeReset events and then their ScaleUp events. Shrinking plays
 * ScaleDown and FadeOutShrink on each, but only while both are active.
 */
using UnityEngine;


public class BigPaddleEffect : MonoBehaviour 
{
	
	public GameObject Aro1;		//Preenche as redes às quais vão os Aros
	public GameObject Aro2;
	
	
	void Start () 
	{
	}

	public void BigPaddleGrow()
	{
		Aro1.active = true;
		Aro2.active = true;
		Reset();
		iTweenEvent.GetEvent(Aro1, "ScaleUp").Play();
		iTweenEvent.GetEvent(Aro2, "ScaleUp").Play();
	}

	public void BigPaddleShrinnk()
	{
		if(Aro1.active && Aro2.active)
		{
			iTweenEvent.GetEvent(Aro1, "ScaleDown").Play();
			iTweenEvent.GetEvent(Aro1, "FadeOutShrink").Play();
			iTweenEvent.GetEvent(Aro2, "ScaleDown").Play();
			iTweenEvent.GetEvent(Aro2, "FadeOutShrink").Play();		
		}
	}
	
	void Reset()
	{
		iTweenEvent.GetEvent(Aro1, "FadeReset").Play();
		iTweenEvent.GetEvent(Aro2, "FadeReset").Play();
	}

	void Deactivate()
	{
		Aro1.active = false;
		Aro2.active = false;
	}
}
