// The TrainSelection scene, built in code as Unity would load it from the scene file: the
// objects, their components and the fields that the scene sets, private [SerializeField] ones
// included.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build makes the managers before the handler, and Engine.LoadScene calls Awake and OnEnable in
/// the order behaviours were added, so each manager's Awake sets its static instance before any of
/// the handler's Awake, OnEnable or Start runs.
/// </summary>
public static class TrainSelectionScene
{
	public static void Load()
	{
		// Engine.LoadScene first empties the previous objects, behaviours and pending invokes, so
		// every Load, each test's Open included, starts from a fresh scene.
		Engine.LoadScene("TrainSelection", Build);
	}

	static void Build()
	{
		// A scene change leaves the menu in a transition until the page sets its own state.
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;

		GameObject managers = new GameObject("GameManagers");
		managers.AddComponent<AudioSource>();
		// SoundController plays through GetComponent<AudioSource>() on its own object, so the
		// AudioSource must sit on GameManagers as well.
		managers.AddComponent<SoundController>()._buttonClick = new AudioClip { name = "ButtonClick" };
		managers.AddComponent<ExternalInterfaceHandler>();
		managers.AddComponent<Btm_IABManager>();
		managers.AddComponent<AchievementsHandler>();
		managers.AddComponent<GameConfigs2018>()._subscribePageURL = "https://example.com/subscribe";

		TrainSelectionCamera camera = new GameObject("Main Camera").AddComponent<TrainSelectionCamera>();
		SelectionTrainScript[] trains = new SelectionTrainScript[GlobalVariables.iTotalTrainsAvalaiable];
		for (int i = 0; i < trains.Length; i++)
		{
			trains[i] = new GameObject("Train" + (i + 1)).AddComponent<SelectionTrainScript>();
			// Set before Awake runs, so each train's _startPos records this spot; trains stand 10
			// units apart, e.g. Train3 at x = 20.
			trains[i].transform.position = new Vector3(i * 10, 0, 0);
			// Point keeps this offset relative to the train, so Train3's camera spot is at (20, 2,
			// -6); GameObject.Find("CameraPos") returns Train1's, the first one made.
			trains[i].TrainFrontViewCameraPos = Point("CameraPos", trains[i].transform, new Vector3(0, 2, -6));
			trains[i].TrainEngineTarget = Point("Engine", trains[i].transform, new Vector3(0, 1, 3));
			// Angles go in steps of 18 degrees, from 0 for Train1 to 342 for Train20.
			trains[i].mf_AngleForTrain = i * 18;
		}
		Transform rotatingBase = Point("RotatingBase", null, new Vector3(0, 0, -20));
		// Engine.Advance calls Update only on enabled behaviours, so the base stays still until
		// something enables this component.
		rotatingBase.gameObject.AddComponent<CenterBaseRotation>().enabled = false;

		GameObject canvas = Ui("Canvas", null);
		camera._fadePanel = Ui("Fade", canvas, false);

		GameObject page = Ui("TrainPage", canvas);
		Text coins = Label("Coins", page);
		Text stars = Label("Stars", page);
		// Controls starts inactive, so every control under it is missing from the screen and from
		// GameObject.Find until the page's ButtonAnims activates it.
		GameObject controls = Ui("Controls", page, false);
		Image prev = Tap("Prev", controls);
		Image next = Tap("Next", controls);
		Text trainName = Label("Name", controls);
		Text powerType = Label("PowerType", controls);
		Text gauge = Label("Gauge", controls);
		Text output = Label("Output", controls);
		Image play = Tap("Play", controls);
		Image buy = Tap("Buy", controls);
		Text buyText = Label("BuyText", buy.gameObject, "Buy");
		Image priceTag = Ui("PriceTag", buy.gameObject).AddComponent<Image>();
		Text cost = Label("Cost", priceTag.gameObject);
		GameObject freeConnect = Tap("FreeConnect", controls).gameObject;
		GameObject freeCash = Tap("freeCash", controls).gameObject;
		// Three objects are named UnlockAllTrains (here, in the shop and in the pop-up) and two
		// are named Close; GameObject.Find returns the first active one in creation order.
		Image unlockAllTrains = Tap("UnlockAllTrains", controls);
		// No reference is kept to Shop or Back: a tap reaches the handler only as OnButtonClick
		// with the button's name.
		Tap("Shop", controls);
		Tap("Back", controls);

		GameObject shop = Ui("ShopCanvas", canvas, false);
		GameObject window = Ui("Window", shop, false);
		GameObject content = Ui("Content", window);
		for (int i = 1; i <= 6; i++)
			Tap("Buy" + i, content);
		ButtonVisibilityForShopAndChangeText shopButtons = shop.AddComponent<ButtonVisibilityForShopAndChangeText>();
		shopButtons._noAdsButton = Tap("NoAds", content).gameObject;
		shopButtons._unlockAllLevelsButton = Tap("UnlockAllLevels", content).gameObject;
		shopButtons._unlockAllTrainsButton = Tap("UnlockAllTrains", content).gameObject;
		shopButtons._unlockAllLevelsAndTrainsButton = Tap("UnlockAllLevelsAndTrains", content).gameObject;
		GameObject prevStore = Tap("PrevStore", window).gameObject;
		GameObject nextStore = Tap("NextStore", window).gameObject;
		Tap("Close", window);

		GameObject sharePopUp = Ui("SharePopUp", canvas, false);
		GameObject unlockPopUp = Ui("UnlockPopUp", canvas, false);
		Tap("UnlockAllTrains", unlockPopUp);
		Tap("Close", unlockPopUp);

		TrainSelectionHandler handler = new GameObject("TrainSelectionHandler").AddComponent<TrainSelectionHandler>();
		handler._cameraScr = camera;
		handler._selectionTrainScrs = trains;
		// The page's ButtonAnims toggles only Controls, so Coins and Stars stay on screen while
		// the controls are out.
		handler._TrainSelectionUI = Anims(page, controls);
		handler._ShopPage = Anims(shop, window);
		// With no buttons given, params yields an empty array, so CallAllAnims and ReverseAll do
		// nothing here.
		handler._sharepop = Anims(sharePopUp);
		handler._UnlockPopUp = unlockPopUp;
		handler._NextButton = next;
		handler._PrevButton = prev;
		handler._centerPos = Point("CenterPos", null, new Vector3(0, 0, -20));
		handler._CenterRotatingBase = rotatingBase;
		handler.Train_name_txt = trainName;
		handler.Train_pType_txt = powerType;
		handler.Train_Guage_txt = gauge;
		handler.Train_pOut_txt = output;
		handler._trainselectionpage = page;
		handler._Shoppage = shop;
		handler._fconnect_btn = freeConnect;
		handler.freeCash_btn = freeCash;
		handler.contentViewer = content;
		handler.prev_btn = prevStore;
		handler.Next_btn = nextStore;
		Set(handler, "_gPlayButton", play);
		Set(handler, "_gBuyButton", buy);
		Set(handler, "_gBuyText", buyText);
		Set(handler, "_gPriceTag", priceTag);
		Set(handler, "_tTrainCost", cost);
		Set(handler, "_tAvaliableCoinCount", coins);
		Set(handler, "_tAvaliableStarCount", stars);
		Set(handler, "_gUnlockAllTrainButton", unlockAllTrains);
		Set(handler, "_scrollContent", content.transform);
	}

