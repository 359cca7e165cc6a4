/*
 * A sequence step with no play of its own: it starts through the base class and reports success at
 * once, and its other handlers are empty.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq2 : GameplaySequence
{
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		this.m_gmpyManager.SequenceResult(true);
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
	}
}
