/*
 * Holds four paddle stats in public fields that are exposed through properties. In Start it
 * overwrites them with a profile chosen by the paddle index. Index 0 sets power 12, size 1, spin 3
 * and focus 4. Indexes 1 to 11 set all four to 0. Any other index keeps the serialized values.
 */
using UnityEngine;

public class PaddleValues : MonoBehaviour {
	public int power;
	public int size;
	public int spin;
	public int focus;
	public int paddle;
	
	void Awake ()
	{
	}
	
	void Start () {
		InitialValues(paddle);
	}
	
	void InitialValues(int paddle)
	{
		switch (paddle)
		{
			case 0:
				TrainingPad();
				break;
			case 1:
				BasePaddle();
				break;
			case 2:
				BigPaddle();
				break;
			case 3:
				RedKatanare();
				break;
			case 4:
				Spoon();
				break;
			case 5:
				KnightSlayer();
				break;
			case 6:
				QuantumDisplacer();
				break;
			case 7:
				HackedTyrant();
				break;
			case 8:
				SurvivalChampion();
				break;
			case 9:
				SurvivalMaster();
				break;
			case 10:
				SurvivalIdol();
				break;
			case 11:
				SacredStaff();
				break;
				
			// Negative or larger indexes leave all four stats as they were.
			default:
				break;
			
		}
	}
	
	/// <summary>
	/// Reads the saved paddle index from the "paddle" key through EncryptedPlayerPrefs.
	/// </summary>
	int LoadSelectedPaddle ()
	{
		return EncryptedPlayerPrefs.GetInt("paddle");
	}
	
	void TrainingPad() {
		Power = 12;
		Size = 1;
		Spin = 3;
		Focus = 4;
	}
	
	void BasePaddle() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void BigPaddle() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void RedKatanare() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void Spoon() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void KnightSlayer() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void QuantumDisplacer() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void HackedTyrant() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void SurvivalChampion() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void SurvivalMaster() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void SurvivalIdol() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	void SacredStaff() {
		Power = 0;
		Size = 0;
		Spin = 0;
		Focus = 0;
	}
	
	// Getters & Setters
	public int Focus
	{
		// Each property and its public field share one storage slot, so inspector values and these
		// setters overwrite each other.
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
