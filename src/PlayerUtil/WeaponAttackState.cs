namespace PlayerUtil
{
	/// <summary>
	/// Fires the ranged weapon for the length of the weapon clip. The clip's events switch the
	/// cameras (SetAttackWeaponCamara, SetGameCamera), arm and land the shot (triggerWeapon,
	/// HitKaiju) and stagger the enemy (HitWeaponReaction). Nothing cuts it; when it is left the
	/// weapon attack is over for the player and the level.
	/// </summary>
	public class WeaponAttackState : BaseState
	{
		public override string GetName() { return "Weapon Attack State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);

			string animName = "jaeger_weapon_attack";
			player.m_animation.Rewind(animName);
			player.m_animation.CrossFade(animName, 0.1f);
			m_animLength = player.m_animation[animName].length; // for simpler comparisons
		}

		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			if (m_stateTime >= m_animLength && player.m_stateManager.m_nextState == null)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}

		public override void Exit(com.sellaria.TELBELOR_Player player)
		{
			player.SetIsWeaponAttack(false);
			TELBELOR_LevelManager.Instance.EndSpecialOrWeaponAttack();
		}
	}
}
