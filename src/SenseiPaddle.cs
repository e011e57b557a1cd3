/*
 * Holds four private stats behind properties. Start sets power 3, size -2, spin 3 and focus 3.
 */
using UnityEngine;

public class SenseiPaddle : MonoBehaviour {
	/// <summary>
	/// These fields are private, so the inspector cannot set them. They read 0 until Start runs.
	/// </summary>
	private int power;
	private int size;
	private int spin;
	private int focus;

		// Use this for initialization
	void Start () 
	{
		InitialValues();
	}
	
	void InitialValues() 
	{
		Power = 3;
		Size = -2;
		Spin = 3;
		Focus = 3;
	}
	
	// Getters & Setters
	public int Focus
	{
		get {return focus;}
		set {focus = value;}
	}
	public int Power
	{
		get {return power;}
		set {power = value;}
	}
	public int Size
	{
		get {return size;}
		set {size = value;}
	}
	public int Spin
	{
		get {return spin;}
		set {spin = value;}
	}
}
