/*
 * Shows a Unity Ads video once ads are ready and, after a fully watched view, grants one power-up
 * reward drawn with the legacy GUI. Start waits frame by frame for initialization and then
 * readiness before calling Advertise. The result callback sets AdWatched only on
 * ShowResult.Finished. OnGUI then rolls a random slot 1 to 3 against the UPbutton flags of the
 * GameManager on MainCamera, draws the chosen slot's icon and sets that flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class AdvertisementTest : MonoBehaviour {
    public string gameId;
    public bool testMode = false;
    public int slotNum;
    public Texture2D btnSpeedUp;
    public Texture2D btnFishing;
    public Texture2D btnNpower;
    /// <summary>
    /// Set only by HandleShowResult after a finished ad; gates all reward drawing in OnGUI.
    /// </summary>
    bool AdWatched = false;
    /// <summary>
    /// While true, OnGUI rolls a new slot on each pass; it turns false once a roll lands on a slot
    /// whose GameManager flag was still false, which fixes slotNum for later passes.
    /// </summary>
    private bool bonusPU = true;
    public Font font;

	void Awake()
	{
		// Initialization is only attempted on platforms that report ad support.
		if (Advertisement.isSupported) {
			// Initialize the Advertisement system.
			Advertisement.allowPrecache = true;
			Advertisement.Initialize (gameId, testMode);
		} else {
			Debug.Log ("Platform not supported");
		}
	}

    IEnumerator Start()
    {
        // Ends the coroutine before any ad work when no game ID was set in the inspector.
        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Unable to initialize Unity Ads without a valid game ID.");
            yield break;
        }

        Debug.Log(string.Format("Initializing Unity Ads for game ID {0} with test mode {1}.", gameId, testMode ? "enabled" : "disabled"));
        Advertisement.Initialize(gameId, testMode);

        // Wait until Unity Ads is initialized to proceed
        do
        {
            // yield return null resumes on the next frame, so the check runs once per frame.
            yield return null;
        } while (!Advertisement.isInitialized);

        Debug.Log("Unity Ads has finished initializing. Waiting for ads to be ready...");

        // Show the advertisement as soon as it's ready
        do
        {
            // Passing null checks the default placement, the same one Advertise shows.
            yield return null;
        } while (!Advertisement.isReady(null));
        Advertise ();
        Debug.Log("Ads are available and ready. Showing ad now...");
    }

    public void Advertise()
    {
        // The callback runs when the ad ends and decides whether the reward is granted.
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show(null, options);
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log ("The ad was successfully shown.");
			// Only a fully watched ad unlocks the reward; skipped or failed views leave AdWatched
			// false.
			AdWatched = true;
                break;
            case ShowResult.Skipped:
                Debug.Log ("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError ("The ad failed to be shown.");
                break;
        }
    }

	public void LevelLoad ()
	{

		// Loads the scene at build index 0.
		Application.LoadLevel ( 0 );

	}

	void OnGUI()
	{
        
		GUI.depth = -1;

		GUIStyle smallTextStyle = new GUIStyle (); // Create a new variable to store the style information.
	
		smallTextStyle.normal.textColor = new Color32(0x41, 0x62, 0x2D, 0xFF); // Set the text color of our style.
		smallTextStyle.font = font;
		// Font size scales with screen width; 990 pixels wide gives size 30.
		smallTextStyle.fontSize = (Screen.width / 33 );
		
		if (AdWatched == true)
		{
			
			if (bonusPU == true){
				// The int overload excludes the upper bound, so slotNum is 1, 2 or 3.
				slotNum = Random.Range(1,4);
				if ((slotNum == 1 && GameObject.Find("MainCamera").GetComponent<GameManager>().UPbutton1 == true)||(slotNum == 2 && GameObject.Find("MainCamera").GetComponent<GameManager>().UPbutton2 == true)||(slotNum == 3 && GameObject.Find("MainCamera").GetComponent<GameManager>().UPbutton3 == true)){
					bonusPU = true;
				}else{
					bonusPU = false;
				}
			}

			if (bonusPU == false){
				GUI.Box (new Rect (Screen.width/2 - (Screen.width*10/43), Screen.height*75/100,Screen.width/30,Screen.width/30), "Power Up Reward",smallTextStyle);
				
				if (slotNum == 1)
				{
					GUI.Box (new Rect (Screen.width/2 + Screen.width / 7 , Screen.height*65/100,Screen.width/10,Screen.width/10), btnSpeedUp, smallTextStyle);
					// Setting the flag marks this slot as taken for any later roll.
					GameObject.Find("MainCamera").GetComponent<GameManager>().UPbutton1 = true;
				}
				if (slotNum == 2)
				{
					GUI.Box (new Rect (Screen.width/2 + Screen.width / 7 , Screen.height*65/100,Screen.width/10,Screen.width/10), btnFishing, smallTextStyle);
					GameObject.Find("MainCamera").GetComponent<GameManager>().UPbutton2 = true;
				}
				if (slotNum == 3)
				{
					GUI.Box (new Rect (Screen.width/2 + Screen.width / 7 , Screen.height*65/100,Screen.width/10,Screen.width/10), btnNpower, smallTextStyle);
					GameObject.Find("MainCamera").GetComponent<GameManager>().UPbutton3 = true;
				}
			}
		}
	}
}
