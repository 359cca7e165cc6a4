using UnityEngine;

/// <summary>
/// Pairs a scene object with its trigger state; serializable so the array can be edited in the
/// inspector.
/// </summary>
[System.Serializable]
public class ColliderObject
{
	public GameObject c_object ;
	public TriggerState m_State ;
}

public class TriggerObjects : MonoBehaviour 
{
	int m_triggerCount;
	public ColliderObject[] m_colliderObjects;
	public GameplaySequence _currentSequence ;
	ColliderObject m_CurrentObject;
	
	//Deactivate all trigger objects and activate the first one.
	void Awake()
	{
		// m_triggerCount starts at 0, so element 0 becomes the first active trigger; an empty
		// array throws here.
		m_CurrentObject = m_colliderObjects[m_triggerCount];
		// All objects are switched off before the current one is switched on; reversing the order
		// would leave it inactive.
		foreach(ColliderObject colliderObject in m_colliderObjects)
		{
			colliderObject.m_State = TriggerState.INACTIVE ;
			colliderObject.c_object.SetActiveRecursively(false);
		}
		
		m_CurrentObject.c_object.SetActiveRecursively(true);
		m_CurrentObject.m_State = TriggerState.ACTIVE ;
	}
	
	//Get the current trigger object in the scene.
	
	GameObject CurrentTrigger()
	{
		return m_CurrentObject.c_object;
	}
	
	//Set the trigger objects sequence.
	public void SetSequence(GameplaySequence seq)
	{
		_currentSequence = seq;
	}
	
	//Get the current trigger objects sequence.
	GameplaySequence GetSequence()
	{
		return _currentSequence;
	}
	
//Move to next trigger object in the scene.
	public void MoveToNextTrigger()
	{
		// Advances exactly one element; must not be called while the last element is current, or
		// the index runs past the array.
		if(m_CurrentObject.m_State == TriggerState.ACTIVE)
		{
			m_CurrentObject.c_object.SetActiveRecursively(false);
			// ColliderObject is a class, so this element and m_CurrentObject are the same instance
			// and either write updates both.
			m_colliderObjects[m_triggerCount].m_State = TriggerState.INACTIVE;
		}
			m_triggerCount++;
			m_CurrentObject =m_colliderObjects[m_triggerCount];
			m_CurrentObject.c_object.SetActiveRecursively(true);
			m_colliderObjects[m_triggerCount].m_State = TriggerState.ACTIVE ;
	}

//Activate the current trigger .
	public void ActivateCurrentTrigger()
	{
		m_colliderObjects[m_triggerCount].m_State = TriggerState.ACTIVE ;
		m_CurrentObject.c_object.SetActiveRecursively(true);
	}
	
	
//DeActivate the current trigger.
	public void DeActivateCurrentTrigger()
	{	
		m_colliderObjects[m_triggerCount].m_State = TriggerState.INACTIVE ;
		m_CurrentObject.c_object.SetActiveRecursively(false);
	}

//Set the position of the trigger object gameobject in the scene.
	public void SetPosition(Transform t)
	{
		// Moves only the current trigger object.
		m_CurrentObject.c_object.transform.position = t.position;
	}
	
//Get the position of the trigger object gameobject in the scene.
	Transform GetPosition()
	{
		return m_CurrentObject.c_object.transform;
	}


//Pass trigger events on to the current gameplay sequence.
	public void OnObjectTriggerEnter(Collider other)
	{
		// _currentSequence must be set through SetSequence or the inspector before any trigger
		// event arrives.
		_currentSequence.OnObjectTriggerEnter(other) ;
	}
	public void OnObjectTriggerExit(Collider other)
	{
		_currentSequence.OnObjectTriggerExit(other);
	}
	public void OnObjectTriggerStay(Collider other)
	{
		_currentSequence.OnObjectTriggerStay(other);
	}
}
