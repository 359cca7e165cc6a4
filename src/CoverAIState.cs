using UnityEngine;

/// <summary>
/// Runs behind the nearest object tagged "Cover" (on the side away from the player) and fires from there:
/// aimed shots while the sight is free, blind fire over the cover while it is blocked. Without cover, or
/// after forceCoverExitTime seconds, it fights in NormalAIState.
/// </summary>
public class CoverAIState: State
{
	StateVariables sv = new StateVariables();
	Transform m_cover;
	float forceCoverExitTime = 20.0f;

	public override void Enter (AIController ac)
	{
		sv.col = Physics.OverlapSphere(ac.transform.position, ac.coverSearchRadius);
		float nearest = float.MaxValue;
		foreach(Collider c in sv.col)
		{
			float sqrDistance = (c.transform.position - ac.transform.position).sqrMagnitude;
			if(c.gameObject.tag == "Cover" && sqrDistance < nearest)
			{
				nearest = sqrDistance;
				m_cover = c.transform;
			}
		}
		sv.didNotFindCover = m_cover == null;
		ac.shootTimer = 0.0f;
	}

	public override void Execute (AIController ac)
	{
		sv.forceCoverExitTimer += Time.deltaTime;
		if(ac.targetProps.freeSight && ac.IsPlayerSpotted())
		{
			ac.targetLastPosition = ac.targetProps.lastVisiblePosition;
		}
		if(sv.didNotFindCover || sv.forceCoverExitTimer > forceCoverExitTime)
		{
			ac.ChangeCurrentState(new NormalAIState());
			return;
		}
		Vector3 away = m_cover.position - ac.targetProps.lastVisiblePosition;
		away.y = 0.0f;
		if(!ac.MoveTo(m_cover.position + away.normalized * 1.5f, ac.runSpeed))
		{
			return;
		}
		ac.RotateTo(ac.targetProps.lastVisiblePosition);
		ac.shootTimer += Time.deltaTime;
		if(ac.m_currentWeapon != AIController.WeaponType.RPG && ac.pistolBulletCount == 0)
		{
			ac.pistolReloadTimer += Time.deltaTime;
			ac.ReloadPistol();
			return;
		}
		float delay = ac.m_currentWeapon == AIController.WeaponType.RPG ? 10.0f : (ac.targetProps.freeSight ? ac.pistolShootDelay : ac.blindShootingDelay);
		if(ac.shootTimer > delay)
		{
			ac.Shoot(ac.m_currentWeapon);
		}
	}
}
