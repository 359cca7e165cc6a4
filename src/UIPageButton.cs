using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Menu button: on a click it plays a sound and the Click animation by real time, then reports the
/// click to its page.
/// </summary>
public class UIPageButton : MonoBehaviour {
    // If false, button simply fires events without animation playback
    public bool m_playAnim = true;

	// Coordinates with page
	private UIPage m_parentPage;
	private int m_Id;
	
	// Active flag
	private bool m_isActive;
	
	// Animation playing flag
	private bool m_playClickAnim;
	
    // realTime last frame button played, for slower/faster time scales when play animation
	private float m_lastRealTime;
	
    // Animations
	private AnimationState m_clickAnim;
	private AnimationState m_idleAnim;
	
    // Sound
    public AudioSource m_clickSound;

    // click should be disabled
    private bool m_clicked = false;
	public bool isActive { set { m_isActive = value; } }
	
    // initializer
	public void Initialize(int a_id, UIPage a_parent) {
		m_Id = a_id;
		
		m_parentPage = a_parent;
		
        // Setup animations if they're enabled
		if (m_playAnim)
        {
            // An object without an Idle state is logged and its button fires without animation.
            m_idleAnim = animation["Idle"]; // idle state
            if (m_idleAnim == null)
            {
                Debug.Log("err : " + gameObject);
                m_playAnim = false;
                return;
            }
            m_idleAnim.wrapMode = WrapMode.Loop;
            m_idleAnim.time = 0.0f;
            // Speed 0 holds the pose; Update advances time by hand so it still runs when time
            // scale is zero.
            m_idleAnim.speed = 0.0f;
            m_idleAnim.weight = 1.0f;
            m_idleAnim.enabled = true;

            m_clickAnim = animation["Click"]; // click state
            m_clickAnim.wrapMode = WrapMode.Once;
            m_clickAnim.time = 0.0f;
            m_clickAnim.speed = 0.0f;
            m_clickAnim.weight = 1.0f;
            m_clickAnim.enabled = false;
        }
	}
	
	private void OnClicked() {
		// Check for active
		if(!m_isActive) return;
		
        // parent page handshake
        m_clicked = m_parentPage.HandleButtonClickStart(m_Id);

        if (m_clicked)
        {
            PlaySound();
            if (m_playAnim)
            {
                // if animations are enabled
                m_playClickAnim = true;
                m_lastRealTime = Time.realtimeSinceStartup;
                m_idleAnim.enabled = false;
            }
            else
            {
                // if animations are disabled, skip
                m_parentPage.HandleButtonClick(m_Id);
            }
        }
	}
	
	private IEnumerator ShowAndRewind () {
		m_clickAnim.time = 0.0f;
		m_clickAnim.speed = 1.0f;
		m_clickAnim.weight = 1.0f;
		m_clickAnim.enabled = true;
		
		yield return new WaitForSeconds(animation["Click"].length);
		
		m_clickAnim.time = 0.0f;
		m_clickAnim.speed = 0.0f;
		m_clickAnim.weight = 1.0f;
		m_clickAnim.enabled = true ;
	}
	
    // Update called while animation is playing
	void Update () {
		if(!m_isActive || !m_playClickAnim) return;
		m_clickAnim.weight = 1.0f;
		m_clickAnim.enabled = true ;
		// Advances by real elapsed time since the last frame, e.g. 0.016 s per frame at 60 fps,
		// ignoring Time.timeScale.
		m_clickAnim.time += Time.realtimeSinceStartup - m_lastRealTime;
		
		if(m_clickAnim.time >= m_clickAnim.length) {
			m_playClickAnim = false;
			m_clickAnim.time = 0.0f;
			m_clickAnim.speed = 0.0f;
			// The page is notified only once the clip has run its full length.
			m_parentPage.HandleButtonClick(m_Id);
			
			m_clickAnim.weight = 0.0f;
			m_clickAnim.enabled = false;
			
			m_idleAnim = animation["Idle"]; // idle state
			m_idleAnim.time = 0.0f;
			m_idleAnim.speed = 0.0f;
			m_idleAnim.weight = 1.0f;	
			m_idleAnim.enabled = true;
		}
		
		// Updated every active frame, so a pause while inactive is not counted on resume.
		m_lastRealTime = Time.realtimeSinceStartup;
	}
	
    // play click sound
	void PlaySound() {
        if (m_clickSound != null)
        {
            // Volume is set from the global SFX level on every play, so slider changes apply to
            // the next click.
            m_clickSound.volume = HypeSoundManager.SFX_VOLUME;
            m_clickSound.Play();
        }
	}
	
    // For debug testing on Unity Editor
	void OnMouseDown () {
		Debug.Log("Mouse clicked");
		OnClicked();	
	}
}
