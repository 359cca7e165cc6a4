/*
 * Base for a page that swings in and out by rotating about y with iTween: y -150 is hidden, 0 is
 * shown and 110 is flipped past. The controller calls Initialize once, then ShowPage or Back to
 * bring a page in and Next or Return to send it out. Each of these also toggles the buttons and
 * the click lock and calls the Enabled or Disabled hook. Buttons report through
 * HandleButtonClickStart and then HandleButtonClick, which reaches the subclass's OnClicked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class UIPage : MonoBehaviour {
	// Array of buttons on the page
	public UIPageButtonHolder[] m_pageButtons;
	
	// Page controller
	protected UIPageController m_pageController;
	
	// Page id
	private int m_Id;
	
	// Show flag
	private bool isShown = false;
	
	// Transition flag
	public bool endTransition = false;
	/// <summary>
	/// Set when a tween starts and cleared in OnTransitionComplete; the controller polls it before
	/// deactivating pages.
	/// </summary>
	public bool isInTransition = false;
	
	// Click flag, so buttons cannot click more than once on transition
	protected bool isClicked = false;
	
	// for delaying clicks
	private bool delayedOnClick = false;
	private float delayTime = 0.0f;
	private int delayClickId = -1;
	
	public void Initialize(int a_id, UIPageController a_parent) {
		m_Id = a_id;
		m_pageController = a_parent;
		
		// Snaps the page to the hidden angle, so the first ShowPage rotates in from -150.
		PlayOff();
		
		initializeButtons();
	}
	
	public void ShowPage() {
		PlayOn();
		enableButtons();
		isShown = true;
		isClicked = false;
		
		Enabled();
	}
	
	public void Next() {
		PlayNext();
		disableButtons();
		isShown = false;
		// The page is locked as it leaves, so presses during the outgoing turn are refused.
		isClicked = true;
		
		Disabled();
	}
	
	/// <summary>
	/// Back opens the page again and calls Enabled, as ShowPage does.
	/// </summary>
	public void Back() {
		PlayBack();
		enableButtons();
		isShown = true;
		isClicked = false;
		
		Enabled();
	}
	
	public void Return() {
		PlayReturn();
		disableButtons();
		isShown = false;
		isClicked = true;
		
		Disabled();
	}

	public virtual void Enabled() {
		
	}
	
	public virtual void Disabled() {
		
	}
	
	public virtual void OnClicked(int a_Id) {
		
	}
	
    // called before button locks
    public virtual void OnClickStart(int a_Id)
    {

    }
	
    /// <summary>
    /// Returns true only for the first press after the page was shown; the button uses this to
    /// decide whether to play its sound and animation.
    /// </summary>
    public bool HandleButtonClickStart(int a_Id)
    {
        // Prevent buttons from firing twice
        if (isClicked)
            return false;

        isClicked = true;
        OnClickStart(a_Id);

        return true;
    }

    /// <summary>
    /// There is no lock check here, since HandleButtonClickStart has already admitted this press.
    /// </summary>
    public void HandleButtonClick(int a_Id)
    {
        OnClicked(a_Id);
    }
	
	protected void FlipPageForward(int a_pageId) {
		m_pageController.FlipPageForward(a_pageId);
	}
	
	protected void FlipPageBack(int a_pageId) {
		m_pageController.FlipPageBack(a_pageId);
	}
	
	private void initializeButtons() {
		foreach(UIPageButtonHolder pageButtonHolder in m_pageButtons) {
			pageButtonHolder.m_button.Initialize(pageButtonHolder.m_buttonId, this);
		}
	}
	
	private void enableButtons () {
		foreach(UIPageButtonHolder pageButtonHolder in m_pageButtons) {
			pageButtonHolder.m_button.isActive = true;
		}
	}
	
	private void disableButtons () {
		foreach(UIPageButtonHolder pageButtonHolder in m_pageButtons) {
			pageButtonHolder.m_button.isActive = false;
		}
	}
	
	private IEnumerator DelayedOnClick(int a_Id, float a_delay) {
		yield return new WaitForSeconds(a_delay);
		OnClicked(a_Id);
	}
	
	void Update () {
		if(!delayedOnClick) return;
	}
	
	private void PlayOn() {
		Debug.Log("Playing on");
		
		// An interrupted tween is stopped and the page snapped to -150, so the new turn starts
		// from the hidden angle and not from midway.
		if(isInTransition) {
			iTween.Stop(this.gameObject);
			PlayOff();
		}
		
		isInTransition = true;
		
		// ignoretimescale keeps the one-second turn running when the time scale is zero, and
		// oncomplete calls OnTransitionComplete on this object.
		iTween.RotateTo(this.gameObject,iTween.Hash("y", 0f,"time",1.0f,"easetype", iTween.EaseType.linear,"ignoretimescale", true,"oncompletetarget", this.gameObject,"oncomplete", "OnTransitionComplete"));
	}
	
	private void PlayOff() {
		Vector3 restore = this.transform.rotation.eulerAngles;
		restore.y = -150f;
		this.transform.rotation = Quaternion.Euler(restore);
	}
	
	private void PlayNext() {
		if(isInTransition) {
			iTween.Stop(this.gameObject);
			PlayOff();
		}
		
		isInTransition = true;
		
		iTween.RotateTo(this.gameObject,iTween.Hash("y", 110f,"time",1.0f,"easetype", iTween.EaseType.linear,"ignoretimescale", true,"oncompletetarget", this.gameObject,"oncomplete", "OnTransitionComplete"));
	}
	
	private void PlayBack() {
		if(isInTransition) {
			iTween.Stop(this.gameObject);
			PlayOff();
		}
		
		isInTransition = true;
		
		iTween.RotateTo(this.gameObject,iTween.Hash("y", 0f,"time",1.0f,"easetype", iTween.EaseType.linear,"ignoretimescale", true,"oncompletetarget", this.gameObject,"oncomplete", "OnTransitionComplete"));
	}
	
	private void PlayReturn() {
		if(isInTransition) {
			iTween.Stop(this.gameObject);
			PlayOff();
		}
		
		isInTransition = true;
		
		iTween.RotateTo(this.gameObject,iTween.Hash("y", -150f,"time",1.0f,"easetype", iTween.EaseType.linear,"ignoretimescale", true,"oncompletetarget", this.gameObject,"oncomplete", "OnTransitionComplete"));
	}
	
	private void OnTransitionComplete() {
		Debug.Log("Transition complete");
		isInTransition = false;
	}
}

/// <summary>
/// Inspector pairing of a button with the id it passes back to OnClicked.
/// </summary>
[System.Serializable]
public class UIPageButtonHolder {
	public int m_buttonId;
	public UIPageButton m_button;
}
