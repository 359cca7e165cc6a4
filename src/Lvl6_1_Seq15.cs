using UnityEngine;

/// <summary>
/// Level 6-1 thug wave sequence; AIOptimizer_L1 points m_enemyWave at the normal or the lighter wave.
/// </summary>
public class Lvl6_1_Seq15 : GameplaySequence
{
	public GameObject m_enemyWave;

	public override void SequenceStartFromScratch(Object a_gameData) { }
	public override void SequencePause() { }
	public override void SequenceResume() { }
	public override void TriggerSequenceEnd(bool a_result) { }
}
