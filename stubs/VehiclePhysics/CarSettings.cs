// Stands in for the vehicle physics package's CarSettings, written from CarInput's GUI: the traction axle and the
// stability mode, which its toggles step through, and their labels.
using UnityEngine;

public class CarSettings : MonoBehaviour
{
	private static readonly string[] s_axles = { "RWD", "FWD", "4WD" };
	private static readonly string[] s_stabilizers = { "Off", "Street", "Sport" };

	public int hasTractionModes = 1;
	public int tractionAxle;
	public bool hasVariableStabilizer = true;
	public int stabilizerMode;

	public string getTractionAxleStr() { return s_axles[tractionAxle % s_axles.Length]; }
	public string getStabilizerModeShortStr() { return s_stabilizers[stabilizerMode % s_stabilizers.Length]; }
}
