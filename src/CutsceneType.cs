/// <summary>
/// Kind of cutscene a PlayerCutsceneProvider plays: the hero on foot or in a car.
/// </summary>
public enum CutsceneType
{
	TPS,
	Car
}
