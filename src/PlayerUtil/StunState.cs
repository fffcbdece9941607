/*
 * Marks the player stunned, cross-fades into the long stun clip over 0.4 s, and when state time
 * reaches the clip length queues StartState; Exit clears the stun flag.
 */
using UnityEngine;
	
namespace PlayerUtil
{
	public class StunState : BaseState
	{
		public StunState()
		{

		}
	
		public override string GetName() { return "Stun State"; }
	
		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);
			player.SetIsStunned(true);
		
			string animName = "jaeger_long_stun";
			player.m_animation.Rewind(animName);
			player.m_animation.CrossFade(animName, 0.4f);
			m_animLength = player.m_animation[animName].length; // for simpler comparisons
		}
	
		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			if (m_stateTime >= m_animLength)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
		}
	
		public override void Exit(com.sellaria.TELBELOR_Player player)
		{
			// Cleared here so any exit, not only the timeout, ends the stun.
			player.SetIsStunned(false);
		}
	}
}
