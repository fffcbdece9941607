/*
 * Runs an enemy's weakness window as one state of its state machine. Enter sets a short window and
 * a longer hard cap; each GotHit restarts the short window. Update counts both down and sets the
 * animator's EndWeakness flag when either one runs out. If a special or weapon attack is running,
 * the timers are set aside until the attack ends, and then a stun plays before the window closes.
 * Each frame also fades the enemy's emissive glow. Exit clears EndWeakness, the incoming attack
 * direction parameters and the enemy's weakness extra time.
 */
using UnityEngine;

namespace EnemyUtil
{
    public class OpenState : BaseState
    {
        private float m_stateMinTimeLeft;
        private float m_stateMaxTimeLeft;
        private float m_stunLength;
        private float m_stateMinLength;

        protected float m_emissiveMatMin;
        protected float m_emissiveMatMax;
        protected float m_emissiveMatTimeMax;

        private bool m_openSpecialAttack = false;
        private bool m_isStun = false;

        public override string GetName()
        {
            return "Open State";
        }

        public override void Enter(TELBELOR_Enemy enemy)
        {
            base.Enter(enemy);

            m_stateMinLength = TELBELOR_GlobalConfig.Instance.m_kaijuMinWeaknessTime;
            // The cap is the configured weakness time (or its tutorial value), plus the support
            // item bonus, plus the enemy's stored extra time, which is read and reset here. For
            // example, 5 + 1 + 2 gives 8 seconds.
            m_stateMaxTimeLeft = TELBELOR_GlobalConfig.Instance.m_kaijuMaxWeaknessTime;
            if (TELBELOR_GameManager.Instance.IsTutorial())
                m_stateMaxTimeLeft = TELBELOR_GlobalConfig.Instance.m_kaijuMaxTutorialWeaknessTime;

            m_stateMaxTimeLeft += TELBELOR_LevelManager.Instance.GetSupportItemEffectWeakness();
            m_stateMaxTimeLeft += enemy.GetWeaknessExtraTimeAndResetValue();

            m_stateMinTimeLeft = m_stateMinLength;

            m_emissiveMatMin = TELBELOR_GlobalConfig.Instance.m_kaijuEmissiveValueMin;
            m_emissiveMatMax = TELBELOR_GlobalConfig.Instance.m_kaijuEmissiveValueMax;
            m_emissiveMatTimeMax = TELBELOR_GlobalConfig.Instance.m_kaijuEmissiveTime;
            if (TELBELOR_LevelManager.Instance.IsOnSpecialOrWeaponAttack())
            {
                m_openSpecialAttack = true;
            }

            TELBELOR_GameManager.Instance.ShowTutorial(true, true);
            // In the extra-damage tutorial both timers become 10000 seconds, which keeps the
            // window open in practice.
            if (TELBELOR_GameManager.Instance.AddExtraDamageTutorial())
            {
                m_stateMinTimeLeft = 10000;
                m_stateMaxTimeLeft = 10000;
            }
        }

        public override void Update(TELBELOR_Enemy enemy)
        {
            base.Update(enemy);

            // Nothing advances during a finisher, not even the glow fade.
            if (enemy.IsOnFinisher())
                return;

            float dTime = Time.deltaTime;
            m_stateMinTimeLeft -= dTime;
            m_stateMaxTimeLeft -= dTime;
            m_stunLength -= dTime;

            bool isOnSpecialOrWeaponAttack = TELBELOR_LevelManager.Instance.IsOnSpecialOrWeaponAttack();
            // Once a special attack is seen, the flag stays set. On the frame the attack ends, the
            // stun starts with the enemy's stun length, and from then on the ordinary timers no
            // longer close the state.
            if (m_openSpecialAttack || isOnSpecialOrWeaponAttack)
            {
                m_openSpecialAttack = true;
                if (!isOnSpecialOrWeaponAttack)
                {
                    enemy.m_animator.SetFloat("IsStun", 1.0f);
                    m_stunLength = enemy.m_stunLength;
                    m_isStun = true;
                    m_openSpecialAttack = false;
                }
            }
            else if (m_isStun)
            {
                if (m_stunLength <= 0)
                    enemy.m_animator.SetBool("EndWeakness", true);
            }
            else if(m_stateMinTimeLeft <= 0 || m_stateMaxTimeLeft <= 0)
            {
                enemy.m_animator.SetBool("EndWeakness", true);
            }

            // Mathf.Lerp clamps the factor to 0..1, so the glow falls from max to min over
            // m_emissiveMatTimeMax seconds and then holds. With a 2 second fade, 1 second in gives
            // the midpoint. Writing to sharedMaterial changes every renderer that uses that
            // material.
            float emissive_factor = m_stateTime  / m_emissiveMatTimeMax;
            float newEmissive = Mathf.Lerp(m_emissiveMatMax, m_emissiveMatMin, emissive_factor);
            for (int i = 0; i < enemy.m_emissiveRenderer.Length; i++)
            {
                enemy.m_emissiveRenderer[i].sharedMaterial.SetFloat("_Multiplier", newEmissive);
            }
        }

        public override void Exit(TELBELOR_Enemy enemy)
        {
            enemy.m_animator.SetBool("EndWeakness", false);
            enemy.m_animator.SetInteger("IncomingAttDir", 0);
            enemy.m_animator.SetInteger("IncomingAttVecticalDir", 0);

            enemy.SetWeaknessExtraTime(0);
        }

        public void GotHit()
        {
            m_stateMinTimeLeft = m_stateMinLength;
            if (TELBELOR_GameManager.Instance.AddExtraDamageTutorial())
            {
                m_stateMinTimeLeft = 10000;
            }
        }
    }
}
