/*
 * Shows each of the shop's four offers only while what it grants is not yet fully owned, reading
 * the saved ads flag and the level and train counts on every CheckButtonVisibility call.
 */
using UnityEngine;

public class ButtonVisibilityForShopAndChangeText : MonoBehaviour
{
	public GameObject _noAdsButton;
	public GameObject _unlockAllLevelsButton;
	public GameObject _unlockAllTrainsButton;
	public GameObject _unlockAllLevelsAndTrainsButton;

	// Hides the offers for what is already owned.
	public void CheckButtonVisibility()
	{
		bool allLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= GlobalVariables.iTotalLevels;
		bool allTrains = PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) >= GlobalVariables.iTotalTrainsAvalaiable;
		_noAdsButton.SetActive(PlayerPrefs.GetInt(GlobalVariables.sAdsRemoved) != 1);
		_unlockAllLevelsButton.SetActive(!allLevels);
		_unlockAllTrainsButton.SetActive(!allTrains);
		// The combined offer stays while either half is missing, e.g. all 30 levels owned but only
		// 19 trains.
		_unlockAllLevelsAndTrainsButton.SetActive(!(allLevels && allTrains));
	}
}
