/*
 * At startup, works out the screen width in density-independent units and keeps only one of two
 * prepared sets of turret and thug AI objects, destroying the other. checkDeviceDetails must run
 * first because both optimize methods read the flag it sets.
 */
using UnityEngine;

public class AIOptimizer_L1 : MonoBehaviour {

	public GameObject turretAIObjectsNormal;
	public GameObject turretAIsNormal;
	
	public GameObject turretAIObjectsOptimized;
	public GameObject turretAIsOptimized;
	
	public Lvl6_1_Seq14 m_turretSequence;
	
	public GameObject sylAIObjectsNormal;
	public GameObject sylAIsNormal;
	
	public GameObject sylAIObjectsOptimized;
	public GameObject sylAIsOptimized;
	
	public Lvl6_1_Seq15 m_sylThugsSequence;
	
	public float screenWidthForOptimized = 600;
	
	private bool optimizeAIs;
	
	// Use this for initialization
	void Start () {
		checkDeviceDetails();
		optimizeTurretAIs();
		optimizeSylvesterAIs();
	}
	
	/// <summary>
	/// Optimizes the turret A is.
	/// </summary>
	private void optimizeTurretAIs() {
		if(optimizeAIs) {
			// Points the sequence at the reduced wave because the normal object tree is destroyed
			// on the next line.
			m_turretSequence.m_waveController = turretAIsOptimized;
			GameObject.Destroy(turretAIObjectsNormal);
		} else {
			GameObject.Destroy(turretAIObjectsOptimized);
		}
	}
	
	/// <summary>
	/// Optimizes the sylvester A is.
	/// </summary>
	private void optimizeSylvesterAIs() {
		if(optimizeAIs) {
			m_sylThugsSequence.m_enemyWave = sylAIsOptimized;
			GameObject.Destroy(sylAIObjectsNormal);
		} else {
			GameObject.Destroy(sylAIObjectsOptimized);
		}
	}
	
	/// <summary>
	/// Checks the device details.
	/// </summary>
	private void checkDeviceDetails() {
		float screenDensity = 1;
		screenDensity = AdMobAndroid.getScreenDensity();
		float screenWidth = Screen.width;
		
		Debug.Log("Screen density : " + screenDensity);
		Debug.Log("Screen width : " + screenWidth);
		Debug.Log("Screen with Density : " + (screenWidth/screenDensity));
		
		// For example, 1080 px at density 2.0 gives 540, which is below the default 600, so the
		// reduced sets are kept. At density 1.5 it gives 720, and the normal sets stay.
		optimizeAIs = (screenWidth / screenDensity) < screenWidthForOptimized;
	}
}
