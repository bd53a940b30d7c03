using UnityEngine;

/// <summary>
/// Main menu: the four location panels and the race panel, each opening the level select (scene
/// 4) on its panel, the control-mode and skater buttons, and the buy-now panel at the end of the
/// trial. The saved game is loaded here on the way in.
/// </summary>
public class MenuScript_A : MonoBehaviour {

	/// <summary>
	/// Locations 1-4 in order. Each shows its achievement percentage in percent3DTexts.
	/// </summary>
	public Transform[] locationButtons;
	public Transform[] percent3DTexts;
	public Transform raceButton;

	public Transform controlModeButton;
	public Transform controlMode3DText;

	public Transform skaterButton;
	public Transform skater3DText;

	public Transform buyNowPanelParent;
	public Transform buyNowButton;
	private bool showBuyNowPanel;

	public Transform loadingPanelParent;
	public Transform loadingPanel3DText;
	private TextMesh loadingTextMesh;
	private bool showLoadingMenu;

	public GameObject soundButtonPress;
	public GameObject soundMenuMusicA;

	void Start(){

		// On a fresh install LoadLevelSelectUserData would read the absent keys as 0, turning auto
		// mode, sound and the controls off. The defaults are stored once instead.
		if(!PreviewLabs.PlayerPrefs.HasKey("LEVEL_SELECT_AUTO_MODE")){
			GlobalSettings.ResetUserData(); }

		GlobalSettings.LoadLevelSelectUserData();
		GlobalSettings.LoadLevelScores();
		GlobalSettings.LoadAchievements();
		GlobalSettings.LoadRaceFlags();
		GlobalSettings.LoadRaceTimes();
		GlobalSettings.LoadCustomGrind();

		PrepareAudioTrack();

		HideGUIButton(loadingPanelParent);
		loadingTextMesh = (TextMesh)loadingPanel3DText.GetComponent(typeof(TextMesh));

		for(int i=0;i<percent3DTexts.Length;i++){
			TextMesh mesh = (TextMesh)percent3DTexts[i].GetComponent(typeof(TextMesh));
			if(GlobalSettings.liteMode)
				mesh.text = ""+GlobalSettings.GetTotalAchievementsPercentageForLocation_LITE(i+1)+"%";
			else
				mesh.text = ""+GlobalSettings.GetTotalAchievementsPercentageForLocation(i+1)+"%";
		}

		ShowControlMode();
		ShowSkater();

		// Set when the trial's last level is finished: the buy-now panel shows once, over the menu.
		if(GlobalSettings.showBuyNowFullScreen){
			GlobalSettings.showBuyNowFullScreen = false;
			FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_FINISH_LITE);
			showBuyNowPanel = true;
		}
		else{
			HideGUIButton(buyNowPanelParent);
		}
	}

	/// <summary>
	/// As in MenuScript_B: the first menu to run adopts its music object as the shared track and
	/// keeps it across scene loads, and Play is issued only when the track has stopped.
	/// </summary>
	private void PrepareAudioTrack(){
		if(GlobalSettings.soundMenuMusic == null){
			GlobalSettings.soundMenuMusic = soundMenuMusicA;
			DontDestroyOnLoad(GlobalSettings.soundMenuMusic);
		}

		if(GlobalSettings.soundEnabled){
			if(GlobalSettings.soundMenuMusic.audio.isPlaying == false){
				GlobalSettings.soundMenuMusic.audio.Play(); }
		}
		else{
			GlobalSettings.soundMenuMusic.audio.Stop();
		}
	}

	void Update(){

		// While menu B loads, the menu takes no input and only the loading text animates.
		if(showLoadingMenu){
			UpdateLoadingMenu();
			return;
		}

		// The panel takes every tap: Buy opens the store, a tap elsewhere closes it.
		if(showBuyNowPanel){
			if(Input.GetButtonDown("Fire1")){
				PlayAudio(soundButtonPress);
				if(GetButtonHit() == buyNowButton){
					FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_BUY_NOW_BUTTON);
					Application.OpenURL("http://market.android.com/details?id=com.example.stickbmx");
				}
				else{
					showBuyNowPanel = false;
					HideGUIButton(buyNowPanelParent);
				}
			}
			return;
		}

		if(Input.GetButtonDown("Fire1")){
			Transform buttonHit = GetButtonHit();
			if(buttonHit == null) return;

			PlayAudio(soundButtonPress);

			// The location panels open on their own numbers, 1-4.
			int locationHit = System.Array.IndexOf(locationButtons, buttonHit) + 1;
			if(locationHit > 0){
				LoadMenuB(locationHit);
			}
			else if(buttonHit == raceButton){
				LoadMenuB(GlobalSettings.racePanelNumber);
			}
			else if(buttonHit == controlModeButton){
				// Manual mode gives the rider the joystick controls in game.
				GlobalSettings.levelSelectAutoMode = !GlobalSettings.levelSelectAutoMode;
				GlobalSettings.SaveLevelSelectUserData();
				ShowControlMode();
			}
			else if(buttonHit == skaterButton){
				FlurryAndroidEventStuff.LogEvent(FlurryAndroidEventStuff.FlurryEvent.EVENT_CHANGE_SKATER);
				// The skateboard is a purchase: without it the rider stays the BMX.
				if(GlobalSettings.purchasedSkater){
					GlobalSettings.useSkater = !GlobalSettings.useSkater;
					GlobalSettings.SaveLevelSelectUserData();
					ShowSkater();
				}
			}
		}
	}

	/// <summary>
	/// As in MenuScript_B, the ray comes from Camera.main through the mouse position, which is the
	/// first touch on device.
	/// </summary>
	Transform GetButtonHit(){
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) return hit.transform;
		return null;
	}

	void ShowControlMode(){
		TextMesh mesh = (TextMesh)controlMode3DText.GetComponent(typeof(TextMesh));
		if(GlobalSettings.levelSelectAutoMode) mesh.text = "AUTO";
		else mesh.text = "MANUAL";
	}

	void ShowSkater(){
		TextMesh mesh = (TextMesh)skater3DText.GetComponent(typeof(TextMesh));
		if(GlobalSettings.useSkater) mesh.text = "SKATEBOARD";
		else mesh.text = "BMX";
	}

	/// <summary>
	/// Menu B opens on the saved panel. The loading panel moves to the camera, as menu B's does.
	/// </summary>
	void LoadMenuB(int panelNumber){
		showLoadingMenu = true;

		loadingPanelParent.position = new Vector3(Camera.main.transform.position.x,
			Camera.main.transform.position.y, loadingPanelParent.position.z);

		GlobalSettings.SaveMenuCurrentPanel(panelNumber);
		Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_B);
	}

	float animateTimer = 0;
	float animateDelay = 0.6f;
	int dotCount = 0;

	void UpdateLoadingMenu(){
		animateTimer += Time.deltaTime;

		// Dots cycle from 1 to 4 every 0.6 seconds.
		if(animateTimer > animateDelay){
			dotCount = dotCount % 4 + 1;
			loadingTextMesh.text = "Loading" + "....".Substring(0, dotCount);
			animateTimer = 0;
		}
	}

	void PlayAudio(GameObject audioObj){
		if(GlobalSettings.soundEnabled){
			audioObj.audio.volume = GlobalSettings.soundVolume/100 * 1.0f;
			audioObj.audio.Play();
		}
	}

	void HideGUIButton(Transform buttonToHide){
		// Shifted far left, as in MenuScript_B.
		if(buttonToHide.position.x > -200){
			buttonToHide.position = new Vector3(buttonToHide.position.x-99999, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
}
