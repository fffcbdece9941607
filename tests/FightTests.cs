/*
 * Plays whole fights through the fight scene's input, animation events and HUD, and checks health,
 * popups, counters, profile totals and scene changes. Most tests call StartFight, which runs an
 * optional profile setup, starts a custom match, builds the level and caches the level, player and
 * enemy in the three fields. It then ends the intro sequence so the player has control. The other
 * steps call FightScene's static helpers unqualified and advance the engine by frames. Because the
 * base class fails a test on any logged exception, a script error in any step also fails it.
 */
using UnityEngine;
using Xunit;
using com.sellaria;
using static FightScene;

public class FightTests : GameTest
{
	/// <summary>
	/// GetComponent is called on what GameObject.Find returns, so a missing object throws instead
	/// of yielding a null slider, and the test fails at the lookup.
	/// </summary>
	static UISlider Slider(string name) { return GameObject.Find(name).GetComponent<UISlider>(); }

	/// <summary>
	/// Reads the text of the popup's front_label child; each assertion on it sees only the latest
	/// popup, so it must follow the action that shows it.
	/// </summary>
	static string Popup { get { return GameObject.Find("HUD_POPUP").transform.Find("front_label").GetComponent<UILabel>().text; } }

	/// <summary>
	/// StartFight overwrites these three fields each time, so after a second StartFight in one test
	/// they refer to the new fight.
	/// </summary>
	TELBELOR_LevelManager m_level;
	TELBELOR_Player m_player;
	TELBELOR_Enemy m_enemy;

	void StartFight(System.Action setup = null)
	{
		// The setup runs before StartCustomMatch so weapon, support and profile values are in
		// place when the match is built. J23 shows the start reading them: an AirSupportCount of 2
		// reads 1 once the fight begins.
		if (setup != null)
			setup();
		StartCustomMatch();
		m_level = Build();
		m_player = Player;
		m_enemy = Enemy;
		// J18 shows input blocked while the intro plays and free after EndSequence, so StartFight
		// hands back a fight the player can act in.
		EndSequence();
	}

	/// <summary>
	/// Sending down as false releases a held button such as BUT_Defense. The frame after the
	/// message lets the button's handler take effect before the caller asserts.
	/// </summary>
	static void Press(string button, bool down = true)
	{
		GameObject.Find(button).SendMessage("OnPress", down);
		EngineLoop.Frame();
	}

	/// <summary>
	/// All the named messages reach the player in the given order within one frame, then one frame
	/// runs. This plays a clip's animation events by hand, as in J22's weapon shot.
	/// </summary>
	void Send(params string[] events)
	{
		foreach (string e in events)
			m_player.SendMessage(e);
		EngineLoop.Frame();
	}

	[Fact]
	public void J18_StartSpawnsFightersAndIntroEndGivesControlWithFullBars()
	{
		// This test skips StartFight because it checks the state while the intro is still playing.
		StartCustomMatch();
		TELBELOR_LevelManager level = Build();

		Assert.Equal("Sydney_1", Application.loadedLevelName);
		TELBELOR_Player player = Player;
		TELBELOR_Enemy enemy = Enemy;
		Assert.NotNull(player);
		Assert.NotNull(enemy);
		Assert.True(level.m_introSequence.IsPlaying);
		Assert.True(player.IsInputBlocked());
		// A fresh profile starts at zero battles, so the match start alone accounts for the count
		// of 1.
		Assert.Equal(1, Profile.totalBattles);

		EndSequence();
		Assert.False(player.IsInputBlocked());
		Assert.True(enemy.m_animator.enabled);
		Assert.Equal(1f, Slider("Health_J").sliderValue);
		Assert.Equal(1f, Slider("Health_K").sliderValue);
		Assert.Equal(player.m_startHealth, player.m_health);
		// one division a hundred points of the robot's health, one at each enemy phase threshold above zero
		Assert.NotNull(GameObject.Find("Health_J_Division0"));
		Assert.Null(GameObject.Find("Health_J_Division1"));
		Assert.Equal(150f, GameObject.Find("Health_K_Division0").transform.localPosition.x);
		Assert.Null(GameObject.Find("Health_K_Division1"));

		// a walker on the stage goes along its path's nodes up to the last but one, and leaves them in place
		Transform[] nodes = new Transform[3];
		// The three nodes stand at z 2, 4 and 6.
		for (int i = 0; i < 3; i++)
			(nodes[i] = new GameObject("Node" + i).transform).position = new Vector3(0f, 0f, 2f + 2f * i);
		TELBELOR_Path walker = Make<TELBELOR_Path>();
		walker.nodes = nodes;
		EngineLoop.Run(60);
		// The first node stays at z 2, so the walk leaves its nodes where they are. The walker
		// ends within 0.2 of node 1 at z 4, the last node but one.
		Assert.Equal(2f, nodes[0].position.z);
		Assert.True(Vector3.Distance(nodes[1].position, walker.transform.position) < 0.2f);
	}

