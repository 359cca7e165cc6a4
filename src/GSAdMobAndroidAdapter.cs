/*
 * Shows an AdMob banner on Android, placed for a 320-wide ad according to the current level's
 * type, and refreshes it on a timer. Start initializes the plugin and builds the first banner.
 * PauseRefresh tears down the banner and its timer, and ResumeRefresh rebuilds both.
 * _bannerCreated keeps either step from running twice in a row.
 */
using UnityEngine;


public class GSAdMobAndroidAdapter : MonoBehaviour
{
    #region private members

    /// <summary>
    /// True while a banner and its refresh timer exist; it gates PauseRefresh and ResumeRefresh.
    /// </summary>
    private bool _bannerCreated;
    private float m_screenWidth;
    private float m_screenHeight;

	public string adMobPubliserId = "YOUR_ADMOB_PUBLISHER_ID";	
	public float adRefreshRate = 15;

    #endregion
   
   	
	void Start()
    {
        DontDestroyOnLoad(this.gameObject);
		m_screenWidth = UnityEngine.Screen.width;
		m_screenHeight = UnityEngine.Screen.height;
			
        AdMobAndroid.init(adMobPubliserId);
		
		
        if (!_bannerCreated)
        {
            createBanner();
        }

        _bannerCreated = true;
		
    }
 	
    #region internal methods
    void createBanner()
    {
		float density = AdMobAndroid.getScreenDensity();
		Level current = GameManager.gameManager.GetCurrentLevel();
		if(current!=null && current.levelType == LevelType.Game)
		{
			Debug.Log("AD : Screen width - " + m_screenWidth + ", Density : " + density);
			Debug.Log("AD : creating banner at - " + ((m_screenWidth - 320)/2)/density + " , " + 0);
        	// Game levels put the banner at the top, centred by halving the spare width and
        	// dividing by density, e.g. 800 px at density 1.5 gives (800-320)/2/1.5 = 160.
        	AdMobAndroid.createBanner(AdMobAndroidAd.TOP_LEFT, (m_screenWidth - 320) / 2 / density, 0 );
		}
		else
		{
			Debug.Log("AD : Screen width - " + m_screenWidth + ", Density : " + density);
			Debug.Log("AD : creating banner at - " + ((m_screenWidth - 320)/2)/density + " , " + (m_screenHeight/density - 50));
        	// Other levels put it near the bottom, with the y offset raised by 50 scaled by
        	// density.
        	AdMobAndroid.createBanner(AdMobAndroidAd.TOP_LEFT, (m_screenWidth - 320) / 2 / density, m_screenHeight - 50 * density );
		}
		
        // The first refresh comes two seconds after creation, then every adRefreshRate seconds
        // until PauseRefresh cancels it.
        InvokeRepeating("RefreshAd", 2, adRefreshRate);
    }


    void RefreshAd()
    {
        AdMobAndroid.refreshAd();
    }

    #endregion

    void PauseRefresh()
    {
        Debug.Log("Pausing refresh");

        if (_bannerCreated)
        {
            AdMobAndroid.destroyBanner();
            CancelInvoke("RefreshAd");
            _bannerCreated = false;
            Debug.Log("Refresh paused");
        }
    }

    void ResumeRefresh()
    {
        Debug.Log("Resuming refresh");
        
        if (!_bannerCreated)
        {
            createBanner();
            _bannerCreated = true;
            Debug.Log("Refresh resumed");
        }
    }
}
