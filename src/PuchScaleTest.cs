/*
 * Caches a label from testObject at start and plays this object's punch tween whenever punch is
 * called.
 */
using UnityEngine;

public class PuchScaleTest : MonoBehaviour {

    private UILabel test;
    public GameObject testObject;

    private int point;

	// Use this for initialization
	void Start () {
        test = (UILabel)testObject.GetComponent("UILabel");
        point = 0;
	
	}

    void punch(){
        iTweenEvent.GetEvent(gameObject, "punch").Play();
    }
	
}
