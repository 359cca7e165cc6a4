/*
 * Pauses and resumes ad refreshing on the game manager's ad adapter as gameplay sequences change.
 * Start looks up the adapter and subscribes OnGameplaySequenceChange to the gameplay manager's
 * sequence events. Each event maps a sequence id and change type to a resume or a pause, sent as a
 * message that may have no receiver.
 */
using UnityEngine;
using System.Collections;

public class AdOptimizer_L1 : MonoBehaviour {
	
	private GameObject m_adAdapter;

	/// <summary>
	/// False when the game manager has no ad adapter; the sequence handler then ignores every
	/// event.
	/// </summary>
	private bool adsAvailable;
	private bool isScreenSizeSmall = true;
	public int minScreenSizeForSmall = 700;
	
	// Use this for initialization
	void Start () {
	
		m_adAdapter = GameManager.gameManager.m_adAdapter;
		adsAvailable = m_adAdapter != null;
		
		if(adsAvailable) {
			Debug.Log("Ad optimizer enabled!");
		} else {
			Debug.Log("Ad optimizer disabled!");
		}
		
		if(!adsAvailable) {
			// Destroying the component does not stop this method, so the subscription below still
			// runs, and the adsAvailable check in the handler covers that case.
			DestroyObject(this);
		}
		
		if(Screen.height > minScreenSizeForSmall) {
			isScreenSizeSmall = false;
		}
		
		((GameLevel)GameManager.levelManager).m_gameplayMgr.sequenceListener += OnGameplaySequenceChange;
	
	}
	
	
	/// <summary>
	/// Raises the gameplay sequence change event.
	/// </summary>
	/// <param name="a_sequenceId">A_sequence identifier.</param>
	/// <param name="a_changeType">A_change type.</param>
	void OnGameplaySequenceChange(int a_sequenceId,GameplaySequenceChangeType a_changeType) {
		if(!adsAvailable) {
			return;
		}
		
		Debug.Log("Sequence Event : " + a_sequenceId + " - " + a_changeType);
		// Ids without a case, and listed ids with empty bodies, leave the ad state unchanged. For
		// example, sequence 8 pauses ads while it runs and resumes them when it ends, the reverse
		// of sequences 1 and 4.
		switch(a_sequenceId) {
		case 1 : 
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(true);
				} else if (a_changeType == GameplaySequenceChangeType.End) {
					setAdState(false);
				}
			break;
			
		case 2:	
			break;
			
		case 3:
			break;
		
		case 4 :
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(true);
				} else if (a_changeType == GameplaySequenceChangeType.End) {
					setAdState(false);
				}
			break;
			
		case 5 :
			break;
			
		case 6 : 
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(true);
				}
			break;
			
		case 7 : 
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(true);
				}
			break;
	
		case 8 :
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(false);
				} else if (a_changeType == GameplaySequenceChangeType.End) {
					setAdState(true);
				}
			break;
		case 9 :
			break;
			
		case 10 :
			break;
		
		case 11 :
			break;
			
		case 12 : 
				if(a_changeType == GameplaySequenceChangeType.End) {
					setAdState(false);
				}
			break;
			
		case 13 : 
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(false);
				}
			break;
			
		case 14 :
			break;
			
		case 15 : 
				if(a_changeType == GameplaySequenceChangeType.Start) {
					setAdState(false);
				}
			break;
		case 16:
			break;
		}
	}
	
	
	/// <summary>
	/// Sets the state of the ad.
	/// </summary>
	/// <param name="a_state">A_state.</param>
	void setAdState(bool a_state) {
		// Resume and pause are sent by method name, so the adapter needs methods with exactly
		// these names. DontRequireReceiver stops a missing method from raising an error.
		if(a_state) {
			m_adAdapter.SendMessage("ResumeRefresh",SendMessageOptions.DontRequireReceiver);
		} else {
			m_adAdapter.SendMessage("PauseRefresh",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Shows the ad for some time.
	/// </summary>
	/// <returns>The ad for some time.</returns>
	/// <param name="a_time">A_time.</param>
	IEnumerator ShowAdForSomeTime(float a_time) {
		// Must be started with StartCoroutine. It waits a_time seconds of scaled game time between
		// resuming and pausing.
		setAdState(true);
		yield return new WaitForSeconds(a_time);
		setAdState(false);
	}
}
