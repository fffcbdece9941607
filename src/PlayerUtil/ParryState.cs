/*
 * Player state that plays the parry clip matching the attack direction, triggers parry effects,
 * permits state changes after the first tenth of the clip and queues StartState when the clip
 * ends.
 */
using UnityEngine;

namespace PlayerUtil
{
	public class ParryState : BaseState
	{
		/// <summary>
		/// Becomes true once state time passes 10% of the clip and stays true for the rest of the
		/// state.
		/// </summary>
		bool canChangeState = false;
		private com.sellaria.TELBELOR_Player.AttackDirection m_parryDir;
	
		public ParryState(com.sellaria.TELBELOR_Player.AttackDirection direction)
		{
			m_parryDir = direction;
		}
	
		public override string GetName() { return "Parry State"; }
	
		public override void Enter(com.sellaria.TELBELOR_Player player)
		{
			base.Enter(player);
			string animString;
			// Attacks from the right play a left parry clip and vice versa; unlisted directions
			// fall back to the right high clip.
			switch (m_parryDir)
			{
				case com.sellaria.TELBELOR_Player.AttackDirection.AD_RIGHT:
					animString = "jaeger_parry_left_mid_end";
				
					break;
				case com.sellaria.TELBELOR_Player.AttackDirection.AD_RIGHT_UP:
					animString = "jaeger_parry_left_end";
					
					break;
				case com.sellaria.TELBELOR_Player.AttackDirection.AD_RIGHT_DOWN:
					animString = "jaeger_parry_left_low_end";
				
					break;
				case com.sellaria.TELBELOR_Player.AttackDirection.AD_LEFT:
					animString = "jaeger_parry_right_mid_end";
					
					break;
				case com.sellaria.TELBELOR_Player.AttackDirection.AD_LEFT_UP:
					animString = "jaeger_parry_right_end";
					
					break;
				case com.sellaria.TELBELOR_Player.AttackDirection.AD_LEFT_DOWN:
					animString = "jaeger_parry_right_low_end";
					
					break;
				default:
					animString = "jaeger_parry_right_end";
					break;
			}
			// Rewinding first restarts the clip from its beginning if it is already playing.
			player.m_animation.Rewind(animString);
			player.m_animation.Play(animString);
			m_animLength = player.m_animation[animString].length; // for simpler comparisons
			TELBELOR_FXManager.Instance.OnPlayerParry();
		}
	
		public override void Update(com.sellaria.TELBELOR_Player player)
		{
			base.Update(player);
			// With a 1.2 s clip, state changes open at 0.12 s and StartState is queued at 1.2 s.
			if (m_stateTime >= m_animLength)
			{
				player.m_stateManager.m_nextState = new StartState();
			}
			else if (m_stateTime >= m_animLength * 0.1f)
			{
				canChangeState = true;
			}
		}
	

		public override void Exit(com.sellaria.TELBELOR_Player player)
		{
			player.m_attackFeedback.renderer.enabled = false;
		}

		public override bool CanChangeState() { return canChangeState; }

		/// <summary>
		/// Attacks can be queued during the whole parry, independent of canChangeState.
		/// </summary>
		public override bool CanQueueAttacks() { return true; }
	}
}
