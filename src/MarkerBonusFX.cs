/*
 * ActivateFX plays a burst on two objects. The light shaft bounces to a stretched scale, rotates
 * and fades out, while the spin icon grows, rotates, fades and rises. When the shaft's scale tween
 * completes, DeactivateFX starts TurnOff. TurnOff waits 0.4 seconds, then shrinks the shaft to
 * zero and returns the icon to unit scale, full alpha and y 0.
 */
using UnityEngine;
using System.Collections;

public class MarkerBonusFX : MonoBehaviour {

	public	GameObject	lightShaft;
	public	GameObject	spinIcon;

	// Use this for initialization
	void Start () {
	
	}
	
	public	void	ActivateFX(){
		Hashtable		hash1				=new Hashtable();
		hash1.Add		("scale",new Vector3(0.5f,0.5f,1.2f));
		hash1.Add		("time",0.6f);
		hash1.Add		("easetype",iTween.EaseType.easeOutBounce);
		// iTween looks up DeactivateFX by name on this object, so renaming it stops the reset.
		hash1.Add		("oncomplete", "DeactivateFX");
		hash1.Add    	("oncompletetarget",this.gameObject);
		iTween.ScaleTo(lightShaft,hash1);
		
		
		Hashtable		hash2				=new Hashtable();
		hash2.Add		("z",720f);
		hash2.Add		("time",2f);
		hash2.Add		("easetype",iTween.EaseType.easeOutQuart);
		iTween.RotateBy(lightShaft,hash2);
		iTween.FadeTo(lightShaft,0f,2f);
		
		
		Hashtable		hash3				=new Hashtable();
		hash3.Add		("scale",new Vector3(1.5f,1.5f,1.5f));
		hash3.Add		("time",0.6f);
		hash3.Add		("easetype",iTween.EaseType.easeOutQuart);
		iTween.ScaleTo(spinIcon,hash3);
		
		
		Hashtable		hash4				=new Hashtable();
		hash4.Add		("z",3f);
		hash4.Add		("time",2f);
		hash4.Add		("easetype",iTween.EaseType.easeOutQuart);
		iTween.RotateBy(spinIcon,hash4);
		
		iTween.FadeTo(spinIcon,0f,0.9f);
		
		Hashtable		hash5				=new Hashtable();
		hash5.Add		("y",0.2f);
		hash5.Add		("time",0.8f);
		hash5.Add		("easetype",iTween.EaseType.easeOutQuart);
		hash5.Add        ("islocal",true);
		iTween.MoveTo(spinIcon,hash5);
		
		
	}
	
	private void	DeactivateFX(){
		StartCoroutine("TurnOff");		
	}
	
	/// <summary>
	/// The wait follows the 0.6-second scale-in, so the reset starts about one second after
	/// ActivateFX.
	/// </summary>
	IEnumerator TurnOff(){
			yield return new WaitForSeconds(0.4f);
		
			Hashtable		hash1				=new Hashtable();
			hash1.Add		("scale",new Vector3(0,0,0));
			hash1.Add		("time",0.5f);
			hash1.Add		("easetype",iTween.EaseType.easeInBounce);
			
			iTween.ScaleTo(lightShaft,hash1);
			iTween.FadeTo(lightShaft,0.5f,0.1f);
		
		
			Hashtable		hash3				=new Hashtable();
			hash3.Add		("scale",new Vector3(1,1,1));
			hash3.Add		("time",0.5f);
			hash3.Add		("easetype",iTween.EaseType.easeInQuart);
			
			iTween.ScaleTo(spinIcon,hash3);
		
		
			iTween.FadeTo(spinIcon,1f,0.1f);
		
			Hashtable		hash5				=new Hashtable();
			// Without islocal this move targets world y 0, unlike the local move in ActivateFX.
			hash5.Add		("y",0);
			hash5.Add		("time",0.1f);
			
			iTween.MoveTo(spinIcon,hash5);
		
	}
}
