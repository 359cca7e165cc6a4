/*
 * A gameplay step that ends as soon as it starts. SequenceStart logs, runs the base start and then
 * reports success to the gameplay manager within the same call, so the player has nothing to do in
 * this step.
 */
using UnityEngine;

public class Lvl6_5_Seq13_1 : TPSGameplaySequence {

	public string _movieName=string.Empty ;
	bool movieStarted;
	bool isEnd;
	float timeToWait = 200.0f;
	float timeBeforeMovie = 10;
	public Lvl6_5_Seq13_1(){
	}

	public override void SequenceStart (SequenceData a_seqData ) {
		Debug.Log("Seq 13 start");
		base.SequenceStart(a_seqData);
		// Reports success right after the base start, so the step finishes inside SequenceStart.
		m_gmpyManager.SequenceResult(true);
	}

	public override void SequenceEnd () 
	{
		Debug.Log("Seq 13 ends");
	}
	public override void SequencePause(){
	
	}
	public override void SequenceResume(){
	
	}
	public override void SequenceStartFromScratch(UnityEngine.Object a_gameData){
	
	}
	public override void TriggerSequenceEnd(bool result){
		m_gmpyManager.SequenceResult(result);
	}
}
