using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Type of HUD marker: a pickup to reach or a thug car to watch.
/// </summary>
public enum MarkerType
{
	PICK_UP,
	THUG_CAR
}

/// <summary>
/// HUD markers: each marked target shows its icon and its distance from the player while the HUD
/// is on. A new pickup marker takes the place of the previous pickup's; thug car markers add up. A
/// marker is dropped once its target is destroyed.
/// </summary>
public class PickUpMarker : MonoBehaviour
{
	#region members
	public Texture m_pickUpIcon;
	public Texture m_thugCarIcon;
	#endregion

	#region private members
	private List<Transform> m_targets = new List<Transform>();
	private List<MarkerType> m_types = new List<MarkerType>();
	#endregion

	public void AddMarker(Transform a_target, MarkerType a_type)
	{
		int pickUp = (a_type == MarkerType.PICK_UP) ? m_types.IndexOf(MarkerType.PICK_UP) : -1;
		if (pickUp >= 0)
		{
			m_targets[pickUp] = a_target;
			return;
		}
		m_targets.Add(a_target);
		m_types.Add(a_type);
	}

	#region Unity
	void Update()
	{
		for (int i = m_targets.Count - 1; i >= 0; i--)
		{
			if (m_targets[i] == null)
			{
				m_targets.RemoveAt(i);
				m_types.RemoveAt(i);
			}
		}
	}

	void OnGUI()
	{
		GameLevel level = GameManager.levelManager as GameLevel;
		if (!GameManager.guiManager.Enabled || level == null)
			return;
		for (int i = 0; i < m_targets.Count; i++)
		{
			if (m_targets[i] == null)
				continue;
			Rect iconRect = new Rect(10f, 10f + i * 40f, 32f, 32f);
			GUI.DrawTexture(iconRect, (m_types[i] == MarkerType.PICK_UP) ? m_pickUpIcon : m_thugCarIcon);
			float distance = Vector3.Distance(level.playerRef.transform.position, m_targets[i].position);
			GUI.Label(new Rect(46f, iconRect.y, 100f, 32f), (int)distance + " m");
		}
	}
	#endregion
}