	[Fact]
	public void J19_SwipesHurtAnOpenEnemyAreBlockedByAnIdleOneAndFillMomentum()
	{
		StartFight();
		// Before OpenEnemy the swing meets an idle enemy: the popup reads BLOCKED! and health
		// stays at its starting 100.
		Swipe(-400, 0);
		Swing();
		Assert.Equal("BLOCKED!", Popup);
		Assert.Equal(100f, m_enemy.m_health);

		OpenEnemy();
		for (int i = 0; i < 3; i++)
		{
			Strike(i);
		}
		Assert.Equal("COMBO!", Popup);
		Assert.True(m_enemy.m_health < 100f);
		// The enemy starts at 100 health, so the bar shows health over 100; 64 health, for
		// example, gives 0.64, compared to three decimals.
		Assert.Equal(m_enemy.m_health / 100f, Slider("Health_K").sliderValue, 3);
		Assert.Equal(1f, Slider("Special Progress Bar").sliderValue);
		Assert.True(GameObject.Find("Special Sprite (loaded)") != null);
		// the blood sprays the same way at each hit from the same side
		Transform blood = GameObject.Find("PFB_Damage_Blood_Kaiju_particles").transform;
		Vector3 spray = blood.up;
		// The spray direction seen after the combo's last hit must match, within 0.001, the
		// direction after one more strike.
		Strike(0);
		Assert.True(Vector3.Distance(spray, blood.up) < 0.001f);

		// quick swings push the camera to its forward limit; once they stop it eases back
		StartFight();
		OpenEnemy();
		for (int i = 0; i < 3; i++)
		{
			Swipe(400, 0);
			Swipe(-400, 0);
			// Only the last round waits 10 frames before its swings.
			EngineLoop.Run(i == 2 ? 10 : 0);
			Swing();
			Swing();
		}
		EngineLoop.Run(600);
		// After 600 idle frames the camera's z is back at -6, to two decimals.
		Assert.Equal(-6f, GameObject.Find("MainCamera").transform.position.z, 2);
	}

	[Fact]
	public void J20_EnemyHitsLowerHealthAndAtZeroTheFightIsLost()
	{
		StartFight();
		EnemyAttack();
		float health = m_player.m_health;
		Assert.True(health < m_player.m_startHealth);
		// The player's bar shows health over start health. For example, 90 of 100 gives 0.9.
		Assert.Equal(health / m_player.m_startHealth, Slider("Health_J").sliderValue, 3);
		Assert.Equal("DAMAGE!", Popup);
		// the sparks fly the same way at each hit from the same side
		Transform sparks = GameObject.Find("PFB_Damage_Sparks_Jaeger_Particle").transform;
		Vector3 spray = sparks.forward;
		EnemyAttack();
		Assert.True(Vector3.Distance(spray, sparks.forward) < 0.001f);

		Lose();
		Assert.Equal(0f, m_player.m_health);
		Assert.Equal(0f, Slider("Health_J").sliderValue);
		Assert.True(m_level.m_gameOverSequence.IsPlaying);
		Assert.False(GM.WasVictory());
		// After a loss, the Axehead entry of kaijuTypeVictory reads 1 while totalKaijusDefeated
		// stays 0.
		Assert.Equal(1, Profile.kaijuTypeVictory[(int)TELBELOR_GameManager.EnemyType.Axehead]);
		Assert.Equal(0, Profile.totalKaijusDefeated);
	}

