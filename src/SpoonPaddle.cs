using UnityEngine;

/// <summary>
/// Holds four private stats behind properties. Start sets power 0, size 0, spin 1 and focus 0.
/// </summary>
public class SpoonPaddle : MonoBehaviour {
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
		Power = 0;
		Size = 0;
		Spin = 1;
		Focus = 0;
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
