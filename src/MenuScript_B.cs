/*
 * Runs a menu scene with two panels: a level-select grid and a paged race grid, each drawn by its
 * own camera. Start loads saved progress from GlobalSettings, chooses the panel from
 * GlobalSettings.menuCurrentPanelNumber, clones button, lock, number, flag and achievement objects
 * from the _MASTER templates into grid positions, and places the next-level highlight. Each frame
 * Update either animates the loading text, once a scene load has begun, or runs a two-step press
 * cycle: CheckForButtonPress finds and tints the hit button and records its ID, then
 * UpdateButtonPressed acts on that ID after a short delay and release. Objects are hidden and
 * shown by shifting their x by 99999 rather than deactivating them. In lite mode a 2x4 layout
 * covering two locations replaces the 3x5 one, and a token balance from tapJoyUtils can unlock the
 * full version.
 */
using UnityEngine;
using System;
using System.Collections;

public class MenuScript_B : MonoBehaviour {
	
    /// <summary>
    /// Buy and earn buttons are shown only in lite mode, and CheckForButtonPress tests them before
    /// the level buttons.
    /// </summary>
    public Transform levelSelectBuyNow;
    public Transform levelSelectEarn;
    /// <summary>
    /// Shown by Start when GlobalSettings.showCongratulationsUnlocked is set, then hidden by Update
    /// once congratulationsTimer reaches congratulationsDelay.
    /// </summary>
    public Transform LITE_congratulationsUNLOCKED;

    /// <summary>
    /// OnButtonPressed tints the pressed button with this grey; ResetButtonColours writes
    /// buttonReleasedColor back onto the page arrows and the buy and earn buttons.
    /// </summary>
    private Color buttonPressedColor = new Color(0.6f,0.6f,0.6f,1);
    private Color buttonReleasedColor = Color.white;

    /// <summary>
    /// SetMenuMode enables exactly one of these two cameras, and LoadInGame and LoadMainMenu centre
    /// the loading panel on whichever one matches currentMenuMode.
    /// </summary>
    public Camera levelSelectMenuCamera;
    public Camera raceMenuCamera;

    public GameObject soundCongratulations;

    /// <summary>
    /// UpdateQueryTapPoints writes the token balance into the first mesh and the tokens still
    /// needed, or an error word, into the second.
    /// </summary>
    public Transform stokensCount3DText;
    public Transform stokensRequired3DText;

    private TextMesh stokensCountMesh;
    private TextMesh stokensRequiredMesh;

    public Transform levelSelectBackground;
    public Transform levelSelectButtonHighlighted;

    /// <summary>
    /// SetMenuLevelSelectMode picks one of the four location title materials by location number; in
    /// lite mode the two LITE materials replace both the background and the title.
    /// </summary>
    public Material levelSelectLocation1Material;
    public Material levelSelectLocation2Material;
    public Material levelSelectLocation3Material;
    public Material levelSelectLocation4Material;
    public Material levelSelectLocationLITEMaterial;
    public Material levelSelectTitleLITEMaterial;

    /// <summary>
    /// Start anchors these to the bottom-left and bottom-right corners of the race camera, and
    /// SetRacePage shows only the arrow that leads to the other page.
    /// </summary>
    public Transform racePageNextButton;
    public Transform racePagePrevButton;

    public Transform racePageDotPage1;
    public Transform racePageDotPage2;
    /// <summary>
    /// SetRacePage moves this marker to the x of the first or second page dot, keeping its own y
    /// and z.
    /// </summary>
    public Transform racePageDotPageSelected;

    /// <summary>
    /// Hidden in Start and shown only when a race level starts loading.
    /// </summary>
    public Transform raceHourglass;

    public Transform levelSelectTitle;

    /// <summary>
    /// Templates that CreateLevelSelectButtons and CreateAndroidLevelSelectButtons clone; each
    /// clone sits at the template position plus its grid offset, and locked clones copy the
    /// unlocked button's position.
    /// </summary>
    public Transform levelSelectButton_MASTER;
    public Transform levelSelectButtonLocked_MASTER;
    public Transform levelSelectButtonNumber_MASTER;

    public Transform raceBackground;

    public GUIText debugStuff;

    /// <summary>
    /// Fifteen slots per array, indexed by grid position. An unlocked slot holds a button and a
    /// number label; a locked slot holds only a locked copy, so its entry in levelSelectButtons
    /// stays null and never matches a hit.
    /// </summary>
    private Transform[] levelSelectButtons;
    private Transform[] levelSelectButtonsLocked;
    private Transform[] levelSelectNumbers;

    /// <summary>
    /// These clones are kept across page changes: CreateRaceButtons shows or hides the existing
    /// copy in a slot and instantiates only when the slot is still empty.
    /// </summary>
    private Transform[] raceButtons;
    private Transform[] raceButtonsLocked;
    private Transform[] raceNumbers;

    public Transform raceButton_MASTER;
    public Transform raceButtonLocked_MASTER;
    public Transform raceButtonNumber_MASTER;

    public Transform raceBackButton;

    public Transform levelSelectHourglass;
	
	/// <summary>
	/// The flag masters are cloned per race slot by RefreshFlags; the token, lives and score
	/// masters are cloned per level by CreateAchievements or CreateAndroidAchievements.
	/// </summary>
	public Transform achievementFlag1Master;
	public Transform achievementFlag2Master;
	public Transform achievementFlag3Master;
	public Transform achievementTokenMaster;
	public Transform achievementLivesMaster;
	public Transform achievementScoreMaster;

    /// <summary>
    /// Holds MENU_LEVEL_SELECT or MENU_RACE, set only by SetMenuMode; it decides which buttons
    /// CheckForButtonPress tests and which camera the loading panel is moved to.
    /// </summary>
    private int currentMenuMode;
    private int MENU_LEVEL_SELECT = 2;
    private int MENU_RACE = 3;

    public Transform levelSelectBackButton;

    public GameObject soundButtonPress;
    public GameObject soundMenuMusicB;

    /// <summary>
    /// Button IDs are compared only for equality, so their values just need to be distinct. Level
    /// IDs 11 to 25 map to slots 0 to 14 of levelSelectButtons and race IDs 27 to 41 to slots 0 to
    /// 14 of raceButtons; for example BUTTON_LEVEL_SELECT_7 (17) is slot 6 and loads level 7.
    /// </summary>
    int BUTTON_NONE = 0;
    int BUTTON_LEVEL_SELECT_1 = 11;
    int BUTTON_LEVEL_SELECT_2 = 12;
    int BUTTON_LEVEL_SELECT_3 = 13;
    int BUTTON_LEVEL_SELECT_4 = 14;
    int BUTTON_LEVEL_SELECT_5 = 15;
    int BUTTON_LEVEL_SELECT_6 = 16;
    int BUTTON_LEVEL_SELECT_7 = 17;
    int BUTTON_LEVEL_SELECT_8 = 18;
    int BUTTON_LEVEL_SELECT_9 = 19;
    int BUTTON_LEVEL_SELECT_10 = 20;
    int BUTTON_LEVEL_SELECT_11 = 21;
    int BUTTON_LEVEL_SELECT_12 = 22;
    int BUTTON_LEVEL_SELECT_13 = 23;
    int BUTTON_LEVEL_SELECT_14 = 24;
    int BUTTON_LEVEL_SELECT_15 = 25;
    int BUTTON_LEVEL_SELECT_BACK = 26;

    int BUTTON_RACE_1 = 27;
    int BUTTON_RACE_2 = 28;
    int BUTTON_RACE_3 = 29;
    int BUTTON_RACE_4 = 30;
    int BUTTON_RACE_5 = 31;
    int BUTTON_RACE_6 = 32;
    int BUTTON_RACE_7 = 33;
    int BUTTON_RACE_8 = 34;
    int BUTTON_RACE_9 = 35;
    int BUTTON_RACE_10 = 36;
    int BUTTON_RACE_11 = 37;
    int BUTTON_RACE_12 = 38;
    int BUTTON_RACE_13 = 39;
    int BUTTON_RACE_14 = 40;
    int BUTTON_RACE_15 = 41;
    int BUTTON_RACE_BACK = 42;

    int BUTTON_RACE_PAGE_PREV = 43;
    int BUTTON_RACE_PAGE_NEXT = 44;

    int BUTTON_BUY_NOW = 45;
    int BUTTON_EARN_STOKENS = 46;

    bool notDragging = false;
    /// <summary>
    /// True only in the editor (set in Start); it switches CheckButtonDown and GetButtonDownPos
    /// from touches to the mouse.
    /// </summary>
    bool keysEnabled = false;

    /// <summary>
    /// A press is acted on only after at least this many seconds and after release;
    /// buttonPressedTimer is cleared on each new press and after each action.
    /// </summary>
    float buttonPressedDelay = 0.2f;
    float buttonPressedTimer = 0;
    /// <summary>
    /// buttonPressed stays true from OnButtonPressed until ResetButtonColours, and while it is true
    /// Update does not look for new presses.
    /// </summary>
    int currentButtonID = 0;
    bool buttonPressed = false;

    private bool iPadMode = false;

    private bool confirmPurchase;
    private StoreKitProduct foundProduct;
    private bool playerClickedOnAchievements;
    private bool playerClickedOnLeaderboards;
    private Texture[] levelSelectBackgroundTextures;
    private bool debuggingMenu;
    private bool authenticatingThisRound;

