/*
 * Draws the sound settings window with two sliders that write straight into the static SFX and
 * background volumes. While enabled, two test sources loop silently and ignore the listener
 * volume. Moving the effects slider makes its test source audible, and the background source
 * follows its slider every frame. On disable, the sound manager reapplies the volumes.
 */
using UnityEngine;

public class SoundScreenSlider : MonoBehaviour {
	
	public GUISkin thisOrangeGUISkin;
	Rect rctWindow1;
	float prevSfxValue;
	float prevBgValue;
	
	public Texture2D SfxTexture;
	public Texture2D FxTexture;
    public AudioSource sfxTest;
    public AudioSource bgTest;
    private HypeSoundManager soundManager;

    private float uiScale;
    private Vector2 uiScaleVec;
    private Vector2 uiScalePivot;

    private void OnEnable()
    {
        // Requires a registered level manager; the sound manager is read once here and used by
        // Update.
        soundManager = GameManager.levelManager.soundManager;

        sfxTest.ignoreListenerVolume = true;
        bgTest.ignoreListenerVolume = true;
        sfxTest.Play();
        // The sources start at volume 0 and are unmuted only by Update.
        sfxTest.volume = 0;
        bgTest.Play();
        bgTest.volume = 0;
    }

    private void Start()
    {
        uiScale = GameManager.guiManager.UI_SCALE;

        // The GUI is scaled by 1/uiScale around the screen centre, e.g. a UI_SCALE of 2 draws it
        // at half size.
        uiScaleVec = new Vector2(1 / uiScale, 1 / uiScale);
        uiScalePivot = new Vector2(Screen.width/2, Screen.height/2);
    }

    private void OnDisable()
    {
        if (soundManager != null)
        {
            soundManager.UpdateVolume();
        }
    }

	void Update()
	{
		// A changed effects volume plays the test sound at the new level; once it is unchanged and
		// the mouse button is up, the sound is muted again.
		if(prevSfxValue!=HypeSoundManager.SFX_VOLUME)
		{
            sfxTest.volume = HypeSoundManager.SFX_VOLUME;
			prevSfxValue = HypeSoundManager.SFX_VOLUME;
			
		}
        else if (!Input.GetMouseButton(0))
        {
            sfxTest.volume = 0;
        }
		
			if(soundManager.m_bgSource!=null)
			soundManager.m_bgSource.volume = HypeSoundManager.BG_VOLUME;
		
		if(prevBgValue!=HypeSoundManager.BG_VOLUME)
		{
			prevBgValue = HypeSoundManager.BG_VOLUME;
			
		}
	}
	
	void OnGUI()
	{
        GUIUtility.ScaleAroundPivot(uiScaleVec, uiScalePivot);
		// A 720-wide area starting 400 px left of centre, drawn with the skin active before the
		// next line swaps it.
		GUILayout.BeginArea(new Rect(Screen.width/2-400, 180, 720, 240), GUI.skin.window);
		GUI.skin = thisOrangeGUISkin;
        GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		GUI.Label(new Rect(50, 35, SfxTexture.width, SfxTexture.height), SfxTexture);
        HypeSoundManager.SFX_VOLUME = GUILayout.HorizontalSlider(HypeSoundManager.SFX_VOLUME, 0, HypeSoundManager.SFX_VOLUME_MAX, GUILayout.Width(256));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUI.Label(new Rect(50, 115, FxTexture.width, FxTexture.height), FxTexture);
        HypeSoundManager.BG_VOLUME = GUILayout.HorizontalSlider(HypeSoundManager.BG_VOLUME, 0, HypeSoundManager.BG_VOLUME_MAX, GUILayout.Width(256));
		Debug.Log(" BG Value "+ HypeSoundManager.BG_VOLUME);
		GUILayout.EndHorizontal();
		
        GUILayout.EndVertical();
        GUILayout.EndArea();

	}


}
