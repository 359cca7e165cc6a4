/*
 * Logs a comic message and reports success as soon as it starts, so it adds no play of its own.
 * Its trigger handlers only call the base class, its lifecycle handlers are empty, and it keeps no
 * fields of its own.
 */
using System;
using UnityEngine;

public class Lvl6_4_Seq6 : GameplaySequence
{
	public override void SequenceStart(SequenceData a_seqData)
	{
		base.SequenceStart(a_seqData);
		Debug.Log("Sequence6 - Comic");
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

	public override void OnSequenceTriggerEnter(int a_triggerId, Collider a_collider)
	{
		base.OnSequenceTriggerEnter(a_triggerId, a_collider);
	}

	public override void OnSequenceTriggerStay(int a_triggerId, Collider a_collider)
	{
		base.OnSequenceTriggerStay(a_triggerId, a_collider);
	}

	public override void OnSequenceTriggerExit(int a_triggerId, Collider a_collider)
	{
		base.OnSequenceTriggerExit(a_triggerId, a_collider);
	}
}
