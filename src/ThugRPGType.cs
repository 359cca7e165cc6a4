/// <summary>
/// How a thug's rocket aims: turned at the target once, or following it.
/// </summary>
public enum ThugRPGType
{
	Once,
	Follow
}

/// <summary>
/// Whether a rocket trigger starts the thug's shooting or ends it.
/// </summary>
public enum ThugCar_RPGTriggerType
{
	Start,
	End
}
