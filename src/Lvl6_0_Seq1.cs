/*
 * Waits half a second, plays a full-screen movie that a touch can cancel, then waits three more
 * seconds and reports success to the gameplay manager. The two timers run one after the other, and
 * the flags keep each step from running more than once.
 */
using UnityEngine;

public class Lvl6_0_Seq1 : GameplaySequence
{
		bool movieStarted;
		bool changeSequence;
		bool isEnd;
		
		public Renderer movieRenderer;
		public string _movieName = "Don_Starting_Video_with_audio.mov";
		float timeBeforeMovie = 0.5f;
		float timeAfterMovie = 3.0f;
	
		public override void SequenceStart (SequenceData a_seqData)
		{
				base.SequenceStart (a_seqData);	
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

		}

		void Update ()
		{
				// The first branch counts down to the movie; once it has started, the second
				// branch counts down to the result.
				if (!movieStarted) {
						timeBeforeMovie -= Time.deltaTime;

						if (timeBeforeMovie <= 0) {
								movieStarted = true;
								iPhoneUtils.PlayMovie (_movieName, Color.black, iPhoneMovieControlMode.CancelOnTouch);
						}
				} else if (!changeSequence) {
						timeAfterMovie -= Time.deltaTime;
					
						if (timeAfterMovie <= 0) {
								// Setting the flag first means SequenceResult is sent once only,
								// even though Update keeps running.
								changeSequence = true;
								m_gmpyManager.SequenceResult (true);
						}
				}
		}
}
