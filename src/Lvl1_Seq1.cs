/*
 * Test sequence that waits two seconds after starting and then reports success to its gameplay
 * manager, which then starts the sequence whose id is one higher. The end override only logs.
 * Pause, resume, start-from-scratch and trigger-end do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TELSALIA;


public class Lvl1_Seq1 : GameplaySequence
{
	public GameObject car;
	
	/* Overides */
	#region Overridables
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		
		Utilities.Assert("Seq 1 start");		
		// Started by name, so StopCoroutine("pausefor5") can cancel it.
		StartCoroutine("pausefor5");
	}
	
	IEnumerator pausefor5()
	{
		Utilities.Assert("Seq 1 pause");
		
		yield return new WaitForSeconds(2);
		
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
		Utilities.Assert("Seq 1 end");
		
	}
	
	public override void TriggerSequenceEnd(bool result)
	{
		
	}
	
	#endregion	
}