    /// <summary>
    /// Set by LoadInGame or LoadMainMenu; while true, Update only animates the loading text, so no
    /// further input is read. Nothing in this class clears it.
    /// </summary>
    private bool showLoadingIngame;
    public Transform loadingPanelParent;
    public Transform loadingPanel3DText;
    public Transform loadingPanelProgressPic;
    private TextMesh loadingTextMesh;
    private bool startMenuMusic;
    public GUIText debugText;

    private Transform currentIcon;
    private float timeoutTimer;
    private float timeoutDelay = 40f;
    private bool pausedIpod;
    private int locationPanelTouchedID;
    private bool createdButtons;
    private int draggingFingerID = -1;
    private string tapPointsLabel = string.Empty;

    /// <summary>
    /// Subscribes on enable and unsubscribes on disable, so the banner handler is attached only
    /// while this component is enabled.
    /// </summary>
    void OnEnable(){
        MobclixAndroidManager.adDidLoadEvent += adDidLoadEvent;
    }

    void OnDisable(){
        MobclixAndroidManager.adDidLoadEvent -= adDidLoadEvent;
    }

    /// <summary>
    /// Hides the banner each time an ad finishes loading.
    /// </summary>
    private void adDidLoadEvent(){
        HideMobclixBanner();
    }

    private void HideMobclixBanner(){
        MobclixAndroid.hideBanner(true);
    }

    /// <summary>
    /// Started by Start when the unlock congratulations panel is shown; Update adds frame time and
    /// hides the panel after congratulationsDelay (4) seconds.
    /// </summary>
    bool startedCongratulationsTimer = false;
    float congratulationsTimer = 0;
    float congratulationsDelay = 4;

