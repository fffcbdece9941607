namespace PlayerUtil
{
	/// <summary>
	/// One melee swing in m_attackDir. The clip's events drive it: IncomingAttackJaeger starts the
	/// swing for real, TeleportAttack lands it and OnAttackFinished ends it. Before the real start
	/// and after the hit it can be cut by a block or an evade; after the hit also by the next
	/// attack or a parry.
	/// </summary>
	public class AttackState : BaseState
	{
		public com.sellaria.TELBELOR_Player.AttackDirection m_attackDir;

		private bool m_realStart = false;
		private bool m_attackHit = false;
		private bool m_teleport = false;

		public AttackState(com.sellaria.TELBELOR_Player.AttackDirection direction)
		{
			m_attackDir = direction;
		}

		public override string GetName() { return "Attack State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);
			player.m_currentAttackDirection = m_attackDir;
			player.SetAttackDirValues(m_attackDir);
			player.OnAttackFeedback(m_attackDir);

			m_animLength = PlaySwing(player, player.GetAttackAnimName(m_attackDir));
		}

		// Plays a swing and answers its length at its speed. The speed stat scales every swing; a heavy
		// melee weapon (negative speed mod) slows it by half its mod, e.g. -0.5 gives 75% of the speed.
		internal static float PlaySwing(com.sellaria.TELBELOR_Player player, string animName)
		{
			float speed = player.GetAnimationSpeedMultiplier() * (1 + player.m_weaponSpeedMod * 0.5f);
			player.m_animation.Rewind(animName);
			player.m_animation.CrossFade(animName, 0.1f);
			player.m_animation[animName].speed = speed;
			return player.m_animation[animName].length / speed;
		}

		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			// The swing reached the enemy: the camera lunges with it.
			if (m_teleport)
			{
				m_teleport = false;
				if (player.m_camera != null)
				{
					player.m_camera.JaegerHit(player.GetHitVerticalDir(), player.GetHitHorizontalDir(), m_animLength);
				}
			}
		}

		public override void Exit(com.sellaria.TELBELOR_Player player)
		{
			player.m_attackFeedback.renderer.enabled = false;
		}

		public void AttackRealStart(com.sellaria.TELBELOR_Player player)
		{
			m_realStart = true;
			player.PlayAttackSound();
			if (player.m_camera != null)
			{
				player.m_camera.JaegerStartHit(player.GetHitVerticalDir(), player.GetHitHorizontalDir(), m_animLength);
			}
		}

		public void SetAttackHit()
		{
			m_attackHit = true;
		}

		public void TeleportAttack()
		{
			m_teleport = true;
		}

		public void AttackFinished(com.sellaria.TELBELOR_Player player)
		{
			// A change asked for already (a chained attack, a hit reaction) wins over going idle.
			if (player.m_stateManager.m_nextState == null)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}

		public override bool CanQueueAttacks() { return true; }

		public override bool CanBeInterruptedWithAttacks() { return m_attackHit; }

		public override bool CanBeInterruptedWithEvations() { return !m_realStart || m_attackHit; }
	}
}
