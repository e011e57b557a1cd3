using UnityEngine;
using Billing;

/// <summary>
/// On the "PurchaseManager" object. Sells the coin packs that cost real money (the store's
/// Button_10/30/60/500) through the app store's billing, stood in for by Billing.BillingStore.
/// The pack's coins are added only when the store answers that the purchase was paid.
/// </summary>
public class PurchaseManager : MonoBehaviour {

	const string coins10Pack = "coins_10";
	const string coins30Pack = "coins_30";
	const string coins60Pack = "coins_60";
	const string coins500Pack = "coins_500";

	void Buy10Coins() {
		BillingStore.Purchase(coins10Pack, OnPurchaseAnswered);
	}

	void Buy30Coins() {
		BillingStore.Purchase(coins30Pack, OnPurchaseAnswered);
	}

	void Buy60Coins() {
		BillingStore.Purchase(coins60Pack, OnPurchaseAnswered);
	}

	void Buy500Coins() {
		BillingStore.Purchase(coins500Pack, OnPurchaseAnswered);
	}

	void OnPurchaseAnswered(string pack, bool paid) {
		if (!paid) {
			Debug.Log("Purchase of " + pack + " was not paid; no coins added");
			return;
		}

		EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) + PackCoins(pack));
		// The coin label is refreshed when the store shows it.
		if (GameObject.Find("Label_Coins")) {
			GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
		}
	}

	int PackCoins(string pack) {
		int coins = 0;
		switch (pack) {
		case coins10Pack:
			coins = 10;
			break;
		case coins30Pack:
			coins = 30;
			break;
		case coins60Pack:
			coins = 60;
			break;
		case coins500Pack:
			coins = 500;
			break;
		}
		return coins;
	}
}
