using UnityEngine;

public class Btm_IABManager : MonoBehaviour
{
	public static Btm_IABManager mee;

	// Coins in the packs MiniPack to UltraPack.
	public int[] _packCoins = { 10000, 25000, 50000, 100000, 250000, 500000 };

	void Awake()
	{
		mee = this;
	}

	// Asks the billing service for the product and, when it is paid, grants it. All trains are
	// granted by the train screen's callback.
	public bool BUY(int product)
	{
		if (!BillingService.Purchase(product))
			return false;
		eBUTTON_CALL_STATE state = (eBUTTON_CALL_STATE)product;
		if (state == eBUTTON_CALL_STATE.RemoveAds)
			PlayerPrefs.SetInt(GlobalVariables.sAdsRemoved, 1);
		else if (state == eBUTTON_CALL_STATE.UnlockAllLevels || state == eBUTTON_CALL_STATE.UnlockAllLevelsAndVehicles)
			PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
		else if (state <= eBUTTON_CALL_STATE.UltraPack)
			PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable) + _packCoins[product - 1]);
		return true;
	}
}
