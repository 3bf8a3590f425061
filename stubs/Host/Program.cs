// The host program: starts the game as the Unity player would (the first scene, then frames) and
// prints the start-up progress, the credentials and each scene it loads. Exits 0 once the managers
// are ready, 1 if they never become ready (a lost connection ends the start).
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
			Messenger.AddListener("CREDENTIALS_UPDATED", () => Console.WriteLine("CREDENTIALS_UPDATED user " + Managers.Authentication.UserID));

			Scenes.Register();
			SceneManager.LoadScene(Scenes.First);
			string scene = Scenes.First;
			bool running = Engine.RunUntil(() =>
			{
				if (SceneManager.GetActiveScene().name != scene)
				{
					scene = SceneManager.GetActiveScene().name;
					Console.WriteLine("SCENE " + scene);
				}
				return ready || scene == "LostConnection";
			}, FrameLimit);
			if (!running || !ready)
			{
				Console.WriteLine("The managers did not become ready (scene " + scene + ", " + Time.frameCount + " frames).");
				return 1;
			}
			return 0;
		}
	}
}
