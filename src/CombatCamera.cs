/*
 * Drives a combat camera that eases toward targets through damped springs instead of jumping to
 * them. Each Update first recomputes a central pose from slow forward and sideways offsets. It
 * then takes the desired pose from the head of a timed event queue, or falls back to that central
 * pose, and springs the real position and look-at point toward it. The public callbacks feed this
 * state: some queue short camera-relative offsets, some change the forward or sideways targets,
 * and the rest start iTween rotation shakes. All poses are measured from the camera pose captured
 * in the constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using com.sellaria;

public class CombatCamera
{
	GameObject m_camera = null;
	Transform m_cameraTransform = null;
	Transform m_playerTransform = null;

	// Position of the player (we don't chack if player moves)
	Vector3 m_playerPos;
	/// <summary>
	/// Player right axis at construction, used for the left/right test in GetCombatPosition and for
	/// sizing the long evade.
	/// </summary>
	Vector3 m_playerRight;

	//Base position of the camera. No movements at all.
	Vector3 m_basePos;
	// Camera in universal movement;
	Vector3 m_centralPos;

	// Lookat position
	Vector3 m_baseLookatPos;
	/// <summary>
	/// Look-at point aimed for when no event is active; during a long evade UpdateCentralPosition
	/// blends it between the base and mirrored points.
	/// </summary>
	Vector3 m_centralLookatPos;
	Vector3 m_mirrorLookatPos; // when mirrored

	// Camera up position
	Vector3 m_baseUp;
	Vector3 m_currentUp; 
	Vector3 m_mirrorUp;



	// Current camera movement
	Vector3 m_currentPos;
	Vector3 m_desiredPos;
	
	// Current camera movement
	Vector3 m_currentLookatPos;
	Vector3 m_desiredLookatPos;

	// Current Forward Movement
	float m_currentFwMovement;
	/// <summary>
	/// Target for the forward push-in; it is reset to 0 once reached, so the camera pushes in and
	/// then drifts back.
	/// </summary>
	float m_desiredFwMovement;

	// Longitudinal position
	// 0: central, 1: right position
	float[] m_battlePos = new float[2] {0,0};
	// right movement
	float m_currentRightMovement;

	// changes in the position
	int m_desiredBattlePos;

	// list of events
	struct MovementEvents
	{
		public float time;
		/// <summary>
		/// Offsets are in camera-local axes, turned into world directions by CheckDesiredPosition.
		/// </summary>
		public Vector3 relativePos;
		public Vector3 relativeLookatPos;
		public MovementEvents(Vector3 rpos, Vector3 rlookatpos, float t)
		{
			relativePos = rpos;
			relativeLookatPos = rlookatpos;
			time = t;
		}
	}
	/// <summary>
	/// Only the head event is used; its time is a duration in seconds compared with m_timer, which
	/// is reset when an event is added or the head expires.
	/// </summary>
	List<MovementEvents> m_queueEvents = new List<MovementEvents>();

	// Spring variables
	Vector3 m_camVelocity;
	/// <summary>
	/// Spring velocities carried from frame to frame by Update.
	/// </summary>
	Vector3 m_lookatVelocity;

	float m_timer;

	public CombatCamera(string cameraName, Transform enemyTransform, Transform playerTransform)
	{
		m_camera = GameObject.Find(cameraName);
		// If no object has that name, every transform stays null: Update still steps the springs
		// but moves nothing, and ResetPosition needs a found camera.
		if (m_camera != null)
		{
			m_playerTransform = playerTransform;
			m_playerPos = playerTransform.position;
			m_playerRight = playerTransform.right;

			m_cameraTransform = m_camera.transform;

			m_basePos = m_cameraTransform.position;

			m_baseUp = m_cameraTransform.up;
			m_currentUp = m_baseUp;
			// Reflects the camera up vector across the plane perpendicular to the unit-length
			// player right axis: with right (1,0,0), up (0.2,0.98,0) becomes (-0.2,0.98,0), the
			// roll seen from the mirrored side.
			m_mirrorUp = m_baseUp - 2 * Vector3.Dot(m_baseUp, playerTransform.right) * playerTransform.right;
						
			m_centralPos = m_basePos;

			m_currentPos = m_basePos;
			m_desiredPos = m_basePos;

			// Useful only when player moves, not this case
			Vector3 lookAtVector = enemyTransform.position - m_basePos;
			// Point straight ahead of the camera at the camera-to-enemy distance, so the initial
			// aim is kept exactly.
			m_baseLookatPos = m_basePos + lookAtVector.magnitude * m_cameraTransform.forward;
			Vector3 origLookAtVector = m_baseLookatPos - enemyTransform.position;
			// Mirrors that point across the plane through the enemy perpendicular to the enemy's
			// right axis, giving the look-at target once the camera has crossed to the far side.
			m_mirrorLookatPos = m_baseLookatPos - 2 * Vector3.Dot(origLookAtVector, enemyTransform.right) * enemyTransform.right;

			m_centralLookatPos = m_baseLookatPos;

			m_currentLookatPos = m_baseLookatPos;
			m_desiredLookatPos = m_baseLookatPos;
		}
	}

	public void Update()
	{
		// Order matters: CheckDesiredPosition builds the desired pose from the central pose, so
		// that pose must be updated first.
		UpdateCentralPosition ();	
		CheckDesiredPosition ();

		// Spring of camera pos
		float dt = Time.deltaTime;

		float k = TELBELOR_GlobalConfig.Instance.m_cameraSpringStiffness;
		float c = TELBELOR_GlobalConfig.Instance.m_cameraSpringDamping;
		float mass = TELBELOR_GlobalConfig.Instance.m_cameraSpringMass;

		// Force = –k * (currentPos – restPos) - c * vel
		Vector3 distanceVector = m_currentPos - m_desiredPos;
		// Damped spring toward the desired point; the configured masses must be non-zero. With k
		// 10, c 2, mass 1, dt 0.1, an offset of 1 and no velocity, acceleration is -10, velocity
		// becomes -1 and the position moves 0.1 closer.
		Vector3 force = -k * distanceVector - c * m_camVelocity;

		// a = Force / mass;
		Vector3 acc = force / mass;

		// Integrate:
		m_camVelocity += acc * dt;
		// Velocity is updated before position, so this step already uses the new velocity.
		m_currentPos += m_camVelocity * dt;

		//Spring of camera lookat
		
		k = TELBELOR_GlobalConfig.Instance.m_camLookatSpringStiffness;
		c = TELBELOR_GlobalConfig.Instance.m_camLookatSpringDamping;
		mass = TELBELOR_GlobalConfig.Instance.m_camLookatSpringMass;
		
		// Force = –k * (currentPos – restPos) - c * vel
		Vector3 distanceLookatVector = m_currentLookatPos - m_desiredLookatPos;
		// Same spring for the look-at point, with its own stiffness, damping and mass.
		Vector3 forceLookat = -k * distanceLookatVector - c * m_lookatVelocity;
		
		// a = Force / mass;
		Vector3 accLookat = forceLookat / mass;
		
		// Integrate:
		m_lookatVelocity += accLookat * dt;
		m_currentLookatPos += m_lookatVelocity * dt;

		if (m_cameraTransform != null)
		{
			m_cameraTransform.position = m_currentPos;
			// Rotation is rebuilt every frame from the look-at point and up vector.
			m_cameraTransform.LookAt(m_currentLookatPos, m_currentUp);
		}
	}

	void CheckDesiredPosition()
	{
		// The timer runs even with an empty queue; callers reset it to 0 when they add an event.
		m_timer += Time.deltaTime;
		
		if (m_queueEvents.Count > 0 && m_cameraTransform != null)
		{
			MovementEvents evt = m_queueEvents[0];
			// The head event holds while elapsed time is within its duration; its offsets are
			// rotated by the camera's current orientation.
			if (m_timer <= evt.time)
			{
				m_desiredPos = m_centralPos + m_cameraTransform.TransformDirection(evt.relativePos);
				m_desiredLookatPos = m_centralLookatPos + m_cameraTransform.TransformDirection(evt.relativeLookatPos);
			}
			else
			{
				// Expired: drop it and restart the timer so the next queued event gets its full
				// duration; this frame targets the central pose.
				m_queueEvents.RemoveAt(0);
				m_desiredPos = m_centralPos;
				m_desiredLookatPos = m_centralLookatPos;
				m_timer = 0;
			}
		}
		else
		{
			m_desiredPos = m_centralPos;
			m_desiredLookatPos = m_centralLookatPos;
		}
	}

	void UpdateCentralPosition()
	{
		float dt = Time.deltaTime;

		// Forward offset rises at the forward speed to its target; on arrival the target becomes
		// 0, so it then falls back at the back speed. Example: a target of 0.5 is reached, then
		// the value shrinks to 0 and stays there.
		if (m_currentFwMovement <= m_desiredFwMovement)
		{
			m_currentFwMovement += TELBELOR_GlobalConfig.Instance.m_cameraMoveFwSpeed * dt;
			if (m_currentFwMovement >= m_desiredFwMovement) 
			{
				// Stop
				m_currentFwMovement = m_desiredFwMovement;
				m_desiredFwMovement = 0;
			}
		}
		else if (m_currentFwMovement > m_desiredFwMovement)
		{
			m_currentFwMovement -= TELBELOR_GlobalConfig.Instance.m_cameraMoveBackSpeed * dt; 
			if (m_currentFwMovement <= m_desiredFwMovement) 
			{
				// Stop
				m_currentFwMovement = m_desiredFwMovement;
			}
		}

		// Sideways offset moves at constant speed toward 0 or the stored far-side value, chosen by
		// m_desiredBattlePos, and is clamped so it never overshoots.
		float movement = m_battlePos[m_desiredBattlePos];
		if (m_currentRightMovement < movement)
		{
			m_currentRightMovement += TELBELOR_GlobalConfig.Instance.m_cameraLongEvadeSpeed * dt;
			if (m_currentRightMovement >= movement) 
			{
				// Stop
				m_currentRightMovement = movement;
			}
		}
		else if (m_currentRightMovement > movement)
		{
			m_currentRightMovement -= TELBELOR_GlobalConfig.Instance.m_cameraLongEvadeSpeed * dt;
			if (m_currentRightMovement <= movement) 
			{
				// Stop
				m_currentRightMovement = movement;
			}
		}

		if (m_battlePos[1] != 0f)
		{
			// t is the fraction of the sideways trip done. With m_battlePos[1] at -8 and the
			// offset at -2, t is 0.25, putting up and look-at a quarter of the way to their
			// mirrored values; up is renormalized because a blend of two unit vectors is shorter.
			float t = m_currentRightMovement / m_battlePos[1];

			m_currentUp = (m_mirrorUp * t + m_baseUp * (1-t)).normalized;
			m_centralLookatPos = m_mirrorLookatPos * t + m_baseLookatPos * (1-t);
		}
		
		if (m_playerTransform != null && m_cameraTransform != null)
		{
			// Sideways offset runs along the player's current right axis, and the forward offset
			// along the camera's current forward axis.
			m_centralPos = m_basePos + m_playerTransform.TransformDirection(new Vector3(m_currentRightMovement, 0, 0)) + 
				m_cameraTransform.TransformDirection(new Vector3(0, 0, m_currentFwMovement));
		}
	}

	// EVENTS CALLBACKS
	public void JaegerHit(float VDir, float Hdir, float time)
	{
		// Push-in grows from the current amount and is clamped between 0 and the configured limit.
		m_desiredFwMovement = m_currentFwMovement + TELBELOR_GlobalConfig.Instance.m_cameraFwPerHit;
		m_desiredFwMovement = Mathf.Clamp(m_desiredFwMovement, 0, TELBELOR_GlobalConfig.Instance.m_cameraFwLimit);
	}

	public void JaegerStartHit(float VDir, float Hdir, float time)
	{
		Vector3 movement = new Vector3(Hdir, VDir, 0);
		// Only the direction is kept; a zero input stays zero under Unity's Normalize.
		movement.Normalize();

		// Appended behind any queued events, lasting 20% of the given time.
		m_queueEvents.Add(new MovementEvents(movement * TELBELOR_GlobalConfig.Instance.m_cameraHitDirLength, new Vector3(0, 0, 0), time * 0.2f));

		m_timer = 0;
	}

	public void JaegerEvade(float Hdir, float time)
	{
		float moveVal = Hdir * TELBELOR_GlobalConfig.Instance.m_cameraEvadeMovement;

		m_queueEvents.Clear();
		// Replaces the queue with a sideways look-at shift for half the given time, turning the
		// camera without moving it.
		m_queueEvents.Add(new MovementEvents(new Vector3(0, 0, 0), new Vector3(moveVal, 0, 0), time * 0.5f));

		m_timer = 0;
	}

	public void JaegerLongEvade(float Hdir, float time)
	{
		if (m_battlePos[1] == 0)
		{
			// First call only: the far-side offset is twice the player's sideways distance from
			// the camera base, minus half the player's long-evade move, signed against Hdir.
			// Example: distance 5, move 2 and Hdir 1 give -8.
			float dist = Mathf.Abs(Vector3.Dot(m_playerPos - m_basePos, m_playerRight)) - TELBELOR_GlobalConfig.Instance.m_longEvadePlayerMovement*0.5f;
			m_battlePos[1] = -Hdir * dist * 2;
		}

		// Each call toggles between the central and far side.
		m_desiredBattlePos = (m_desiredBattlePos + 1) % 2;
	}

	public void JaegerStartBlock()
	{
		m_queueEvents.Clear(); // empty the queue
		// Raises the camera by the block amount, with a duration long enough to last until
		// JaegerEndBlock clears the queue.
		m_queueEvents.Add(new MovementEvents(new Vector3(0, TELBELOR_GlobalConfig.Instance.m_cameraBlockMovement, 0), new Vector3(0, 0, 0), 1000000f));
		m_timer = 0;
	}

	public void JaegerEndBlock()
	{
		m_queueEvents.Clear(); // empty the queue
	}
	public void JaegerReaction(float Hdir, float time)
	{
		// Hdir of 1 or more rolls one way and -1 or less the other; anything in between shakes
		// about the vertical axis with the movement intensity.
		if (Hdir >= 1) {
			iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeRotationIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeLength, "ignoretimescale", true));
		} else if(Hdir <= -1){
			iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, -1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeRotationIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeLength, "ignoretimescale", true));
		}
		else
		{
			iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, -1, 0) * TELBELOR_GlobalConfig.Instance.m_cameraShakeMovementIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeLength, "ignoretimescale", true));
		}
	}

	/// <summary>
	/// These shake callbacks differ only in their intensity and length settings; each rolls about
	/// the view axis and ignores time scale.
	/// </summary>
	public void JaegerParry()
	{
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeParryIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeParryLength, "ignoretimescale", true));
	}

	public void JaegerHit()
	{		
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeHitIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeHitLength, "ignoretimescale", true));
	}

	public void JaegerSpecialHit()
	{		
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeSpecialHitIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeSpecialHitLength, "ignoretimescale", true));
	}

	public void JaegerLastSpecialHit()
	{		
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeLastSpecialHitIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeLastSpecialHitLength, "ignoretimescale", true));
	}

	public void JaegerScratch()
	{
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeScratchIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeScratchLength, "ignoretimescale", true));
	}

	public void JaegerBlockHit()
	{
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeJaegerBlockIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeJaegerBlockLength, "ignoretimescale", true));
	}

	public void KaijuBlockHit()
	{
		iTween.ShakeRotation (m_camera, iTween.Hash ("amount", new Vector3 (0, 0, 1) * TELBELOR_GlobalConfig.Instance.m_cameraShakeKaijuBlockIntensity, "time", TELBELOR_GlobalConfig.Instance.m_cameraShakeKaijuBlockLength, "ignoretimescale", true));
	}

	public void JaegerEvent(float VDir, float Hdir, float time)
	{
		// Here the time is the time until the event happens
		m_queueEvents.Clear();
		// The same offset is applied to position and look-at, so the camera slides without
		// turning; the values are raw and unscaled, and last half the time until the event.
		m_queueEvents.Add(new MovementEvents(new Vector3(Hdir, VDir, 0), new Vector3(Hdir, VDir, 0), time*0.5f));
		m_timer = 0;
	}

	public TELBELOR_Player.CombatPosition GetCombatPosition()
	{
		Vector3 dirVector = m_playerPos  - m_basePos;
		// Sign of the player's offset from the camera base along the player's right axis; exactly
		// 0 counts as right.
		float dist = Vector3.Dot(dirVector, m_playerRight);

		if (dist < 0)
		{
			return TELBELOR_Player.CombatPosition.CP_LEFT;
		}

		return TELBELOR_Player.CombatPosition.CP_RIGHT;
	}

	public void ResetPosition()
	{
		// Only the transform is snapped; the spring state is kept, so the next Update places the
		// camera at the spring position again.
		m_cameraTransform.position = m_basePos;
		m_cameraTransform.LookAt(m_baseLookatPos, m_baseUp);
	}

	public void SetPlayerPos(Vector3 pos)
	{
		// Used only by GetCombatPosition and the first JaegerLongEvade; the camera does not follow
		// it.
		m_playerPos = pos;
	}
}