	[Fact]
	public void J21_EvadeBlockAndParryAvoidOrReduceHitsAndAreCounted()
	{
		StartFight();
		float full = m_player.m_health;
		// The evade button gets its press directly, then one frame runs before the attack, as
		// Press would do.
		GameObject.Find("BUT_EvadeLeft").SendMessage("OnPress", true);
		EngineLoop.Frame();
		EnemyAttack();
		Assert.Equal(full, m_player.m_health);
		Assert.Equal(1, m_level.GetTimesEvaded());

		EngineLoop.Run(40);
		GameObject.Find("BUT_Defense").SendMessage("OnPress", true);
		EngineLoop.Frame();
		EnemyAttack();
		GameObject.Find("BUT_Defense").SendMessage("OnPress", false);
		// The loss from the blocked hit must be above zero, so a block reduces a hit without
		// cancelling it.
		float blocked = full - m_player.m_health;
		Assert.True(blocked > 0f);
		Assert.Equal(1, m_level.GetTimesBlocked());
		EngineLoop.Run(2);

		EnemyAttack(1f, false);
		Assert.Equal(0, m_level.GetTimesParriedAttack());
		float before = m_player.m_health;
		// Health before equals full, minus the blocked loss, minus this hit. Being below full
		// minus the blocked loss only shows that this unparried hit did damage.
		Assert.True(before < full - blocked);
		Animate("Base Layer.Start");
		EngineLoop.Run(3);

		Animator a = m_enemy.m_animator;
		// The parry window is opened by hand: the attack starts, CanBeParried is up for one frame
		// while the swipe comes in, then it closes before HitCenter lands the hit.
		a.SetFloat("StartAttackKaiju", 1f);
		a.SetFloat("CanBeParried", 1f);
		EngineLoop.Frame();
		Swipe(-400, 0);
		a.SetFloat("CanBeParried", 0f);
		a.SetFloat("HitCenter", 1f);
		EngineLoop.Run(3);
		Assert.Equal(before, m_player.m_health);
		Assert.Equal(1, m_level.GetTimesParriedAttack());
		Assert.Equal("PARRY!", Popup);
	}

	[Fact]
	public void J22_WeaponShotUsesAmmoAndHurtsAndSpecialWithTapsHitsNineTimes()
	{
		const TELBELOR_GameManager.ProjectileWeaponType cannon = TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon;
		// The setup gives the plasma cannon level 1 and 3 shots and selects it before the match
		// reads the profile.
		StartFight(() => { Profile.rangeWeaponLevel[(int)cannon] = 1; Profile.rangeWeaponAmmo[(int)cannon] = 3; GM.OnSelectWeapon(cannon, 1); });
		UILabel ammo = GameObject.Find("Ammo").GetComponent<UILabel>();
		Assert.Equal("3", ammo.text);
		m_player.m_animation["jaeger_weapon_attack"].length = 1f;

		Press("BUT_WeaponAttack");
		EngineLoop.Frame();
		// These five events are the weapon clip's steps, sent in order within one frame; they
		// spend one shot and hit the enemy once.
		Send("SetAttackWeaponCamara", "triggerWeapon", "HitKaiju", "HitWeaponReaction", "SetGameCamera");
		Assert.Equal("2", ammo.text);
		Assert.Equal(2, Profile.rangeWeaponAmmo[(int)cannon]);
		// A shot does 10 times the first jaegerLevel entry; a level of 1 would leave 90.
		Assert.Equal(100f - 10f * Profile.jaegerLevel[0], m_enemy.m_health);
		Assert.False(GameObject.Find("BUT_WeaponAttack").GetComponent<UIButton>().isEnabled);
		Assert.Equal(1, m_level.GetTimesWeaponAttackUsed());
		EngineLoop.Run(40);
		// 40 frames after the shot, a further press leaves the ammo label at 2.
		Press("BUT_WeaponAttack");
		Assert.Equal("2", ammo.text);

		OpenEnemy();
		for (int i = 0; i < 2; i++)
		{
			Strike(i);
		}
		// Two strikes on the open enemy give a momentum of 10.
		Assert.Equal(10f, m_player.GetCurrentMomentum());
		float health = m_enemy.m_health;
		Press("BUT_SpecialAttack");
		EngineLoop.Frame();
		UILabel power = GameObject.Find("PowerText").GetComponent<UILabel>();
		Assert.Equal("100%", power.text);
		// Each tap is one Began touch at (900, 600) followed by a frame with no touches. Five taps
		// take the power from 100% to 150%, 10% a tap.
		for (int i = 0; i < 5; i++)
		{
			Input.SetTouches(Finger(900, 600, TouchPhase.Began));
			EngineLoop.Frame();
			Input.SetTouches();
			EngineLoop.Frame();
		}
		Assert.Equal("150%", power.text);
		// RunUntil is true only if the charge time ends within 200 frames.
		Assert.True(EngineLoop.RunUntil(() => !m_level.OnSpecialAttackChargeTime(), 200));
		EngineLoop.Frame();
		for (int i = 0; i < 9; i++)
			Send("IncomingAttackJaeger", "HitKaiju", "OnAttackFinished");
		EngineLoop.Frame();
		Assert.False(m_player.GetIsSpecialAttack());
		Assert.Equal(0f, m_player.GetCurrentMomentum());
		Assert.Equal(1, m_level.GetTimesSpecialAttackUsed());
		// The expected total simplifies to 10.8 times the scratch damage. For a scratch damage of
		// 2, the enemy ends 21.6 below its health before the special.
		Assert.Equal(health - 9 * 1.5f * 1.8f * m_player.GetScratchDamage() * 4f / 9f, m_enemy.m_health, 2);
	}

