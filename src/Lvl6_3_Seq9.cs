/*
 * Gameplay sequence that completes at once: after the base start it reports success to the
 * gameplay manager. Its other overrides do nothing beyond forwarding TriggerSequenceEnd results.
 */
using UnityEngine;
using PowerUI;
public class Lvl6_3_Seq9 : TPSGameplaySequence
{
	bool movieStarted = false;	
	bool isEnd = false;
	public string _movieName = string.Empty;
	private float timeToWait = 200.0f;
	private float timeBeforeMovie = 10.0f;
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);

        m_gmpyManager.SequenceResult(true);
	}
	
	public override void SequenceEnd()
	{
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
}
