/*
 * Applies the same density-independent width test as the AI optimizer. On narrow screens it lowers
 * rendering cost: fog off, lowest quality level, vertex lighting, and the shot light and bullet
 * trails removed.
 */
using UnityEngine;

public class GameOptimizer_L1 : MonoBehaviour {

	public float screenWidthForOptimized = 600;
	public Light m_directionalLight;
	public ShotLight m_shotLight;
	
	public Weapon m_pistol;
	public Turret m_turret;
	public Texture2D[] m_texturesTo256;
		
	private bool optimizeGame;
	
	// Use this for initialization
	void Start () {
		checkDeviceDetails();
		setGraphicalOptimizations();
	}
	
	
	/// <summary>
	/// Sets the graphical optimizations.
	/// </summary>
	private void setGraphicalOptimizations() {
		if(optimizeGame) {
			RenderSettings.fog = false;
			QualitySettings.currentLevel = QualityLevel.Simple;
			m_directionalLight.renderMode = LightRenderMode.ForceVertex;
			
			Object.Destroy(m_shotLight);
			// Clears the pistol's and turret's references so they stop using the destroyed shot
			// light and the bullet trails.
			m_pistol.shotLight = null;
			m_pistol.m_BulletTrail = null;
			m_turret.m_BulletTrail = null;
		}
	}
	
	/// <summary>
	/// Checks the device details.
	/// </summary>
	private void checkDeviceDetails() {
		float screenDensity = 1;
		screenDensity = AdMobAndroid.getScreenDensity();
		
		float screenWidth = Screen.width;
		optimizeGame = (screenWidth / screenDensity) < screenWidthForOptimized;
	}
}
