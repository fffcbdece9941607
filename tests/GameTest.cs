using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with a fresh saved profile and the game manager the first scene holds.
public abstract class GameTest : IDisposable
{
	readonly string m_prefsDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter m_stderr = Console.Error;

	// What the scripts logged as warnings, errors and caught exceptions during the test.
	protected readonly StringWriter m_log = new StringWriter();

	protected GameTest()
	{
		Console.SetError(m_log);
		Directory.CreateDirectory(m_prefsDir);
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", m_prefsDir);
		EngineLoop.LevelNames = new string[] { "splash", "", "", "mainmenu" };
		EngineLoop.Reset();
		new GameObject("TELBELOR_GameManager").AddComponent<TELBELOR_GameManager>();
	}

	protected static TELBELOR_GameManager GM { get { return TELBELOR_GameManager.Instance; } }

	protected static PlayerProfile Profile { get { return GM.m_playerProfile; } }

	// The profile as the next start loads it.
	protected static PlayerProfile Saved()
	{
		PlayerProfile saved = new PlayerProfile();
		saved.LoadProfileData();
		return saved;
	}

	// An object of the scene with one script, as the scene would hold it.
	protected static T Make<T>(string name = null, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		return go.AddComponent<T>();
	}

	public void Dispose()
	{
		Console.SetError(m_stderr);
		// The engine catches a script's exception and logs it, as Unity does; a test fails on one.
		Assert.DoesNotContain("Exception: ", m_log.ToString());
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", null);
		Directory.Delete(m_prefsDir, true);
	}
}
