/*
 * Resets a menu object on disable to the position recorded in Start. On enable it plays Entra on
 * wide screens or EntraSmall otherwise, followed by Stab.
 */
using UnityEngine;

public class MenuResetContinue : MonoBehaviour
{	
	float startXPos;
    float posY;
    float posZ;
	private bool isAspectWide;

	void Start (){
		
		posY = transform.localPosition.y;
		posZ = transform.localPosition.z;
		startXPos= transform.localPosition.x;
	}
	
	void SetPos(){
		transform.localPosition= new Vector3(startXPos, posY, posZ);		
	}
	
	void OnEnable ()
	{
		GetAspectRatio ();
		Tween();
	}
	
	void Tween(){
		
		if(isAspectWide == true)
		{
			iTweenEvent.GetEvent(gameObject, "Entra").Play();
		}
		else
		{
			iTweenEvent.GetEvent(gameObject, "EntraSmall").Play();
		}

		iTweenEvent.GetEvent(gameObject, "Stab").Play();
	}

	void OnDisable()
	{
		SetPos();
	}

	void GetAspectRatio ()
	{
		// Widths up to 1024 count as narrow and up to 2048 as wide; wider screens leave the
		// previous value, which is false on the first enable.
		if(Screen.width<=1024)
		{
			isAspectWide = false;
		}
		else if(Screen.width>1024 && Screen.width<=2048)
		{
			isAspectWide = true;
		}
	}
}
