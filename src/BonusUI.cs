// Written from its callers: the bonus pop-ups of a match, on the GameState object. Each bonus shows a
// labelled pop-up on its player's side of the UI for a moment; survival bonuses also show their
// points and the score multiplier (the score itself is added by PuntosSurvival). Player 1's bonuses
// are counted for the match grade (PuntosScript.BonusCount, read by GradeGraph).
using UnityEngine;
using System.Collections.Generic;

public class BonusUI : MonoBehaviour {

	// Pop-up with a UILabel, tagged "bonus" so SurvivalUI can slide it away while paused.
	public GameObject bonusPopUp;
	// Where each player's pop-ups appear; player 2's only in split and online games.
	public GameObject anchorP1;
	public GameObject anchorP2;
	public float showTime = 1.5f;

	// Cleared while the score panel is up (PuntosScript.ShowScore) and set again when it closes
	// (GameStateUI.DeactivateScoreUI).
	public bool canShowBonus = true;

	private int p1Bonus = 0;
	private List<GameObject> popUps = new List<GameObject>();

	/// <summary>
	/// Number of bonuses player 1 has earned in this match.
	/// </summary>
	public int totalP1Bonus() {
		return p1Bonus;
	}

	public void hideAllBonuses() {
		foreach (GameObject popUp in popUps) {
			if (popUp != null) {
				Destroy(popUp);
			}
		}
		popUps.Clear();
	}

	private void BonusP1(string title) {
		p1Bonus++;
		ShowBonus(anchorP1, title);
	}

	private void BonusP1(string title, float value, int multiplier) {
		p1Bonus++;
		ShowBonus(anchorP1, title + " +" + Mathf.RoundToInt(value) + " x" + multiplier);
	}

	private void BonusP2(string title) {
		ShowBonus(anchorP2, title);
	}

	private void ShowBonus(GameObject anchor, string text) {
		if (!canShowBonus) {
			return;
		}
		popUps.RemoveAll(p => p == null);
		GameObject popUp = NGUITools.AddChild(anchor, bonusPopUp);
		popUp.SetActive(true);
		popUp.GetComponentInChildren<UILabel>().text = text;
		popUps.Add(popUp);
		Destroy(popUp, showTime);
	}

	public void bonusCoin() { BonusP1("Coin"); }
	public void bonusCoin(float value, int multiplier) { BonusP1("Coin", value, multiplier); }

	public void bonusBullsEye() { BonusP1("Bull's Eye"); }
	public void bonusBullsEye(float value, int multiplier) { BonusP1("Bull's Eye", value, multiplier); }
	public void bonusBullsEyeP2() { BonusP2("Bull's Eye"); }

	public void bonusExtension() { BonusP1("Extension"); }
	public void bonusExtensionP2() { BonusP2("Extension"); }

	public void bonusRefill() { BonusP1("Refill"); }
	public void bonusRefillP2() { BonusP2("Refill"); }

	public void bonusDemon() { BonusP1("Speed Demon"); }
	public void bonusDemon(float value, int multiplier) { BonusP1("Speed Demon", value, multiplier); }
	public void bonusDemonP2() { BonusP2("Speed Demon"); }

	public void bonusSpin() { BonusP1("Spin"); }
	public void bonusSpin(float value, int multiplier) { BonusP1("Spin", value, multiplier); }
	public void bonusSpinP2() { BonusP2("Spin"); }

	public void bonusMultiball() { BonusP1("Multiball"); }
	public void bonusMultiballP2() { BonusP2("Multiball"); }

	public void bonusSuperSmash() { BonusP1("Super Smash"); }
	public void bonusSuperSmashP2() { BonusP2("Super Smash"); }

	public void bonusSmash(float value, int multiplier) { BonusP1("Smash", value, multiplier); }

	public void bonusBomb() { BonusP1("Bomb"); }
	public void bonusBombP2() { BonusP2("Bomb"); }

	public void bonusSuperPaddle() { BonusP1("Super Paddle"); }
	public void bonusSuperPaddle(float value, int multiplier) { BonusP1("Super Paddle", value, multiplier); }
	public void bonusSuperPaddleP2() { BonusP2("Super Paddle"); }

	public void bonusSuperSpin() { BonusP1("Super Spin"); }
	public void bonusSuperSpinP2() { BonusP2("Super Spin"); }

	public void bonusFocus() { BonusP1("Focus"); }
	public void bonusFocus(float value, int multiplier) { BonusP1("Focus", value, multiplier); }
	public void bonusFocusP2() { BonusP2("Focus"); }
}
