/*
 * Test sequence that waits five seconds after starting and then reports success, which moves its
 * gameplay manager on to the next sequence id. The end override only logs, and the other overrides
 * are empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TELSALIA;


public class Lvl1_Seq2 : GameplaySequence
{
	/* Overides */
	#region Overridables
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		
		Utilities.Assert("Seq 2 start");		
		StartCoroutine("pausefor5");
	}
	
	IEnumerator pausefor5()
	{
		yield return new WaitForSeconds(5);
		m_gmpyManager.SequenceResult(true);
		
	}
	
	public override void SequenceStartFromScratch(Object a_gameData)
	{
		
	}

	public override void SequencePause()
	{
	

	}
	public override void SequenceResume()
	{
		
	}

	public override void SequenceEnd()
	{
		Utilities.Assert("Seq 2 end");
		
	}
	
	public override void TriggerSequenceEnd(bool result)
	{
		
	}
	
	#endregion	
}
