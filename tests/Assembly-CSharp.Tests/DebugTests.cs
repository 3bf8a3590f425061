/*
 * Tests the debug screen's commands end to end against a TestServer. Each test logs in with Login,
 * opens the screen through the screen manager and calls its tap handlers. It then checks
 * preferences, the bundle cache, sounds, server calls and the scene the player ends on. Commands
 * that reset the game land on ResetScreen, and RunReset waits for Home, by which time the login
 * has run again. Reply can change an answer between steps, so the next login or command can answer
 * differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorvaDex;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;
using Xunit;

public class DebugTests
{
	/// <summary>
	/// The login gives user 1001, password pw1, version v1 and 70 salvage points; the grant test
	/// swaps the 70 with Replace to see refreshes.
	/// </summary>
	const string Login = "{\"new_user\":\"1001\",\"new_password\":\"pw1\",\"version\":\"v1\",\"user_data\":{\"salvage_points\":70}}";

	static DebugController OpenDebugScreen()
	{
		// One Engine.Step after navigating comes before the search for the controller.
		Managers.ScreenMgr.NavigateTo(TScreen.DebugScreen, false);
		Engine.Step();
		return UnityEngine.Object.FindObjectOfType<DebugController>();
	}

	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	static string LastSound { get { return Engine.PlayedClips.Last().name; } }

	static int CallsOf(TestServer server, string message)
	{
		// Counts the server calls made with this message name.
		return server.Server.Calls.Count(c => c.Message == message);
	}

	/// <summary>The command took the player to the reset screen; runs the reset until it ends.</summary>
	static void RunReset()
	{
		Assert.Equal("ResetScreen", Scene);
		Assert.True(Engine.RunUntil(() => Scene == "Home", 3000), "the reset did not end on the Home screen");
	}

	[Fact]
	public void TheDebugScreenShowsTheAccountAndVersionAndBackGoesHome()
	{
		using (new TestServer().Reply("getUserAccount", Login))
		{
			Game.Start();
			DebugController debug = OpenDebugScreen();
			Assert.Equal("1001", debug.UserIDSlot.text);
			// The slot stays empty although the login gave pw1.
			Assert.Equal(string.Empty, debug.PasswordSlot.text);
			Assert.Equal("v1", debug.VersionSlot.text);
			Assert.Throws<NullReferenceException>(debug.CrashNull);

			debug.OnBackTapped();
			Assert.Equal("Home", Scene);
		}
	}

	[Fact]
	public void ForceReloadForgetsTheVersionAndTheResetRestartsEveryManagerAndEndsHome()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", Login))
		{
			Game.Start();
			IManager[] managers = Managers.ScreenMgr.GetComponents<IManager>();
			DebugController debug = OpenDebugScreen();

			debug.ForceReloadTapped();
			// The stored lastversion is removed and success plays; one step later the managers are
			// shut down.
			Assert.False(PlayerPrefs.HasKey("lastversion"));
			Assert.Equal("success", LastSound);
			Engine.Step();
			Assert.False(AbstractManagers.IsReady);
			Assert.Equal(TManagerStatus.Shutdown, Managers.Authentication.Status);

			RunReset();
			Assert.True(AbstractManagers.IsReady);
			Assert.All(managers, m => Assert.Equal(TManagerStatus.Started, m.Status));
			// Two logins by then, the start and the one after the reset, and that last one sends
			// pw1.
			Assert.Equal(2, CallsOf(server, "getUserAccount"));
			Assert.Equal("pw1", server.Server.Calls.Last().Form["password"]);
			Assert.Equal("v1", Managers.Initialization.Version);
			Assert.Null(UnityEngine.Object.FindObjectOfType<ResetController>());
		}
	}

	[Fact]
	public void ResetAssetBundlesEmptiesTheBundleCacheAndGoesToTheResetScreen()
	{
		// Insert at 1 puts the asset_bundles entry right after Login's opening brace.
		string login = Login.Insert(1, "\"asset_bundles\":[{\"id\":2,\"bundle_name\":\"ui.unity3d\",\"version\":1}],");
		using (TestServer server = new TestServer().Reply("getUserAccount", login).Reply("bundles/ui.unity3d", "icon_gold"))
		{
			Game.Start();
			GameObject icon = null;
			Managers.AssetBundles.loadBundle(2);
			Managers.AssetBundles.LoadAsset<GameObject>("icon_gold", 2, asset => icon = asset);
			Assert.True(Engine.RunUntil(() => icon != null, 2000));
			string url = server.Server.Url + "bundles/ui.unity3d";
			// Loading bundle 2 cached it under its URL and version 1.
			Assert.True(Caching.IsVersionCached(url, 1));

			OpenDebugScreen().ResetAssetBundlesTapped();
			Assert.False(Caching.IsVersionCached(url, 1));
			Assert.Equal("success", LastSound);
			RunReset();
		}
	}

	[Fact]
	public void ResetAccountClearsTheCredentialsAndPreferencesAndTheResetLogsInAsANewPlayer()
	{
		// This first answer has no new_user, so the credentials stored in preferences stay in use.
		using (TestServer server = new TestServer().Reply("getUserAccount", "{\"version\":\"v1\"}"))
		{
			Game.Fresh();
			PlayerPrefs.SetString("user_id_live", "old");
			PlayerPrefs.SetString("password_live", "oldpw");
			SceneManager.LoadScene(Host.Scenes.First);
			Assert.True(Engine.RunUntil(() => AbstractManagers.IsReady, 3000));
			Managers.Player.MusicSetting = 40;
			Assert.Equal("old", Managers.Player.UserID);
			// The login sent the stored password oldpw.
			Assert.Equal("oldpw", server.Server.Calls.Last().Form["password"]);

			// From here logins get the full Login answer, which the reset will use.
			server.Reply("getUserAccount", Login);
			OpenDebugScreen().ResetAccountTapped();
			Assert.Equal(string.Empty, Managers.Authentication.UserID);
			Assert.Equal(string.Empty, Managers.Authentication.Password);
			Assert.False(PlayerPrefs.HasKey("music_setting"));
			Assert.False(PlayerPrefs.HasKey("lastversion"));
			Assert.Equal(string.Empty, Managers.Player.UserID);
			Assert.Equal("success", LastSound);

			RunReset();
			// The fresh login sends no password and takes 1001 and pw1 from the answer.
			Assert.False(server.Server.Calls.Last().Form.ContainsKey("password"));
			Assert.Equal("1001", Managers.Authentication.UserID);
			Assert.Equal("pw1", Managers.Authentication.Password);
		}
	}

	[Fact]
	public void TypedUserIDAndPasswordLoseTheirBracketsAndAnEmptyEntryChangesNothing()
	{
		using (new TestServer().Reply("getUserAccount", Login))
		{
			Game.Start();
			DebugController debug = OpenDebugScreen();
			OnScreenKeyboard keyboard = Managers.ScreenMgr.keyboard;

			debug.SetUserID();
			keyboard.Text = "[42]";
			keyboard.Confirm();
			// The brackets are dropped, so [42] becomes 42 in Authentication and on the slot.
			Assert.Equal("42", Managers.Authentication.UserID);
			Assert.Equal("42", debug.UserIDSlot.text);

			debug.SetUserID();
			keyboard.Text = "[]";
			keyboard.Confirm();
			// [] leaves nothing between the brackets, and the id stays 42.
			Assert.Equal("42", Managers.Authentication.UserID);

			debug.SetPassword();
			keyboard.Text = "[secret]";
			keyboard.Confirm();
			Assert.Equal("secret", Managers.Authentication.Password);
			Assert.Equal("secret", debug.PasswordSlot.text);
		}
	}

	[Fact]
	public void EachGrantAsksTheServerAndASuccessfulReplyRefreshesThePlayerButAFailedOneDoesNot()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", Login))
		{
			Game.Start();
			DebugController debug = OpenDebugScreen();
			(Action tap, string message)[] commands =
			{
				(debug.AddGoldTapped, "debugAddGold"),
				(debug.AddWarBondsTapped, "debugAddShards"),
				(debug.AddSalvagePointsTapped, "debugAddDust"),
				(debug.ResetDailyBonusTapped, "debugResetDailyBonus"),
			};
			// The salvage points each refreshed login will report: 170, 270, 370 and 470 for the
			// four commands in turn.
			int points = 70;
			foreach ((Action tap, string message) in commands)
			{
				points += 100;
				// The command succeeds and the next login reports the new points, so the wait
				// below ends only after a re-login.
				server.Reply(message, "{\"result\":true}").Reply("getUserAccount", Login.Replace("70", points.ToString()));
				Engine.PlayedClips.Clear();
				tap();
				Assert.True(Engine.RunUntil(() => Managers.Player.SalvagePoints == points, 2000), message + " did not refresh the player");
				GameServer.Server.Call call = server.Server.Calls.Single(c => c.Message == message);
				// Each grant sends amount 1000; the daily-bonus reset sends none.
				Assert.Equal(message == "debugResetDailyBonus" ? null : "1000", call.Form.GetValueOrDefault("amount"));
				Assert.Equal("success", LastSound);
			}

			int logins = CallsOf(server, "getUserAccount");
			// A failed reply that still carries version v2. The version is taken, but there is no
			// re-login, so 999 never shows and no sound plays.
			server.Reply("debugAddGold", "{\"result\":false,\"version\":\"v2\"}").Reply("getUserAccount", Login.Replace("70", "999"));
			Engine.PlayedClips.Clear();
			debug.AddGoldTapped();
			Assert.True(Engine.RunUntil(() => Managers.Initialization.Version == "v2", 2000));
			// Thirty more frames give a late re-login time to happen before the count.
			Engine.RunFrames(30);
			Assert.Equal(logins, CallsOf(server, "getUserAccount"));
			Assert.Equal(points, Managers.Player.SalvagePoints);
			Assert.Empty(Engine.PlayedClips);
		}
	}
}
