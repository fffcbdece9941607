namespace PlayerUtil
{
	/// <summary>
	/// Steps into the right lane for the evade length of the global config, so attacks on the
	/// centre lane miss. Attacks swiped meanwhile are queued for when it ends; nothing cuts it.
	/// </summary>
	public class EvadeRightState : BaseState
	{
		public override string GetName() { return "Evade Right State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);
			player.SetPosInLevel(1);

			string animName = "jaeger_evade_right";
			player.m_animation.Rewind(animName);
			player.m_animation.CrossFade(animName, 0.1f);
			m_animLength = TELBELOR_GlobalConfig.Instance.m_jaegerEvadeLength;
			player.PlayShortEvadeSound();
			if (player.m_camera != null)
			{
				player.m_camera.JaegerEvade(1, m_animLength);
			}
		}

		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			// StartState brings the player back to the centre lane.
			if (m_stateTime >= m_animLength && player.m_stateManager.m_nextState == null)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}

		public override bool CanQueueAttacks() { return true; }
	}
}
