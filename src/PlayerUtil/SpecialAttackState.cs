using UnityEngine;

namespace PlayerUtil
{
	/// <summary>
	/// The momentum special: waits out the tap charge, then plays the swings of a randomly picked
	/// config set one by one, each ended by its clip's OnAttackFinished. Nothing cuts it; when it
	/// is left the special is over for the player and the level.
	/// </summary>
	public class SpecialAttackState : BaseState
	{
		// 1-based number of the swing playing; 0 while the charge runs.
		public int m_currentAttack = 0;

		public override string GetName() { return "Special Attack State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);
			m_currentAttack = 0;
			player.m_specialAttackConfig = player.m_specialAttackConfigSet[Random.Range(0, player.m_specialAttackConfigSet.Length)];
			player.SwitchSpecialAttackFx(true);
		}

		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			// The first swing starts once the level manager has ended the tap charge (and added its
			// extra damage).
			if (m_currentAttack == 0 && !TELBELOR_LevelManager.Instance.OnSpecialAttackChargeTime())
			{
				StartNextAttack(player);
			}
		}

		public override void Exit(com.sellaria.TELBELOR_Player player)
		{
			player.SwitchSpecialAttackFx(false);
			player.EndLastHitSpecial();
			player.SetIsSpecialAttack(false);
			TELBELOR_LevelManager.Instance.EndSpecialOrWeaponAttack();
		}

		public void AttackFinished(com.sellaria.TELBELOR_Player player)
		{
			if (m_currentAttack == 0)
			{
				return;
			}

			if (m_currentAttack < player.m_specialAttackConfig.Length)
			{
				StartNextAttack(player);
			}
			else if (player.m_stateManager.m_nextState == null)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}

		private void StartNextAttack(com.sellaria.TELBELOR_Player player)
		{
			m_currentAttack++;
			com.sellaria.TELBELOR_Player.AttackDirection dir = (com.sellaria.TELBELOR_Player.AttackDirection)player.m_specialAttackConfig[m_currentAttack - 1];
			player.m_currentAttackDirection = dir;
			player.SetAttackDirValues(dir);

			m_animLength = AttackState.PlaySwing(player, player.GetAttackAnimName(dir));

			player.PlaySpecialAttackSound(m_currentAttack - 1);

			// The last swing lands with the last-hit camera and slow motion.
			if (m_currentAttack == player.m_specialAttackConfig.Length)
			{
				player.SetLastHitSpecial();
			}
		}
	}
}
