/*
 * Plays endless tutorial demonstrations of a hand making several kinds of stroke, each a quick
 * forward move followed by a slow return. Each Forward method snaps the hand to its start pose,
 * spawns a trail, and starts iTween move and rotate tweens. The move tween's oncomplete calls the
 * matching Return method, and that method's oncomplete calls the Forward method again, so a loop
 * runs until iTween.Stop is called, as SetRenderer(false) does. OriginalLocalPos, captured on
 * enable, anchors the start poses and ResetPosition.
 */
using UnityEngine;

public class HandManager : MonoBehaviour {
	

	/// <summary>
	/// The trail instance belongs to this hand; Update copies the hand's world position onto it
	/// every frame while it exists.
	/// </summary>
	GameObject Trail = null;
	Vector3 OriginalLocalPos;

	void OnEnable () {
		
		// Re-read on every enable, so the anchor is wherever the hand sits when it is enabled, not
		// where it started in the scene.
		OriginalLocalPos = transform.localPosition;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Trail != null){
			Trail.transform.position = transform.position;
		}
		
	}
	
	
	void ResetPos(Vector3 Pos)
	{
		transform.localPosition = Pos;
	}
	
	public void ResetPosition(){
		
		
		transform.localPosition = OriginalLocalPos;
		
	}
	
	public void SetRenderer(bool status)
	{
		GetComponent<Renderer>().enabled = status;
		
		// Hiding the hand also stops its tween loop; without the Stop, the oncomplete callbacks
		// would keep animating the invisible hand.
		if(!status)
		{
			iTween.Stop(gameObject);
			DestroyTrail();
		}
	}
	
	public void HitBallForward()
	{
	
		
		// Trace: the stroke goes from local y 2200 to 2555 in 0.35 s while rotating to z 30, then
		// HitBallReturn eases back to 2200 over 2 s at z 10, and the cycle repeats.
		ResetPos(new Vector3(OriginalLocalPos.x, 2200, OriginalLocalPos.z));
		
		CreatTrail();

		iTween.MoveTo(gameObject, iTween.Hash("y", 2555,
											  "islocal", true,
											  "time", 0.35f,
											  "easetype", "easeOutQuint",
												"oncomplete", "HitBallReturn"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", 30,
											    "islocal", true,
											    "time", 0.35f,
											    "easetype", "linear"));
		
		
	}
	
	void HitBallReturn()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 2200,
											  "islocal", true,
											  "time", 2f,
											  "easetype", "easeInOutQuint",
												"oncomplete", "HitBallForward"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", 10,
											    "islocal", true,
											    "time", 2f,
											    "easetype", "linear"));
		
		
		DestroyTrail();
	}
	
	// tutorial 1
	
	public void DirectionForward()
	{
		
		
		// Unlike HitBallForward, x is forced to 0 here and the stroke sweeps sideways to x -95.
		ResetPos(new Vector3(0, 2200, OriginalLocalPos.z));
		
		
		CreatTrail();
		
		iTween.MoveTo(gameObject, iTween.Hash("y", 2555,
											  "x", -95,
											  "islocal", true,
											  "time", 0.35f,
											  "easetype", "easeOutQuint",
												"oncomplete", "DirectionReturn"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", -20,
											    "islocal", true,
											    "time", 0.35f,
											    "easetype", "easeOutQuint"));
		
		
	}
	
	void DirectionReturn()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 2200,
											  "x", 0,
											  "islocal", true,
											  "time", 2f,
											  "easetype", "easeInOutQuint",
												"oncomplete", "DirectionForward"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", 10,
											    "islocal", true,
											    "time", 2f,
											    "easetype", "linear"));
		
		
		
		DestroyTrail();
	}
	
	// tutorial 2
	public void SpinForward()
	{
		
		// The spin stroke starts at x 165 and cuts across to x -215 in 0.25 s, the shortest stroke
		// of the loops.
		ResetPos(new Vector3(165, 2300, OriginalLocalPos.z));
		
		CreatTrail();
		
		
		iTween.MoveTo(gameObject, iTween.Hash("y", 2320,
											  "x", -215,
											  "islocal", true,
											  "time", 0.25f,
											  "easetype", "easeOutQuint",
												"oncomplete", "SpinReturn"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", -20,
											    "islocal", true,
											    "time", 0.25f,
											    "easetype", "easeOutQuint"));
		
		
		
	}
	
	void SpinReturn()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 2300,
											  "x", 165,
											  "islocal", true,
											  "time", 2f,
											  "easetype", "easeInOutQuint",
												"oncomplete", "SpinForward"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", 10,
											    "islocal", true,
											    "time", 2f,
											    "easetype", "linear"));
		
		
		
		DestroyTrail();
	}
	
	
	// tutorial 3
	public void LobForward()
	{
		

		// The lob moves downward, from y 2500 to 2355, the reverse of the hit stroke.
		ResetPos(new Vector3(OriginalLocalPos.x, 2500, OriginalLocalPos.z));
		
		CreatTrail();
		
		iTween.MoveTo(gameObject, iTween.Hash("y", 2355,
											  "islocal", true,
											  "time", 0.35f,
											  "easetype", "easeOutQuint",
												"oncomplete", "LobReturn"));
		
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", 10,
											    "islocal", true,
											    "time", 0.35f,
											    "easetype", "linear"));
		
		
	}
	
	void LobReturn()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", 2500,
											  "islocal", true,
											  "time", 2f,
											  "easetype", "easeInOutQuint",
												"oncomplete", "LobForward"));
		
		
		iTween.RotateTo(gameObject, iTween.Hash("z", 30,
											    "islocal", true,
											    "time", 2f,
											    "easetype", "linear"));
		
		
		
		DestroyTrail();
	}
	
	public void PowForward()
	{
		// Only the sprite differs from HitBallForward; the motion is the same hit loop.
		GetComponentInChildren<UISprite>().spriteName = "Hands2";
		HitBallForward();
	}
	
	// END TUTORIAL
	
	void CreatTrail()
	{
		if(Trail != null)
		{
			Destroy(Trail);
		}
	
		// Stops every tween on the hand, so a Forward method called mid-loop cancels the previous
		// stroke and its pending oncomplete. It runs before the caller starts its own tweens, so
		// those are not stopped.
		iTween.Stop(gameObject);
			
		// The trail prefab is loaded from Resources each time and parented to the hand, so it is
		// removed along with the hand.
		Trail = (GameObject)Instantiate(Resources.Load("TutorialHandTrail", typeof(GameObject)));
		Trail.transform.parent = transform;
		Trail.transform.position = transform.position;
	}
	
	void DestroyTrail()
	{
	}
		
}
