using UnityEngine;

/// <summary>
/// Shake hands sequence controller.
/// </summary>
public class ShakeHandsSequenceController : MonoBehaviour {
	
	/// <summary>
	/// Plays the handshake animation, switches to the cutscene camera after a short delay, and
	/// restores play when the animation stops.
	/// </summary>
	public GameObject animObject;
	public GameObject thugToEnable;
	
	
	//action--> cameraObject,currentSequence, endSequece
	public GameSequence currentSequence;
	public bool endSequence;
	
	//action--> m_cutscenePlayerProvider, m_cutsceneCameraProvider
	public PlayerCutsceneProvider m_cutscenePlayerProvider;
	public CutsceneCameraProvider m_cutsceneCameraProvider;
	
	public GameObject cameraObject;
	
	private bool started = false;
	/// <summary>
	/// Seconds to wait before the camera switch, so the animation has begun first.
	/// </summary>
	private float delay = 0.2f;
	public BaseCameraProvider baseCam;
	
	public Transform cameraPosAfterCutscene;
	// Use this for initialization
	void Start () {
		if(animObject != null) {
			animObject.SetActiveRecursively(true);
			animObject.animation.Play("Take 001");
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(started) {
			return;
		}
		
		delay -= Time.deltaTime;
		
		if(delay < 0)
		{
			m_cutsceneCameraProvider.csObject = cameraObject;
			// Field of view used for the cutscene camera.
			m_cutsceneCameraProvider.FOV = 35;
			
			ProviderController.providerControl.RequestChangeProvider(m_cutscenePlayerProvider, m_cutsceneCameraProvider);
			
			started = true;
		}
	}
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate() {
		// Runs once the animation has stopped; the controller then switches itself off, so the
		// sequence is ended only once.
		if(animObject != null && !animObject.animation.isPlaying)
		{
			// Animation is finished, reset to defaults.
			thugToEnable.gameObject.SetActiveRecursively(true);
			// The default camera takes this transform when it is restored.
			baseCam.m_InitTransform = cameraPosAfterCutscene;
			ProviderController.providerControl.RequestRevertToDefaultProvider();
			animObject.SetActiveRecursively(false);
			EndSequence();
			enabled = false;
		}
	}
	
	
	/// <summary>
	/// Ends the sequence.
	/// </summary>
	private void EndSequence(){
		if(endSequence && currentSequence != null)
		{
			currentSequence.TriggerSequenceEnd(true);	
		}
	}
}
