namespace PlayerUtil
{
	/// <summary>
	/// Idle guard in the centre lane. Every other state returns here, and from here anything may
	/// follow.
	/// </summary>
	public class StartState : BaseState
	{
		public override string GetName() { return "Start State"; }

		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);
			// Back in the centre lane, where the enemy's centre attacks reach; weapon and special
			// attacks move the player out of every lane while they run.
			player.SetPosInLevel(0);

			string animName = "jaeger_idle";
			player.m_animation.CrossFade(animName, 0.2f);
		}

		public override bool CanChangeState() { return true; }

		public override bool CanQueueAttacks() { return true; }
	}
}
