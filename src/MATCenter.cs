/*
 * Reports in-app analytics events to the MAT SDK: credits spent, level reached and tutorial
 * completed. Each event is sent only after the MATScript on the same GameObject reports that
 * tracking has started; otherwise the event is dropped.
 */
using UnityEngine;

public class MATCenter : MonoBehaviour {

	public void MeasureItemBoughtEvent(string item, int tokens) {		
		// GetComponent returns null when this GameObject has no MATScript, and this call then
		// throws NullReferenceException.
		if (GetComponent<MATScript>().IsHasOffersActive())
		{
			MATSDK.MATEvent MEvent = new MATSDK.MATEvent("spent_credits");
			MEvent.quantity = tokens;
			MEvent.name = item;
			MATSDK.MATBinding.MeasureEvent(MEvent);
			print ("HasOffers - Item bought: "+item+"; credits spent: "+tokens);
		}
	}

	public void MeasureLevelUpEvent(string eventName, int level) {
		if (GetComponent<MATScript>().IsHasOffersActive())
		{
			MATSDK.MATEvent MEvent = new MATSDK.MATEvent("level_achieved");
			MEvent.name = eventName;
			MEvent.level = level;
			MATSDK.MATBinding.MeasureEvent(MEvent);
			print ("HasOffers - Event: Level Up "+eventName+"; current match: "+level);
		}
	}

	private void MeasureTutorialComplete() {
		if (GetComponent<MATScript>().IsHasOffersActive())
		{		
			MATSDK.MATEvent MEvent = new MATSDK.MATEvent("tutorial_complete");
			MATSDK.MATBinding.MeasureEvent(MEvent);
			print ("HasOffers - Event: Tutorial Complete");
		}
	}
}
