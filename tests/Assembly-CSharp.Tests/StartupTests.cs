/*
 * Tests that building the first scene puts one manager component per declared manager property on
 * a single object and starts them stage by stage, with progress rising to 100 and one ready
 * broadcast. The login-stage SlowManager reports Started only after the test sets Release, so
 * later stages wait on it. A connection error during that wait must stop startup. The second test
 * checks that the managers and ready state survive a scene load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorvaDex;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class StartupTests
{
	/// <summary>A manager of the login stage that reports Started only when told to.</summary>
	public class SlowManager : AbstractManager
	{
		/// <summary>
		/// Static so the test can read it after the build; records whether any manager on the
		/// object was already Started when PreInit ran.
		/// </summary>
		public static bool AnyStartedAtPreInit;
		public bool Release;

		public override void PreInit()
		{
			AnyStartedAtPreInit = GetComponents<IManager>().Any(m => m.Status == TManagerStatus.Started);
		}

		public override void Startup() { }
		public override void Shutdown() { _status = TManagerStatus.Shutdown; }

		void Update()
		{
			// Startup sets no status, so this stage only counts as Started once the test sets
			// Release.
			if (Release) _status = TManagerStatus.Started;
		}
	}

	public class ManagersWithSlowStage : Managers
	{
		[Manager(InitStageArg = 1)]
		public static SlowManager Slow { get; private set; }
	}

	/// <summary>A manager of the first stage whose shutdown never ends.</summary>
	public class LingeringManager : BasicManager
	{
		/// <summary>
		/// Unlike SlowManager.Shutdown, this never sets the Shutdown status.
		/// </summary>
		public override void Shutdown() { }
	}

	public class ManagersWithLingeringStage : ManagersWithSlowStage
	{
		[Manager(InitStageArg = 0)]
		public static LingeringManager Lingering { get; private set; }
	}

	[Fact]
	public void TheFirstSceneStartsEveryManagerStageByStageAndBroadcastsReady()
	{
		using TestServer server = new TestServer().Reply("getUserAccount", "{\"new_user\":\"1\"}");
		Game.Fresh();
		List<int> progress = new List<int>();
		int ready = 0;
		Callback<int> onProgress = p => progress.Add(p);
		Callback onReady = () => ready++;
		// Listeners are added before the build so the first progress values are caught, and
		// removed in finally so later tests do not collect them.
		Messenger<int>.AddListener("INIT_PROGRESS", onProgress);
		Messenger.AddListener("MANAGERS_BECAME_READY", onReady);
		try
		{
			Host.Scenes.BuildFirst<ManagersWithSlowStage>();
			GameObject go = ManagersWithSlowStage.Slow.gameObject;

			Assert.False(SlowManager.AnyStartedAtPreInit);
			IManager[] managers = go.GetComponents<IManager>();
			// FlattenHierarchy counts inherited Managers properties plus Slow, so a missing or
			// extra component fails the next check.
			int declared = typeof(ManagersWithSlowStage).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
				.Count(p => p.GetCustomAttributes(typeof(ManagerAttribute), true).Length > 0);
			Assert.Equal(declared, managers.Length);
			Assert.Equal(managers.Length, managers.Select(m => m.GetType()).Distinct().Count());
			Assert.Same(go.GetComponent<PopupManager>(), AbstractManagers.Popup);

			Engine.RunFrames(30);
			Assert.Equal(TManagerStatus.Started, Managers.Authentication.Status);
			Assert.NotEqual(TManagerStatus.Started, AbstractManagers.Data.Status);
			Assert.Equal(0, ready);

			ManagersWithSlowStage.Slow.Release = true;
			Assert.True(Engine.RunUntil(() => AbstractManagers.IsReady, 100));
			Assert.All(managers, m => Assert.Equal(TManagerStatus.Started, m.Status));
			Assert.Equal(100, progress.Last());
			// Sorting must leave the list unchanged, so progress never goes down.
			Assert.Equal(progress.OrderBy(p => p), progress);
			Assert.Equal(1, ready);

			// A connection error while the login stage waits ends the start: no later stage starts.
			Game.Fresh();
			Host.Scenes.BuildFirst<ManagersWithLingeringStage>();
			Engine.RunFrames(30);
			Messenger<string>.Broadcast("CONNECTION_WWW_ERROR", "lost");
			Engine.RunFrames(100);
			Assert.NotEqual(TManagerStatus.Started, AbstractManagers.Data.Status);
			Assert.False(AbstractManagers.IsReady);
			// Still 1 from the first run, so the stopped start broadcast no ready.
			Assert.Equal(1, ready);
		}
		finally
		{
			Messenger<int>.RemoveListener("INIT_PROGRESS", onProgress);
			Messenger.RemoveListener("MANAGERS_BECAME_READY", onReady);
		}
	}

	[Fact]
	public void TheHostsFirstSceneBecomesReadyAndKeepsTheManagersAcrossSceneLoads()
	{
		using TestServer server = new TestServer().Reply("getUserAccount", "{\"new_user\":\"1\"}");
		Game.Start();
		Managers managers = Object.FindObjectOfType<Managers>();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
		Engine.RunFrames(2);
		// Unity's bool conversion is true only if the object was not destroyed by the scene load.
		Assert.True(managers);
		Assert.True(AbstractManagers.IsReady);
	}
}