	[Fact]
	public void J23_ShieldAbsorbsRepairBotsHealAndAirStrikeHitsTheEnemy()
	{
		StartFight(() =>
		{
			Profile.ShieldEquipped = 1;
			Profile.ShieldAmount = 1f;
			Profile.NanoBotsEquipped = 1;
			Profile.NanoBotsAmount = 2f;
			Profile.AirSupportEquipped = 1;
			Profile.AirSupportCount = 2;
		});
		// The count set to 2 reads 1 once the fight has started.
		Assert.Equal(1, Profile.AirSupportCount);
		Assert.Equal(1f, Slider("DefensePBar").sliderValue);
		Assert.True(GameObject.Find("Dot0") != null);
		Assert.Null(GameObject.Find("Dot1"));

		float full = m_player.m_health;
		// With the shield equipped, a blocked hit leaves health whole and lowers the shield amount
		// and its bar instead.
		Press("BUT_Defense");
		EnemyAttack();
		Press("BUT_Defense", false);
		Assert.Equal(full, m_player.m_health);
		Assert.True(Profile.ShieldAmount < 1f);
		Assert.True(Slider("DefensePBar").sliderValue < 1f);

		EnemyAttack();
		float hurt = m_player.m_health;
		Assert.True(hurt < full);
		// Within 30 frames the nano bots raise health above the hurt value and use up part of
		// their amount.
		EngineLoop.Run(30);
		Assert.True(m_player.m_health > hurt);
		Assert.True(Profile.NanoBotsAmount < 2f);

		Assert.True(EngineLoop.RunUntil(() => m_enemy.m_health < 100f, 200));
		// The air strike arrives within 200 frames and takes exactly 15 of the enemy's 100 health.
		Assert.Equal(85f, m_enemy.m_health);
		Assert.Equal(0.85f, Slider("Health_K").sliderValue, 3);
		Assert.True(GameObject.Find("F22_Flying_Cam") != null);
		Assert.Equal(1, m_level.GetTimesHeavySupportUsed());
		// the jet's clip fires the strike: with no weapon target it explodes on the kaiju
		Make<USSequenceConfig>();
		// A bare object named Kaiju at y 2 is the strike's landing point; the strike's particles
		// end at the same height.
		new GameObject("Kaiju").transform.position = new Vector3(0f, 2f, 10f);
		GameObject.Find("F22").SendMessage("AirStrike");
		Transform strike = GameObject.Find("PFB_Air_Strike").transform;
		Assert.True(strike.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(2f, strike.position.y);
	}

	[Fact]
	public void J24_PhaseChangesFinisherPaysPrizesAndTheEndReachesGM()
	{
		StartFight();
		OpenEnemy();
		// Strikes go on until the transition sequence plays, at most 30. The first phase ends at
		// 50 health with the phase number at 2 and input blocked.
		for (int i = 0; i < 30 && !m_level.m_transitionNormalSequence.IsPlaying; i++)
		{
			Strike(i);
		}
		Assert.Equal(50f, m_enemy.m_health);
		Assert.Equal(2, m_level.m_currentPhase);
		Assert.True(m_player.IsInputBlocked());

		EndSequence();
		OpenEnemy();
		for (int i = 0; i < 30 && !m_level.IsOnFinisher(); i++)
		{
			Strike(i);
		}
		Assert.Equal(0f, m_enemy.m_health);
		Assert.Equal(0f, Slider("Health_K").sliderValue);
		Assert.True(GameObject.Find("FinishHim") != null);

		SCR_HUDFinisherHandler bar = SCR_HUDFinisherHandler.Instance;
		// Strikes in the finisher go on until the third prize is earned, at most 40; all three
		// prizes must then be earned.
		for (int i = 0; i < 40 && !bar.IsPrizeEarned[2]; i++)
		{
			Strike(i);
		}
		Assert.Equal(new bool[] { true, true, true }, bar.IsPrizeEarned);
		Assert.Equal(3, GM.m_rewardManager.rewardList.Count);
		// Of the three rewards, the first is a body part and the third is not.
		Assert.True(GM.m_rewardManager.rewardList[0].IsBodyPart && !GM.m_rewardManager.rewardList[2].IsBodyPart);
		Transform prize = GameObject.Find("Prize2").transform;
		Assert.False(prize.Find("off").gameObject.activeSelf);
		Assert.Equal(3, prize.childCount);

		Assert.True(EngineLoop.RunUntil(() => m_level.m_finisherSequence.IsPlaying, 30));
		Assert.True(GM.WasVictory());
		Assert.Equal(1, Profile.totalKaijusDefeated);
		Assert.True(GM.GetPlayerScore() > 0);
		Assert.Null(GameObject.Find("FinishHim"));
	}

	[Fact]
	public void J25_PauseResumeRestartAndBackToMenu()
	{
		StartFight();
		GameObject pause = GameObject.Find("BUT_Pause");
		// After two clicks on the pause button the level reports paused with time stopped and the
		// HUD panel gone.
		pause.SendMessage("OnClick");
		pause.SendMessage("OnClick");
		Assert.True(m_level.IsPaused());
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.Find("HUD_Panel"));
		OpenEnemy();
		// A swing while paused leaves the enemy at 100 health.
		Swipe(400, 0);
		Swing();
		Assert.Equal(100f, m_enemy.m_health);

		GameObject.Find("BUT_Resume").SendMessage("OnClick");
		Assert.False(m_level.IsPaused());
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("Pause_Panel"));
		Swipe(400, 0);
		Swing();
		Assert.True(m_enemy.m_health < 100f);