	void Start(){

        // User data is loaded first because the unlocked and completed level counts it fills are
        // read by the button, highlight and achievement code below; timesPlayed rises and is saved
        // on every start of this scene.
        GlobalSettings.LoadLevelSelectUserData();
        GlobalSettings.timesPlayed++;
        GlobalSettings.SaveTimesPlayed();
	
		// Sets up the shared music before anything else so it keeps playing when coming from
		// another menu.
		PrepareAudioTrack();
		
		// The arrays must exist before any Create method runs; 15 slots fit the 3x5 grid, and the
		// lite 2x4 grid uses only slots 0 to 7.
		levelSelectButtons = new Transform[15];
		levelSelectButtonsLocked = new Transform[15];
		levelSelectNumbers = new Transform[15];
		
		raceButtons = new Transform[15];
		raceButtonsLocked = new Transform[15];
		raceNumbers = new Transform[15];

        // The loading panel stays hidden until LoadInGame or LoadMainMenu moves it in front of the
        // active camera.
        HideGUIButton(loadingPanelParent);
        HideGUIButton(LITE_congratulationsUNLOCKED);
        loadingTextMesh = (TextMesh)loadingPanel3DText.GetComponent("TextMesh");

        stokensCountMesh = (TextMesh)stokensCount3DText.GetComponent("TextMesh");
        stokensRequiredMesh = (TextMesh)stokensRequired3DText.GetComponent("TextMesh");

        levelSelectBackgroundTextures = new Texture[4];

        callCount++;

        HideGUIButton(raceHourglass);

        // On any device type other than DEVICE_IPAD, the back buttons and the previous-page arrow
        // move 30 units left and the next-page arrow 30 units right, before the corner anchoring
        // below runs.
        if (GlobalSettings.GetDeviceScreenType() == GlobalSettings.DEVICE_IPAD)
        {
            Debug.Log("IPAAAAAAAAD");
            //iPad
        }
        else
        {

            //iPhone?
            levelSelectBackButton.position = new Vector3(levelSelectBackButton.position.x-30,
                                                         levelSelectBackButton.position.y,
                                                         levelSelectBackButton.position.z);
            
            raceBackButton.position = new Vector3(raceBackButton.position.x-30,
                                                         raceBackButton.position.y,
                                                         raceBackButton.position.z);
            
            
            racePagePrevButton.position = new Vector3(racePagePrevButton.position.x-30,
                                                       racePagePrevButton.position.y,
                                                       racePagePrevButton.position.z);
            
            racePageNextButton.position = new Vector3(racePageNextButton.position.x+30,
                                                       racePageNextButton.position.y,
                                                       racePageNextButton.position.z);
        }

        // Each button is anchored with the camera of its own panel, since the two panels are
        // rendered by different cameras.
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT, 34,30, levelSelectBackButton, levelSelectMenuCamera);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT, 34, 30, raceBackButton, raceMenuCamera);

        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 44, 34, racePagePrevButton, raceMenuCamera);
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 44, 34, racePageNextButton, raceMenuCamera);

        // Race flags and achievements must be loaded before RefreshFlags and CreateAchievements
        // read them.
        GlobalSettings.LoadRaceFlags();
        GlobalSettings.LoadAchievements();

        // Only a location panel updates the current location, so returning from the race panel
        // keeps the last location chosen.
        if(GlobalSettings.menuCurrentPanelNumber != GlobalSettings.racePanelNumber){ //make sure it's not race mode selected.
            GlobalSettings.levelSelectCurrentLocationNumber = GlobalSettings.menuCurrentPanelNumber; }

        // Clears both cameras so SetMenuMode can turn on just one.
        DisableAllCameras();

        if(GlobalSettings.menuCurrentPanelNumber == GlobalSettings.racePanelNumber)
        {
            SetMenuMode(MENU_RACE);

            // With fewer than 16 races unlocked, page 2 (races 16 to 30) holds nothing playable,
            // so page 1 is forced; for example with 12 unlocked and a stored page of 2, page 1 is
            // still shown.
            if(GlobalSettings.numberOfRacesUnlocked < 16){
                SetRacePage(1);  }
            else{
                SetRacePage(GlobalSettings.currentRacePageNumber);  }
        }
        else
        {
            // Buttons are built before SetMenuLevelSelectMode below, which places the highlight
            // over one of them.
            SetMenuMode(MENU_LEVEL_SELECT);

            CreateLevelSelectButtons(GlobalSettings.levelSelectCurrentLocationNumber);

            CreateAchievements();
        }
		
		// Pushes the hourglass to z 9999999, the same far depth used for hidden markers;
		// LoadSelectedLevel pulls it forward to -0.08 when a level starts loading.
		levelSelectHourglass.position = new Vector3(levelSelectHourglass.position.x,
                                                    levelSelectHourglass.position.y, 9999999f);
		
		GlobalSettings.LoadLevelScores();
				
		if(Application.isEditor) keysEnabled = true;
		else keysEnabled = false;
		
		createdButtons = true;
        // The balance text is drawn dark grey and the tokens-needed text white.
        stokensCount3DText.renderer.material.color = new Color(0.1f, 0.1f, 0.1f, 1);

        stokensRequired3DText.renderer.material.color = new Color(1, 1, 1, 1);

        // On the race panel this calls SetRacePage a second time with the page just set; that pass
        // finds the race clones already made and only shows or hides them.
        SetMenuLevelSelectMode(GlobalSettings.menuCurrentPanelNumber);

        if(GlobalSettings.GetDeviceScreenType() == GlobalSettings.DEVICE_IPAD){
            iPadMode = true;
        }


        
        if(GlobalSettings.liteMode){
            ShowGUIButton(levelSelectBuyNow);
            ShowGUIButton(levelSelectEarn);
        }
        else{
            HideGUIButton(levelSelectBuyNow);
            HideGUIButton(levelSelectEarn);
        }

        // In lite mode the tokens-needed text reads "..." until the first query answers. The
        // helper is set up and queried only on a device with enableTapjoy on, and
        // UpdateQueryTapPoints is polled once at once in case the answer is ready.
        if(GlobalSettings.INIT_liteMode && GlobalSettings.liteMode){
		
			stokensCountMesh = (TextMesh)stokensCount3DText.GetComponent("TextMesh");
        	stokensRequiredMesh = (TextMesh)stokensRequired3DText.GetComponent("TextMesh");

            stokensRequiredMesh.text = "...";

            if(!Application.isEditor && GlobalSettings.enableTapjoy)
            {
		        InitTapjoy();
		        QueryTapPoints();
		        UpdateQueryTapPoints();
            }
        }

        // The flag is cleared right after showing the panel, so it appears only on the first start
        // after an unlock.
        if(GlobalSettings.showCongratulationsUnlocked)
        {
            ShowGUIButton(LITE_congratulationsUNLOCKED);
            PlayAudio(soundCongratulations);
        
            GlobalSettings.showCongratulationsUnlocked = false;
            startedCongratulationsTimer = true;
        }
	}

    /// <summary>
    /// When ads are enabled, the first call while shownBanner is true creates a 320-wide banner at
    /// the top, centred horizontally: x = Screen.width/2 - 160*density, so a width of 480 at
    /// density 1.5 gives x 0. The flag is then cleared, and later calls call hideBanner with false.
    /// </summary>
    void ShowMobclixBanner(){

        if(GlobalSettings.enableMobclixAds)
        {

            if(GlobalSettings.shownBanner)
            {
                debugText.text = "Create:"+Time.time;
                GlobalSettings.shownBanner = false;

                float screenDensity = MobclixAndroid.getScreenDensity();
                MobclixAndroid.createBanner(MobclixAndroidAd.Phone_320x53, Screen.width/2-320/2*screenDensity, 0);
            }
            else
            {
                MobclixAndroid.hideBanner(false);
            }
        }
	}
	
	/// <summary>
	/// Called from Start and every frame from Update, so a change to soundEnabled takes effect
	/// within one frame.
	/// </summary>
	private void PrepareAudioTrack(){
		
		// The first menu to run supplies its own music object and keeps it across scene loads with
		// DontDestroyOnLoad; later scenes reuse it.
		if(GlobalSettings.soundMenuMusic == null){
			GlobalSettings.soundMenuMusic = soundMenuMusicB;
			DontDestroyOnLoad(GlobalSettings.soundMenuMusic);
		}		
		
		if(GlobalSettings.soundEnabled){
	    	// IsIpodMusicPlaying returns false, so in practice the music starts whenever sound is
	    	// on and it is not already playing.
	    	if(IsIpodMusicPlaying()){
				GlobalSettings.soundMenuMusic.audio.Stop(); }
			else{
			    if(GlobalSettings.soundMenuMusic.audio.isPlaying == false){
			    	GlobalSettings.soundMenuMusic.audio.Play(); }	}
		}
		else{
			GlobalSettings.soundMenuMusic.audio.Stop();
		}
		
	}

	/// <summary>
	/// alertButtonClicked matches the button text against these exact strings.
	/// </summary>
	private string reviewPromptCancelText = "Later";
	private string reviewPromptOKText = "OK!";
	private void alertButtonClicked(string buttonText)
    {
        if(buttonText.Equals(reviewPromptOKText))
        {
            Application.OpenURL(GlobalSettings.reviewLink);
            // Setting the count to 999999 stops the review count checks in Update, which look only
            // for 0 or 1, from matching again.
            GlobalSettings.askedForReviewCount = 999999;
            GlobalSettings.SaveAskedForReviewCount();
        }
        else if(buttonText.Equals(reviewPromptCancelText))
        {
        }
    }
	
    int callCount = 1;
	/// <summary>
	/// Lite layout: two rows of four, row i showing location i+1 and column j its level j+1. The
	/// templates and the highlight are scaled to 0.9 in x and z in place, so clones made afterwards
	/// inherit the smaller size.
	/// </summary>
	void CreateAndroidLevelSelectButtons(){
	
        Debug.Log ("LEVELS UNLOCKED LOC1:"+GlobalSettings.numberOfLevelsUnlocked[0]);
        Debug.Log ("LEVELS UNLOCKED LOC2:"+GlobalSettings.numberOfLevelsUnlocked[1]);

        float xPadding  = 120f;
        float yPadding = -70f;
        float levelSelectScale = 0.9f;
        float yOffset = 15;

        levelSelectButtonHighlighted.localScale = new Vector3(levelSelectButtonHighlighted.localScale.x * levelSelectScale,
                                                              levelSelectButtonHighlighted.localScale.y,
                                                              levelSelectButtonHighlighted.localScale.z * levelSelectScale);

        levelSelectButtonLocked_MASTER.localScale = new Vector3(levelSelectButtonLocked_MASTER.localScale.x * levelSelectScale,
                                                               levelSelectButtonLocked_MASTER.localScale.y,
                                                               levelSelectButtonLocked_MASTER.localScale.z * levelSelectScale);

        levelSelectButton_MASTER.localScale = new Vector3(levelSelectButton_MASTER.localScale.x * levelSelectScale,
                                                          levelSelectButton_MASTER.localScale.y,
                                                          levelSelectButton_MASTER.localScale.z * levelSelectScale);


        // The slot index runs 0 to 7 across both rows, so second-row labels read 5 to 8 and match
        // the lite button numbers LoadSelectedLevelAndroidLite expects.
        int levelsCreatedCount = 0;

		float xPos = 0;
		float yPos = 0;
		bool locked = true;
        int levelIndex = 0;
        int locationIndex =0;

        for(int i=0;i<2;i++)
        {
            // Row 0 sits 15 units above the template and row 1 at -55.
            yPos = i * yPadding + yOffset;

            for(int j=0;j<4;j++)
            {
                locationIndex = i;

                levelIndex = j;
                
                // A level is unlocked when its location's unlocked count exceeds its column; for
                // example with 2 levels unlocked in location 2, slots 4 and 5 get buttons and
                // slots 6 and 7 get locked copies.
                if(GlobalSettings.numberOfLevelsUnlocked[locationIndex] > levelIndex)
                {
                    locked = false;
                }
                else
                    locked = true;

                xPos = j * xPadding;

			    if(!locked){
				    levelSelectButtons[levelsCreatedCount] = (Transform)Instantiate(levelSelectButton_MASTER,
                        new Vector3(levelSelectButton_MASTER.position.x + xPos, levelSelectButton_MASTER.position.y + yPos, levelSelectButton_MASTER.position.z),
                        levelSelectButton_MASTER.rotation);
				
				    levelSelectNumbers[levelsCreatedCount] = (Transform)Instantiate(levelSelectButtonNumber_MASTER,
                        new Vector3(levelSelectButtonNumber_MASTER.position.x + xPos, levelSelectButtonNumber_MASTER.position.y + yPos, levelSelectButtonNumber_MASTER.position.z),
                        levelSelectButtonNumber_MASTER.rotation);
			
				    TextMesh mesh = (TextMesh)levelSelectNumbers[levelsCreatedCount].
                        GetComponent("TextMesh");
                    mesh.text = ""+(levelsCreatedCount+1);
				
			    } else {
				    // The locked copy uses the unlocked button template's position, so it fills
				    // the same cell.
				    levelSelectButtonsLocked[levelsCreatedCount] = (Transform)Instantiate(levelSelectButtonLocked_MASTER,
                        new Vector3(levelSelectButton_MASTER.position.x + xPos, levelSelectButton_MASTER.position.y + yPos, levelSelectButton_MASTER.position.z),
                        levelSelectButton_MASTER.rotation);
			    }
			
			    levelsCreatedCount++;
            }
		}	
	}

	/// <summary>
	/// Builds a 3x5 grid for one location, where locationNum is 1-based. The first N slots are
	/// unlocked, where N is that location's unlocked count; with 6 unlocked, slots 0 to 5 (labels 1
	/// to 6) get buttons and slots 6 to 14 get locked copies. Lite mode uses the 2x4 layout
	/// instead.
	/// </summary>
	void CreateLevelSelectButtons(int locationNum){

        if(GlobalSettings.liteMode)
        {
            CreateAndroidLevelSelectButtons();
            return;
        }

        float xPadding  = 90f;
        float yPadding = -85;
		
		int levelsCreatedCount = 0;
        float xPos = 0;
        float yPos = 0;
        bool locked = true;
		
		for(int i=0;i<3;i++){
			yPos = i * yPadding;
            
			for(int j=0;j<5;j++){
                if(GlobalSettings.numberOfLevelsUnlocked[locationNum-1] > levelsCreatedCount)
                {
                    locked = false;
                }
                else
                    locked = true;

				xPos = j * xPadding;
			
			if(!locked){
				levelSelectButtons[levelsCreatedCount] = (Transform)Instantiate(levelSelectButton_MASTER,
					new Vector3(levelSelectButton_MASTER.position.x + xPos, levelSelectButton_MASTER.position.y + yPos, levelSelectButton_MASTER.position.z),
					levelSelectButton_MASTER.rotation);
				
				levelSelectNumbers[levelsCreatedCount] = (Transform)Instantiate(levelSelectButtonNumber_MASTER,
					new Vector3(levelSelectButtonNumber_MASTER.position.x + xPos, levelSelectButtonNumber_MASTER.position.y + yPos, levelSelectButtonNumber_MASTER.position.z),
					levelSelectButtonNumber_MASTER.rotation);
			
				TextMesh mesh = (TextMesh)levelSelectNumbers[levelsCreatedCount].GetComponent("TextMesh");
                mesh.text = ""+(levelsCreatedCount+1);
				
			} else {
				levelSelectButtonsLocked[levelsCreatedCount] = (Transform)Instantiate(levelSelectButtonLocked_MASTER,
					new Vector3(levelSelectButton_MASTER.position.x + xPos, levelSelectButton_MASTER.position.y + yPos, levelSelectButton_MASTER.position.z),
					levelSelectButton_MASTER.rotation);
			}
			
			levelsCreatedCount++;
			} //for
		} //for
		
	}
	
	/// <summary>
	/// pageNumber is 1-based and raceIndex starts at (pageNumber-1)*15, so page 2 covers races 16
	/// to 30. With 20 races unlocked, page 2 gets playable buttons in slots 0 to 4 (races 16 to 20)
	/// and locked copies in slots 5 to 14.
	/// </summary>
	void CreateRaceButtons(int pageNumber){
		
        float xPadding  = 90f;
        float yPadding = -85;
		
		int levelsCreatedCount = 0;
        int raceIndex = (pageNumber-1) * 15;
		float xPos = 0;
		float yPos = 0;
		bool locked = true;

        Debug.Log("PAGE NUMBER:"+pageNumber);

		for(int i=0; i<3; i++){
			yPos = i * yPadding;
            
			for(int j=0; j<5; j++){

                if(GlobalSettings.numberOfRacesUnlocked > raceIndex)
                {
                    locked = false;
                }
                else
                    locked = true;

				xPos = j * xPadding;
			
			if(!locked){
				
                // Only one of the pair in a slot stays visible: the locked copy is hidden before
                // the button and label are shown.
                if(raceButtonsLocked[levelsCreatedCount] != null){
                    HideGUIButton(raceButtonsLocked[levelsCreatedCount]); }

                if(raceButtons[levelsCreatedCount] != null){
                    ShowGUIButton(raceButtons[levelsCreatedCount]);
                    ShowGUIButton(raceNumbers[levelsCreatedCount]);
                }
                else{
                    raceButtons[levelsCreatedCount] = (Transform)Instantiate(raceButton_MASTER,
					new Vector3(raceButton_MASTER.position.x + xPos, raceButton_MASTER.position.y + yPos, raceButton_MASTER.position.z),
					raceButton_MASTER.rotation);
                
                    raceNumbers[levelsCreatedCount] = (Transform)Instantiate(raceButtonNumber_MASTER,
					new Vector3(raceButtonNumber_MASTER.position.x + xPos, raceButtonNumber_MASTER.position.y + yPos, raceButtonNumber_MASTER.position.z),
					raceButtonNumber_MASTER.rotation);

                    Debug.Log("BUG: levelCreatedNumber:"+raceIndex);
                }

				// The label and its colour are rewritten on each call because a reused slot shows
				// a different race on each page.
				TextMesh mesh = (TextMesh)raceNumbers[levelsCreatedCount].GetComponent("TextMesh");
                mesh.text = ""+(raceIndex+1);
                mesh.renderer.material.color = new Color(0.2f,0.22f,0.2f);

			} else {

                // A slot that held a playable race on the other page has its button and label
                // hidden before the locked copy is shown.
                if(raceButtons[levelsCreatedCount] != null){
                    HideGUIButton(raceButtons[levelsCreatedCount]);
                    HideGUIButton(raceNumbers[levelsCreatedCount]);
                }

                if(raceButtonsLocked[levelsCreatedCount] != null){
                    ShowGUIButton(raceButtonsLocked[levelsCreatedCount]);
                }
                else{
				raceButtonsLocked[levelsCreatedCount] = (Transform)Instantiate(raceButtonLocked_MASTER,
					new Vector3(raceButton_MASTER.position.x + xPos, raceButton_MASTER.position.y + yPos, raceButton_MASTER.position.z),
					raceButton_MASTER.rotation);
                    }
			}
			
            raceIndex++;
			levelsCreatedCount++;
			} //for
		} //for
    }
	
    /// <summary>
    /// Makes the review-count check run once, on the first frame after the scene starts.
    /// </summary>
    bool firstRun = true;
	// Update is called once per frame
	void Update () {

        // While a scene is loading, only the text animation runs and no input is handled.
        if(showLoadingIngame)
        {
            UpdateLoadingInGame();
        }
        else
        {
        debugStuff.text = "Time: "+Time.time;

        if(firstRun)
        {
            // Adds the completed-level counts of all four locations.
            int totalLevelsDone =
            GlobalSettings.numberOfLevelsCompleted[0] +
            GlobalSettings.numberOfLevelsCompleted[1] +
            GlobalSettings.numberOfLevelsCompleted[2] +
            GlobalSettings.numberOfLevelsCompleted[3] ;

            if(GlobalSettings.IsNetworkReachable()) {

                // With a network available, the count goes from 0 to 1 once at least 20 levels are
                // done, and from 1 to 2 only when exactly 60 are done; the < 2 check keeps it from
                // going past 2.
                if((totalLevelsDone >= 20 && GlobalSettings.askedForReviewCount == 0) ||
                    (totalLevelsDone == 60 && GlobalSettings.askedForReviewCount == 1))
                {
                    if(GlobalSettings.askedForReviewCount < 2)
                    {
                        GlobalSettings.askedForReviewCount++;
                        GlobalSettings.SaveAskedForReviewCount();
                    }
                }

            }


            firstRun = false;
        }

		// Rechecked each frame so the music follows the sound setting.
		PrepareAudioTrack();

        // Hides the congratulations panel once the timer passes the delay; the timer is not reset,
        // since it only runs once per scene start.
        if(startedCongratulationsTimer)
        {
            congratulationsTimer += Time.deltaTime;
            if(congratulationsTimer >= congratulationsDelay)
            {
                startedCongratulationsTimer = false;
                HideGUIButton(LITE_congratulationsUNLOCKED);
            }
        }

        // On a device in lite mode, a new balance query starts every reloadTapjoyTokensDelay
        // seconds, while UpdateQueryTapPoints checks every frame for the answer to the pending
        // query.
        if(!UnityEngine.Application.isEditor && GlobalSettings.liteMode == true && GlobalSettings.enableTapjoy) {
            reloadTapjoyTokensTimer += Time.deltaTime;
            
            if(reloadTapjoyTokensTimer >= reloadTapjoyTokensDelay) {
                reloadTapjoyTokensTimer = 0;
                
                QueryTapPoints();
            }
            
            UpdateQueryTapPoints();
        }

		// Two-step input: while a press is pending, only UpdateButtonPressed runs; otherwise
		// CheckForButtonPress looks for a new one.
		if(buttonPressed){
			UpdateButtonPressed();
		}
		else{
			CheckForButtonPress();
		}
        }
	}

    /// <summary>
    /// The loading text gains a dot every 0.6 seconds, cycling from one to four dots.
    /// </summary>
    float animateTimer = 0;
    float animateDelay = 0.6f;

    int dotCount = 0;
    string loadText = "Loading";
    public bool IsIpodMusicPlaying()
    {
        return false;
    }

    void HideShowAchievements(int locationNumber)
    {
    }

    /// <summary>
    /// Places up to three flags on each of the 15 slots of the current race page. raceNumber is the
    /// 1-based overall race, so page 2 slot 0 reads raceFlags[15]. A value k shows flags 1 to k;
    /// flag clones are made on first need, kept per slot, and hidden when the value drops below
    /// their number.
    /// </summary>
    void RefreshFlags(){

        float xPadding = 90f;
        float yPadding = -85;
	// The three flags sit left, centre and right of each race button, 19 units below its template
	// position.
	float flag1XBase = raceButton_MASTER.position.x-21;
	float flag1YBase= raceButton_MASTER.position.y-19;
	float flag2XBase = raceButton_MASTER.position.x-0.76f;
	float flag2YBase = raceButton_MASTER.position.y-19;
	float flag3XBase = raceButton_MASTER.position.x+19.50f;
	float flag3YBase = raceButton_MASTER.position.y-19;
		
        int raceNumber = (GlobalSettings.currentRacePageNumber-1) * 15;

        int raceCreatedCount = 0;

        for(int i=0;i<3;i++)
        {
            for(int j=0;j<5;j++)
            {
                raceNumber++;

                // Each depth defaults to 9999999 and takes the master's z only for values 1 to 3;
                // a value above 3 matches none of these branches, so its flags are placed at z
                // 9999999.
                float zPositionOne = 9999999f;
                float zPositionTwo = 9999999f;
                float zPositionThree = 9999999f;

                if(GlobalSettings.raceFlags[raceNumber-1] == 1){
                    zPositionOne = achievementFlag1Master.position.z;
                }
                else if(GlobalSettings.raceFlags[raceNumber-1] == 2){
                    zPositionOne = achievementFlag1Master.position.z;
                    zPositionTwo = achievementFlag2Master.position.z;
                }
                else if(GlobalSettings.raceFlags[raceNumber-1] == 3){
                    zPositionOne = achievementFlag1Master.position.z;
                    zPositionTwo = achievementFlag2Master.position.z;
                    zPositionThree = achievementFlag3Master.position.z;
                }

                float xPosOne = flag1XBase + (j*xPadding);
                float yPosOne = flag1YBase + (i*yPadding);
                float xPosTwo = flag2XBase + (j*xPadding);
                // The middle flag sits 8 units lower than the other two. In row 1 it lands at
                // flag2YBase - 93.
                float yPosTwo = flag2YBase + (i*yPadding-8);
                float xPosThree = flag3XBase + (j*xPadding);
                float yPosThree = flag3YBase + (i*yPadding);

                // Setting the position directly also brings back a flag that HideGUIButton moved
                // off-screen on the other page, so no ShowGUIButton call is needed.
                if(GlobalSettings.raceFlags[raceNumber-1] >= 1){
                    if(achievementFlag1List[raceCreatedCount] == null){
                        achievementFlag1List[raceCreatedCount] = (Transform)Instantiate(achievementFlag1Master,
                            achievementFlag1Master.position, achievementFlag1Master.rotation);
                    }
                    achievementFlag1List[raceCreatedCount].position = new Vector3(xPosOne,yPosOne,zPositionOne);
                }
                else if(achievementFlag1List[raceCreatedCount] != null){
                    HideGUIButton(achievementFlag1List[raceCreatedCount]);
                }

                if(GlobalSettings.raceFlags[raceNumber-1] >= 2){
                    if(achievementFlag2List[raceCreatedCount] == null){
                        achievementFlag2List[raceCreatedCount] = (Transform)Instantiate(achievementFlag2Master,
                            achievementFlag2Master.position, achievementFlag2Master.rotation);
                    }
                    achievementFlag2List[raceCreatedCount].position = new Vector3(xPosTwo,yPosTwo,zPositionTwo);
                }
                else if(achievementFlag2List[raceCreatedCount] != null){
                    HideGUIButton(achievementFlag2List[raceCreatedCount]);
                }

                if(GlobalSettings.raceFlags[raceNumber-1] >= 3){
                    if(achievementFlag3List[raceCreatedCount] == null){
                        achievementFlag3List[raceCreatedCount] = (Transform)Instantiate(achievementFlag3Master,
                            achievementFlag3Master.position, achievementFlag3Master.rotation);
                    }
                    achievementFlag3List[raceCreatedCount].position = new Vector3(xPosThree,yPosThree,zPositionThree);
                }
                else if(achievementFlag3List[raceCreatedCount] != null){
                    HideGUIButton(achievementFlag3List[raceCreatedCount]);
                }

                // Counts slots 0 to 14, the index into the flag arrays.
                raceCreatedCount++;
            }
        }
    }

    /// <summary>
    /// Achievement clones are appended here as they are created; nothing in this class removes
    /// them.
    /// </summary>
    ArrayList achievementTokenList = new ArrayList();
    ArrayList achievementLivesList = new ArrayList();
    ArrayList achievementScoreList = new ArrayList();

    /// <summary>
    /// One entry per race slot, reused across pages by RefreshFlags.
    /// </summary>
    Transform[] achievementFlag1List = new Transform[15];
    Transform[] achievementFlag2List = new Transform[15];
    Transform[] achievementFlag3List = new Transform[15];

    /// <summary>
    /// Lite achievement layout over the same 2x4 grid as CreateAndroidLevelSelectButtons, with the
    /// same spacing and 15-unit y offset. The three masters are nudged and scaled to 0.9 and the
    /// title is flattened to 0.75 in z before the base positions are read, so every clone inherits
    /// those changes.
    /// </summary>
    void CreateAndroidAchievements(){

        float xPadding  = 120f;
        float yPadding = -70f;
        float levelSelectScale = 0.9f;
        float yOffset = 15;

        levelSelectTitle.localScale = new Vector3(levelSelectTitle.localScale.x,
                                                  levelSelectTitle.localScale.y,
                                                  levelSelectTitle.localScale.z*0.75f);

        achievementLivesMaster.position = new Vector3(achievementLivesMaster.position.x+2.3f,
            achievementLivesMaster.position.y+1.3f,
            achievementLivesMaster.position.z);

        achievementScoreMaster.position = new Vector3(achievementScoreMaster.position.x-0.5f,
            achievementScoreMaster.position.y+1.5f,
            achievementScoreMaster.position.z);

        achievementTokenMaster.position = new Vector3(achievementTokenMaster.position.x-1.5f,
            achievementTokenMaster.position.y+1.5f,
            achievementTokenMaster.position.z);

        achievementLivesMaster.localScale = new Vector3(achievementLivesMaster.localScale.x * levelSelectScale,
                                                               achievementLivesMaster.localScale.y * levelSelectScale,
                                                               achievementLivesMaster.localScale.z * levelSelectScale);

        achievementScoreMaster.localScale = new Vector3(achievementScoreMaster.localScale.x * levelSelectScale,
                                                               achievementScoreMaster.localScale.y * levelSelectScale,
                                                               achievementScoreMaster.localScale.z * levelSelectScale);
        
        achievementTokenMaster.localScale = new Vector3(achievementTokenMaster.localScale.x * levelSelectScale,
                                                               achievementTokenMaster.localScale.y * levelSelectScale,
                                                               achievementTokenMaster.localScale.z * levelSelectScale);

        float achievementLivesXBase = achievementLivesMaster.position.x;
        float achievementLivesYBase = achievementLivesMaster.position.y + yOffset;

        float achievementScoreXBase = achievementScoreMaster.position.x;
        float achievementScoreYBase = achievementScoreMaster.position.y + yOffset;

        float achievementTokenXBase = achievementTokenMaster.position.x;
        float achievementTokenYBase = achievementTokenMaster.position.y + yOffset;

        int levelsCreatedCount = 0;
        int locationNumber =0;
        int levelNumber =1;

        for(int i=0;i<2;i++)
        {
	        for(int j=0;j<4;j++){

                levelsCreatedCount++;
                // Location and level passed to HasAchievement are both 1-based: row i is location
                // i+1, column j level j+1.
                locationNumber = i+1;
                levelNumber = j+1;

                float achievementLivesZ = 9999999f;
                float achievementLivesXPos = achievementLivesXBase + (j*xPadding);
                float achievementLivesYPos = achievementLivesYBase + (i*yPadding);

                float achievementScoreXPos = achievementScoreXBase + (j*xPadding);
                float achievementScoreYPos = achievementScoreYBase + (i*yPadding);

                float achievementTokenZ = 9999999f;
                float achievementTokenXPos = achievementTokenXBase + (j*xPadding);
                float achievementTokenYPos = achievementTokenYBase + (i*yPadding);

				// A marker is cloned only when the achievement is held, and then at the master's
				// depth.
				if(GlobalSettings.HasAchievement(locationNumber,levelNumber,GlobalSettings.ACHIEVE_TYPE_LIVES))
				{
		                achievementLivesZ = achievementLivesMaster.position.z;
                    achievementLivesList.Add ( (Transform)Instantiate(achievementLivesMaster,
                        new Vector3(achievementLivesXPos,achievementLivesYPos,achievementLivesZ),
                        achievementLivesMaster.rotation) );
		        }

                float achievementScoreZ = 9999999f;
                if(GlobalSettings.HasAchievement(locationNumber,levelNumber,GlobalSettings.ACHIEVE_TYPE_SCORE))
                {
		            achievementScoreZ = achievementScoreMaster.position.z;

                    achievementScoreList.Add ( (Transform)Instantiate(achievementScoreMaster,
                        new Vector3(achievementScoreXPos,achievementScoreYPos,achievementScoreZ),
                        achievementScoreMaster.rotation) );
                }
                
                if(GlobalSettings.HasAchievement(locationNumber,levelNumber,GlobalSettings.ACHIEVE_TYPE_TOKENS))
                {
		            achievementTokenZ = achievementTokenMaster.position.z;

                    achievementTokenList.Add ( (Transform)Instantiate(achievementTokenMaster,
                        new Vector3(achievementTokenXPos,achievementTokenYPos,achievementTokenZ),
                        achievementTokenMaster.rotation) );
                }
            }
		}	
    }

    /// <summary>
    /// Places achievement markers for the current location over the 3x5 grid. levelsCreatedCount
    /// rises before it is used, so it is the 1-based level number: row 1, column 2 gives level 8.
    /// Lite mode uses the 2x4 layout instead.
    /// </summary>
    void CreateAchievements(){

        if(GlobalSettings.liteMode)
        {
            CreateAndroidAchievements();
            return;
        }
        
        float xPadding  = 90f;
        float yPadding = -85;
        
        float achievementLivesXBase = achievementLivesMaster.position.x;
        float achievementLivesYBase = achievementLivesMaster.position.y;
        
        float achievementScoreXBase = achievementScoreMaster.position.x;
        float achievementScoreYBase = achievementScoreMaster.position.y;
        
        float achievementTokenXBase = achievementTokenMaster.position.x;
        float achievementTokenYBase = achievementTokenMaster.position.y;
        
        int levelsCreatedCount = 0;
        
        for(int i=0;i<3;i++){

            for(int j=0;j<5;j++){
                
                levelsCreatedCount++;
                
                float achievementLivesZ = 9999999f;
                float achievementLivesXPos = achievementLivesXBase + (j*xPadding);
                float achievementLivesYPos = achievementLivesYBase + (i*yPadding);
                
                float achievementScoreXPos = achievementScoreXBase + (j*xPadding);
                float achievementScoreYPos = achievementScoreYBase + (i*yPadding);
                
                float achievementTokenZ = 9999999f;
                float achievementTokenXPos = achievementTokenXBase + (j*xPadding);
                float achievementTokenYPos = achievementTokenYBase + (i*yPadding);
                
                // Each marker type is checked and cloned separately, so a level can show any mix
                // of lives, score and token markers.
                if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber,levelsCreatedCount,GlobalSettings.ACHIEVE_TYPE_LIVES))
                {
                    achievementLivesZ = achievementLivesMaster.position.z;
                    achievementLivesList.Add ( (Transform)Instantiate(achievementLivesMaster,
                                                                      new Vector3(achievementLivesXPos,achievementLivesYPos,achievementLivesZ),
                                                                      achievementLivesMaster.rotation) );
                }
                
                float achievementScoreZ = 9999999f;
                if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber,levelsCreatedCount,GlobalSettings.ACHIEVE_TYPE_SCORE))
                {
                    achievementScoreZ = achievementScoreMaster.position.z;
                    
                    achievementScoreList.Add ( (Transform)Instantiate(achievementScoreMaster,
                                                                      new Vector3(achievementScoreXPos,achievementScoreYPos,achievementScoreZ),
                                                                      achievementScoreMaster.rotation) );
                }
                
                if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber,levelsCreatedCount,GlobalSettings.ACHIEVE_TYPE_TOKENS))
                {
                    achievementTokenZ = achievementTokenMaster.position.z;
                    
                    achievementTokenList.Add ( (Transform)Instantiate(achievementTokenMaster,
                                                                      new Vector3(achievementTokenXPos,achievementTokenYPos,achievementTokenZ),
                                                                      achievementTokenMaster.rotation) );
                }		    
            }
        }	
    }

    /// <summary>
    /// Returns the mouse position in the editor, the first touch while a finger is down on a
    /// device, and (-1,-1) otherwise.
    /// </summary>
    Vector2 GetButtonDownPos()
    {
        if (keysEnabled)
        {
            return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        else if(CheckButtonDown())
        {
            return new Vector2(Input.touches[0].position.x, Input.touches[0].position.y);
        }

        return new Vector2(-1,-1);
    }
	
    /// <summary>
    /// Tints the background and picks the title for the given panel, then places the highlight on
    /// the next level to play. Skipped entirely while debuggingMenu is set.
    /// </summary>
    private void SetMenuLevelSelectMode(int locationNumber){

		if(debuggingMenu) return;

        if(GlobalSettings.liteMode)
        {
            levelSelectBackground.renderer.material = levelSelectLocationLITEMaterial;
            levelSelectTitle.renderer.material = levelSelectTitleLITEMaterial;
            levelSelectBackground.renderer.material.color = new Color(0.6f,0.4f,0.4f,1);
        }
        else if(locationNumber == 1){
			levelSelectBackground.renderer.material.color = new Color(0.7f,0.9f,0.7f,1);
			levelSelectTitle.renderer.material = levelSelectLocation1Material;
		}
		else if(locationNumber == 2){
			levelSelectBackground.renderer.material.color = new Color(0.7f,0.9f,1f, 1);
			levelSelectTitle.renderer.material = levelSelectLocation2Material;
		}
		else if(locationNumber == 3){
			levelSelectBackground.renderer.material.color = new Color(1f,0.6f,0.3f,1);
			levelSelectTitle.renderer.material = levelSelectLocation3Material;
		}
        else if(locationNumber == 4){
            levelSelectBackground.renderer.material.color = new Color(1f,0.4f,0.3f,1);
            levelSelectTitle.renderer.material = levelSelectLocation4Material;
        }
        else if(locationNumber == GlobalSettings.racePanelNumber){

            raceBackground.renderer.material.color = new Color(0.6f,0.45f,0.8f,1);

            SetRacePage(GlobalSettings.currentRacePageNumber);
        }

        if(!GlobalSettings.liteMode)
        {

		// Only location numbers below 5 index numberOfLevelsCompleted. The completed count is the
		// 0-based slot of the next level: with 3 completed, the highlight moves to slot 3 (level
		// 4), offset by (-0.4, +0.4) and keeping its own z. If that slot has no button the
		// highlight stays where it is, and when all levels are done it is hidden.
		if( locationNumber < 5) {
			int checkLevelsCompleted = GlobalSettings.numberOfLevelsCompleted[locationNumber-1];
			if(checkLevelsCompleted < GlobalSettings.numberOfLevelsPerLocation)
			{
				if(levelSelectButtonHighlighted != null && levelSelectButtons[ checkLevelsCompleted ] != null)
				{
					levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[ checkLevelsCompleted ].position.x-0.4f,
				    	                                        levelSelectButtons[ checkLevelsCompleted ].position.y+0.4f,
				        	                                   levelSelectButtonHighlighted.position.z);
				}
			}	
			else{
				HideGUIButton(levelSelectButtonHighlighted);
			}
        	}
        }
        else if(locationNumber < 5)
        {
            // Lite mode: the first location with fewer than 4 completed levels gets the highlight,
            // with location 2 starting at slot 4. For example, 4 done in location 1 and 1 done in
            // location 2 gives slot 5. When both are complete, the highlight is hidden.
            if(GlobalSettings.numberOfLevelsCompleted[0] < 4)
            {
                int checkLevelsCompleted = GlobalSettings.numberOfLevelsCompleted[0];

                levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[ checkLevelsCompleted ].position.x-0.4f,
                                                                    levelSelectButtons[ checkLevelsCompleted ].position.y+0.4f,
                                                                    levelSelectButtonHighlighted.position.z);
            }
            else if(GlobalSettings.numberOfLevelsCompleted[1] < 4)
            {
                int checkLevelsCompleted = 4 + GlobalSettings.numberOfLevelsCompleted[1];

                levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[ checkLevelsCompleted ].position.x-0.4f,
                                                                    levelSelectButtons[ checkLevelsCompleted ].position.y+0.4f,
                                                                    levelSelectButtonHighlighted.position.z);
            }
            else
            {
                HideGUIButton(levelSelectButtonHighlighted);
            }
        }
	}
	
	/// <summary>
	/// Fires the recorded action only once at least buttonPressedDelay has passed and the button or
	/// finger is up; holding longer just delays it. The action uses the ID recorded at press time,
	/// and where the release happens is not checked.
	/// </summary>
	void UpdateButtonPressed(){
		buttonPressedTimer += Time.deltaTime;		
        
		if(buttonPressedTimer >= buttonPressedDelay && !CheckButtonDown()){
			// Clearing buttonPressed here returns Update to CheckForButtonPress on the next frame.
			ResetButtonColours();
			buttonPressedTimer = 0;
			
			if(currentButtonID == BUTTON_LEVEL_SELECT_BACK){
				LoadMainMenu();
			}
            else if(currentButtonID == BUTTON_BUY_NOW){
                // Logs the buy-now event and opens the store page.
                FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_BUY_NOW_BUTTON);
                Application.OpenURL("http://market.android.com/details?id=com.example.stickbmx");
            }
            else if(currentButtonID == BUTTON_EARN_STOKENS){
                // On a device this opens the offer wall when enableTapjoy is on; in the editor it
                // unlocks the full version at once and reloads SCENE_MENU_A with the
                // congratulations flag set. The earn event is logged either way.
                if(!UnityEngine.Application.isEditor)
                {
                    if(GlobalSettings.enableTapjoy) {
                    ShowTapjoyOffers();
                    }
                }
                //Editor
                else
                {
                    GlobalSettings.showCongratulationsUnlocked = true;
                    UnlockFullVersion();
                    Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
                }

                FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_EARN_BUTTON);
            }
			else if(currentButtonID == BUTTON_LEVEL_SELECT_1){
				// Level buttons pass the current panel as the location; in lite mode
				// LoadSelectedLevelAndroidLite works out the location from the button number
				// instead.
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 1);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_2){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 2);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_3){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 3);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_4){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 4);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_5){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 5);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_6){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 6);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_7){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 7);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_8){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 8);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_9){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 9);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_10){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 10);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_11){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 11);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_12){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 12);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_13){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 13);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_14){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 14);
			}
			else if(currentButtonID == BUTTON_LEVEL_SELECT_15){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber, 15);
			}
			else if(currentButtonID == BUTTON_RACE_BACK){
				LoadMainMenu();
			}
            else if(currentButtonID == BUTTON_RACE_PAGE_PREV){
                // Only two race pages exist, so the arrows jump straight to page 1 or page 2.
                SetRacePage(1);
            }
			else if(currentButtonID == BUTTON_RACE_PAGE_NEXT){
				SetRacePage(2);
			}
			else if(currentButtonID == BUTTON_RACE_1){
				// The slot number 1 to 15 is turned into an overall race number by LoadRaceLevel.
				LoadRaceLevel( GlobalSettings.GetRaceLocation(1), 1);
			}
			else if(currentButtonID == BUTTON_RACE_2){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(2), 2);
			}
			else if(currentButtonID == BUTTON_RACE_3){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(3), 3);
			}
			else if(currentButtonID == BUTTON_RACE_4){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(4), 4);
			}
			else if(currentButtonID == BUTTON_RACE_5){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(5), 5);
			}
			else if(currentButtonID == BUTTON_RACE_6){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(6), 6);
			}
			else if(currentButtonID == BUTTON_RACE_7){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(7), 7);
			}
			else if(currentButtonID == BUTTON_RACE_8){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(8), 8);
			}
			else if(currentButtonID == BUTTON_RACE_9){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(9), 9);
			}
			else if(currentButtonID == BUTTON_RACE_10){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(10), 10);
			}
			else if(currentButtonID == BUTTON_RACE_11){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(11), 11);
			}
			else if(currentButtonID == BUTTON_RACE_12){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(12), 12);
			}
			else if(currentButtonID == BUTTON_RACE_13){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(13), 13);
			}
			else if(currentButtonID == BUTTON_RACE_14){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(14), 14);
			}
			else if(currentButtonID == BUTTON_RACE_15){
				LoadRaceLevel( GlobalSettings.GetRaceLocation(15), 15);
			}
		}
	}
	
	/// <summary>
	/// Turns a slot on the current page into an overall race: page 2, slot 3 gives (2-1)*15+3 = 18.
	/// The location is then looked up from that overall number.
	/// </summary>
	void LoadRaceLevel(int locationNumber, int levelNumber){
	
		GlobalSettings.raceMode = true;
		
		int overallLevelNumber = (GlobalSettings.currentRacePageNumber-1)*15 + levelNumber;
	
		LoadSelectedLevel(GlobalSettings.GetRaceLocation(overallLevelNumber),overallLevelNumber,true);
	}
	
	/// <summary>
	/// The page is stored globally before the rebuild, because Start restores it and RefreshFlags
	/// reads it.
	/// </summary>
	void SetRacePage(int pageNumber){
	
		GlobalSettings.currentRacePageNumber = pageNumber;
		CreateRaceButtons(pageNumber);
		
		if(GlobalSettings.currentRacePageNumber == 1){
			ShowGUIButton(racePageNextButton);
			HideGUIButton(racePagePrevButton);
			racePageDotPageSelected.position = new Vector3(racePageDotPage1.position.x, racePageDotPageSelected.position.y,
				racePageDotPageSelected.position.z);
		}
		else{
			ShowGUIButton(racePagePrevButton);
			HideGUIButton(racePageNextButton);
			racePageDotPageSelected.position = new Vector3(racePageDotPage2.position.x, racePageDotPageSelected.position.y,
				racePageDotPageSelected.position.z);
		}
		
		RefreshFlags();
	}
	
	/// <summary>
	/// Hides by shifting x left by 99999. The x &gt; -200 guard makes a second hide do nothing, and
	/// ShowGUIButton reverses the shift only when x &lt; -200; for example, x 50 becomes -99949 and
	/// then 50 again. Visible objects must therefore sit right of x -200. A null transform is
	/// ignored.
	/// </summary>
	void HideGUIButton(Transform buttonToHide){
		
		if(buttonToHide == null) return;
		
		if(buttonToHide.position.x > -200){
			buttonToHide.position = new Vector3(buttonToHide.position.x-99999, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
	
	void ShowGUIButton(Transform buttonToShow){
		
		if(buttonToShow == null) return;
		
		if(buttonToShow.position.x < -200){
			buttonToShow.position = new Vector3(buttonToShow.position.x+99999, buttonToShow.position.y, buttonToShow.position.z);
		}
	}
	
	/// <summary>
	/// A button on the level-select panel always loads outside race mode.
	/// </summary>
	void LoadSelectedLevel(int locationNumber, int levelButtonHit){
		LoadSelectedLevel(locationNumber,levelButtonHit,false);
	}

    /// <summary>
    /// Maps the lite button number 1 to 8 onto two locations. Numbers up to
    /// numberOfLevelsPerLocation_ANDROID_LITE are location 1; the rest are location 2, with that
    /// count subtracted. If the count is 4, as the 2x4 grid lays out, button 6 becomes location 2,
    /// level 2. The locationNumber argument is not used.
    /// </summary>
    void LoadSelectedLevelAndroidLite(int locationNumber, int levelButtonHit, bool raceModePanel){

        // As in LoadSelectedLevel, a plain level choice clears a race mode left from before.
        GlobalSettings.raceMode = raceModePanel;

        GlobalSettings.levelSelectMode = true;

        GlobalSettings.resetStartLevel = levelButtonHit;

        GlobalSettings.ResetLevelSelectGame();

        if(levelButtonHit <= GlobalSettings.numberOfLevelsPerLocation_ANDROID_LITE)
        {
            GlobalSettings.levelSelectCurrentLocationNumber = 1;
            GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit;
        }
        else
        {
            GlobalSettings.levelSelectCurrentLocationNumber = 2;
            GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit - GlobalSettings.numberOfLevelsPerLocation_ANDROID_LITE;
        }

        // Brings the hourglass forward from its far depth so it shows while the scene loads.
        levelSelectHourglass.position = new Vector3(levelSelectHourglass.position.x,
                                                    levelSelectHourglass.position.y, -0.08f);

        if(GlobalSettings.raceMode)
        {
            ShowGUIButton(raceHourglass);
        }

        LoadInGame();

    }

	/// <summary>
	/// Records the chosen location, level and mode in GlobalSettings for the in-game scene, then
	/// starts loading it. Lite mode delegates to LoadSelectedLevelAndroidLite.
	/// </summary>
	void LoadSelectedLevel(int locationNumber, int levelButtonHit, bool raceModePanel){
	
        if(GlobalSettings.liteMode)
        {
            LoadSelectedLevelAndroidLite(locationNumber,levelButtonHit,raceModePanel);
            return;
        }

		GlobalSettings.raceMode = raceModePanel;
		
		GlobalSettings.levelSelectMode = true;
				
		GlobalSettings.resetStartLevel = levelButtonHit;
		
		GlobalSettings.ResetLevelSelectGame();
				
		GlobalSettings.levelSelectCurrentLocationNumber = locationNumber;
		GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit;
		
		levelSelectHourglass.position = new Vector3(levelSelectHourglass.position.x,
                                                    levelSelectHourglass.position.y, -0.08f);
		
		if(GlobalSettings.raceMode){
			ShowGUIButton(raceHourglass);
		}
		
		LoadInGame();
	}	
		
	/// <summary>
	/// In the editor this is the left mouse button held down; on a device, any finger on the
	/// screen.
	/// </summary>
	bool CheckButtonDown(){
		if(keysEnabled) return Input.GetMouseButton(0);
		return Input.touchCount > 0;
	}

    bool tappedOutsideButtons = false;
	/// <summary>
	/// On the frame Fire1 goes down, this tests the buttons of the current panel in order, and the
	/// first hit wins. Empty slots never match. A tap that hits nothing plays no sound and records
	/// no press, yet the method still returns true.
	/// </summary>
	bool CheckForButtonPress() {
	
        tappedOutsideButtons = false;

		if(Input.GetButtonDown("Fire1")) {

			if(currentMenuMode == MENU_LEVEL_SELECT){
			
				if(CheckButtonHit(levelSelectBackButton)){
					OnButtonPressed(BUTTON_LEVEL_SELECT_BACK);
				}
                else if(CheckButtonHit(levelSelectBuyNow)){
                    OnButtonPressed(BUTTON_BUY_NOW);
                }
                else if(CheckButtonHit(levelSelectEarn)){
                    OnButtonPressed(BUTTON_EARN_STOKENS);
                }
				else if(CheckButtonHit(levelSelectButtons[0])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_1);
				}
				else if(CheckButtonHit(levelSelectButtons[1])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_2);
				}
				else if(CheckButtonHit(levelSelectButtons[2])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_3);
				}
				else if(CheckButtonHit(levelSelectButtons[3])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_4);
				}
				else if(CheckButtonHit(levelSelectButtons[4])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_5);
				}
				else if(CheckButtonHit(levelSelectButtons[5])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_6);
				}
				else if(CheckButtonHit(levelSelectButtons[6])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_7);
				}
				else if(CheckButtonHit(levelSelectButtons[7])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_8);
				}
				else if(CheckButtonHit(levelSelectButtons[8])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_9);
				}
				else if(CheckButtonHit(levelSelectButtons[9])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_10);
				}
				else if(CheckButtonHit(levelSelectButtons[10])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_11);
				}
				else if(CheckButtonHit(levelSelectButtons[11])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_12);
				}
				else if(CheckButtonHit(levelSelectButtons[12])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_13);
				}
				else if(CheckButtonHit(levelSelectButtons[13])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_14);
				}
				else if(CheckButtonHit(levelSelectButtons[14])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_15);
				}
                else{
                    tappedOutsideButtons = true;
                }
			}
			else if(currentMenuMode == MENU_RACE){
				if(CheckButtonHit(raceBackButton)){
					OnButtonPressed(BUTTON_RACE_BACK);
				}
				else if(CheckButtonHit(racePageNextButton)){
					OnButtonPressed(BUTTON_RACE_PAGE_NEXT);
				}
				else if(CheckButtonHit(racePagePrevButton)){
					OnButtonPressed(BUTTON_RACE_PAGE_PREV);
				}
				else if(CheckButtonHit(raceButtons[0])){
					OnButtonPressed(BUTTON_RACE_1);
				}
				else if(CheckButtonHit(raceButtons[1])){
					OnButtonPressed(BUTTON_RACE_2);
				}
				else if(CheckButtonHit(raceButtons[2])){
					OnButtonPressed(BUTTON_RACE_3);
				}
				else if(CheckButtonHit(raceButtons[3])){
					OnButtonPressed(BUTTON_RACE_4);
				}
				else if(CheckButtonHit(raceButtons[4])){
					OnButtonPressed(BUTTON_RACE_5);
				}
				else if(CheckButtonHit(raceButtons[5])){
					OnButtonPressed(BUTTON_RACE_6);
				}
				else if(CheckButtonHit(raceButtons[6])){
					OnButtonPressed(BUTTON_RACE_7);
				}
				else if(CheckButtonHit(raceButtons[7])){
					OnButtonPressed(BUTTON_RACE_8);
				}
				else if(CheckButtonHit(raceButtons[8])){
					OnButtonPressed(BUTTON_RACE_9);
				}
				else if(CheckButtonHit(raceButtons[9])){
					OnButtonPressed(BUTTON_RACE_10);
				}
				else if(CheckButtonHit(raceButtons[10])){
					OnButtonPressed(BUTTON_RACE_11);
				}
				else if(CheckButtonHit(raceButtons[11])){
					OnButtonPressed(BUTTON_RACE_12);
				}
				else if(CheckButtonHit(raceButtons[12])){
					OnButtonPressed(BUTTON_RACE_13);
				}
				else if(CheckButtonHit(raceButtons[13])){
					OnButtonPressed(BUTTON_RACE_14);
				}
				else if(CheckButtonHit(raceButtons[14])){
					OnButtonPressed(BUTTON_RACE_15);
				}
                else{
                    tappedOutsideButtons = true;
                }
			}

            // The press sound plays only when a button was hit.
            if(!tappedOutsideButtons)
            {PlayAudio(soundButtonPress); }

            tappedOutsideButtons = false;
						
    		// Restarting the timer makes buttonPressedDelay count from this press.
    		buttonPressedTimer = 0;

			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Tints the pressed button, records its ID and sets buttonPressed, which moves Update to
	/// UpdateButtonPressed. An ID not listed still records the ID and sets the flag.
	/// </summary>
	void OnButtonPressed(int buttonID){
	
		if(buttonID == BUTTON_LEVEL_SELECT_BACK){
			levelSelectBackButton.renderer.material.color = buttonPressedColor;
		}
        else if(buttonID == BUTTON_BUY_NOW){
            levelSelectBuyNow.renderer.material.color = buttonPressedColor;
        }
        else if(buttonID == BUTTON_EARN_STOKENS){
            levelSelectEarn.renderer.material.color = buttonPressedColor;
        }
		else if(buttonID == BUTTON_LEVEL_SELECT_1){
			levelSelectButtons[0].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_2){
			levelSelectButtons[1].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_3){
			levelSelectButtons[2].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_4){
			levelSelectButtons[3].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_5){
			levelSelectButtons[4].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_6){
			levelSelectButtons[5].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_7){
			levelSelectButtons[6].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_8){
			levelSelectButtons[7].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_9){
			levelSelectButtons[8].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_10){
			levelSelectButtons[9].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_11){
			levelSelectButtons[10].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_12){
			levelSelectButtons[11].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_13){
			levelSelectButtons[12].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_14){
			levelSelectButtons[13].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_LEVEL_SELECT_15){
			levelSelectButtons[14].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_BACK){
			raceBackButton.renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_PAGE_NEXT){
			racePageNextButton.renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_PAGE_PREV){
			racePagePrevButton.renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_1){
			raceButtons[0].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_2){
			raceButtons[1].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_3){
			raceButtons[2].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_4){
			raceButtons[3].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_5){
			raceButtons[4].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_6){
			raceButtons[5].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_7){
			raceButtons[6].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_8){
			raceButtons[7].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_9){
			raceButtons[8].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_10){
			raceButtons[9].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_11){
			raceButtons[10].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_12){
			raceButtons[11].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_13){
			raceButtons[12].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_14){
			raceButtons[13].renderer.material.color = buttonPressedColor;
		}
		else if(buttonID == BUTTON_RACE_15){
			raceButtons[14].renderer.material.color = buttonPressedColor;
		}
		
		currentButtonID = buttonID;
		buttonPressed = true;
	}
	
	/// <summary>
	/// Restores the release colour on the page arrows and the buy and earn buttons, and ends the
	/// pending press.
	/// </summary>
	void ResetButtonColours(){
        racePageNextButton.renderer.material.color = buttonReleasedColor;
        racePagePrevButton.renderer.material.color = buttonReleasedColor;

        levelSelectBuyNow.renderer.material.color = buttonReleasedColor;
        levelSelectEarn.renderer.material.color = buttonReleasedColor;

		buttonPressed = false;
	}
	
	/// <summary>
	/// Casts one ray from Camera.main through the mouse position and compares only the nearest
	/// collider hit with the given button, so a button behind another collider never counts. A null
	/// button never matches.
	/// </summary>
	bool CheckButtonHit(Transform buttonCheck){
		Vector2 tapPosition = Input.mousePosition;
        
        RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(tapPosition), out hit)){
        	Transform objectHit = hit.transform;
			if(objectHit.Equals(buttonCheck)) return true;
        }
		
		return false;
	}
	
	/// <summary>
	/// Plays the clip only when sound is enabled, first setting its volume from
	/// GlobalSettings.soundVolume.
	/// </summary>
	void PlayAudio(GameObject audioObj){
		if(GlobalSettings.soundEnabled){
			audioObj.audio.volume = GlobalSettings.soundVolume/100 * 1.0f;
			audioObj.audio.Play();
		}
	}

	/// <summary>
	/// Stops only this scene's music object.
	/// </summary>
	void StopAllSounds(){
		soundMenuMusicB.audio.Stop();
	}

	void DisableAllCameras(){
		levelSelectMenuCamera.enabled = false;
		raceMenuCamera.enabled = false;
	}
	
	/// <summary>
	/// Turns on the camera for the mode and records the mode; any other value leaves the cameras
	/// and the mode unchanged.
	/// </summary>
	void SetMenuMode(int menuMode){

		if(menuMode == MENU_LEVEL_SELECT){
			DisableAllCameras();
			levelSelectMenuCamera.enabled = true;
			currentMenuMode = menuMode;
		}
		else if(menuMode == MENU_RACE){
			DisableAllCameras();
			raceMenuCamera.enabled = true;
			currentMenuMode = menuMode;
		}
	}

	/// <summary>
	/// Sets showLoadingIngame so Update stops reading input, moves the loading panel to the active
	/// camera's x and y (keeping its own z), and starts an async load of the in-game scene.
	/// </summary>
	void LoadInGame(){
		showLoadingIngame = true;
		
		if(currentMenuMode == MENU_RACE){
			
			loadingPanelParent.position = new Vector3(raceMenuCamera.transform.position.x,
				raceMenuCamera.transform.position.y, loadingPanelParent.position.z);
		}
		else if(currentMenuMode == MENU_LEVEL_SELECT){
			loadingPanelParent.position = new Vector3(levelSelectMenuCamera.transform.position.x,
				levelSelectMenuCamera.transform.position.y, loadingPanelParent.position.z);
		}

        GlobalSettings.ResetLevelSelectGame();
		
        Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
	}
	
	/// <summary>
	/// Works like LoadInGame but loads SCENE_MENU_A; in lite mode it also clears loadingMenuAFromB
	/// first.
	/// </summary>
	private void LoadMainMenu(){
		showLoadingIngame = true;
		
		if(currentMenuMode == MENU_LEVEL_SELECT){

			loadingPanelParent.position = new Vector3(levelSelectMenuCamera.transform.position.x,
				levelSelectMenuCamera.transform.position.y, loadingPanelParent.position.z);

		}
		else if(currentMenuMode == MENU_RACE){

			loadingPanelParent.position = new Vector3(raceMenuCamera.transform.position.x,
				raceMenuCamera.transform.position.y, loadingPanelParent.position.z);
		}

        if(GlobalSettings.liteMode){
            GlobalSettings.loadingMenuAFromB = false; }

		GlobalSettings.ResetLevelSelectGame();
        Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_A);
	}
	
	/// <summary>
	/// Seconds between balance queries started from Update.
	/// </summary>
	float reloadTapjoyTokensTimer = 0;
	float reloadTapjoyTokensDelay = 10;

    /// <summary>
    /// Each time more than animateDelay has built up, dotCount advances; at four dots it resets to
    /// 0, so the next tick shows one dot again. The mesh is written every frame, even when the text
    /// has not changed.
    /// </summary>
    void UpdateLoadingInGame()
    {

        animateTimer += Time.deltaTime;
        
        if(animateTimer > animateDelay)
        {
            dotCount++;

            if(dotCount == 1)
                loadText = "Loading.";
            else if(dotCount == 2)
                loadText = "Loading..";
            else if(dotCount == 3)
                loadText = "Loading...";
            else if(dotCount == 4){
                loadText = "Loading....";
                dotCount = 0;
            }

            animateTimer = 0;
        }
        
        loadingTextMesh.text = loadText;
    }





    /// <summary>
    /// Must run before QueryTapPoints, UpdateQueryTapPoints or ShowTapjoyOffers, which use
    /// tapJoyUtils without a null check; Start calls them in that order.
    /// </summary>
    public void InitTapjoy()
    {
        tapJoyUtils = new TapjoyUtils();
        tapJoyUtils.Initialise();
    }
    
    private TapjoyUtils tapJoyUtils;

    /// <summary>
    /// Does nothing outside lite mode; otherwise starts a balance query and marks it pending for
    /// UpdateQueryTapPoints.
    /// </summary>
    public void QueryTapPoints()
    {
        if(!GlobalSettings.liteMode)
            return;

        tapJoyUtils.QueryTapPoints();
        queryTapPoints = true;
    }

    private bool queryTapPoints = false;
    /// <summary>
    /// Polls the pending query. A result of -999 shows "NO INTERNET!" across the two meshes and
    /// stops polling until the next periodic query; any other negative value leaves it pending for
    /// the next frame.
    /// </summary>
    public void UpdateQueryTapPoints()
    {
        if(!GlobalSettings.liteMode)
            return;

        if(queryTapPoints)
        {
            int tokens = tapJoyUtils.UpdateQueryTapPoints();
            if(tokens == -999) {
                stokensCountMesh.text = " NO";
                stokensRequiredMesh.text = "INTERNET!";
                queryTapPoints =false; }
            else if(tokens >= 0) {
                if(tokens > GlobalSettings.tapjoyCoinsCount)
                {
                    FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_EARNED_TAPJOY_CREDITS);
                }

                GlobalSettings.tapjoyCoinsCount = tokens;

                GlobalSettings.SaveLevelSelectUserData();

                stokensCountMesh.text = ""+tokens;
                stokensRequiredMesh.text = ""+(GlobalSettings.tapjoyCoinsRequired - tokens);

                queryTapPoints = false;

                // Once the balance reaches the required count, the full version is unlocked, the
                // congratulations flag is set for the next menu, and SCENE_MENU_A is loaded.
                if(tokens >= GlobalSettings.tapjoyCoinsRequired && GlobalSettings.liteMode)
                {
                    UnlockFullVersion();
                    FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_UNLOCKED_FULL_TAPJOY);
                    GlobalSettings.showCongratulationsUnlocked = true;
                    Debug.Log("UNLOCKING HERE?");
                    LoadMainMenu();
                }
            }
        }
    }

    /// <summary>
    /// Hands the unlock to GlobalSettings.UnlockFullVersion.
    /// </summary>
    public void UnlockFullVersion()
    {
        GlobalSettings.UnlockFullVersion();
    }

    /// <summary>
    /// Opens the offer wall; it needs InitTapjoy to have run first.
    /// </summary>
    public void ShowTapjoyOffers()
    {
        tapJoyUtils.ShowOffers();
    }
}
