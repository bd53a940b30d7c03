/*
 * Runs an end-of-game credits screen. Start hides the loading indicator, starts the menu music
 * when no stored music is playing and no device music is active, and fills the credits text and
 * its shadow copies. Update waits pauseDelay seconds, then scrolls the text upward until the
 * player taps or scrolling has run for timeToScrollAll seconds. Either event shows the loading
 * indicator, and the menu scene loads on the following frame.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour {
	
	public Transform loadingHourglass;
	public GameObject soundButtonPress;
	public GameObject soundMenuMusic;
	
	public Transform textTitle;
	public Transform textBody;
	public Transform textTitleShadow;
	public Transform textBodyShadow;
	public Transform scrollingTextParent;
	
	public Transform endgameBackground;
	
	private bool loadMenuNextFrame = false;
	private bool firstLoad = true;
	
	private TextMesh titleMesh;
	private TextMesh bodyMesh;
	private TextMesh titleMeshShadow;
	private TextMesh bodyMeshShadow;
	
	private float pauseTimer = 0;
	private float pauseDelay = 2.8f;
	private float timeSinceStart = 0;
	
	private float timeToScrollAll = 45f;
	
	private bool pauseFinished = false;
	private bool startMenuMusic;
	
	
	public bool IsIpodMusicPlaying()
    {
        // Device music counts as playing if either MediaPlayerBinding check reports true, and in
        // that case the menu music is not started over it.
        if (MediaPlayerBinding.isiPodMusicPlaying() == true)
        {
            return true;
        }
        else if (MediaPlayerBinding.mediaPlayerIsPlaying() == true)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
	
	// Use this for initialization
	void Start () {
		
		HideGUIButton(loadingHourglass);
		
		// The music only needs starting if no shared music object is stored yet or the stored one
		// has stopped.
		if(GlobalSettings.soundMenuMusic != null)
		{
			if(GlobalSettings.soundMenuMusic.audio.isPlaying == true)
			{
				startMenuMusic = false;
			}
			else
			{
				startMenuMusic = true;
			}
		}
		else
		{
			startMenuMusic = true;
		}
		
		if(startMenuMusic == true && GlobalSettings.soundEnabled == true && IsIpodMusicPlaying() == false)
		{
			GlobalSettings.soundMenuMusic = soundMenuMusic;
			soundMenuMusic.audio.Play();
		
			// Keeps the music object alive when the scene changes, so the music goes on playing
			// into the menu.
			DontDestroyOnLoad(GlobalSettings.soundMenuMusic);
		}
		
		endgameBackground.renderer.material.color = new Color(0.8f, 0.8f, 0.8f, 1f);
		
		
		titleMesh = (TextMesh) textTitle.GetComponent("TextMesh");
		bodyMesh = (TextMesh) textBody.GetComponent("TextMesh");
		titleMeshShadow = (TextMesh) textTitleShadow.GetComponent("TextMesh");
		bodyMeshShadow = (TextMesh) textBodyShadow.GetComponent("TextMesh");
		
		textTitleShadow.renderer.material.color = new Color(0f, 0f, 0f, 1f);
		bodyMeshShadow.renderer.material.color = new Color(0f, 0f, 0f, 1f);
		
		
		bodyMesh.text = "Stickman BMX - (c) Example Studio 2012\n\nPublished by Sample Publisher\nwww.publisher.example\n\nProgramming & Art - Alex Carter\nAnimation & Design - Sam Jordan\n\n\n\nPromotional Art:\nCarl Morgan\n\nBeta Testers:\nDan Reed                Mia Stone\nNora Hale                      Jay Cole\nNed Frost                Kyle Brandt\nDale Ruiz               Simon Vale\nAva Quinn                 Matt Grey\nRory Kent                 Pete Lane\n\nExample Studio thanks:\nCarl Morgan, Nora Hale, Ray Holt\nDrew Parks, Kim Shaw, Grant Miles\nMax Ford, J Carter, Doug Price\nLisa Ward, Glen Fox, Jake Dunn\nJesse Hart-lowe, Leo Finch, Matt Grey\nRob at Prime31, Nightowl, toucharcade.com\nskateboard.com.au, Unity 3D, shockwave-sound.com\nThe Regular, Stickler, Anyone else we forgot...\n\n\n\n\n\n\n\n\nKeep Riding...";
		
		// The shadow texts copy the main texts only here, so any change to bodyMesh.text has to
		// happen before these lines.
		bodyMeshShadow.text = bodyMesh.text;
		titleMeshShadow.text = titleMesh.text;
		
	}
	
	void PlayAudio(GameObject audioObj)
	{
		if(GlobalSettings.soundEnabled == true)
		{
			// soundVolume is read as a percentage: a value of 75 gives a volume of 0.75.
			audioObj.audio.volume = GlobalSettings.soundVolume/100.0f * 1.0f;
			audioObj.audio.Play();
		}
		
	}
	
	
	void HideGUIButton(Transform buttonToHide)
	{
		// Hides the button by moving it 99999 units to the left. The -200 check means a button
		// that is already hidden is not pushed further, and ShowGUIButton only moves it back when
		// it is left of -200.
		if(buttonToHide.position.x > -200)
		{
			buttonToHide.position = new Vector3(buttonToHide.position.x - 99999, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
	
	void ShowGUIButton(Transform buttonToHide)
	{
		if(buttonToHide.position.x < -200)
		{
			buttonToHide.position = new Vector3(buttonToHide.position.x + 99999, buttonToHide.position.y, buttonToHide.position.z);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(firstLoad == true)
		{
			
			
			
			firstLoad = false;
		}
		
		// timeSinceStart only counts after the pause has ended, so the automatic exit comes after
		// pauseDelay plus timeToScrollAll, about 47.8 seconds.
		if(pauseFinished == false)
		{
			pauseTimer = pauseTimer + Time.deltaTime;
		
			if(pauseTimer > pauseDelay)
			{
				pauseFinished = true;
			}
		}
		else
		{
			timeSinceStart += Time.deltaTime;
		
		// Translate works in local space by default, so the text moves 0.7 units per second along
		// the parent's own up axis.
		scrollingTextParent.Translate(0f, 0.7f * Time.deltaTime, 0f);
		}
		
		// The scene loads on the frame after the trigger, so a frame showing the loading indicator
		// is drawn before LoadLevel runs.
		if(loadMenuNextFrame)
		{
			Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
		}
		else
		{
			// A tap plays the button sound, while the timed exit below is silent.
			if(Input.GetButtonDown("Fire1"))
			{
				ShowGUIButton(loadingHourglass);
				loadMenuNextFrame = true;
				
				PlayAudio(soundButtonPress);
			}
			else if(timeSinceStart > timeToScrollAll)
			{
				ShowGUIButton(loadingHourglass);
				loadMenuNextFrame = true;
			}
		}
		
	}
}
