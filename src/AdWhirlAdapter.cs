using UnityEngine;


public class AdWhirlAdapter : MonoBehaviour {
	
	#region private members

	// used to tell us if the banner is showing. adWhrilManager can take a second or two to return with a banner
	// and we dont want to ask for one while we are waiting on the first one to return
	bool isEnabled;
	
	float m_screenWidth;
	float m_screenHeight;
	int bannerWidth;

	#endregion
	
	
    public bool autorotateAds = true;
    public bool isLandscape = true;
    public string publisherId = "YOUR_ADWHIRL_APP_ID";	// INSERT YOUR AD WHIRL APP ID
    public float m_startDelay = 2;
	
	
	void Start()
	{
        // setup our reference values
		m_screenWidth = UnityEngine.Screen.width;
		m_screenHeight = UnityEngine.Screen.height;
        print("Screen width : "+m_screenWidth);
		
		// 320x50 in pixels. We are only supporting 320x50 right now
		bannerWidth = 320;
		
		// our AdWhirlAdapter should never go away
		DontDestroyOnLoad(gameObject);
		
		// basic setup
		AdWhirlBinding.init(publisherId);
		
		// start the whole show off
		createAd();
		isEnabled = true;
	}


	void Update()
	{
		// A landscape adapter forces landscape-left once the device reports any other orientation,
		// including face up or unknown, and the screen is not already landscape-left.
		if( isLandscape && Input.deviceOrientation != DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
		{
			AdWhirlBinding.rotateToOrientation( DeviceOrientation.LandscapeLeft);
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
	}
	
	
	#region internal methods
	
	/// <summary>
	/// Game levels get the banner at the top, other levels at the bottom; the 50 is the banner
	/// height in pixels. With a 960 wide screen the x offset is (960-320)/2 = 320.
	/// </summary>
	void createAd()
	{
        if (isLandscape) {
			Level current = GameManager.gameManager.GetCurrentLevel();
			if(current!=null && current.levelType == LevelType.Game)
			{
				AdWhirlBinding.createBanner( ( m_screenWidth - bannerWidth ) / 2, 0);
			}
			else
			{
         		AdWhirlBinding.createBanner( ( m_screenWidth - bannerWidth ) / 2, m_screenHeight - 50);
			}
			
			AdWhirlBinding.rotateToOrientation( DeviceOrientation.LandscapeLeft );
			
			Screen.orientation = ScreenOrientation.LandscapeLeft;
        } else {
		    AdWhirlBinding.createBanner( 0, 0 );
        }
		
		// if we are not going to handle the rotation, destroy the game object
		if( !autorotateAds )
			Destroy( gameObject );
	}
	
	
	void ShowAd()
	{
		if( !isEnabled )
		{
			createAd();
			isEnabled = true;
		}
	}
	
	
	void HideAd()
	{
        if (isEnabled)
        {
            AdWhirlBinding.destroyBanner();
            isEnabled = false;
        }
    }
 
    /// <summary>
    /// PauseRefresh and ResumeRefresh are reached through SendMessage from GameManager; together
    /// they rebuild the banner so it moves to the new level type's position.
    /// </summary>
    void PauseRefresh()
    {
        Debug.Log("Pause Refresh");
		HideAd();
    }
 
    void ResumeRefresh()
    {
        Debug.Log("Resume Refresh");
		ShowAd();
    }
    
	
	// orientation rotation happens on resume
	void OnApplicationPause( bool paused )
	{
		// Casts DeviceOrientation to ScreenOrientation by value, which matches from Portrait to
		// LandscapeRight; face up, face down and unknown leave the screen as it is.
		AdWhirlBinding.rotateToOrientation( Input.deviceOrientation );
		if( Input.deviceOrientation >= DeviceOrientation.Portrait && Input.deviceOrientation <= DeviceOrientation.LandscapeRight )
			Screen.orientation = (ScreenOrientation)Input.deviceOrientation;
	}
	
	#endregion
}
