/*
 * Owns pages keyed by id, shows one at a time and turns taps into OnClicked messages. DisplayPages
 * activates the children and shows m_startPage, and FlipPageForward and FlipPageBack swap the
 * current page. HidePages waits out the last transition, deactivates the children and sends
 * UIControllerEnd to the object given to DisplayPages, then calls OnPagesHidden.
 */
using UnityEngine;
using System.Collections;

public class UIPageController : MonoBehaviour {
	// Pages
	public UIPageIndex[] m_pages;
	
	// Starting page for controller
	public int m_startPage;
	
	// Pause camera
	public Camera m_pauseCamera;
	public LayerMask m_pauseLayer;
	
	private RaycastHit hit;
	
	// Control flag
	private bool isActive = false;
	
	// MainObject Receiver
	[HideInInspector]
	public GameObject m_controls;
	
	private UIPage m_currentPage;
	
	private Transform[] children;
	
	private bool isInit = false;
	
	public virtual void Awake() {
		initialize();
	}
	
	public virtual void DisplayPages(GameObject a_controls) {
		initialize();
		
		m_controls = a_controls;
		// With no controls object or no pause camera, the call shows nothing and sends no
		// UIControllerEnd.
		if(m_controls == null || m_pauseCamera == null) return;
		
		UIPage startPage = getPage(m_startPage);
		if(startPage == null) {
			// An unknown m_startPage sends UIControllerEnd at once and shows nothing.
			m_controls.SendMessage("UIControllerEnd", SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		foreach (Transform child in children)
		{
			child.gameObject.active = true;
		}
		
		m_currentPage = startPage;
		m_currentPage.ShowPage();
		
		isActive = true;
	}
	
	public virtual void HidePages() {
		if(m_currentPage.endTransition) m_currentPage.Next();
		
		// If the page is not in transition, waitedEnd finishes inside this call, before HidePages
		// returns.
		StartCoroutine(waitedEnd(m_currentPage));
	}

	// Called when Transition tween is over.
	public virtual void OnPagesHidden() {

	}

	public void FlipPageForward(int a_pageId) {
		if(m_currentPage == null) return;
		
		UIPage pageToFlip = getPage(a_pageId);
		if(pageToFlip == null) return;
		
		// The old page is locked and turned out before the new one turns in; a null current page
		// or an unknown id changes nothing.
		m_currentPage.Next();
		
		m_currentPage = pageToFlip;
		m_currentPage.ShowPage();
	}
	
	public void FlipPageBack(int a_pageId) {
		if(m_currentPage == null) return;
		
		UIPage pageToFlip = getPage(a_pageId);
		if(pageToFlip == null) return;
		
		m_currentPage.Return();
		
		m_currentPage = pageToFlip;
		m_currentPage.Back();
	}
	
	IEnumerator waitedEnd(UIPage a_currentPage) {
		while(a_currentPage.isInTransition)
			yield return new WaitForEndOfFrame();
		
		foreach (Transform child in children)
		{
			// This object stays active, so the controller itself is not switched off.
			if(child != this.transform) child.gameObject.active = false;
		}
		
		m_controls.SendMessage("UIControllerEnd", SendMessageOptions.DontRequireReceiver);

        OnPagesHidden();
	}
	
	private void setupPages() {
		foreach(UIPageIndex page in m_pages) {
			page.m_page.Initialize(page.m_Id, this);
		}
	}
	
	private UIPage getPage(int a_id) {
		foreach(UIPageIndex page in m_pages) {
			// The first match wins, so a duplicate id hides later entries; a miss returns null,
			// which callers treat as a no-op.
			if(page.m_Id == a_id) return page.m_page;
		}
		
		return null;
	}
	
	void Update() {
		if(!isActive) return;
		
		if( Input.touchCount == 0) return;
		
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began) {
			Ray ray = m_pauseCamera.ScreenPointToRay(touch.position);
			if(Physics.Raycast(ray, out hit, 100f, m_pauseLayer)) {
				hit.collider.gameObject.SendMessage("OnClicked", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void initialize() {
		if(!isInit) {
			setupPages();
			
			children = GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if(child != this.transform) child.gameObject.active = false;
			}
			
			isInit = true;
		}
	}
}

[System.Serializable]
public class UIPageIndex {
	public int m_Id;
	public UIPage m_page;
}
