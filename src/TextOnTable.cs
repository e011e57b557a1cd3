//===================================================
// TEXT ON TABLE
//===================================================

using UnityEngine;

/// <summary>
/// Seven children named "7" down to "1" are revealed one by one as the ball moves forward along z
/// over the table. All are hidden again once the ball is behind the far edge.
/// </summary>
public class TextOnTable : MonoBehaviour {
	
	public GameObject ball;
	public GameObject GOtableBound;
	/// <summary>
	/// Overwritten from the collider's max z in Start and again every frame, so a value set in the
	/// Inspector never survives.
	/// </summary>
	public float tableBounds;
	GameObject s;
	GameObject w;
	GameObject o;
	GameObject oo;
	GameObject ooo;
	GameObject ss;
	GameObject h;
	
	void Start () {
		tableBounds = GOtableBound.GetComponent<Collider>().bounds.max.z;
		// A missing child makes FindChild return null, and reading .gameObject on it throws here.
		s = transform.FindChild("7").gameObject;
		w = transform.FindChild("6").gameObject;
		o = transform.FindChild("5").gameObject;
		oo = transform.FindChild("4").gameObject;
		ooo = transform.FindChild("3").gameObject;
		ss = transform.FindChild("2").gameObject;
		h = transform.FindChild("1").gameObject;
	}
	
	
	void Update () {
		tableBounds = GOtableBound.GetComponent<Collider>().bounds.max.z;
		// Thresholds are fractions of the negated bound. With tableBounds = 10, "7" shows at z ≥
		// -10, "6" at -8.5, "5" at -7, and so on down to "1" at -1.
		if(ball.transform.position.z >= tableBounds*-1){
			// The x position is copied only while the letter is still hidden, so each letter stays
			// where the ball crossed and does not follow it.
			if(!s.active){
				s.transform.position = new Vector3(ball.transform.position.x, s.transform.position.y, s.transform.position.z);
			}
			s.SetActiveRecursively(true);
			// Once shown, a letter keeps its x because the check skips letters that are already
			// active.
			if(ball.transform.position.z >= tableBounds*-0.85f && !w.active){
				w.transform.position = new Vector3(ball.transform.position.x, w.transform.position.y, w.transform.position.z);
				w.SetActiveRecursively(true);
			}
			if(ball.transform.position.z >= tableBounds*-0.70f && !o.active){
				o.transform.position = new Vector3(ball.transform.position.x, o.transform.position.y, o.transform.position.z);
				o.SetActiveRecursively(true);
			}
			if(ball.transform.position.z >= tableBounds*-0.55f && !oo.active){
				oo.transform.position = new Vector3(ball.transform.position.x, oo.transform.position.y, oo.transform.position.z);
				oo.SetActiveRecursively(true);
			}
			if(ball.transform.position.z >= tableBounds*-0.40f && !ooo.active){
				ooo.transform.position = new Vector3(ball.transform.position.x, ooo.transform.position.y, ooo.transform.position.z);
				ooo.SetActiveRecursively(true);
			}
			if(ball.transform.position.z >= tableBounds*-0.25f && !ss.active){
				ss.transform.position = new Vector3(ball.transform.position.x, ss.transform.position.y, ss.transform.position.z);
				ss.SetActiveRecursively(true);
			}
			if(ball.transform.position.z >= tableBounds*-0.1f && !h.active){
				h.transform.position = new Vector3(ball.transform.position.x, h.transform.position.y, h.transform.position.z);
				h.SetActiveRecursively(true);
			}
			
		}else{
			// Scales are reset to 1 before hiding, so the next pass starts from normal size.
			s.transform.localScale = new Vector3(1,1,1);
			w.transform.localScale = new Vector3(1,1,1);
			o.transform.localScale = new Vector3(1,1,1);
			oo.transform.localScale = new Vector3(1,1,1);
			ooo.transform.localScale = new Vector3(1,1,1);
			ss.transform.localScale = new Vector3(1,1,1);
			h.transform.localScale = new Vector3(1,1,1);
			
			s.SetActiveRecursively(false);
			w.SetActiveRecursively(false);
			o.SetActiveRecursively(false);
			oo.SetActiveRecursively(false);
			ooo.SetActiveRecursively(false);
			ss.SetActiveRecursively(false);
			h.SetActiveRecursively(false);
		}
	}
}
