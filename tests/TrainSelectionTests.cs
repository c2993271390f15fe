/*
 * xUnit tests that play the train screen through its handler. Each test starts from a deleted
 * PlayerPrefs file in the temp folder, unpaid billing and the first train. Open loads the scene
 * and lets time pass, and Tap sends button names to OnButtonClick. The checks then read active
 * objects, saved values and the console, which all Debug.Log output reaches through one shared
 * StringWriter. Because Open empties that writer, Logged counts only what was written since the
 * last Open.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share GlobalVariables, PlayerPrefs and the scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TrainSelectionTests
{
	static readonly StringWriter log = new StringWriter();

	public TrainSelectionTests()
	{
		string path = Path.Combine(Path.GetTempPath(), "TrainSelectionTests.PlayerPrefs.txt");
		File.Delete(path);
		// Setting the path also drops PlayerPrefs' cached values, so after the delete the next
		// read starts from no keys.
		PlayerPrefs.path = path;
		BillingService.answersPaid = false;
		// The selection is static and survives scene loads and earlier tests, so it is put back to
		// index 0, the first train.
		GlobalVariables.i_CurrentTrainSelected = 0;
		Console.SetOut(log);
	}

	// Loads the scene and lets time pass, by default past the one-second entry.
	static TrainSelectionHandler Open(float seconds = 1.2f)
	{
		// Cleared before Load, so Logged also counts what the scene writes while starting.
		log.GetStringBuilder().Clear();
		TrainSelectionScene.Load();
		Engine.Advance(seconds);
		return TrainSelectionHandler.Instance;
	}

	static TrainSelectionHandler Tap(params string[] buttons)
	{
		foreach (string button in buttons)
		{
			TrainSelectionHandler.Instance.OnButtonClick(button);
			Engine.Advance(2);
		}
		return TrainSelectionHandler.Instance;
	}

	/// <summary>
	/// GameObject.Find sees only objects active in the hierarchy, so anything under an inactive
	/// parent counts as not shown, and TextOf or ImageShows on it throws.
	/// </summary>
	static bool Shows(string name) { return GameObject.Find(name) != null; }
	static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	static bool ImageShows(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }
	static string Owned() { return PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString); }
	static int Coins() { return PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable); }
	static int Logged(string text) { return Regex.Matches(log.ToString(), Regex.Escape(text)).Count; }

	[Fact]
	public void OpeningShowsTotalsCameraAndAfterOneSecondTheFirstTrain()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 50000);
		PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + "1", 3);
		// Stars in level 1 and in level 30, the last of iTotalLevels, add up to 3 + 2 = 5, both on
		// the label and in sTotalStarsGained.
		PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + "30", 2);
		Open(0.5f);
		Assert.Equal("50000", TextOf("Coins"));
		Assert.Equal("5", TextOf("Stars"));
		Assert.Equal(5, PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained));
		// At 0.5 seconds the camera already sits at Train1's front-view spot while Controls are
		// still out.
		Assert.Equal(GameObject.Find("CameraPos").transform.position, GameObject.Find("Main Camera").transform.position);
		Assert.False(Shows("Controls"));
		Engine.Advance(0.7f);
		Assert.False(ImageShows("Prev"));
		Assert.True(ImageShows("Next"));
		Assert.Equal("Royal Chugger", TextOf("Name"));
		Assert.Equal("COAL", TextOf("PowerType"));
		Assert.Equal("1800MM", TextOf("Gauge"));
		Assert.Equal("750KW", TextOf("Output"));
		Assert.True(ImageShows("Play"));
		// Train 1 is owned from the start, so Buy is absent and Play shows.
		Assert.False(Shows("Buy"));
		Assert.Equal(eMENU_STATE.TrainSelection, GlobalVariables.mMenuState);
	}

	[Fact]
	public void NextAndPrevBrowseOneTrainAtATime()
	{
		Open();
		Tap("Next");
		Assert.Equal("Speedy Blaze", TextOf("Name"));
		Assert.True(Shows("FreeConnect"));
		Assert.False(Shows("Buy"));
		// With the shop closed, NextStore also steps to the next train.
		Tap("NextStore");
		Assert.Equal("Bullet Breeze", TextOf("Name"));
		Assert.Equal("10,000", TextOf("Cost"));
		Assert.False(ImageShows("Play"));
		Assert.True(ImageShows("Prev"));
		Assert.Equal(GameObject.Find("Train3").GetComponent<SelectionTrainScript>().TrainFrontViewCameraPos.position, GameObject.Find("Main Camera").transform.position);
		Tap("Prev", "PrevStore");
		Assert.Equal("Royal Chugger", TextOf("Name"));
	}

	[Fact]
	public void ArrowsHideAtTheEndsAndTheSelectionStaysInside()
	{
		Open();
		// At the first train Prev is turned off and the index stays at 0.
		Tap("Prev");
		Assert.False(GameObject.Find("Prev").GetComponent<Button>().interactable);
		Assert.Equal(0, GlobalVariables.i_CurrentTrainSelected);
		GlobalVariables.i_CurrentTrainSelected = 19;
		Open();
		Assert.False(ImageShows("Next"));
		Assert.False(GameObject.Find("Next").GetComponent<Button>().interactable);
		Assert.True(ImageShows("Prev"));
		Tap("Next");
		Assert.Equal(19, GlobalVariables.i_CurrentTrainSelected);
	}

	[Fact]
	public void BuyingWithEnoughCoinsDeductsTheCostAndOwnsTheTrain()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 12000);
		Open();
		// Train 3 costs 10000, so 12000 leaves 2000; in the unlock string, position 3 is set
		// beside train 1's, and train 2 stays 0.
		Tap("Next", "Next", "Buy");
		Assert.Equal(2000, Coins());
		Assert.Equal("2000", TextOf("Coins"));
		Assert.Equal("10100000000000000000", Owned());
		Assert.True(ImageShows("Play"));
		Assert.False(Shows("Buy"));
	}

	[Fact]
	public void TooFewCoinsDeductNothingAndALockedTrainDoesNotPlay()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 9999);
		Open();
		Tap("Next", "Next", "Buy");
		Assert.Equal(9999, Coins());
		// The log since Open holds one unpaid request for product 1 (MiniPack) and one for product
		// 9 (UnlockAllVehicles).
		Assert.Equal(1, Logged("Billing: product 1 not paid"));
		Assert.Equal(1, Logged("Billing: product 9 not paid"));
		Tap("Play");
		Assert.False(Shows("Fade"));
		Assert.Equal("TrainSelection", Application.loadedLevelName);
	}

	[Fact]
	public void PlayWithAnOwnedTrainFadesAndLoadsLevelSelection()
	{
		Open();
		Tap("Play");
		Assert.True(Shows("Fade"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BackQueuesTheMenuAndLoadsTheLoadingScene()
	{
		Open();
		Tap("Back");
		Assert.True(Shows("Fade"));
		Assert.Equal("MenuScene", GlobalVariables.sSceneToBeLoaded);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void TapsDuringATransitionAreIgnored()
	{
		// At 0.5 seconds the entry is still running, so this Next tap is ignored.
		Open(0.5f);
		TrainSelectionHandler.Instance.OnButtonClick("Next");
		Assert.Equal(0, GlobalVariables.i_CurrentTrainSelected);
		Engine.Advance(0.7f);
		// Two taps with no time between them move the selection by only one.
		TrainSelectionHandler.Instance.OnButtonClick("Next");
		Tap("Next");
		Assert.Equal(1, GlobalVariables.i_CurrentTrainSelected);
		Tap("Back", "Prev");
		Assert.Equal(1, GlobalVariables.i_CurrentTrainSelected);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void ShopHidesWhatIsOwnedPagesAndCloses()
	{
		PlayerPrefs.SetInt(GlobalVariables.sAdsRemoved, 1);
		Open();
		Tap("Shop");
		Assert.False(Shows("TrainPage"));
		Assert.False(Shows("NoAds"));
		Assert.True(Shows("UnlockAllLevels"));
		Tap("NextStore");
		// One NextStore step moves Content to x = -732 and reaches the last page; PrevStore brings
		// it to 254.
		Assert.Equal(-732, GameObject.Find("Content").transform.localPosition.x);
		Assert.True(Shows("PrevStore"));
		Assert.False(Shows("NextStore"));
		Tap("PrevStore");
		Assert.Equal(254, GameObject.Find("Content").transform.localPosition.x);
		Tap("Close");
		Assert.False(Shows("ShopCanvas"));
		Assert.True(Shows("Controls"));
		Assert.Equal(eMENU_STATE.TrainSelection, GlobalVariables.mMenuState);
	}

	[Fact]
	public void ACoinPackIsCreditedOnlyWhenPaid()
	{
		Open();
		Tap("Shop", "Buy1");
		// Unpaid, Buy1 adds nothing; paid, it adds _packCoins[0], which is 10000.
		Assert.Equal(0, Coins());
		BillingService.answersPaid = true;
		Tap("Buy1");
		Assert.Equal(10000, Coins());
	}

	[Fact]
	public void PaidOffersGrantWhatTheyName()
	{
		Open();
		Tap("UnlockAllTrains");
		Assert.Equal("10000000000000000000", Owned());
		BillingService.answersPaid = true;
		// With billing paid, each shop offer grants its item: ads off, levels at iTotalLevels
		// (30), and all 20 trains through the handler's callback.
		Tap("Shop", "NoAds", "UnlockAllLevels", "UnlockAllTrains");
		Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables.sAdsRemoved));
		Assert.Equal(GlobalVariables.iTotalLevels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		Assert.Equal("11111111111111111111", Owned());
		Assert.Equal(20, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
	}

	[Fact]
	public void TheUnlockPopUpOpensEveryThirdVisitAndCloses()
	{
		// A stored count of 2 makes this the third visit, and the pop-up is up by 2.6 seconds.
		PlayerPrefs.SetInt("UnlockTrainPopUpCount", 2);
		Open(2.6f);
		Assert.True(Shows("UnlockPopUp"));
		Assert.False(Shows("Controls"));
		Assert.Equal(eMENU_STATE.UnlockTrainsPopUp, GlobalVariables.mMenuState);
		Tap("Close");
		Assert.False(Shows("UnlockPopUp"));
		Assert.True(Shows("Controls"));
		Assert.Equal(eMENU_STATE.TrainSelection, GlobalVariables.mMenuState);
	}

	[Fact]
	public void ThePopUpCountsVisitsUntilAllAreOwnedAndTheOffersComeOnce()
	{
		for (int visit = 4; visit <= 6; visit++)
		{
			// Seeding visit - 1 makes each Open the given visit; of 4, 5 and 6, only 6 shows the
			// pop-up.
			PlayerPrefs.SetInt("UnlockTrainPopUpCount", visit - 1);
			Open(2.6f);
			Assert.Equal(visit == 6, Shows("UnlockPopUp"));
		}
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 20);
		PlayerPrefs.SetInt("UnlockTrainPopUpCount", 2);
		Open(2.6f);
		Assert.False(Shows("UnlockPopUp"));
		// With all 20 trains owned, no pop-up shows and the count is left at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockTrainPopUpCount"));

		foreach (int levels in new int[] { 3, 5 })
		{
			PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, levels);
			Open();
			// For each seeded level count, the first visit makes one unpaid product 1 request and
			// the next visit none.
			Assert.Equal(1, Logged("product 1 not paid"));
			Open();
			Assert.Equal(0, Logged("product 1 not paid"));
		}
	}

	[Fact]
	public void SharingOpensTheSubscribePageAndOwnsTheTrainThreeSecondsLater()
	{
		Open();
		Tap("Next");
		TrainSelectionHandler.Instance.SetCoinAndClose();
		TrainSelectionHandler.Instance.ShareToUnlockTrain();
		Assert.Equal(1, Logged("OpenURL https://example.com/subscribe"));
		// At 2.9 seconds train 2 is not yet owned; by 3.1 it is, and the pop-up shows and is still
		// up a second later.
		Engine.Advance(2.9f);
		Assert.Equal("10000000000000000000", Owned());
		Engine.Advance(0.2f);
		Assert.Equal("11000000000000000000", Owned());
		Assert.True(ImageShows("Play"));
		Assert.True(Shows("UnlockPopUp"));
		Engine.Advance(1);
		Assert.True(Shows("UnlockPopUp"));
	}

	[Fact]
	public void TheFreeSecondTrainAndTheClaimRefreshCoinsAndShowTheUnlockPopUp()
	{
		TrainSelectionHandler handler = Open();
		handler.OnUnlockTraina();
		Assert.Equal("11000000000000000000", Owned());
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 777);
		// Afterwards the label shows the 777 now stored, and the unlock pop-up is up with the
		// state UnlockTrainsPopUp.
		handler.SetCoinAndClose();
		Assert.Equal("777", TextOf("Coins"));
		Assert.True(Shows("UnlockPopUp"));
		Assert.Equal(eMENU_STATE.UnlockTrainsPopUp, GlobalVariables.mMenuState);
	}

	[Fact]
	public void OwningTheLastTrainReportsTheAchievement()
	{
		PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString, "11111111111111111110");
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 200000);
		// Only train 20 is missing, and 200000 coins is exactly iTrain20Cost.
		GlobalVariables.i_CurrentTrainSelected = 19;
		Open();
		Assert.Equal(0, Logged("Achievement Unlock_AllTrains"));
		Tap("Buy");
		Assert.Equal(1, Logged("Achievement Unlock_AllTrains"));
	}

	[Fact]
	public void TheUnlockStringAndCountFollowTheRules()
	{
		PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString, "10100000000000000000");
		TrainSelectionHandler handler = Open();
		// CheckWhetherTrainUnlocked takes 1-based train numbers: in "101…" train 3 is owned and
		// train 2 is not.
		Assert.True(handler.CheckWhetherTrainUnlocked(3));
		Assert.False(handler.CheckWhetherTrainUnlocked(2));
		// Unlocking an owned train changes nothing; the seeded string adds nothing to the count,
		// which stays 0.
		handler.OnUnlockTrain(3);
		Assert.Equal("10100000000000000000", Owned());
		Assert.Equal(0, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
		handler.OnUnlockTrain(2);
		Assert.Equal("11100000000000000000", Owned());
		Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 20);
		handler.OnUnlockTrain(4);
		Assert.Equal(20, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));

		// Once all are owned, a visit makes the other agree.
		Open();
		// A count of 20 turns the string into twenty 1s on the next visit, and an all-1s string
		// brings a count of 0 back to 20.
		Assert.Equal("11111111111111111111", Owned());
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 0);
		Open();
		Assert.Equal(20, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
	}
}
