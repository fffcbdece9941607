namespace PlayerUtil
{
	/// <summary>
	/// Holds the guard until the block is released. Blocked hits play a hit clip and then go back
	/// to the guard. Only an evade (or a new block) cuts it.
	/// </summary>
	public class BlockState : BaseState
	{
		private bool m_playingHit = false;

		public override string GetName() { return "Block State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);

			string animName = "jaeger_block";
			player.m_animation.Rewind(animName);
			player.m_animation.CrossFade(animName, 0.1f);
			if (player.m_camera != null)
			{
				player.m_camera.JaegerStartBlock();
			}
		}

		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			// m_animLength holds the state time at which the last blocked-hit clip ends.
			if (m_playingHit && m_stateTime >= m_animLength)
			{
				m_playingHit = false;
				player.m_animation.CrossFade("jaeger_block", 0.1f);
			}
		}

		public override void Exit(com.sellaria.TELBELOR_Player player)
		{
			if (player.m_camera != null)
			{
				player.m_camera.JaegerEndBlock();
			}
		}

		public void BlockedHit(com.sellaria.TELBELOR_Player player, float hitHorizontalDir)
		{
			string animName;
			if (hitHorizontalDir < 0)
			{
				animName = "jaeger_block_hit_left";
			}
			else if (hitHorizontalDir > 0)
			{
				animName = "jaeger_block_hit_right";
			}
			else
			{
				animName = "jaeger_block_hit_mid";
			}

			player.m_animation.Rewind(animName);
			player.m_animation.Play(animName);
			m_animLength = m_stateTime + player.m_animation[animName].length;
			m_playingHit = true;
		}

		public void BlockReleased(com.sellaria.TELBELOR_Player player)
		{
			if (player.m_stateManager.m_nextState == null)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}

		public override bool CanBeInterruptedWithEvations() { return true; }
	}
}
