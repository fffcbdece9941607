namespace PlayerUtil
{
	/// <summary>
	/// Staggers from an unblocked hit, on the side it came from, for the length of the clip.
	/// Nothing cuts it.
	/// </summary>
	public class ReactionState : BaseState
	{
		private float m_hitHorizontalDir;

		public ReactionState(float hitHorizontalDir)
		{
			m_hitHorizontalDir = hitHorizontalDir;
		}

		public override string GetName() { return "Reaction State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);

			string animName;
			if (m_hitHorizontalDir < 0)
			{
				animName = "jaeger_reaction_left";
			}
			else if (m_hitHorizontalDir > 0)
			{
				animName = "jaeger_reaction_right";
			}
			else
			{
				animName = "jaeger_reaction_mid";
			}

			player.m_animation.Rewind(animName);
			player.m_animation.CrossFade(animName, 0.1f);
			m_animLength = player.m_animation[animName].length; // for simpler comparisons
			if (player.m_camera != null)
			{
				player.m_camera.JaegerReaction(m_hitHorizontalDir, m_animLength);
			}
		}

		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			if (m_stateTime >= m_animLength && player.m_stateManager.m_nextState == null)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}
	}
}
