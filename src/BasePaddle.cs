/*
 * Holds four integer paddle stats, Power, Size, Spin and Focus, behind plain get/set properties,
 * and sets all four to zero when Start runs.
 */
using UnityEngine;

public class BasePaddle : MonoBehaviour {
	
	private int power;
	public int Power {
		get {
			return this.power;
		}
		set {
			power = value;
		}
	}
	
	private int size;
	public int Size {
		get {
			return this.size;
		}
		set {
			size = value;
		}
	}
	
	private int spin;
	public int Spin {
		get {
			return this.spin;
		}
		set {
			spin = value;
		}
	}
	
	private int focus;
	public int Focus {
		get {
			return this.focus;
		}
		set {
			focus = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		InitialValues();
	}
	
	/// <summary>
	/// Runs from Start, so it overwrites any stat values assigned before the first frame.
	/// </summary>
	void InitialValues() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
}
