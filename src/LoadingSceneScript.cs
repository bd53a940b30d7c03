using UnityEngine;
using System.Collections;


/// <summary>
/// Starts loading the game scene asynchronously as soon as this scene begins. The dot animation and
/// spinning image are in UpdateDUD, which nothing calls.
/// </summary>
public class LoadingSceneScript : MonoBehaviour {

    //instance of the loading level scene
    private AsyncOperation 	loadInstance;
	public Transform 		progressPic;
	public Transform 		loading3DText;

	private TextMesh 		loadingTextMesh;
    private float 			animateTimer 		= 0f;
    private float 			animateDelay 		= 0.6f;
	private int 			dotCount 			= 0;
	private string 			loadText 			= string.Empty;
    
   	private int 			frameCheckCounter 	= 0;
    private bool 			firstRun 			= true;
	
	void Start () 
	{
  		loadingTextMesh = (TextMesh)loading3DText.GetComponent("TextMesh");
		// The returned AsyncOperation is not kept, so loadInstance stays null on this path.
		Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
	}
	
    IEnumerator LoadTheLevel() 
    {
        loadInstance = Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
        yield return 0;
    }

    // Update is called once per frame
    void Update () 
    {
    
    }
	
	void UpdateDUD()
    {
    	if(firstRun == true)
    	{
    		firstRun = false;
    		StartCoroutine(LoadTheLevel());
    	}
    	
		animateTimer += Time.deltaTime;
        if (animateTimer > animateDelay)
        {
			dotCount ++;
            // Cycles "Loading." to "Loading..." to "Loading..." once every 0.6 seconds. At count 4
            // the text is kept and the counter resets, so each full cycle takes four steps.
            if(dotCount == 1)
            {
				loadText = "Loading.";
            }else if(dotCount == 2)
            {
				loadText = "Loading..";
            }else if(dotCount == 3)
            {
				loadText = "Loading...";
            }else if(dotCount == 4)
            {
            	dotCount = 0;
            }
            
			animateTimer = 0;
        }
        loadingTextMesh.text = loadText;
		// Spins the image at 150 degrees per second around Y, independent of frame rate.
		progressPic.Rotate(0, 150 * Time.deltaTime, 0);
    }
}
