using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test afresh, with scenes created on load as the example creates them.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		SceneManager.sceneLoaded += Scenes.OnSceneLoaded;
	}

	protected static GuiManager Gui => GuiManager.instance;
	protected static int Panel() => Array.FindIndex(Gui.uiPanels, p => p.activeSelf);
	protected static FPSPlayer Player => UnityEngine.Object.FindObjectOfType<FPSPlayer>();
	protected static Collider PlayerCollider => Player.GetComponent<BoxCollider>();

	protected static void Run(float seconds, float deltaTime = 0.1f)
	{
		for (int i = 0; i < Math.Round(seconds / deltaTime); i++) Engine.Step(deltaTime);
	}

	/// <summary>Plays a level as the menu starts it: levelNo saved, the game scene loaded.</summary>
	protected static void Level(int levelNo)
	{
		PlayerPrefs.SetInt("levelNo", levelNo);
		Scenes.Open(2);
	}
}

public static class TestHost
{
	// "exit": runs GuiManager.OnExit, so that a test can see the process end.
	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "exit") new GameObject().AddComponent<GuiManager>().OnExit();
		Console.WriteLine("still running");
	}
}
