public enum eCURRENT_SCENE { TrainSelection }

// LevelSelection comes first: the state that a scene change leaves the menu in, so taps wait
// until a page sets its own state.
public enum eMENU_STATE { LevelSelection, TrainSelection, Sharepop, Store, UnlockTrainsPopUp }

public enum e_TRAINSELECTIONPAGE_sSTATE { ButtonEnabled, Animating }

public enum eACHIEVEMENTSTAG { Unlock_AllTrains }

// The values are the product numbers that Btm_IABManager.BUY takes; the coin packs are 1 to 6,
// as the shop's Buy1 to Buy6.
public enum eBUTTON_CALL_STATE
{
	MiniPack = 1, BoosterPack, SuperPack, ProPack, MegaPack, UltraPack,
	RemoveAds, UnlockAllLevels, UnlockAllVehicles, UnlockAllLevelsAndVehicles
}

public static class GlobalVariables
{
	// PlayerPrefs keys
	public static string sTotalCoinsAvaliable = "TotalCoinsAvaliable";
	public static string sTotalStarsGained = "TotalStarsGained";
	// Followed by the level number, 1 to iTotalLevels.
	public static string sStarsGainedInEachLevel = "StarsGainedInLevel";
	public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
	public static string sTrainsUnlockedString = "TrainsUnlockedString";
	public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
	public static string sAdsRemoved = "AdsRemoved";
	public static string popupRaised = "popupRaised";

	public static int iTotalTrainsAvalaiable = 20;
	public static int iTotalLevels = 30;
	public static int iCurrentLevel = 1;
	public static int i_CurrentTrainSelected = 0;

	public static eMENU_STATE mMenuState;
	public static eCURRENT_SCENE mCurrentScene;
	public static string sSceneToBeLoaded;

	// Prices in coins, as shown on the Buy button.
	public static int iTrain1Cost = 0;
	public static int iTrain2Cost = 5000;
	public static int iTrain3Cost = 10000;
	public static int iTrain4Cost = 15000;
	public static int iTrain5Cost = 20000;
	public static int iTrain6Cost = 30000;
	public static int iTrain7Cost = 45000;
	public static int iTrain8Cost = 60000;
	public static int iTrain9Cost = 100000;
	public static int iTrain10Cost = 110000;
	public static int iTrain11Cost = 120000;
	public static int iTrain12Cost = 130000;
	public static int iTrain13Cost = 140000;
	public static int iTrain14Cost = 150000;
	public static int iTrain15Cost = 160000;
	public static int iTrain16Cost = 170000;
	public static int iTrain17Cost = 180000;
	public static int iTrain18Cost = 190000;
	public static int iTrain19Cost = 195000;
	public static int iTrain20Cost = 200000;
}