		pause.SendMessage("OnClick");
		// Restart loads level index 2 and puts the time scale back to 1.
		GameObject.Find("BUT_Restart").SendMessage("OnClick");
		EngineLoop.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);

		StartFight();
		GameObject.Find("BUT_Pause").SendMessage("OnClick");
		GameObject.Find("BUT_BackToMenu").SendMessage("OnClick");
		EngineLoop.Frame();
		Assert.Equal("custom", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Parry_NeedsTheWindowAndASwipeAlongTheAttack()
	{
		StartFight();
		float full = m_player.m_health;
		Animator a = m_enemy.m_animator;
		// The attack comes from a fixed horizontal side with a hit multiplier of 1, so each landed
		// hit costs the same 10.
		a.SetFloat("HitMultiplier", 1f);
		a.SetFloat("HitHorizontalDir", 1f);
		// outside the window, against the attack's side, and straight up: none parries, the hit lands
		foreach (float dx in new float[] { -400f, 400f, 0f })
		{
			a.SetFloat("StartAttackKaiju", 0f);
			EngineLoop.Frame();
			a.SetFloat("StartAttackKaiju", 1f);
			// The window stays shut only for the -400 swipe; the 400 swipe goes against the
			// attack's side and the 0 swipe goes up by 400.
			a.SetFloat("CanBeParried", dx == -400f ? 0f : 1f);
			EngineLoop.Frame();
			Swipe(dx, dx == 0f ? 400f : 0f);
			a.SetFloat("CanBeParried", 0f);
			a.SetFloat("HitCenter", 1f);
			EngineLoop.Run(3);
			a.SetFloat("HitCenter", 0f);
			Animate("Base Layer.Start");
			EngineLoop.Run(3);
		}
		Assert.Equal(0, m_level.GetTimesParriedAttack());
		// Three landed hits of 10 each take 30 from full health.
		Assert.Equal(full - 30f, m_player.m_health, 3);
	}

	[Fact]
	public void Evade_UpperAttackOverABlockMissesTheWrongLaneIsHitAndAComboEvadedGivesAPerfectDodgeAndACounter()
	{
		StartFight();
		float full = m_player.m_health;
		Animator a = m_enemy.m_animator;
		Press("BUT_Defense");
		a.SetFloat("UpperAttack", 1f);
		// An upper attack passes over the raised guard: no damage, no block, and it counts as an
		// evade.
		EnemyAttack();
		a.SetFloat("UpperAttack", 0f);
		Press("BUT_Defense", false);
		Assert.Equal(full, m_player.m_health);
		Assert.Equal(0, m_level.GetTimesBlocked());
		Assert.Equal(1, m_level.GetTimesEvaded());
		// an evade into the attacked lane is hit
		Press("BUT_EvadeLeft");
		EnemyAttack(0f, true, "HitLeft");
		// Evading left into a HitLeft attack costs 10, and the evade count stays at 1.
		Assert.Equal(full - 10f, m_player.m_health, 3);
		Assert.Equal(1, m_level.GetTimesEvaded());
		EngineLoop.Run(40);
		full = m_player.m_health;

		a.SetInteger("combo0AttacksCount", 3);
		// With a three-attack combo set, the wait lasts until the animator raises combo0, at most
		// 100 frames.
		Assert.True(EngineLoop.RunUntil(() => a.GetBool("combo0"), 100));
		Press("BUT_EvadeRight");
		for (int i = 0; i < 3; i++)
			EnemyAttack(0f, false);
		Assert.Equal(full, m_player.m_health);
		// The three evaded combo attacks add to the earlier one, for 4 evades, and time slows
		// below 1.
		Assert.Equal(4, m_level.GetTimesEvaded());
		Assert.Equal("PERFECT DODGE!", Popup);
		Assert.True(Time.timeScale < 1f);

		// a swipe in the slow motion opens the enemy; the swing runs when the evade ends
		Swipe(400, 0);
		Assert.True(EngineLoop.RunUntil(() => m_player.m_stateManager.GetCurrentState() is PlayerUtil.AttackState, 600));
		Swing();
		Assert.Equal(1, m_level.GetTimesCounterAttacked());
		// The counter attack leaves a melee score of 160.
		Assert.Equal(160, m_level.m_meleeScorePlayer);
		Assert.True(m_enemy.m_health < 100f);
	}

	[Fact]
	public void Queue_KeepsTheStrongestSwipeAndComboCountRestartsWhenHit()
	{
		StartFight();
		OpenEnemy();
		// Three swipes are queued around an incoming attack; the swing that runs uses AD_UP, the
		// upward one.
		Swipe(400, 0);
		m_player.SendMessage("IncomingAttackJaeger");
		Swipe(0, 400);
		Swipe(-400, 0);
		Swing();
		EngineLoop.Run(2);
		Assert.Equal(TELBELOR_Player.AttackDirection.AD_UP, m_player.m_currentAttackDirection);
		Swing();
		for (int i = 0; i < 4; i++)
			Strike(i);
		Assert.Equal("SUPER COMBO!", Popup);

		Animate("Base Layer.Start");
		// Being hit restarts the combo count: the next two strikes show DAMAGE! and only the third
		// shows COMBO!.
		EnemyAttack();
		OpenEnemy();
		for (int i = 0; i < 2; i++)
			Strike(i);
		Assert.Equal("DAMAGE!", Popup);
		Strike(0);
		Assert.Equal("COMBO!", Popup);

		// a weapon shot queued during a swing is kept over a later swipe down or sideways
		const TELBELOR_GameManager.ProjectileWeaponType cannon = TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon;
		// With one shot, a weapon press queued during a swing survives a later down and sideways
		// swipe, is used once and empties the ammo.
		StartFight(() => { Profile.rangeWeaponLevel[(int)cannon] = 1; Profile.rangeWeaponAmmo[(int)cannon] = 1; GM.OnSelectWeapon(cannon, 1); });
		OpenEnemy();
		Swipe(400, 0);
		Press("BUT_WeaponAttack");
		Swipe(0, -400);
		Swipe(-400, 0);
		Swing();
		EngineLoop.Run(2);
		Assert.Equal(1, m_level.GetTimesWeaponAttackUsed());
		Assert.Equal("0", GameObject.Find("Ammo").GetComponent<UILabel>().text);
	}

	[Fact]
	public void Buttons_IgnoreAnEmptyWeaponAndAnUnfilledSpecial()
	{
		const TELBELOR_GameManager.ProjectileWeaponType cannon = TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon;
		// The cannon is selected without setting any ammo, and the Chainsaw MK1 is the melee
		// weapon.
		StartFight(() => { Profile.rangeWeaponLevel[(int)cannon] = 1; GM.OnSelectWeapon(cannon, 1); Profile.meleeWeaponLevel[(int)TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1] = 1; GM.OnSelectWeaponMelee(TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1, 1); });
		Assert.Equal("0", GameObject.Find("Ammo").GetComponent<UILabel>().text);
		Assert.False(GameObject.Find("BUT_WeaponAttack").GetComponent<UIButton>().isEnabled);
		Press("BUT_WeaponAttack");
		Press("BUT_SpecialAttack");
		EngineLoop.Frame();
		Assert.Equal(0, m_level.GetTimesWeaponAttackUsed());
		Assert.Equal(0, m_level.GetTimesSpecialAttackUsed());
		// Neither button acts: no counts rise, the power text stays empty and input is not
		// blocked.
		Assert.Equal("", GameObject.Find("PowerText").GetComponent<UILabel>().text);
		Assert.False(m_player.IsInputBlocked());
		// the empty ranged weapon leaves the melee weapon's damage as it is without one
		OpenEnemy();
		Strike(0);
		// Records the damage of one strike with the empty cannon, to compare with the same strike
		// in a fight with no ranged weapon.
		float lost = 100f - m_enemy.m_health;

		StartFight(() => GM.OnSelectWeapon(TELBELOR_GameManager.ProjectileWeaponType.None, 0));
		// With no ranged weapon the weapon button is absent.
		Assert.Null(GameObject.Find("BUT_WeaponAttack"));
		OpenEnemy();
		Strike(0);
		Assert.Equal(lost, 100f - m_enemy.m_health, 3);
	}

	[Fact]
	public void Support_ShieldAbsorbsOnlyWhatIsLeftAndNanoBotsShowTheirUnits()
	{
		StartFight(() =>
		{
			Profile.NanoBotsEquipped = 1;
			Profile.NanoBotsAmount = 3.5f;
			Profile.AirSupportEquipped = 1;
		});
		// A nano bot amount of 3.5 shows Dot0 to Dot2 and half a bar. With no shield equipped, the
		// defense bar is absent.
		Assert.Equal(0.5f, Slider("NanoBots_Bar").sliderValue, 3);
		Assert.NotNull(GameObject.Find("Dot2"));
		Assert.Null(GameObject.Find("Dot3"));
		Assert.Null(GameObject.Find("Sprite_AirStrike"));
		Assert.Null(GameObject.Find("DefensePBar"));

		StartFight(() =>
		{
			Profile.NanoBotsEquipped = 0;
			Profile.ShieldEquipped = 1;
			Profile.ShieldAmount = 0.02f;
		});
		Assert.Equal(0.02f, Slider("DefensePBar").sliderValue, 3);
		float full = m_player.m_health;
		Press("BUT_Defense");
		EnemyAttack();
		// The shield holds 0.02 of full health and absorbs only that much of the 10-point hit; the
		// block halves the rest. For a full health of 100: 2 absorbed, 8 left, 4 taken, ending at
		// 96 with the shield at 0.
		Assert.Equal(full - (10f - 0.02f * full) * 0.5f, m_player.m_health, 3);
		Assert.Equal(0f, Profile.ShieldAmount);
		Assert.Equal(0f, Slider("DefensePBar").sliderValue);
	}

	[Fact]
	public void Pause_GoingToTheBackgroundPausesOnlyAfterTheIntro()
	{
		StartCustomMatch();
		m_level = Build();
		// Going to the background during the intro is ignored; only after EndSequence does it
		// pause and show the pause panel.
		m_level.SendMessage("OnApplicationPause", true);
		Assert.False(m_level.IsPaused());
		EndSequence();
		m_level.SendMessage("OnApplicationPause", true);
		Assert.True(m_level.IsPaused());
		Assert.NotNull(GameObject.Find("Pause_Panel"));
	}

	[Fact]
	public void End_WithoutFinisherHitsPlaysTheOutroAndPaysNoPrize()
	{
		StartFight();
		// A win with no finisher hits plays the outro, not the finisher, and pays no rewards;
		// Prize0 shows its off state.
		Win();
		Assert.True(m_level.m_outroSequence.IsPlaying);
		Assert.False(m_level.m_finisherSequence.IsPlaying);
		Assert.Empty(GM.m_rewardManager.rewardList);
		Assert.True(GM.WasVictory());
		Assert.True(GameObject.Find("Prize0").transform.Find("off").gameObject.activeSelf);

		// in a water stage the fallen kaiju's body splashes, then its head
		m_level.SceneWithWaterVfx = true;
		// The splash positions come from these two marker objects: the body splash plays at x 1,
		// and the head splash waits for its own event, then plays at x 3.
		new GameObject("DeadKaijuEmissive").transform.position = new Vector3(1f, 2f, 10f);
		new GameObject("DeadKaijuHeadEmissive").transform.position = new Vector3(3f, 2f, 10f);
		TELBELOR_AnimationEvent clip = Make<TELBELOR_AnimationEvent>();
		clip.SendMessage("DeadKaiju");
		ParticleSystem body = GameObject.Find("PFB_Died_Kaiju_Water Splash").GetComponent<ParticleSystem>();
		ParticleSystem head = GameObject.Find("PFB_Intro_Jeager_Water Splash_Particles").GetComponent<ParticleSystem>();
		Assert.True(body.isPlaying);
		Assert.Equal(1f, body.transform.position.x);
		Assert.False(head.isPlaying);
		clip.SendMessage("DeadKaijuHead");
		Assert.True(head.isPlaying);
		Assert.Equal(3f, head.transform.position.x);
	}

	[Fact]
	public void BackToMenu_FromAStoryFightEndsTheMissionAndGoesToTheCityMap()
	{
		GM.SetGameMode(TELBELOR_GameManager.GameModeType.StoryMode);
		GM.StartSelectedGameMode();
		Build();
		EndSequence();
		GameObject.Find("BUT_Pause").SendMessage("OnClick");
		GameObject.Find("BUT_BackToMenu").SendMessage("OnClick");
		// The loading screen shows at once, and the next frame lands on shatterdome with the game
		// mode still StoryMode.
		Assert.True(GameObject.Find("Loading") != null);
		EngineLoop.Frame();
		Assert.Equal("shatterdome", Application.loadedLevelName);
		Assert.Equal(TELBELOR_GameManager.GameModeType.StoryMode, GM.GetGameMode());
	}
}
