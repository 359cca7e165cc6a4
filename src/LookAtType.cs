/// <summary>
/// How LookAt turns its object: once at start, or every physics step. The code names the one-shot
/// value both ONCE and Once, so both mean the same.
/// </summary>
public enum LookAtType
{
	ONCE,
	Repeat,
	Once = ONCE
}
