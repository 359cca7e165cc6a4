using UnityEngine;
using System.Collections;

/// <summary>
/// A step that shows comic panels one after another. Each panel stays up for m_panelTime seconds
/// (0: until a tap) and a tap moves on early; the panel reads touches and the mouse itself, since
/// the steps turn input and GUI off meanwhile. OnComicPanelEvent(index) is called as each panel
/// shows and OnComicPanelEnd() after the last; the last panel stays up until the step ends.
/// </summary>
public abstract class ComicPanelSequence : GameSequence
{
	#region members
	public GameObject[]	m_panels = new GameObject[0];
	public float		m_panelTime = 3.0f;
	#endregion
	
	#region private members
	private bool		m_wasTouching;
	#endregion
	
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		ShowPanel(-1);
		StartCoroutine(RunPanels());
	}
	
	/// <summary>
	/// Stops the panels and hides them, whether or not a step's own SequenceEnd calls its base.
	/// </summary>
	public override void SequenceDestroy()
	{
		base.SequenceDestroy();
		ShowPanel(-1);
	}
	
	#region Overridables
	protected abstract void OnComicPanelEvent(int a_eventId);
	protected abstract void OnComicPanelEnd();
	#endregion
	
	#region Panels
	/// <summary>
	/// The end always comes at least a frame after SequenceStart, so the step has switched input
	/// and GUI off before the next step starts.
	/// </summary>
	IEnumerator RunPanels()
	{
		for (int i = 0; i < m_panels.Length; i++) {
			ShowPanel(i);
			OnComicPanelEvent(i);
			m_wasTouching = IsTouching();
			float shown = 0f;
			do {
				yield return null;
				shown += Time.deltaTime;
			} while (!Tapped() && (m_panelTime <= 0f || shown < m_panelTime));
		}
		if (m_panels.Length == 0) {
			yield return null;
		}
		OnComicPanelEnd();
	}
	
	private void ShowPanel(int a_index)
	{
		for (int i = 0; i < m_panels.Length; i++) {
			m_panels[i].SetActiveRecursively(i == a_index);
		}
	}
	
	private bool IsTouching()
	{
		return Input.touchCount > 0 || Input.GetMouseButton(0);
	}
	
	private bool Tapped()
	{
		bool touching = IsTouching();
		bool tapped = touching && !m_wasTouching;
		m_wasTouching = touching;
		return tapped;
	}
	#endregion
}