	/// <summary>
	/// Engine.Render lists only objects with a RectTransform, so trains and Point objects never
	/// appear on screen; an inactive parent hides every child through activeInHierarchy.
	/// </summary>
	static GameObject Ui(string name, GameObject parent, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.AddComponent<RectTransform>();
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Render skips empty text, so a label left at the default shows only its name until something
	/// sets it.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Tap(string name, GameObject parent)
	{
		GameObject button = Ui(name, parent);
		button.AddComponent<Button>();
		return button.AddComponent<Image>();
	}

	/// <summary>
	/// The parent is set while the object still sits at the origin, then the offset, so the world
	/// position comes out as parent position plus localPosition.
	/// </summary>
	static Transform Point(string name, Transform parent, Vector3 localPosition)
	{
		Transform point = new GameObject(name).transform;
		point.parent = parent;
		point.localPosition = localPosition;
		return point;
	}

	static ButtonAnims Anims(GameObject owner, params GameObject[] buttons)
	{
		ButtonAnims anims = owner.AddComponent<ButtonAnims>();
		anims._buttons = buttons;
		return anims;
	}

	static void Set(TrainSelectionHandler handler, string field, object value)
	{
		// GetField returns null for a misspelt or public name and SetValue on null throws, so each
		// name must match a private instance field of TrainSelectionHandler.
		typeof(TrainSelectionHandler).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(handler, value);
	}
}
