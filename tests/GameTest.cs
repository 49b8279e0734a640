using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens the example's own scenes with fresh PlayerPrefs (no file) and drives them with
/// the commands a player types.
/// </summary>
public abstract class GameTest
{
	protected readonly List<string> printed = new List<string>();

	static GameTest() { Scenes.Register(); }

	protected GameTest()
	{
		EngineHost.Output = printed.Add;
		EngineHost.QuitRequested = false;
		EngineHost.UsePlayerPrefsFile(null);
		EngineHost.SetAxis("Horizontal", 0);
		EngineHost.SetAcceleration(Vector3.zero);
		Time.timeScale = 1;
	}

	protected static void Open(string scene) { EngineHost.LoadScene(scene); }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	/// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
	protected static void WaitUntil(Func<bool> condition, float seconds = 60)
	{
		for (int frames = (int)(seconds * 30); !condition(); frames--)
		{
			Assert.True(frames > 0, "timed out");
			EngineHost.Step(Program.frameTime);
		}
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static GUIText Text(string name) { return Find(name).GetComponent<GUIText>(); }
	protected static GUITexture Tex(string name) { return Find(name).GetComponent<GUITexture>(); }
	protected static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
	protected static GameObject[] Rivals { get { return GameObject.FindGameObjectsWithTag("enemy"); } }

	/// <summary>Opens Level_N as the penguin buttons leave it: the level and the penguin saved.</summary>
	protected static void OpenLevel(int level, int penguin = 1)
	{
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("penguin", penguin);
		Open("Level_" + level);
	}

	protected void RaceToTheSea()
	{
		WaitUntil(() => GameVars.gameMode == GameVars.isFinished);
		Assert.DoesNotContain(printed, line => line.Contains("Exception"));
	}

	/// <summary>Races to the end and waits until the results' buttons can be clicked.</summary>
	protected void RaceToResults()
	{
		RaceToTheSea();
		WaitUntil(() => Tex("End_Continue_Button").enabled, 10);
	}
}
