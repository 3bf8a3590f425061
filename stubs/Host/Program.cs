// The host program: starts the game as the Unity player would (the first scene, then frames) and
// prints the start-up progress. Exits 0 once the managers are ready, 1 if they never become ready.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;

namespace Host
{
	public static class Program
	{
		const int FrameLimit = 36000;

		public static int Main(string[] args)
		{
			Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "PersistentData");
			bool ready = false;
			int lastProgress = -1;
			Messenger<int>.AddListener("INIT_PROGRESS", progress =>
			{
				if (progress != lastProgress)
				{
					Console.WriteLine("INIT_PROGRESS " + progress);
					lastProgress = progress;
				}
			});
			Messenger.AddListener("MANAGERS_BECAME_READY", () =>
			{
				Console.WriteLine("MANAGERS_BECAME_READY");
				ready = true;
			});

			Scenes.Register();
			SceneManager.LoadScene(Scenes.First);
			if (!Engine.RunUntil(() => ready, FrameLimit))
			{
				Console.WriteLine("The managers did not become ready within " + FrameLimit + " frames.");
				return 1;
			}
			return 0;
		}
	}
}
