using UnityEngine;

public class Survival02Paddle : MonoBehaviour {		
	private int power;
	private int size;
	private int spin;	
	private int focus;

	// Use this for initialization
	void Start () {
		InitialValues();
	}

	// Initial values
	private void InitialValues() {
		power = 0;
		size = 2;
        spin = 2;
        focus = 0; 
	}

	// Power getter and setter
	public int Power {
		get { return power; }
		set { power = value; }
	}

	// Size getter and setter
	public int Size {
		get { return size; }
		set { size = value; }
	}

    // Spin getter and setter
	public int Spin {
		get { return spin; }
		set { spin = value; }
	}	

	// Focus getter and setter
	public int Focus {
		get { return focus; }
		set { focus = value; }
	}
}
