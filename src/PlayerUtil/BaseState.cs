using UnityEngine;

namespace PlayerUtil
{
	/// <summary>
	/// A state of the player's fight. By default a state can neither be left for another one nor
	/// queue or be cut by attacks and evasions; the states override what they allow.
	/// </summary>
	public abstract class BaseState
	{
		protected float m_stateTime;
		protected float m_animLength;

		public virtual void Enter(com.sellaria.TELBELOR_Player player)
		{
			m_stateTime = 0f;
		}

		public virtual void Update(com.sellaria.TELBELOR_Player player)
		{
			m_stateTime += Time.deltaTime;
		}

		public virtual void Exit(com.sellaria.TELBELOR_Player player) { }

		public abstract string GetName();

		public virtual bool CanChangeState() { return false; }

		public virtual bool CanQueueAttacks() { return false; }

		public virtual bool CanBeInterruptedWithAttacks() { return false; }

		public virtual bool CanBeInterruptedWithEvations() { return false; }
	}
}
