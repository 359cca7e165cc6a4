/*
 * Comic panel sequence that turns off player input and the GUI when it starts, and reports success
 * to the gameplay manager once the comic panel finishes. Pause, resume, restart and panel events
 * do nothing.
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq1 : ComicPanelSequence
{
	bool movieStarted = false;	
	bool isEnd = false;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
		
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		
		GameManager.inputManager.Enabled = false;
		GameManager.guiManager.Enabled = false;		
	}
	
	public override void SequenceEnd()
	{
		Debug.Log ("Sequence 1 End");
		base.SequenceEnd();
	}
	
	public override void SequencePause()
	{
	}
	
	public override void SequenceResume()
	{
	}
	
	public override void SequenceStartFromScratch(UnityEngine.Object a_gameData)
	{
	}
	
	public override void TriggerSequenceEnd(bool result)
	{
		m_gmpyManager.SequenceResult( result );
	}
	
	protected override void OnComicPanelEvent(int a_eventId)
	{
	}
	
	protected override void OnComicPanelEnd()
	{
		Debug.Log("Level 3 Comic Panel 1 end");	
		// This is the sequence's own completion path; SequenceEnd only logs and defers to the
		// base.
		m_gmpyManager.SequenceResult(true);
	}
}
