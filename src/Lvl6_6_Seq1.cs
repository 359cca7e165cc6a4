/*
 * A comic panel step. SequenceStart runs the base start and then turns off input and the GUI while
 * the panels play. OnComicPanelEnd reports success through TriggerSequenceEnd, and SequenceEnd
 * defers to the base class.
 */
using UnityEngine;

public class Lvl6_6_Seq1 : ComicPanelSequence {

	bool movieStarted;
	bool isEnd;
	float timeToWait = 200.0f;
	float timeBeforeMovie = 10;
	public Lvl6_6_Seq1(){
	}
	
	public override void SequenceStart (SequenceData a_seqData )
	{
		base.SequenceStart(a_seqData);
		GameManager.inputManager.Enabled = false;
		GameManager.guiManager.Enabled = false;		
	}

	public override void SequenceEnd () 
	{
		base.SequenceEnd ();
	}
	
	public override void SequencePause() {
	
	}
	public override void SequenceResume() {
	
	}
	public override void SequenceStartFromScratch(Object a_gameData)	{
	
	}
	public override void TriggerSequenceEnd(bool result){
		m_gmpyManager.SequenceResult(result);
	}
	/// <summary>
	/// Panel events are ignored; only the end of the panel run produces a result from this class.
	/// </summary>
	protected override void OnComicPanelEvent(int a_eventId)	{
		
	}
	protected override	void OnComicPanelEnd()	{
		TriggerSequenceEnd(true);
	}	
}
