using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows tutorial messages by id, one at a time for m_showTime seconds each, in the order they
/// were added.
/// </summary>
public class TutorialMassageManager : MonoBehaviour
{
	#region members
	public string[] m_messages;
	public float m_showTime = 3.0f;
	public Rect m_area = new Rect(0.2f, 0.1f, 0.6f, 0.1f);
	#endregion

	#region private members
	private Queue<int> m_queue = new Queue<int>();
	private int m_current = -1;
	private float m_hideTime;
	#endregion

	/// <summary>
	/// An id that is showing, or already waiting last in the queue, is not queued again.
	/// </summary>
	public void AddMessage(int a_messageId) {
		if (a_messageId == m_current || (m_queue.Count > 0 && m_queue.ToArray()[m_queue.Count - 1] == a_messageId)) {
			return;
		}
		m_queue.Enqueue(a_messageId);
	}

	void Update() {
		if (m_current >= 0 && Time.time < m_hideTime) {
			return;
		}
		m_current = m_queue.Count > 0 ? m_queue.Dequeue() : -1;
		m_hideTime = Time.time + m_showTime;
	}

	void OnGUI() {
		if (m_current < 0 || m_current >= m_messages.Length) {
			return;
		}
		GUI.Label(new Rect(m_area.x * Screen.width, m_area.y * Screen.height, m_area.width * Screen.width, m_area.height * Screen.height), m_messages[m_current]);
	}
}
