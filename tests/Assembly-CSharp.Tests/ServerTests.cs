/*
 * Checks the networking path against a scripted TestServer that maps API names to canned replies
 * and records each call's form in server.Server.Calls. The tests cover login and credential
 * storage, the spread of one reply to the managers, asset bundle loading from the server and from
 * shipped files, and typed service calls. They also cover connection loss, the persisted data
 * cache and the signed request form. Coroutine calls go through Run, which hosts them on a
 * throwaway object and pumps the engine until a result appears.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorvaDex;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;
using Xunit;

public class ServerTests
{
	const string NewUser = "{\"result\":true,\"time\":1781827200,\"version\":\"7\",\"new_user\":\"1001\",\"new_password\":\"pw1\"}";

	/// <summary>Receives what an APIResponseListener's calls do.</summary>
	public class GoldWatcher : MonoBehaviour
	{
		public int Increases;
		void OnGoldUp() { Increases++; }
	}

	class Caller : MonoBehaviour
	{
	}

	/// <summary>
	/// The class constraint lets null mean the call has not answered yet.
	/// </summary>
	static T Run<T>(IEnumerator call, System.Func<T> result) where T : class
	{
		new GameObject("caller").AddComponent<Caller>().StartCoroutine(call);
		Assert.True(Engine.RunUntil(() => result() != null, 2000));
		return result();
	}

	[Fact]
	public void LoginWithANewUserStoresItsCredentialsAndLaterCallsCarryThem()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", NewUser))
		{
			int updates = 0;
			Callback onCredentials = () => updates++;
			Messenger.AddListener("CREDENTIALS_UPDATED", onCredentials);
			// Login completes inside Game.Start, so the listener, removed right after, sees
			// exactly one CREDENTIALS_UPDATED.
			Game.Start();
			Messenger.RemoveListener("CREDENTIALS_UPDATED", onCredentials);

			Assert.Equal("1001", AbstractManagers.UserID);
			Assert.Equal("pw1", AbstractManagers.Password);
			Assert.Equal(1, updates);
			Assert.Equal("7", Managers.Initialization.Version);
			// Game time starts from the reply's time, allowing up to 60 seconds for the run so
			// far.
			Assert.InRange(Managers.GameTime.seconds, 1781827200L, 1781827260L);

			Managers.Authentication.GetUserAccount();
			Assert.True(Engine.RunUntil(() => server.Server.Calls.Count == 2, 2000));
			GameServer.Server.Call second = server.Server.Calls[1];
			Assert.Equal("pw1", second.Form["password"]);
			Assert.Equal("getUserAccount", second.Form["api_stat_name"]);
			Assert.Equal("data", second.Form["dummy"]);
		}
	}

	[Fact]
	public void ProfileSyncAnsweredNoKeepsTheSavedCredentials()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", NewUser.Replace("}", ",\"platform_link\":\"steam:42\"}")))
		{
			// Credentials saved before the first scene, together with a platform_link in the
			// reply, make start-up stop at the sync question.
			Game.Fresh();
			PlayerPrefs.SetString("user_id_live", "old");
			PlayerPrefs.SetString("password_live", "oldpw");
			SceneManager.LoadScene(Host.Scenes.First);
			Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<ProfileSyncPopup>() != null, 2000));
			ProfileSyncPopup popup = Object.FindObjectOfType<ProfileSyncPopup>();
			Assert.Equal("steam:42", popup.PlatformLink);
			Assert.False(AbstractManagers.IsReady);

			// Declining keeps the saved id and password, sets NoSync, and lets the managers become
			// ready.
			popup.NoTapped();
			Assert.True(Engine.RunUntil(() => AbstractManagers.IsReady, 200));
			Assert.False(popup.gameObject.activeSelf);
			Assert.Equal("old", Managers.Authentication.UserID);
			Assert.Equal("oldpw", Managers.Authentication.Password);
			Assert.True(Managers.Authentication.NoSync);
		}
	}

	[Fact]
	public void AReplyReachesEachManagerThatReadsIt()
	{
		string reply = "{\"time\":1781827200,\"play_card_breather\":1500,\"battleground_effect_data\":[{\"id\":4}],"
			+ "\"asset_bundles\":[{\"id\":2,\"bundle_name\":\"ui.unity3d\",\"version\":1,\"preload\":0},"
			+ "{\"id\":3,\"bundle_name\":\"gone.unity3d\",\"version\":1,\"preload\":0},{\"id\":6,\"bundle_name\":\"local.unity3d\",\"version\":1,\"preload\":0}],"
			+ "\"bundle_index\":{\"\":[{\"name\":\"icon_gold\",\"bundle\":2}]},\"player\":{\"gold\":\"50\"}}";
		using (TestServer server = new TestServer().Reply("getUserAccount", NewUser).Reply("bundles/ui.unity3d", "icon_gold\nicon_shard"))
		{
			Game.Start();
			server.Reply("getUserAccount", reply);
			GameObject watcher = new GameObject("watcher");
			watcher.AddComponent<GoldWatcher>();
			APIResponseListener listener = watcher.AddComponent<APIResponseListener>();
			// Watches player.gold as an Int, fires only when player\gold is greater than 10, and
			// on an increase calls OnGoldUp.
			JsonUtility.FromJsonOverwrite("{\"field\":\"player\",\"condition\":{\"type\":\"Int\",\"field\":\"gold\"},"
				+ "\"triggerConditions\":[{\"field\":\"player\\\\gold\",\"op\":\"Greater\",\"value\":\"10\"}],\"onIncrease\":[{\"name\":\"OnGoldUp\"}]}", listener);

			Managers.Authentication.GetUserAccount();
			// PlayCardBreather turning positive marks the reply as handled. The gold string "50"
			// then reaches the listener, PlayerPrefs as the int 50 and the data store, and the
			// effects and bundle index fill from their own sections.
			Assert.True(Engine.RunUntil(() => Managers.LivePVP.PlayCardBreather > 0, 2000));
			Assert.Equal(1, watcher.GetComponent<GoldWatcher>().Increases);
			Assert.Equal(50, PlayerPrefs.GetInt("player.gold"));
			Assert.Equal(4, Managers.BattleEffects.GetEffectByID(4).ID);
			Assert.Equal(2, Managers.AssetBundles.GetBundleIndex("icon_gold"));
			Assert.Equal("50", AbstractManagers.Data.GetJSONData("player\\gold").StringValue);

			GameObject icon = null;
			Managers.AssetBundles.loadBundle(2);
			Managers.AssetBundles.LoadAsset<GameObject>("icon_gold", 2, asset => icon = asset);
			Assert.True(Engine.RunUntil(() => icon != null, 2000));
			Assert.Equal("icon_gold", icon.name);

			// A bundle the server lacks answers with no asset.
			bool answered = false;
			Managers.AssetBundles.loadBundle(3);
			Managers.AssetBundles.LoadAsset<GameObject>("icon_gold", 3, asset => answered = asset == null);
			Assert.True(Engine.RunUntil(() => answered, 2000));

			// The bundles shipped with the game, copied twice to the data folder where their own
			// folders keep two files of one name apart, load from the copy.
			string shipped = Application.streamingAssetsPath;
			try
			{
				Directory.CreateDirectory(Path.Combine(shipped, "AssetBundles"));
				Directory.CreateDirectory(Path.Combine(shipped, "Old"));
				File.WriteAllText(Path.Combine(shipped, "AssetBundles", "local.unity3d"), "icon_local");
				File.WriteAllText(Path.Combine(shipped, "Old", "local.unity3d"), "icon_old");
				AssetBundleManager.CopyBundlesFromStreamingAssetsToPersistentData();
				AssetBundleManager.CopyBundlesFromStreamingAssetsToPersistentData();
			}
			finally
			{
				// The shipped folder is deleted before loading, so bundle 6 can only come from the
				// persistent copy.
				Directory.Delete(shipped, true);
			}
			GameObject local = null;
			Managers.AssetBundles.loadBundle(6, true, true);
			Managers.AssetBundles.LoadAsset<GameObject>("icon_local", 6, asset => local = asset);
			Assert.True(Engine.RunUntil(() => local != null, 2000));
			// Getting icon_local rather than icon_old shows that the copy from the AssetBundles
			// folder is the one used.
			Assert.Equal("icon_local", local.name);
		}
	}

	[Fact]
	public void ATypedCallBuildsItsResponseAndPushesItIntoTheManagers()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", NewUser))
		{
			Game.Start();
			server.Reply("getUserAccount", "{\"time\":1781827300,\"user_data\":{\"vip_points\":30},\"feature_locks\":{\"runes\":1},"
				+ "\"user_decks\":[{\"deck_id\":3,\"commander\":{\"unit_id\":9}}],\"user_units\":[{\"unit_id\":9,\"level\":4}],"
				+ "\"new_cards\":[{\"unit_id\":5}],\"forced_play_time\":5000,\"play_card_breather\":1500,\"result_message\":\"hi\"}");
			APIResponse response = null;
			TyrantMobileService service = new TyrantMobileService(AppInfo.SynapseServerUrl, "1001", "pw1");
			Run(service.GetUserAccount(r => response = r), () => response);

			// The typed response also updates the managers, as VIPPoints shows. ForcedUpdateTime
			// is 3500, that is forced_play_time 5000 less play_card_breather 1500.
			Assert.Equal(1781827300L, response.serverTime);
			Assert.Equal(30, response.VIPPointsGained);
			Assert.Equal(30, Managers.Player.VIPPoints);
			Assert.Equal(9, response.Decks.Single().Commander.CardID);
			Assert.Equal(4, response.Cards.Single().Level);
			Assert.Equal(5, response.NewCards.Single().CardID);
			Assert.Equal(3500L, response.BattleData.ForcedUpdateTime);
			Assert.Equal("hi", response.Response.ResultMessage);
			Assert.Equal(string.Empty, response.userAccountData.NewUser);
			Assert.False(response.MatchFound);
			// MatchFound turns true once a battle_data field is present, even an empty one.
			Assert.True(new APIResponse(new JSONObject("{\"battle_data\":{}}")).MatchFound);

			server.Reply("buyStorePromoItem", "{\"items\":[{\"item_id\":4,\"name\":\"Dust\"}]}");
			BuyStorePromoItemResponse bought = null;
			Run(service.BuyStorePromoItem(4, false, r => bought = r), () => bought);
			Assert.Equal("Dust", bought.Items.Single().Name);
		}
	}

	[Fact]
	public void ALostConnectionShutsTheManagersDownAndLoadsTheLostConnectionScene()
	{
		// A dropped server and an empty reply must both count as a lost connection.
		foreach (bool emptyReply in new[] { false, true })
		{
			using (TestServer server = new TestServer().Reply("getUserAccount", NewUser))
			{
				Game.Start();
				IManager[] managers = Object.FindObjectOfType<Managers>().GetComponents<IManager>();
				if (emptyReply) server.Reply("getUserAccount", string.Empty);
				else server.Dispose();
				Managers.Authentication.GetUserAccount();
				Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "LostConnection", 2000));
				// Two more frames after the scene switch let each manager captured before the
				// failure reach Shutdown.
				Engine.RunFrames(2);
				Assert.All(managers, m => Assert.Equal(TManagerStatus.Shutdown, m.Status));
			}
		}
	}

	[Fact]
	public void TheDataCacheIsKeptInAFileReplayedAtStartAndItsVersionsAreSent()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", NewUser.Replace("}", ",\"data_cache\":[{\"id\":\"news\",\"version\":\"3\"}],\"news\":{\"count\":8}}")))
		{
			Game.Start();
			string folder = Application.persistentDataPath;
			Assert.True(File.Exists(Path.Combine(folder, "data_cache.dat")));

			server.Reply("getUserAccount", NewUser);
			// A reset that keeps the persistent folder acts as a restart. The new login reply
			// carries no news, so count 8 can only come from data_cache.dat, and the next call
			// sends news_version 3.
			Engine.Reset();
			Application.persistentDataPath = folder;
			Host.Scenes.Register();
			SceneManager.LoadScene(Host.Scenes.First);
			Assert.True(Engine.RunUntil(() => AbstractManagers.IsReady, 2000));
			Assert.Equal(8, AbstractManagers.Data.GetJSONData("news\\count").IntValue);
			Assert.Equal("3", server.Server.Calls.Last().Form["news_version"]);
		}
	}

	[Fact]
	public void TheFormIsSignedAndAStagingLoginMovesLaterCallsToStaging()
	{
		using (TestServer server = new TestServer().Reply("getUserAccount", NewUser.Replace("}", ",\"use_staging\":1}")))
		{
			string error = "lost C:\\bundles\\\"ui\"\nagain";
			// An error text with a path, quotes and a newline is queued before login so that it
			// travels on the first call.
			DorvaDex.ErrorReporting.ReportError(2, 404, error);
			Game.Start();
			Dictionary<string, string> form = server.Server.Calls[0].Form;
			// The signature is the MD5 hash of client_time followed by a fixed salt string. This
			// first call carries no password field.
			Assert.Equal(CryptUtils.GetMd5Hash(form["client_time"] + "CLIENT_SIGNATURE_SALT"), form["client_signature"]);
			Assert.False(form.ContainsKey("password"));
			Assert.Equal("1", form["client_version"]);
			Assert.Contains("\"intData\":404", form["client_errors"]);
			// client_errors must be valid JSON that gives the error text back unchanged after
			// escaping.
			Assert.Contains(new JSONObject(form["client_errors"]).list, e => e.GetField("stringData").str == error);
			// use_staging in the reply moves the service URL to staging/ under the server URL.
			Assert.Equal(server.Server.Url + "staging/", AppInfo.SynapseServerUrl);
			// Empties the error queue so the reported error is not sent with calls in later tests.
			DorvaDex.ErrorReporting.PopErrors();
		}
	}
}
