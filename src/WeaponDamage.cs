using UnityEngine;

public enum DamageType {
	Bullet,
	Explosion
}

/// <summary>
/// The weapon a bullet came from; the firing weapons name their own.
/// </summary>
public enum WeaponName {
}

/// <summary>
/// Data carried with a hit; each subclass sets damageType in its constructor.
/// </summary>
public abstract class WeaponDamage
{
    public float damage;
    public GameObject damager;
    public DamageType damageType;

    public WeaponDamage(float a_damage, GameObject a_damager)
    {
        damage = a_damage;
        damager = a_damager;
    }
}


/// <summary>
/// A hitscan hit, carrying the ray and hit point so receivers can place effects and knockback.
/// </summary>
public class BulletDamage : WeaponDamage
{
    public Ray ray;
    public RaycastHit hit;
    public WeaponName weapon;

    public BulletDamage(float a_damage, GameObject a_damager, 
                        Ray a_ray, RaycastHit a_hit, WeaponName a_weapon)
                        : base(a_damage, a_damager)
    {
        damageType = DamageType.Bullet;
        ray = a_ray;
        hit = a_hit;
        weapon = a_weapon;
    }
}


/// <summary>
/// An area hit; receivers use position, power and radius for falloff and force.
/// </summary>
public class ExplosionDamage : WeaponDamage
{
    public Vector3 explosionPos;
    public float power;
    public float radius;

    public ExplosionDamage(float a_damage, GameObject a_damager,
                           Vector3 a_pos, float a_power, float a_radius)
                           : base(a_damage, a_damager)
    {
        damageType = DamageType.Explosion;
        explosionPos = a_pos;
        power = a_power;
        radius = a_radius;
    }
}
