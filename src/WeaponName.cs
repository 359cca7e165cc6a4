/// <summary>
/// The weapon a BulletDamage came from: the player's pistol and turret, the soldiers' pistol and RPG.
/// </summary>
public enum WeaponName
{
	Pistol,
	Turret,
	EnemyPistol,
	EnemyRPG
}
