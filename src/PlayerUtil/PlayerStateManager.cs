namespace PlayerUtil
{
	/// <summary>
	/// Runs the player's current state. A state change is asked for through m_nextState and made on
	/// the next Update: the old state exits before the new one enters.
	/// </summary>
	public class PlayerStateManager
	{
		private BaseState m_currentState;
		public BaseState m_nextState;

		private com.sellaria.TELBELOR_Player m_player;

		public PlayerStateManager(com.sellaria.TELBELOR_Player player)
		{
			m_player = player;
			m_currentState = new StartState();
			m_currentState.Enter(m_player);
		}

		public void Update()
		{
			m_currentState.Update(m_player);

			if (m_nextState != null)
			{
				m_currentState.Exit(m_player);
				m_currentState = m_nextState;
				m_currentState.Enter(m_player);
				m_nextState = null;

				m_player.ChangedState();
			}
		}

		public BaseState GetCurrentState()
		{
			return m_currentState;
		}

		public bool IsInBlockState()
		{
			return m_currentState is BlockState;
		}

		public bool IsInEvadeState()
		{
			return m_currentState is EvadeLeftState || m_currentState is EvadeRightState;
		}
	}
}
