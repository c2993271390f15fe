/*
 * Drives the train selection screen: one train from _selectionTrainScrs is shown at a time, and
 * the player can step between trains, buy or unlock them, open a shop of packs, or start the game.
 * Progress lives in PlayerPrefs, where a string of '0'/'1' flags (twenty long by default, position
 * i for train i+1) records unlocked trains, a separate count mirrors it, and coins and stars are
 * read from there too. Every tap goes through OnButtonClick, which acts only while mState is
 * ButtonEnabled and only on names handled for the current GlobalVariables.mMenuState. Transitions
 * park mMenuState on LevelSelection, which no case handles, and a delayed ChnageState later writes
 * the pending _state back, so input stays blocked while panels animate.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TrainSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Static handle to this screen, assigned in Awake after CheckAllTrainsUnlocked has already
    /// run.
    /// </summary>
    public static TrainSelectionHandler Instance;

    public bool IsResetData;
    public TrainSelectionCamera _cameraScr;
	public SelectionTrainScript[] _selectionTrainScrs;
	public ButtonAnims _TrainSelectionUI;
    public ButtonAnims _ShopPage;
    public ButtonAnims _sharepop;
    public GameObject _UnlockPopUp;

	public Image _NextButton;
	public Image _PrevButton;

	public Transform _centerPos;
	public Transform _CenterRotatingBase;

	public bool mb_IsCameraRotationEnable;
    /// <summary>
    /// Input gate: OnButtonClick ignores every tap unless this is ButtonEnabled; Play and Back set
    /// it to Animating just before a scene load, so taps stay ignored until the scene changes.
    /// </summary>
    public e_TRAINSELECTIONPAGE_sSTATE mState;


    public Text Train_name_txt;
    public Text Train_pType_txt;
    public Text Train_Guage_txt;
    public Text Train_pOut_txt;

	/// <summary>
	/// True only between Start and the first SetButtonvisibilityInStart call; it makes that call
	/// run the unlock-popup check instead of a plain UI reveal.
	/// </summary>
	bool isCallFromStart;


    public GameObject _trainselectionpage;
    public GameObject _Shoppage;

    public Text FreeCashText;
    public Text FreeCashText2;

    [SerializeField]
    private Image _gPlayButton;
    [SerializeField]
    private Image _gBuyButton;
    [SerializeField]
    private Text _gBuyText;
    [SerializeField]
    private Image _gPriceTag;
    [SerializeField]
    private Text _tTrainCost;
    [SerializeField]
    private Text _tAvaliableCoinCount;
    [SerializeField]
    private Text _tAvaliableStarCount;


    /// <summary>
    /// Train specs, one entry per train, indexed by trainID - 1 in SetVisibilityOfBuyButton, so
    /// trainID must be 1 to 20 here; the four arrays must keep the same length and order.
    /// </summary>
    private string[] Train_names = new string[20] {
    "Royal Chugger","Speedy Blaze","Bullet Breeze","Harrison Trail","Loco Swifter",
    "Ecostar Flite","Smoky Runner","Jetsetter Dream","Flash Track","Classic Trot",
    "Jetsetter Track","Bullet Trail","Harrison Breeze","Royal Blaze","Speedy Chugger",
    "Loco Flite","Ecostar Swifter","Smoky Jetsetter","Runner Loco","Flash Harrison"
    };
    private string[] Train_ptype = new string[20] {
    "COAL","STEAM","COAL","STEAM","ELECTRIC",
    "SOLAR","ELECTRIC","SOLAR","ELECTRIC","STEAM",
    "ELECTRIC","ELECTRIC","ELECTRIC","ELECTRIC","ELECTRIC",
    "ELECTRIC","ELECTRIC","ELECTRIC","ELECTRIC","ELECTRIC"
    };
    private string[] Train_Guage = new string[20] {
    "1800MM","1970MM","1625MM","1762MM","1824MM",
    "1400MM","1600MM","1700MM","1865MM","1926MM",
    "1800MM","1970MM","1625MM","1762MM","1824MM",
    "1400MM","1600MM","1700MM","1865MM","1926MM"
    };
    /// <summary>
    /// Power figures are stored without a unit; SetVisibilityOfBuyButton appends "KW" when showing
    /// them.
    /// </summary>
    private string[] Train_pOut = new string[20] {
    "750","820","910","980","1050",
    "1110","1200","1510","1715","1720",
    "1745","1760","1805","1830","1845",
    "1870","1885","1900","1905","1915"
    };

    /// <summary>
    /// Localized UI strings, twelve entries each in the same language order (English first, Arabic
    /// last); the Arabic entry goes through RevesreTxt when the field is initialized.
    /// </summary>
    private string[] claimTexts = new string[12]{
    "Claim","Réclamation","Reclamar","Reclamar","Richiesta","Vordering",
    "Получить","Anspruch","요청","要請","索取",RevesreTxt("إفادة")
    };
    private string[] gameNotInstalledTexts = new string[12]{
    "Game not installed,Please try again",
    "Jeu non installés, Veuillez essayer à nouveau",
    "Juego no instalado, por favor inténtalo de nuevo",
    "O jogo não está instalado, por favor tente de novo",
    "Gioco non installato, Riprova",
    "Spel niet geïnstalleerd,probeer het opnieuw",
    "Игра не установлена, пожалуйста, попробуйте еще раз",
    "Spiel nicht installiert,Bitte versuchen Sie es erneut",
    "게임 설치되지 않았습니다. 다시 해보세요",
    "ゲームがインストールされていない、もう一度試してください",
    "游戏未被安装 请再试一次",
    RevesreTxt("لم يتم إعداد اللعبة، من فضلك حاول مرة أخرى")
    };
    /// <summary>
    /// Every language keeps the same *** token, so one text replacement works on any entry.
    /// </summary>
    private string[] downloadAndGetCoinsTexts = new string[12] {
    "Download & get *** coins free",
    "Télécharger et obtient *** pièces gratuites",
    "Descarga y consigue *** monedas gratis",
    "Baixar o jogo & obter ***  moedas grátis",
    "Scarica e ottieni *** monete gratis",
    "Download & get *** munten",
    "Скачать игру и получить *** монет бесплатно",
    "Herunterladen von & um *** Münzen frei",
    "다운로드&무료로 *** 코인 얻기",
    "ダウンロード＆無料 *** コインの取得",
    "下载和获取 *** 免费金币",
    RevesreTxt("حمل و واحصل على *** عملة مجاناً")
    };
    private string[] downloadGameTexts = new string[12] {
    "Download Game",
    "Télécharger le jeu",
    "Descargar juego",
    "Baixar o jogo",
    "Scarica Gioco",
    "Download spel",
    "Скачать игру",
    "Download Spiel",
    "게임 다운로드",
    "ゲームのダウンロード",
    "下载游戏",
    RevesreTxt("تحميل اللعبة")
    };
    private string[] yesTexts = new string[12] {
    "Yes",
    "Oui",
    "Sí",
    "Sim",
    "Si",
    "Ja",
    "Да",
    "Ja",
    "예",
    "はい",
    "是",
    RevesreTxt("نعم")
    };
    private string[] noTexts = new string[12] {
    "No",
    "Non",
    "No",
    "Não",
    "No",
    "Nr.",
    "Нет",
    "Nr.",
    "아니",
    "いいえ",
    "否",
    RevesreTxt("لا")
    };

    private string[] freeCashTexts = new string[12] {
    "Free Cash",
    "Argent gratuit",
    "Dinero gratis",
    "Dinheiro Grátis",
    "Soldi Gratis",
    "Gratis Cash",
    "Бесплатные деньги",
    "Frei Bargeld",
    "무료 캐시",
    "フリー・キャッシュ",
    "免费现金",
    RevesreTxt("عملات مجانية")
};

    /// <summary>
    /// Offset from the current index to the train sent back by the exit animation: OnPrevClick sets
    /// 1 and OnNextClick sets -1 after moving the index. Example: Next from index 4 makes the index
    /// 5, and 5 + (-1) = 4 is the train leaving.
    /// </summary>
    private int previousTrainOffset = 1;

    /// <summary>
    /// Passes the text through ArabicFixer.Fix from ArabicSupport. It must be static because
    /// instance field initializers above call it, and C# does not let them call instance methods.
    /// </summary>
    public static string RevesreTxt(string text)
    {
        return ArabicSupport.ArabicFixer.Fix(text);
    }


    /// <summary>
    /// Syncs the unlocked flags and count before anything reads them, then publishes Instance,
    /// opens the page for taps and records the current scene. Because CheckAllTrainsUnlocked
    /// reaches AchievementsHandler.Instance, that handler must already exist when this Awake runs.
    /// </summary>
    private void Awake()
    {
        CheckAllTrainsUnlocked();
        Instance = this;
        mState = e_TRAINSELECTIONPAGE_sSTATE.ButtonEnabled;
        GlobalVariables.mCurrentScene = eCURRENT_SCENE.TrainSelection;
    }
    void OnEnable() 
	{
    }


	void OnDisable()
	{
    }

    /// <summary>
    /// Invoked one second after SetButtonvisibilityInStart; the train-change and shop paths clear
    /// the flag first, so it stays off while the camera moves.
    /// </summary>
    void enableCameraRotation()
    {
        mb_IsCameraRotationEnable = true;

    }

    /// <summary>
    /// Sets only the second train's flag (string index 1), seeding the default string first if the
    /// key is missing, and returns early when that flag is already set. Unlike OnUnlockTrain, it
    /// leaves the unlocked count and the buttons unchanged. Example: "10000..." becomes "11000...".
    /// </summary>
    public void OnUnlockTraina()
    {
        if (!PlayerPrefs.HasKey(GlobalVariables.sTrainsUnlockedString))
        {
            PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString, "10000000000000000000");
        }

        string trainDataUnlocked = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString);
        if (trainDataUnlocked.Substring(1, 1) == "1") { return; }
        string newStringToBeSet = string.Empty;


        // Rebuilds the string one character at a time because C# strings are immutable; every
        // position except 1 is copied as it is.
        for (int i = 0; i < trainDataUnlocked.Length; i++)
        {
            if (i == 1)
            {
                newStringToBeSet += "1";
            }
            else
            {
                newStringToBeSet += trainDataUnlocked[i];
            }
        }
        trainDataUnlocked = newStringToBeSet;
        PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString, trainDataUnlocked);
        Debug.Log(" aa :: : " + trainDataUnlocked);
    }


    /// <summary>
    /// Each of the two level-count checks fires once: reaching exactly 3 (or 5) unlocked levels
    /// writes its marker key, so later visits skip it even while the count stays the same.
    /// </summary>
    void Start()
    {
       if ( PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels)==3 && !PlayerPrefs.HasKey("tlt"))
        {
            PlayerPrefs.SetInt("tlt", 1);
            Btm_IABManager.mee.BUY(1);
            Debug.LogError("Checking Only On time");
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) == 5 && !PlayerPrefs.HasKey("tlf"))
        {
            PlayerPrefs.SetInt("tlf", 1);
            Btm_IABManager.mee.BUY(1);
            Debug.LogError("Checking Only On time");
        }



        // Order matters here: isCallFromStart must be true before the delayed
        // SetButtonvisibilityInStart runs one second later, and the camera is placed on the saved
        // train before the page is shown.
        isCallFromStart = true;
        SetCoinAndStarData();
        SetCameraToCurrentlySelectedTrain();
        Invoke("SetButtonvisibilityInStart", 1);
        DisablePages(true, false);


    }

    /// <summary>
    /// Both flags default to false, so a call with no arguments hides both pages.
    /// </summary>
    void DisablePages(bool trainsele = false, bool Shoppage = false)
    {
        _trainselectionpage.SetActive(trainsele);
        _Shoppage.SetActive(Shoppage);
    }



    void CheckForAchievements() 
	{
		AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENTSTAG.Unlock_AllTrains);
	}

	/// <summary>
	/// Shared tail of Start and of every train change, which invokes it 0.8 s after Prev or Next.
	/// From Start it goes through CheckForUnlockPopUp, which reveals the UI itself and may queue
	/// the popup; otherwise it reveals the UI directly. It then refreshes the buy/play state for
	/// the current train, and camera rotation returns after another second.
	/// </summary>
	void SetButtonvisibilityInStart() 
	{
		SetVisibilityOfButtons();
		if (isCallFromStart)
		{
			CheckForUnlockPopUp();
		}
		else
        {
            trainSelectionUIVisibility(true);
        }
        isCallFromStart = false;

        SetVisibilityOfBuyButton(GlobalVariables.i_CurrentTrainSelected + 1);
		Invoke("enableCameraRotation", 1);
	}

	/// <summary>
	/// The menu state decides which button names are live, and a name not listed for the current
	/// state does nothing. While mMenuState is LevelSelection, the parking value used during
	/// transitions, no case runs and taps are dropped.
	/// </summary>
	public void OnButtonClick(string _btnName)
	{
		if (mState != e_TRAINSELECTIONPAGE_sSTATE.ButtonEnabled)
			return;
		Debug.Log(_btnName + " mstate : " + GlobalVariables.mMenuState);
		switch (GlobalVariables.mMenuState)
		{
			case eMENU_STATE.TrainSelection:
			// NextStore is also accepted here and steps trains like Next. When the index moves,
			// SetButtonvisibilityInStart runs 0.8 s later and calls
			// trainSelectionUIVisibility(true), which restores TrainSelection after another 0.1 s,
			// so taps are ignored for about 0.9 s.
			if (_btnName == "Next" || _btnName == "NextStore")
            {
                SoundController.Instance.OnButtonClick();
                GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
                OnNextClick();
			}
			else if (_btnName == "Prev" )
			{
                SoundController.Instance.OnButtonClick();
                GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
                OnPrevClick();
			}
            else if (_btnName == "PrevStore")
            {
                SoundController.Instance.OnButtonClick();
                GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
                OnPrevClick();
            }
            else if (_btnName == "freeCash" || _btnName == "Buy5" || _btnName == "Buy6")
            {
                
            }
            else if (_btnName == "Shop")
			{
				SoundController.Instance.OnButtonClick();
				mb_IsCameraRotationEnable = false;
				OnShopClick();
			}			
			else if (_btnName == "Play")
            {
                // A locked train makes Play do nothing, not even the click sound.
                if (!CheckWhetherTrainUnlocked(GlobalVariables.i_CurrentTrainSelected + 1))
				{
					return;
				}
				SoundController.Instance.OnButtonClick();

				_cameraScr.FadeToLoading();
				mb_IsCameraRotationEnable = false;
                // Animating blocks all further taps, so Play cannot fire twice during the 0.5 s
                // fade before OnPlayClick loads the next scene.
                mState = e_TRAINSELECTIONPAGE_sSTATE.Animating;
                Invoke("OnPlayClick", 0.5f);
			}
			else if (_btnName == "Back" || _btnName == "UnityBackButton")
			{
                SoundController.Instance.OnButtonClick();
                // Back and the UnityBackButton name share this path, which fades for 0.5 s before
                // OnBackButtonClick loads the loading scene.
                mState = e_TRAINSELECTIONPAGE_sSTATE.Animating;
                _cameraScr.FadeToLoading();
                Invoke("OnBackButtonClick", 0.5f);
			}
			else if (_btnName == "Buy")
			{
				SoundController.Instance.OnButtonClick();
				OnBuyTrainClick();
			}
			else if (_btnName == "UnlockAllTrains")
			{
				SoundController.Instance.OnButtonClick();
				// The outcome is handled in CallBackFromInterfaceHandler, not in this switch.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllVehicles, string.Empty, CallBackFromInterfaceHandler);
			}
				break;
			case eMENU_STATE.Sharepop:						
				break;
			case eMENU_STATE.Store:			
				if(_btnName == "Close" || _btnName == "UnityBackButton")
				{
					SoundController.Instance.OnButtonClick();
					OnShopclose();
				}	
                else if(_btnName == "NextStore")
                {
                    SoundController.Instance.OnButtonClick();
                    // Scrolls the pack list to its second page. 254 is the first-page x used by
                    // PrevStore and by OnShopClick, so the arrow buttons stay in step with the
                    // list position.
                    iTween.MoveTo(contentViewer, iTween.Hash("x", -732, "islocal", true));
                    prev_btn.SetActive(true);
                    Next_btn.SetActive(false);
                }
                else if (_btnName == "PrevStore")
                {
                    SoundController.Instance.OnButtonClick();

                    iTween.MoveTo(contentViewer, iTween.Hash("x", 254, "islocal", true));
                    Next_btn.SetActive(true);
                    prev_btn.SetActive(false);
                }
                else if(_btnName == "Buy1")
				{
					SoundController.Instance.OnButtonClick();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MiniPack,string.Empty,CallBackFromInterfaceHandler);
				}
				else if(_btnName == "Buy2")
				{
					SoundController.Instance.OnButtonClick();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.BoosterPack,string.Empty,CallBackFromInterfaceHandler);
				}
				else if(_btnName == "Buy3")
				{
					SoundController.Instance.OnButtonClick();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.SuperPack,string.Empty,CallBackFromInterfaceHandler);
				}
				else if(_btnName == "Buy4")
				{
					SoundController.Instance.OnButtonClick();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ProPack, string.Empty, CallBackFromInterfaceHandler);
				}
                else if(_btnName == "Buy5")
                {
                    SoundController.Instance.OnButtonClick();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MegaPack, string.Empty, CallBackFromInterfaceHandler);
                }
                else if (_btnName == "Buy6")
                {
                    SoundController.Instance.OnButtonClick();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UltraPack, string.Empty, CallBackFromInterfaceHandler);
                }
                else if(_btnName == "NoAds")
				{
					SoundController.Instance.OnButtonClick();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RemoveAds, string.Empty, CallBackFromInterfaceHandler);
				}
                else if(_btnName == "UnlockAllLevels")
                {
                    SoundController.Instance.OnButtonClick();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, string.Empty, CallBackFromInterfaceHandler);
                }
                else if (_btnName == "UnlockAllTrains")
                {
                    SoundController.Instance.OnButtonClick();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllVehicles, string.Empty, CallBackFromInterfaceHandler);
                }
                else if (_btnName == "UnlockAllLevelsAndTrains")
                {
                    SoundController.Instance.OnButtonClick();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevelsAndVehicles, string.Empty, CallBackFromInterfaceHandler);
                }

                        break;
			case eMENU_STATE.UnlockTrainsPopUp:
				// Closing the popup returns to the train page through the same delayed path used
				// when the shop closes.
				if (_btnName == "Close" || _btnName == "UnityBackButton")
				{
					SoundController.Instance.OnButtonClick();
					CloseUnlockTrainPopUp();

				}
				else if (_btnName == "UnlockAllTrains")
				{
					SoundController.Instance.OnButtonClick();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllVehicles, string.Empty, CallBackFromInterfaceHandler);
				}
						break;
			
		}
	}
 

    /// <summary>
    /// Fills the coin and star header; StarsCount then recomputes the star total from per-level
    /// keys and overwrites the star text, so the stored total is refreshed on each call.
    /// </summary>
    public void SetCoinAndStarData()
	{
		_tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
		_tAvaliableStarCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained);
		StarsCount();
	}


    public void UpdateCoins()
    {
        _tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
    }

    /// <summary>
    /// Rewrites the coin text from PlayerPrefs every frame, so coin changes made elsewhere show
    /// without an explicit UpdateCoins call.
    /// </summary>
    public void Update()
    {
        _tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
    }

    /// <summary>
    /// Hides the share popup and shows the unlock popup, switching the menu state at once instead
    /// of after the delay used by callTrainUnlockAfterDelay, so the popup's buttons respond
    /// immediately.
    /// </summary>
    public void SetCoinAndClose()
    {

        _tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
        _sharepop.gameObject.SetActive(false);
        _UnlockPopUp.SetActive(true);
        GlobalVariables.mMenuState = eMENU_STATE.UnlockTrainsPopUp;


    }

   /// <summary>
   /// Sums the stars saved under sStarsGainedInEachLevel plus the level number for levels 1 to
   /// iTotalLevels (missing keys read as 0) and stores the sum as the new total. Example: levels
   /// holding 3, 2 and 0 give a total of 5.
   /// </summary>
   void StarsCount()
   {
		string sLevelString = GlobalVariables.sStarsGainedInEachLevel + GlobalVariables.iCurrentLevel.ToString();
		int iStarsGainedOld =PlayerPrefs.GetInt(sLevelString);
		int iTotalStars = 0;

		for (int i = 1; i <= GlobalVariables.iTotalLevels; i++) 
		{
			sLevelString  = GlobalVariables.sStarsGainedInEachLevel + i.ToString();
			iTotalStars += PlayerPrefs.GetInt(sLevelString);
		}
		 PlayerPrefs.SetInt(GlobalVariables.sTotalStarsGained, iTotalStars);
		 Debug.Log("Total Stars : "+iTotalStars);
		_tAvaliableStarCount.text = PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained).ToString();
   }


	/// <summary>
	/// trainID is the 1-based train on screen. With enough coins, the cost is deducted, the train
	/// is unlocked, the new balance is saved and the UI refreshes; for example, 12,000 coins and a
	/// cost of 10,000 leave 2,000. Otherwise no coins change and the unlock-all-vehicles offer is
	/// raised instead.
	/// </summary>
	void OnBuyTrainClick()
	{
		int trainID = GlobalVariables.i_CurrentTrainSelected+1;
		int iCost = getTrainCost(trainID);
		int iCoins = PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);


		if(iCoins >= iCost)
		{
			iCoins-= iCost;
			OnUnlockTrain(trainID);
			PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, iCoins);
			SetCoinAndStarData();
			CheckWhetherTrainUnlocked(trainID);
			SetVisibilityOfBuyButton(trainID);
			CheckAllTrainsUnlocked();
		}
		else 
		{
			Btm_IABManager.mee.BUY(1);
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllVehicles, string.Empty, CallBackFromInterfaceHandler);
		}
	}

	/// <summary>
	/// Sets the scene name for the loading scene to pick up, then loads the loading scene rather
	/// than the menu directly.
	/// </summary>
	void OnBackButtonClick()
	{
		GlobalVariables.sSceneToBeLoaded = "MenuScene";
		Application.LoadLevel("LoadingScene");
	}

    /// <summary>
    /// Showing plays the UI animations and restores TrainSelection after 0.1 s through ChnageState;
    /// hiding only reverses the animations and leaves mMenuState untouched.
    /// </summary>
    void trainSelectionUIVisibility(bool isVisible)
    {
        if (isVisible)
        {
            _TrainSelectionUI.CallAllAnims();
            _state = eMENU_STATE.TrainSelection;
            Invoke("ChnageState", 0.1f);
        }
        else
            _TrainSelectionUI.ReverseAll();
    }

    /// <summary>
    /// Turns rotation off before SetCameraToCurrentlySelectedTrain moves the camera to the new
    /// train.
    /// </summary>
    void OnButtonClickForTrainChange()
	{
		mb_IsCameraRotationEnable = false;
		Invoke("SetCameraToCurrentlySelectedTrain",0);	
	}



	/// <summary>
	/// Points the camera at the current train's front-view position and engine target, then returns
	/// the neighbouring trains to their start positions.
	/// </summary>
	void SetCameraToCurrentlySelectedTrain()
	{
		mb_IsCameraRotationEnable = false;
		_cameraScr.ChangeTrainCamera (_selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected].TrainFrontViewCameraPos, _selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected].TrainEngineTarget);
		ResetToOriginalPos();
	}


   /// <summary>
   /// Only the trains on either side of the current index are reset, and the ends are handled
   /// separately so no index outside 0 to iTotalTrainsAvalaiable - 1 is touched. Example: index 0
   /// resets train 1 only, and the last index resets only the one before it.
   /// </summary>
   void ResetToOriginalPos()
	{
		if(GlobalVariables.i_CurrentTrainSelected > 0 && GlobalVariables.i_CurrentTrainSelected < GlobalVariables.iTotalTrainsAvalaiable - 1)
		{
			_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected - 1].ResetToOriginalPos();
			_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected + 1].ResetToOriginalPos();
		}
		else if(GlobalVariables.i_CurrentTrainSelected == 0)
		{
			_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected + 1].ResetToOriginalPos();
		}
		else if(GlobalVariables.i_CurrentTrainSelected == GlobalVariables.iTotalTrainsAvalaiable - 1) 
		{
			_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected - 1].ResetToOriginalPos();
		}
	}

    /// <summary>
    /// Turns the base to the current train's mf_AngleForTrain while keeping x and z, then starts
    /// the move to the centre; this is the third step of the chain begun by
    /// setRotationBaseToTrainProperExitAniamtion.
    /// </summary>
    void setRotatingBaseToProperEntryRotation()
    {
        _CenterRotatingBase.localRotation = Quaternion.Euler(_CenterRotatingBase.localEulerAngles.x, _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].mf_AngleForTrain, _CenterRotatingBase.localEulerAngles.z);
        MoveTrainToCenterpart();
    }

    /// <summary>
    /// The tween runs for 3 s after a 0.25 s delay, and SetParentAndStartRotation is invoked at 3
    /// s.
    /// </summary>
    void MoveTrainToCenterpart()
    {
        GameObject trainToBeMoved = _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].gameObject;
        iTween.MoveTo(trainToBeMoved, iTween.Hash("position", _centerPos, "time", 3f, "delay", 0.25f, "easetype", iTween.EaseType.easeInOutQuad));
        Invoke("SetParentAndStartRotation", 3);
    }

    /// <summary>
    /// Parents the train to the rotating base so it turns with it, re-enables CenterBaseRotation
    /// and shows the UI, which also restores the TrainSelection menu state.
    /// </summary>
    void SetParentAndStartRotation()
    {
        _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].setParent(_CenterRotatingBase);
		_CenterRotatingBase.GetComponent<CenterBaseRotation>().enabled = true;
		trainSelectionUIVisibility(true);

	}

    /// <summary>
    /// First step of the train swap animation: stops the base's own spin and rotates it over 1 s to
    /// the outgoing train's angle.
    /// </summary>
    void setRotationBaseToTrainProperExitAniamtion()
    {
		_CenterRotatingBase.GetComponent<CenterBaseRotation>().enabled = false;
		// previousTrainOffset points at the previously selected train: +1 after Prev, -1 after
		// Next, because the index has already changed by then.
		iTween.RotateTo(_CenterRotatingBase.gameObject, iTween.Hash("y", _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected+previousTrainOffset].mf_AngleForTrain,"time",1f,"easetype",iTween.EaseType.linear, "islocal", true));
		Invoke("MoveTrainToItsPosition", 1f);
    }

	/// <summary>
	/// Unparents the outgoing train so it stops following the base, sends it back to its _startPos
	/// over 3 s after a 0.25 s delay, and at 3.1 s turns the base for the incoming train.
	/// </summary>
	void MoveTrainToItsPosition()
    {
        _selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected+previousTrainOffset].setParent (null);
		GameObject trainToBeMoved = _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected+previousTrainOffset].gameObject;
		iTween.MoveTo(trainToBeMoved, iTween.Hash("position",_selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected+previousTrainOffset]._startPos,"time",3f,"delay",0.25f,"easetype",iTween.EaseType.easeInOutQuad));
        Invoke("setRotatingBaseToProperEntryRotation", 3.1f);

    }

    /// <summary>
    /// Steps back one train and clamps at 0; after a step it records the +1 offset, moves the
    /// camera, hides the UI and shows it again 0.8 s later.
    /// </summary>
    void OnPrevClick()
    {
        GlobalVariables.i_CurrentTrainSelected--;
        if ( GlobalVariables.i_CurrentTrainSelected < 0)
        {
            GlobalVariables.i_CurrentTrainSelected = 0;
            return;
        }
		previousTrainOffset=1;
        OnButtonClickForTrainChange();
        trainSelectionUIVisibility(false);
        Invoke("SetButtonvisibilityInStart", 0.8f);
    }

    /// <summary>
    /// Steps forward one train and clamps at iTotalTrainsAvalaiable - 1; after a step it records
    /// the -1 offset, hides the UI, queues its return and moves the camera.
    /// </summary>
    void OnNextClick()
    {
        GlobalVariables.i_CurrentTrainSelected++;
        if (GlobalVariables.i_CurrentTrainSelected >= GlobalVariables.iTotalTrainsAvalaiable)
        {
           GlobalVariables.i_CurrentTrainSelected = GlobalVariables.iTotalTrainsAvalaiable - 1;
            return;
        }
		previousTrainOffset=-1;
        trainSelectionUIVisibility(false);
        Invoke("SetButtonvisibilityInStart", 0.8f);
        OnButtonClickForTrainChange();
    }


    /// <summary>
    /// At the first train, Prev is hidden and made non-interactable; at the last train, Next is. In
    /// between, both are active, and each case sets the Image and the Button together.
    /// </summary>
    void SetVisibilityOfButtons()
    {    

		if(GlobalVariables.i_CurrentTrainSelected == 0)
		{
			_NextButton.enabled = true;
			_PrevButton.enabled = false;
	        _NextButton.gameObject.GetComponent<Button>().interactable =  true;
	        _PrevButton.gameObject.GetComponent<Button>().interactable = false;
        }
        else if(GlobalVariables.i_CurrentTrainSelected == GlobalVariables.iTotalTrainsAvalaiable-1)
		{
            _NextButton.enabled = false;
			_PrevButton.enabled = true;
	        _NextButton.gameObject.GetComponent<Button>().interactable = false;
	        _PrevButton.gameObject.GetComponent<Button>().interactable = true;
        }
        else 
		{
			_NextButton.enabled = true;
			_PrevButton.enabled = true;
	        _NextButton.gameObject.GetComponent<Button>().interactable = true;
	        _PrevButton.gameObject.GetComponent<Button>().interactable = true;
		}
	}

	void OnPlayClick()
    {
        mState = e_TRAINSELECTIONPAGE_sSTATE.Animating;

        Application.LoadLevel("LevelSelection");
	}
		
	/// <summary>
	/// Marks every train unlocked: the count becomes iTotalTrainsAvalaiable, the flag string is
	/// rebuilt as that many '1's, and the buttons for the shown train refresh.
	/// </summary>
	public void UnlockAllTrains()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);

		string data  = string.Empty;

		for(int i = 0 ;i <GlobalVariables.iTotalTrainsAvalaiable; i++)
		{
			data += "1";
		}

		PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,data);

		CheckWhetherTrainUnlocked(GlobalVariables.i_CurrentTrainSelected + 1);
		SetVisibilityOfBuyButton(GlobalVariables.i_CurrentTrainSelected+1);

		CheckAllTrainsUnlocked();


	}

	/// <summary>
	/// Keeps the flag string and the count in agreement in both directions, then asks
	/// AchievementsHandler to re-check the all-trains achievement. The string test uses a fixed
	/// twenty-character literal, so it matches the UnlockAllTrains string only when
	/// iTotalTrainsAvalaiable is 20.
	/// </summary>
	void CheckAllTrainsUnlocked()
	{
		if (PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString) == "11111111111111111111")
		{
			        PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);

		}
		if (PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) == GlobalVariables.iTotalTrainsAvalaiable)
		{
			PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,"11111111111111111111");
		}

		
		CheckForAchievements();

	}

	/// <summary>
	/// trainID is 1-based, and the flag at position trainID - 1 decides the result. A missing key
	/// is first seeded with the default string (train 1 only), so the call can write to
	/// PlayerPrefs. Substring throws ArgumentOutOfRangeException when trainID is below 1 or past
	/// the string's length.
	/// </summary>
	public bool CheckWhetherTrainUnlocked( int trainID)
	{
		if (!PlayerPrefs.HasKey(GlobalVariables.sTrainsUnlockedString))
		{
			PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,"10000000000000000000");
		}
		

		bool isTrainUnlocked = false;

		string trainDataUnlocked = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString);

		if(trainDataUnlocked.Substring(trainID-1,1) == "1")
		{
			isTrainUnlocked = true;
		}


		return isTrainUnlocked;

	}

	/// <summary>
	/// Sets one train's flag and raises the count, capped at iTotalTrainsAvalaiable; the early
	/// return on a flag already set keeps one train from being counted twice. Example: "10000..."
	/// with trainID 3 becomes "10100...", and a count of 1 becomes 2.
	/// </summary>
	public void OnUnlockTrain(int trainID)
	{

		if (!PlayerPrefs.HasKey(GlobalVariables.sTrainsUnlockedString))
		{
			PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,"10000000000000000000");
		}


		string trainDataUnlocked = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString);

		if(trainDataUnlocked.Substring(trainID-1,1) == "1")
		{
			return;
		}


		string newStringToBeSet = string.Empty;


		for(int i = 0 ;i < trainDataUnlocked.Length; i++)
		{
			if(i == trainID-1)
			{
				newStringToBeSet+="1";
			}
			else
			{
				newStringToBeSet += trainDataUnlocked[i];
			}
		}

		trainDataUnlocked = newStringToBeSet;

		int iTotalTrainsUnlocked = PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked);
		iTotalTrainsUnlocked++;

		if(iTotalTrainsUnlocked > GlobalVariables.iTotalTrainsAvalaiable )
		{
			iTotalTrainsUnlocked = GlobalVariables.iTotalTrainsAvalaiable;
		}
		Debug.Log(trainDataUnlocked);
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked,iTotalTrainsUnlocked);
		PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,trainDataUnlocked);


	
		// Refreshes the buttons for the train on screen, which can differ from trainID, for
		// example when a share unlock finishes after the player has moved on.
		SetVisibilityOfBuyButton(GlobalVariables.i_CurrentTrainSelected + 1);
	}

    /// <summary>
    /// Shows the unlock popup and switches the menu state at once; SetVisibilityOfBuyButton queues
    /// it one second after the second train is seen unlocked.
    /// </summary>
    void openpopup()
    {
        Debug.Log("open....");
        _UnlockPopUp.SetActive(true);
        GlobalVariables.mMenuState = eMENU_STATE.UnlockTrainsPopUp;

    }

    public GameObject _fconnect_btn;
    public GameObject freeCash_btn;
    public GameObject contentViewer;
    public GameObject prev_btn;
    public GameObject Next_btn;

    [SerializeField]
    private Image _gUnlockAllTrainButton;
    [SerializeField]
    private RectTransform _scrollContent;

    /// <summary>
    /// Menu state waiting for ChnageState to apply it; each delayed transition writes it first, and
    /// the last write before ChnageState runs wins.
    /// </summary>
    private eMENU_STATE _state;

    [SerializeField]
    private Text _AllTrainsText;

    /// <summary>
    /// Sets up the bottom bar for a 1-based trainID in three cases. An unlocked train shows Play
    /// and hides Buy; a locked train 2 hides both and shows _fconnect_btn instead of freeCash_btn;
    /// any other locked train shows Buy with a price label. It then fills the spec texts and hides
    /// the unlock-all button once the unlocked count reaches iTotalTrainsAvalaiable - 1.
    /// </summary>
    void SetVisibilityOfBuyButton(int trainID)
	{
        // popupRaised holds a marker that is seeded as "qwe" and set to "DONE" once the popup is
        // queued, so the train-2 unlock popup opens at most once.
        if (!PlayerPrefs.HasKey(GlobalVariables.popupRaised))
        {
            PlayerPrefs.SetString(GlobalVariables.popupRaised,"qwe");
        }

        _fconnect_btn.SetActive(false);
        freeCash_btn.SetActive(true);
        if(CheckWhetherTrainUnlocked(trainID))
		{
 		  _gBuyButton.gameObject.SetActive(false);
		  _gBuyButton.enabled = false;
		  _gBuyText.enabled = false;

		  _gPlayButton.enabled = true;

	      _gPriceTag.enabled = false;
		  _gPlayButton.gameObject.GetComponent<Button>().interactable = true;
          _gBuyButton.gameObject.GetComponent<Button>().interactable = false;
          _tTrainCost.text = string.Empty;
            if(trainID==2  && PlayerPrefs.GetString(GlobalVariables.popupRaised)== "qwe")   //user unlocked 2nd train 
            {
                Invoke("openpopup", 1);
                PlayerPrefs.SetString(GlobalVariables.popupRaised,"DONE");
            }
            else if(PlayerPrefs.GetString(GlobalVariables.popupRaised)== "DONE")
            {
                Debug.Log("aaa----");
            }
        }
        else if (trainID == 2)
        {
            _gBuyButton.gameObject.SetActive(false);
            _gBuyButton.enabled = false;
            _gBuyText.enabled = false;

            _gPriceTag.enabled = false;
            _gPlayButton.enabled = false;
            _gPlayButton.gameObject.GetComponent<Button>().interactable = false;
            _gBuyButton.gameObject.GetComponent<Button>().interactable = false;
            _fconnect_btn.SetActive(true);
            freeCash_btn.SetActive(false);


            _tTrainCost.text = string.Empty ;
            Debug.Log(PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString));
        }
        else
        {
        _gBuyButton.gameObject.SetActive(true);
        _gBuyButton.enabled = true;
        _gBuyText.enabled = true;
            _gPriceTag.enabled = true;
            _gPlayButton.enabled = false;

            _gPlayButton.gameObject.GetComponent<Button>().interactable = false;
          _gBuyButton.gameObject.GetComponent<Button>().interactable = true;
          string sCost = string.Empty;
		  // These labels are literal text and are not read from getTrainCost, so changing a cost
		  // in GlobalVariables leaves its label as it was; train 1 gets an empty label.
		  switch(trainID)
		  {
			case 1:sCost = string.Empty;	    break;
			case 2:sCost = "5,000";		break;
			case 3:sCost = "10,000";	break;
			case 4:sCost = "15,000";	break;
			case 5:sCost = "20,000";	break;
			case 6:sCost = "30,000";	break;
			case 7:sCost = "45,000";	break;
			case 8:sCost = "60,000";	break;
			case 9:sCost = "1,00,000";  break;
			case 10:sCost = "1,10,000"; break;
			case 11:sCost = "1,20,000"; break;
			case 12:sCost = "1,30,000"; break;
			case 13:sCost = "1,40,000"; break;
			case 14:sCost = "1,50,000"; break;
			case 15:sCost = "1,60,000"; break;
			case 16:sCost = "1,70,000"; break;
			case 17:sCost = "1,80,000"; break;
			case 18:sCost = "1,90,000"; break;
			case 19:sCost = "1,95,000"; break;
			case 20:sCost = "2,00,000"; break;
			


		  }

          _tTrainCost.text = sCost;
        }
	      Train_name_txt.text=Train_names[trainID - 1];
          Train_pType_txt.text= Train_ptype[trainID - 1];
          Train_Guage_txt.text=Train_Guage[trainID - 1];
          Train_pOut_txt.text= Train_pOut[trainID - 1]+"KW";

        // Example with 20 trains: a count of 19 or 20 hides the unlock-all button.
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked)>=GlobalVariables.iTotalTrainsAvalaiable-1)
        {
            _gUnlockAllTrainButton.gameObject.SetActive(false);
            _gUnlockAllTrainButton.gameObject.GetComponent<Button>().interactable = false;
        }

    }

    /// <summary>
    /// Maps a 1-based trainID to its cost in GlobalVariables; any id outside 1 to 20 returns 0.
    /// </summary>
    int getTrainCost(int trainID)
	{
		int iCost = 0;			
		switch(trainID)
		{
			case 1:iCost = GlobalVariables.iTrain1Cost ;	    break;
			case 2:iCost = GlobalVariables.iTrain2Cost;		break;
			case 3:iCost = GlobalVariables.iTrain3Cost;	break;
			case 4:iCost = GlobalVariables.iTrain4Cost;	break;
			case 5:iCost = GlobalVariables.iTrain5Cost;	break;
			case 6:iCost = GlobalVariables.iTrain6Cost;	break;
			case 7:iCost = GlobalVariables.iTrain7Cost;	break;
			case 8:iCost = GlobalVariables.iTrain8Cost;	break;
			case 9:iCost = GlobalVariables.iTrain9Cost;	break;
			case 10:iCost = GlobalVariables.iTrain10Cost; break;
			case 11:iCost = GlobalVariables.iTrain11Cost; break;
			case 12:iCost = GlobalVariables.iTrain12Cost; break;
			case 13:iCost = GlobalVariables.iTrain13Cost; break;
			case 14:iCost = GlobalVariables.iTrain14Cost; break;
			case 15:iCost = GlobalVariables.iTrain15Cost; break;
			case 16:iCost = GlobalVariables.iTrain16Cost; break;
			case 17:iCost = GlobalVariables.iTrain17Cost; break;
			case 18:iCost = GlobalVariables.iTrain18Cost; break;
			case 19:iCost = GlobalVariables.iTrain19Cost; break;
			case 20:iCost = GlobalVariables.iTrain20Cost; break;
			


		}
		return iCost;
	}

    /// <summary>
    /// Swaps to the shop page and refreshes its buttons through
    /// ButtonVisibilityForShopAndChangeText when ShopCanvas carries one. It resets the list to the
    /// first page (x 254) with only the Next arrow shown, and input stays parked for 0.5 s until
    /// the shop animates in, then another 1 s before Store takes effect.
    /// </summary>
    void OnShopClick()
    {
        DisablePages(false,true);
        ButtonVisibilityForShopAndChangeText shopChangeText =  GameObject.Find("ShopCanvas").GetComponent<ButtonVisibilityForShopAndChangeText>();

        if (shopChangeText)
        {
            shopChangeText.CheckButtonVisibility();
        }
        _scrollContent.anchoredPosition = new Vector2(254,_scrollContent.anchoredPosition.y);
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _TrainSelectionUI.ReverseAll();

        Invoke("SetShopSelectionAfterDelay", 0.5f);
        prev_btn.SetActive(false);
        Next_btn.SetActive(true);
    }

    /// <summary>
    /// Plays the shop's entry animations and queues Store as the menu state one second later.
    /// </summary>
    void SetShopSelectionAfterDelay()
    {
        _ShopPage.CallAllAnims();
        _state = eMENU_STATE.Store;
        Invoke("ChnageState", 1);
    }

    /// <summary>
    /// Applies the pending _state, so every delayed call here relies on _state being set just
    /// before its Invoke.
    /// </summary>
    void ChnageState()
    {
        GlobalVariables.mMenuState = _state;
    }
    
    /// <summary>
    /// Shows the train page, parks input, reverses the shop animations and after 0.75 s replays the
    /// train UI; TrainSelection returns 1 s after that, about 1.75 s in total.
    /// </summary>
    void OnShopclose()
	{
        DisablePages(true,false);
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _ShopPage.ReverseAll();
        Invoke("SetTrainSelectionAfterDelay", 0.75f);
	}
    /// <summary>
    /// Shared by shop close and popup close: replays the train page UI and restores TrainSelection
    /// one second later.
    /// </summary>
    void SetTrainSelectionAfterDelay()
    {
        _state = eMENU_STATE.TrainSelection;
        _TrainSelectionUI.CallAllAnims();
        Invoke("ChnageState", 1);
    }

    /// <summary>
    /// Skipped once every train is unlocked. Otherwise a persistent visit counter is raised and the
    /// popup appears on every third visit (counts 3, 6, 9 and so on), while the other counts only
    /// show the UI.
    /// </summary>
    void CheckForUnlockPopUp()
	{
		if(PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) == GlobalVariables.iTotalTrainsAvalaiable)
		{ trainSelectionUIVisibility(true); return; }

		int  iCountOfTrainPopUpCount =  PlayerPrefs.GetInt("UnlockTrainPopUpCount");
		iCountOfTrainPopUpCount++;
		PlayerPrefs.SetInt("UnlockTrainPopUpCount",iCountOfTrainPopUpCount);
        trainSelectionUIVisibility(true);
        if ( iCountOfTrainPopUpCount % 3 == 0 && iCountOfTrainPopUpCount > 2 )
		{
			ShowUnlockTrainPopUP();
		}
	}

	/// <summary>
	/// Hides the train UI and opens the popup 0.5 s later, with input parked until
	/// callTrainUnlockAfterDelay's state change lands a second after that.
	/// </summary>
	void ShowUnlockTrainPopUP()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        // A state change still pending from the train page's entry then keeps taps blocked too.
        _state = eMENU_STATE.LevelSelection;
        _TrainSelectionUI.ReverseAll();
        Invoke("callTrainUnlockAfterDelay", 0.5f);
	}

    /// <summary>
    /// Opens the subscribe page only when GameConfigs2018.mee is set.
    /// </summary>
    public void ShareToUnlockTrain()
    {
        Debug.Log("shareToUnlock");
        if (GameConfigs2018.mee)
        {
            GameConfigs2018.GotoSubscribePage();
        }

        // The train shown now is unlocked three seconds later whether or not the subscribe page
        // was opened.
        iShareTrainID = GlobalVariables.i_CurrentTrainSelected + 1;
        Invoke("Unlocktrain", 3);
    }

    /// <summary>
    /// Train captured when sharing starts, so switching trains during the three-second wait does
    /// not change which one Unlocktrain unlocks.
    /// </summary>
    int iShareTrainID;

    void Unlocktrain()
    {
        OnUnlockTrain(iShareTrainID);

    }
    /// <summary>
    /// Shows the popup and, one second later, lets its Close and UnlockAllTrains buttons respond.
    /// </summary>
    void callTrainUnlockAfterDelay()
    {
        _state = eMENU_STATE.UnlockTrainsPopUp;
        _UnlockPopUp.SetActive(true);
        Invoke("ChnageState", 1f);
	}

	/// <summary>
	/// Hides the popup and returns through SetTrainSelectionAfterDelay, so taps stay blocked for
	/// about 1.75 s.
	/// </summary>
	void CloseUnlockTrainPopUp()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _UnlockPopUp.SetActive(false);


        Invoke("SetTrainSelectionAfterDelay", 0.75f);
	}

 }
