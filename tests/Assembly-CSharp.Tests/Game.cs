// Test helper: a fresh player for each test, started the way the host starts the game.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>Resets the engine, gives the player an empty data folder and registers the host's scenes.</summary>
	public static void Fresh()
	{
		Engine.Reset();
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = folder;
		Host.Scenes.Register();
	}

	/// <summary>Loads the first scene as the host does and runs frames until the managers are ready.</summary>
	public static void Start()
	{
		Fresh();
		SceneManager.LoadScene(Host.Scenes.First);
		Assert.True(Engine.RunUntil(() => DorvaDex.AbstractManagers.IsReady, 3000), "the managers did not become ready");
	}
}
