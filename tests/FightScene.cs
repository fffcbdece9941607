using System;
using UnityEngine;
using com.sellaria;
using static MenuScene;

// The objects of a fight stage as the scene holds them (HUD, buttons, sequences, cameras, markers, effects),
// the game's way into a fight, and the engine's part of it (a sequence's end, the enemy's animator).
// Use: start a mode through GM (or StartCustomMatch), then Build(); EndSequence() ends the playing cutscene (the intro
// first); Swipe/Swing (both: Strike)/OpenEnemy/StartAttack/EnemyAttack drive one exchange; Win()/Lose() play the fight out
// to its end sequence.
public static class FightScene
{
	// A custom match as the custom-match screen starts it: GM loads the stage.
	public static void StartCustomMatch(TELBELOR_GameManager.PlayerType player = TELBELOR_GameManager.PlayerType.CoyoteTango,
		TELBELOR_GameManager.EnemyType enemy = TELBELOR_GameManager.EnemyType.Axehead, int category = 1)
	{
		TELBELOR_GameManager gm = TELBELOR_GameManager.Instance;
		gm.SetSelectedPlayer(player);
		gm.SetSelectedEnemy(enemy);
		gm.SetSelectedEnemyCategory(category);
		gm.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 1);
		gm.SetGameMode(TELBELOR_GameManager.GameModeType.SingleLevelMode);
		gm.StartSelectedGameMode();
	}

	// After GM started a fight (the stage load asked for): lets the load happen, the stage's objects built at it, and
	// runs frames until the level has spawned the fighters and GM has started it (the intro is playing).
	public static TELBELOR_LevelManager Build()
	{
		TELBELOR_LevelManager level = null;
		EngineLoop.BuildLevel = stage =>
		{
			EngineLoop.BuildLevel = null;
			level = BuildStage();
		};
		EngineLoop.RunUntil(() => level != null && level.m_introSequence.IsPlaying && Player != null && Enemy != null, 60);
		return level;
	}

	static TELBELOR_LevelManager BuildStage()
	{

		Obj("Directional light_CHARACTER_back", null);
		Obj("Directional light_CHARACTER_front", null);
		Obj("MainCamera", null, typeof(Camera)).transform.position = new Vector3(0f, 3f, -6f);
		Obj("WeaponAttackCamera_L", null, typeof(Camera));
		Obj("WeaponAttackCamera_R", null, typeof(Camera));
		Obj("Marker_Player", null);
		Obj("Marker_Enemy", null).transform.position = new Vector3(0f, 0f, 10f);
		GameObject strike = Obj("F22_Flying_Cam", Obj("Spawner Enemy", null).transform);
		Obj("F22", strike.transform, typeof(Animation), typeof(TELBELOR_AnimationEvent));
		strike.SetActive(false);

		// effects the scripts find by name
		foreach (string fx in new string[] { "PFB_Damage_Sparks_Jaeger_Particle", "PFB_Damage_Blood_Kaiju_particles", "PFB_Block_Attack", "PFB_Parry_Attack",
			"PFB_Died_Kaiju_Water Splash", "PFB_Intro_Jeager_Water Splash_Particles", "PFB_Air_Strike" })
			Obj(fx, null, typeof(ParticleSystem));
		Obj("PFB_Normal_Damage", null, typeof(Renderer), typeof(ParticleSystem));
		Obj("PFB_Scratch_Damage", null, typeof(Renderer), typeof(ParticleSystem));
		Obj("PFB_Jaeger_Attack_feedback", null, typeof(Renderer));
		Obj("InputManager", null, typeof(TELBELOR_InputManager));
		Obj("GlobalConfig", null, typeof(TELBELOR_ScoreConfig), typeof(TELBELOR_SupportItemsConfig), typeof(TELBELOR_GlobalConfig));
		Obj("FXManager", null, typeof(TELBELOR_FXManager));

		// HUD
		Transform hud = Obj("HUD_Panel", null).transform;
		GameObject[] playerDivisions = Bar("Health_J", hud, 12);
		GameObject[] enemyDivisions = Bar("Health_K", hud, 6);
		Obj("HealingFx", GameObject.Find("Health_J").transform, typeof(ParticleSystem));
		Transform popup = Obj("HUD_POPUP", hud).transform;
		Obj("bg", popup, typeof(UITexture), typeof(TweenAlpha));
		Obj("front_label", popup, typeof(UILabel), typeof(UILocalize), typeof(TweenAlpha));
		Obj("back_label", popup, typeof(UILabel), typeof(UILocalize), typeof(TweenAlpha));
		Obj("Special Progress Bar", hud, typeof(UISlider));

		TELBELOR_SpecialAttackButton special = Obj("BUT_SpecialAttack", hud, typeof(BoxCollider), typeof(UIButton), typeof(TELBELOR_SpecialAttackButton)).GetComponent<TELBELOR_SpecialAttackButton>();
		Transform st = special.transform;
		Obj("Special Sprite (loaded)", st, typeof(ParticleSystem));
		special.TapEffect = Obj("TapEffect", st, typeof(TweenAlpha));
		special.TapEffectBase = Obj("TapEffectBase", st, typeof(TweenAlpha));
		special.TapEffectText = Obj("TapEffectText", st);
		special.TapEffectHalf = Obj("TapEffectHalf", st, typeof(TweenAlpha));
		Obj("HalfFx", special.TapEffectHalf.transform, typeof(ParticleSystem));
		special.FrontTapEffect = Obj("FrontTapEffect", st, typeof(TweenAlpha));
		special.FrontTapEffectFull = Obj("FrontTapEffectFull", st, typeof(TweenAlpha));
		special.FrontTapEffectFull.GetComponent<TweenAlpha>().alpha = 0f;
		Obj("FullFx", special.FrontTapEffectFull.transform, typeof(ParticleSystem));
		special.PowerText = Obj("PowerText", st, typeof(UILabel)).GetComponent<UILabel>();

		Transform weapon = Obj("BUT_WeaponAttack", hud, typeof(BoxCollider), typeof(UIButton), typeof(TELBELOR_WeaponAttackButton)).transform;
		Obj("Reload", weapon, typeof(UIFilledSprite));
		Obj("Ammo", weapon, typeof(UILabel));
		Obj("Weapon Sprite (loaded)", weapon);
		Obj("BUT_EvadeLeft", hud, typeof(BoxCollider), typeof(UIButton), typeof(TELBELOR_EvadeLeftButton));
		Obj("BUT_EvadeRight", hud, typeof(BoxCollider), typeof(UIButton), typeof(TELBELOR_EvadeRightButton));
		Obj("BUT_Defense", hud, typeof(BoxCollider), typeof(UIButton), typeof(TELBELOR_DefenseButton));

		// support items
		Obj("DefensePBar", hud, typeof(UISlider));
		GameObject nano = Obj("NanoBots_Bar", hud, typeof(UISlider));
		Obj("RepairFx", nano.transform, typeof(ParticleSystem));
		GameObject[] dots = Inactive("Dot", 12, nano.transform);
		Obj("Sprite_AirStrike", hud);

		// finisher bar and its prizes
		SCR_HUDFinisherHandler finisher = Obj("Finisher_Panel", null, typeof(AudioSource), typeof(TweenAlpha), typeof(SCR_HUDFinisherHandler)).GetComponent<SCR_HUDFinisherHandler>();
		finisher.audio_FinisherRewards = finisher.GetComponent<AudioSource>();
		finisher.m_progressBars = new UISlider[3];
		finisher.m_rewardsIcons = new GameObject[3];
		finisher.m_rewardsEarnedFx = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			finisher.m_progressBars[i] = Obj("FinisherBar" + i, finisher.transform, typeof(UISlider)).GetComponent<UISlider>();
			finisher.m_rewardsIcons[i] = Obj("Prize" + i, finisher.transform);
			Obj("on", finisher.m_rewardsIcons[i].transform);
			Obj("off", finisher.m_rewardsIcons[i].transform);
			finisher.m_rewardsEarnedFx[i] = Obj("PrizeFx" + i, finisher.transform, typeof(ParticleSystem));
		}
		finisher.m_bodyPartsIconsPrefabs = Inactive("Part", 7);
		finisher.m_consumableIconsPrefabs = Inactive("Consumable", 6);
		GameObject finishHim = Obj("FinishHim", hud);
		finishHim.SetActive(false);

		// pause menu
		GameObject pausePanel = Obj("Pause_Panel", null);
		SCR_Pause pause = Obj("BUT_Pause", hud, typeof(BoxCollider), typeof(SCR_Pause)).GetComponent<SCR_Pause>();
		pause.guiPanelShow = pausePanel;
		pause.guiPanelHide = hud.gameObject;
		pause.finisherPanelHide = finisher.GetComponent<TweenAlpha>();
		SCR_Resume resume = Obj("BUT_Resume", pausePanel.transform, typeof(BoxCollider), typeof(SCR_Resume)).GetComponent<SCR_Resume>();
		resume.guiPanelShow = hud.gameObject;
		resume.guiPanelHide = pausePanel;
		resume.finisherPanelShow = pause.finisherPanelHide;
		Obj("BUT_Restart", pausePanel.transform, typeof(BoxCollider), typeof(SCR_Restart));
		GameObject loading = Obj("Loading", pausePanel.transform);
		loading.SetActive(false);
		Obj("BUT_BackToMenu", pausePanel.transform, typeof(BoxCollider), typeof(SCR_BackToMenu)).GetComponent<SCR_BackToMenu>().m_loadingScreen = loading;
		pausePanel.SetActive(false);

		TELBELOR_GuiInstance gui = Obj("GUI", null, typeof(TELBELOR_GuiInstance)).GetComponent<TELBELOR_GuiInstance>();
		gui.hideOnFinisher = new GameObject[0];
		gui.showOnFinisher = new GameObject[] { finishHim };
		gui.m_hideOnTutorial = new GameObject[0];
		gui.m_hideOnStartTutorial = new GameObject[0];
		gui.m_tutorialScreens = new GameObject[0];
		gui.m_healthBarDivisions = playerDivisions;
		gui.m_healthBarDivisionsKaiju = enemyDivisions;
		gui.m_nanoBotsDots = dots;
		gui.m_JaegersIcons = Inactive("JaegerIcon", 9);
		gui.m_KaijusIcons = Inactive("KaijuIcon", 9);
		gui.m_pauseCollider = pause.GetComponent<BoxCollider>();
		gui.m_pauseJaegerModelAnchor = Obj("PauseModelAnchor", pausePanel.transform);

		GameObject levelObj = new GameObject("LevelManager");
		TELBELOR_LevelManager level = levelObj.AddComponent<TELBELOR_LevelManager>();
		level.m_introSequence = Sequence("Sequence_Intro");
		level.m_transitionNormalSequence = Sequence("Sequence_Transition");
		level.m_transitionLeftDestructionSequence = Sequence("Sequence_TransitionLeft");
		level.m_transitionRightDestructionSequence = Sequence("Sequence_TransitionRight");
		level.m_outroSequence = Sequence("Sequence_Outro");
		level.m_gameOverSequence = Sequence("Sequence_GameOver");
		level.m_finisherSequence = Sequence("Sequence_Finisher");
		return level;
	}

	public static TELBELOR_Player Player { get { return Find<TELBELOR_Player>(); } }

	public static TELBELOR_Enemy Enemy { get { return Find<TELBELOR_Enemy>(); } }

	static T Find<T>() where T : Component
	{
		foreach (GameObject go in EngineLoop.SceneObjects())
			if (go != null && go.GetComponent<T>() != null)
				return go.GetComponent<T>();
		return null;
	}

	// The engine's part: the playing cutscene ends (its timeline calls OnSequenceEnd on the level).
	public static void EndSequence()
	{
		foreach (GameObject go in EngineLoop.SceneObjects())
			if (go != null && go.GetComponent<USSequencer>() != null)
				go.GetComponent<USSequencer>().Stop();
		TELBELOR_LevelManager.Instance.SendMessage("OnSequenceEnd");
		EngineLoop.Frame();
	}

	public static Touch Finger(float x, float y, TouchPhase phase)
	{
		return new Touch { position = new Vector2(x, y), phase = phase, tapCount = 1 };
	}

	// A finger swipes across the screen in one move (dx < 0: left); the input manager hears it and the
	// player is in the swing's state after it.
	public static void Swipe(float dx, float dy)
	{
		Input.SetTouches(Finger(960, 540, TouchPhase.Began));
		EngineLoop.Frame();
		Input.SetTouches(Finger(960 + dx, 540 + dy, TouchPhase.Moved));
		EngineLoop.Frame();
		Input.SetTouches(Finger(960 + dx, 540 + dy, TouchPhase.Ended));
		EngineLoop.Frame();
		Input.SetTouches();
	}

	// The swing clip's events, as the engine sends them.
	public static void Swing()
	{
		Player.SendMessage("IncomingAttackJaeger");
		Player.SendMessage("TeleportAttack");
		EngineLoop.Frame();
		Player.SendMessage("OnAttackFinished");
		EngineLoop.Frame();
	}

	// A side swipe (left on odd i) and its swing.
	public static void Strike(int i)
	{
		Swipe(i % 2 == 0 ? 400 : -400, 0);
		Swing();
	}

	// The enemy's animator goes to a state (a transition, or at once), as its controller would.
	public static void Animate(string state, bool crossFade = true)
	{
		if (crossFade)
			Enemy.m_animator.CrossFade(state, 0.1f);
		else
			Enemy.m_animator.Play(state);
		EngineLoop.Frame();
	}

	public static void OpenEnemy()
	{
		Animate("OpenForAttack.Open");
		Animate("OpenForAttack.Open", false);
	}

	// The attack clip's first curves: the attack starts (parryable while parryWindow is up).
	public static void StartAttack(float parryWindow = 0f)
	{
		Animator a = Enemy.m_animator;
		a.SetFloat("HitMultiplier", 1f);
		a.SetFloat("HitHorizontalDir", 1f);
		a.SetFloat("StartAttackKaiju", 0f);
		EngineLoop.Frame();
		a.SetFloat("StartAttackKaiju", 1f);
		a.SetFloat("CanBeParried", parryWindow);
		EngineLoop.Frame();
		a.SetFloat("StartAttackKaiju", 0f);
	}

	// The enemy's attack clip: its curves start the attack, hit a lane for two frames, and it ends.
	public static void EnemyAttack(float parryWindow = 0f, bool end = true, string lane = "HitCenter")
	{
		StartAttack(parryWindow);
		Animator a = Enemy.m_animator;
		a.SetFloat(lane, 1f);
		EngineLoop.Run(2);
		a.SetFloat(lane, 0f);
		EngineLoop.Run(2);
		if (end)
			Animate("Base Layer.Start");
	}

	// After the intro's end: hits the open enemy through its phases down to the finisher (afterTransition runs
	// when a phase change's sequence has ended), and lets the finisher run out; the outro (or finisher) sequence
	// is then playing and GM has heard the fight's end.
	public static void Win(Action afterTransition = null)
	{
		TELBELOR_LevelManager level = TELBELOR_LevelManager.Instance;
		for (int i = 0; i < 2000 && !level.IsOnFinisher(); i++)
		{
			if (level.m_transitionNormalSequence.IsPlaying || level.m_transitionLeftDestructionSequence.IsPlaying || level.m_transitionRightDestructionSequence.IsPlaying)
			{
				EndSequence();
				if (afterTransition != null)
					afterTransition();
			}
			if (!(Enemy.m_stateManager.GetCurrentState() is EnemyUtil.OpenState))
				OpenEnemy();
			Strike(i);
		}
		EngineLoop.RunUntil(() => level.m_outroSequence.IsPlaying || level.m_finisherSequence.IsPlaying, 600);
	}

	// After the intro's end: the enemy's attacks land until the player's health is gone (the game over plays).
	public static void Lose()
	{
		for (int i = 0; i < 2000 && Player.m_health > 0f; i++)
			EnemyAttack();
	}

	static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = Go(name, parent);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	// A health bar: slider with its fill and thumb, the hit flash and the phase divisions.
	static GameObject[] Bar(string name, Transform parent, int divisions)
	{
		UISlider slider = Obj(name, parent, typeof(UISlider), typeof(SCR_GetHit)).GetComponent<UISlider>();
		slider.foreground = Obj("Fill", slider.transform).transform;
		slider.foreground.localScale = new Vector3(300f, 20f, 1f);
		slider.thumb = Obj("Thumb", slider.transform).transform;
		GameObject flash = Obj("HitFlash", slider.transform);
		flash.SetActive(false);
		slider.GetComponent<SCR_GetHit>().guiChild = flash;
		return Inactive(name + "_Division", divisions, slider.transform);
	}

	static USSequencer Sequence(string name)
	{
		return Obj(name, null, typeof(USSequencer)).GetComponent<USSequencer>();
	}
}
