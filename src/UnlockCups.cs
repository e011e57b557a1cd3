/*
 * For each object tagged "unlockcup", takes the cup name from the object name and sets that
 * button's lock state from the stored lock status. When a suspended match exists, it also shows
 * the resume button and labels it with the suspended cup and match. The per-cup fields are
 * overwritten on each loop pass and shared with EnableCup and ResumeCup, so those two methods only
 * make sense when called from inside CountCups. menuPrefs and buttonResume are public and must be
 * assigned before CountCups runs.
 */
using UnityEngine;

public class UnlockCups : MonoBehaviour {
	
	private GameObject[] cups;
	public MenuPrefs menuPrefs;
	private ButtonResumeOption unlockCup;
	private string[] cupButton;
	private string cupName;
	private int currentMatch;
	private int lockStatus;
	public GameObject buttonResume;
	
	
	public void CountCups () {
		
		cups = GameObject.FindGameObjectsWithTag ("unlockcup");
	
		for (int i = 0; i < cups.Length; i++) {

			unlockCup = cups[i].GetComponent<ButtonResumeOption>();
			// The cup name is the text after the last underscore, lowercased. For example,
			// "Button_Cup_Q" becomes "q", and a name with no underscore is used whole.
			cupButton = System.Text.RegularExpressions.Regex.Split(cups[i].name, "_");
			cupName = cupButton[cupButton.Length - 1];
			cupName = cupName.ToLower();
			currentMatch = menuPrefs.LoadCurrentMatch(cupName);
			lockStatus = menuPrefs.LoadLockStatusCup(cupName);
			EnableCup ();
			ResumeCup ();
		}
	}
	
	private void EnableCup () {
		
		debugmostrar.mostrar (lockStatus);
		
		// A lock status other than 0 or 1 leaves isLocked as it was.
		if (lockStatus == 0) {
			unlockCup.isLocked = true;

		} else if (lockStatus == 1) {
			unlockCup.isLocked = false;
		}
	
	}
	
	private void ResumeCup () {
		
		// This runs once per cup button, so the resume label is set again, with the same values,
		// on every pass.
		int suspended = SuspendMatch.IsSuspendState ();
		string suspendedCup = SuspendMatch.GetSuspendedCup ();
		suspendedCup = suspendedCup.ToLower ();
		string currentCup = menuPrefs.LoadSelectedCupPrefs ();
		
		// The resume button is labelled with the suspended cup even when a different cup is
		// selected, and the match number always comes from the suspended match.
		if (suspended == 1) {
			if (suspendedCup.Equals (currentCup)) {
				SetResumeCupButtonLabel(suspendedCup);
			} else {
				SetResumeCupButtonLabel(suspendedCup);
			}
		}
	
    }
	
	private void SetResumeCupButtonLabel (string cup) {
		
		UILocalize resumeCup;
		UILocalize resumeMatch;
		
		string localizeCup = string.Empty;
		string localizeMatch = string.Empty;
		
		
		
		// An unrecognised cup name leaves localizeCup empty, and that empty key is then applied to
		// the cup label.
		switch (cup) {
		case "mrtee":

			localizeCup = "CupVintage";
			
			break;
			
		case "pandarean":

			localizeCup = "CupPandarean";
			
			break;
			
		case "q":

			localizeCup = "CupQLabs";

			break;
			
		case "singularity":

			localizeCup = "CupSingularity";

			break;
			
		case "twilight":
			
			localizeCup = "CupTwilight";
			
			break;
			
		default:
			break;
		}
		
			buttonResume.SetActive(true);
			
			int match = SuspendMatch.GetSuspendedMatch ();
			
			switch (match) {
				
			case 1:
					
					localizeMatch = "CupMatch1";

					break;
				
			case 2:
					
					localizeMatch = "CupMatch2";
					
					break;
				
			case 3:
						
						localizeMatch = "CupMatch3";
						
						break;
				
			case 4:
						
						localizeMatch = "CupMatch4";
						
						break;
								
				default:
						break;
			}
			
			// The labels are found by the child names "CupName" and "CupMatch" under the resume
			// button.
			resumeCup = (UILocalize) buttonResume.transform.FindChild ("CupName").gameObject.GetComponent ("UILocalize");
			resumeMatch = (UILocalize) buttonResume.transform.FindChild ("CupMatch").gameObject.GetComponent ("UILocalize");
			
			resumeCup.key = localizeCup;
			resumeCup.Localize();
			
			// A match of 0, as after ClearSuspendValues, shows "CupMatch1". A match of 5 passes
			// this check but gets the empty key from the switch above.
			if (match > 0) {
				resumeMatch.key = localizeMatch;
				resumeMatch.Localize();
			} else {
				resumeMatch.key = "CupMatch1";
				resumeMatch.Localize();
			}
		}
		
	}
