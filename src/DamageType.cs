/// <summary>
/// What kind of hit a WeaponDamage carries.
/// </summary>
public enum DamageType
{
	Bullet,
	Explosion
}
