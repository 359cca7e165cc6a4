/*
 * Starts a third-person gameplay sequence by calling ToggleHolstering(false), turning input and
 * GUI back on and calling relocatePlayer. It passes the end result straight to the gameplay
 * manager and adds the player's position to the saved sequence data.
 */
using UnityEngine;

public class Lvl6_6_Seq9 : TPSGameplaySequence
{
		bool movieStarted;
		bool isEnd;
		float timeToWait = 200.0f;
		float timeBeforeMovie = 10.0f;
	
		public override void SequenceStart (SequenceData a_seqData)
		{
				base.SequenceStart (a_seqData);	
				TPSController._state.m_weaponManager.ToggleHolstering (false);
				GameManager.inputManager.Enabled = true;
				GameManager.guiManager.Enabled = true;
				relocatePlayer ();
		}

		public override void SequenceEnd ()
		{
				
		}

		public override void SequencePause ()
		{
		}

		public override void SequenceResume ()
		{
		}

		public override void SequenceStartFromScratch (UnityEngine.Object a_gameData)
		{
		}

		public override void TriggerSequenceEnd (bool result)
		{
				m_gmpyManager.SequenceResult (result);
		}

		public override SequenceData getSaveData ()
		{
				SequenceData seqData = base.getSaveData ();
				// The position is stored under the key playerpos, on top of whatever the base
				// sequence data holds.
				seqData.AddData ("playerpos", (GameManager.levelManager as GameLevel).playerRef.transform.position);
				return seqData;
		}
	
		public override bool setLoadData (LevelData a_loadData)
		{	
				return base.setLoadData (a_loadData);
		}

}
