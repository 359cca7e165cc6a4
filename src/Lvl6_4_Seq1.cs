/*
 * A sequence step that turns the GUI manager on and reports success to the gameplay manager as
 * soon as it starts; its other handlers do nothing.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq1 : GameplaySequence
{
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		GameManager.guiManager.Enabled = true;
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
