/*
 * Drives the game through a fake server to check guild wars, the map war button, member boxes,
 * step boxes, new supplies and daily bonuses. Each test goes through Start, which registers canned
 * replies, boots the game and waits for its managers, so every later call reads the login reply
 * given there. A test swaps replies with server.Reply, then triggers the code under test and runs
 * frames until an asserted state appears. The helpers read private UI fields by name through
 * Scenes.Field, so renaming a field in a popup or element breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorvaDex;
using DorvaDex.Data;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;
using Xunit;

/// <summary>
/// All times in the replies are offsets from T, so the countdowns and day boundaries asserted below
/// follow from these sums and not from the wall clock.
/// </summary>
public class GuildAndBonusTests
{
	/// <summary>Game time at login: 14 November 2023, 12:00 UTC.</summary>
	const long T = 1699963200;

	/// <summary>A member list: the popup a member box sends its taps to.</summary>
	public class MemberListPopup : Popup
	{
		/// <summary>
		/// Set only by OnMemberTapped, so a test can check which member a box passed up to its
		/// popup.
		/// </summary>
		public ServiceGuildMemberData Tapped;
		/// <summary>
		/// Nothing in this file calls this method; the member box reaches it by its name alone, so
		/// renaming it breaks the member box test.
		/// </summary>
		void OnMemberTapped(ServiceGuildMemberData member) { Tapped = member; }
	}

	/// <summary>JSON written with single quotes.</summary>
	static string J(string json)
	{
		// Every single quote becomes a double quote, so a text value passed through here must not
		// contain an apostrophe.
		return json.Replace('\'', '"');
	}

	/// <summary>The guild war reply fields: event 9 (rank 3) at location 3, its match start, attacks and tracking end, the war unless none, a won war before.</summary>
	static string WarFields(long matchStart, int attacks = 2, long trackingEnd = T + 432000, bool war = true)
	{
		// The event opens an hour before login and ends 604800 seconds (seven days) after it.
		// Tracking ends by default 432000 seconds (five days) after login, so passing T - 60 gives
		// an event whose tracking is already over.
		string times = "'event_id':9,'start_time':" + (T - 3600) + ",'end_time':" + (T + 604800) + ",'tracking_end_time':" + trackingEnd;
		// With war false the key becomes no_war, so the reply has no current war at all. The
		// history entry with result 1 drives the victory message in the first test.
		return J("'events':[{" + times + ",'rank':3,'claim_delay':30}],'faction_war_event':{" + times + ",'match_start_time':" + matchStart + ",'attacks':" + attacks
			+ ",'has_min_members':1,'map_prefab':'war_map','map_bundle':26,'location_id':3,'location_x':120,'location_y':-40,'node_active_prefab':'node_active','node_inactive_prefab':'node_inactive','node_bundle':26},"
			+ (war ? "'faction_war'" : "'no_war'") + ":{'attacker_name':'Home Guild','defender_name':'Away Guild','attacker_points':100,'defender_points':300,'defender_rank':5,'war_end_time':" + (T + 86400) + "},"
			+ "'faction_war_history':[{'result':1}]");
	}

	/// <summary>The store reply fields: step box 30 at a tier of 3, each tier giving cards of four rarity ranges (one twice), the box holding chase card 7.</summary>
	static string StepBoxFields(int currentTier)
	{
		// The five ranges hold 3–5 twice, so a tier's rewards group into four ranges with 3–5
		// counted twice.
		string tier = "{'id':1,'desc':'Tier 1 prize','hc_cost':10,'cards':{'card':[{'min_rarity':3,'max_rarity':5},{'min_rarity':1,'max_rarity':2},{'min_rarity':3,'max_rarity':5},{'min_rarity':4,'max_rarity':5},{'min_rarity':5,'max_rarity':5}]}}";
		// Replace swaps every '1' digit, not only the id. Tier 2 therefore costs 20 and has a 2–2
		// range, and tier 3 costs 30 and has a 3–2 range. Only the first tier keeps the ranges the
		// grouping test expects. The end time of T + 7230 leaves 2h 0m 30s, which the popup shows
		// as "2h 0m left".
		return J("'promo_items':[{'item_id':30,'name':'Step Box','end_time':" + (T + 7230) + ",'drop_rates':'Epic 10%','step_box':{'current_tier':" + currentTier + ",'max_tier':3,"
			+ "'help_desc':'Each buy opens the next tier.','bg_picture':{'name':'stepbox_bg'},'asset_prefab_box':{'name':'stepbox_chest','bundle':26},"
			+ "'box':{'cards':{'card':[{'unit_id':8},{'unit_id':7,'is_chase':1}]}},'tier':[" + tier + "," + tier.Replace('1', '2') + "," + tier.Replace('1', '3') + "]}}]");
	}

	/// <summary>Starts the game on a login at game time T, in guild "Home Guild" at location 3, with the war asset bundle (26), and the given reply fields.</summary>
	static TestServer Start(string fields, string wars = "{}")
	{
		// The account JSON ends in a comma just before fields, so fields must be non-empty and
		// already quoted by J. The user data sets location 3 and 40 war bonds, which the popups
		// later show as the hard-currency count.
		TestServer server = new TestServer()
			.Reply("getUserAccount", J("{'new_user':'1001','time':" + T + ",'faction':{'name':'Home Guild'},'user_data':{'current_location':3,'war_bonds':40},"
				+ "'asset_bundles':[{'id':26,'bundle_name':'war.unity3d','version':1,'preload':0}],") + fields + "}")
			.Reply("bundles/war.unity3d", "guild_war_castles\nwar_map\nnode_active\nnode_inactive\nstepbox_chest")
			.Reply("getFactionWars", wars);
		// The replies are registered before the game starts, so the login call during startup
		// already gets them.
		Game.Start();
		return server;
	}

	/// <summary>Makes the request and runs frames until the guild war data it asks for is stored.</summary>
	static void AwaitWars(Action request)
	{
		// The listener goes in before the request runs, so an update sent during the request
		// itself is still seen.
		bool updated = false;
		Callback onUpdated = () => updated = true;
		Messenger.AddListener("GUILD_WARS_UPDATED", onUpdated);
		request();
		Assert.True(Engine.RunUntil(() => updated, 2000));
		// Removed so that a later update in the same test does not reach a stale flag.
		Messenger.RemoveListener("GUILD_WARS_UPDATED", onUpdated);
	}

	/// <summary>
	/// Swaps in a new guild war reply and makes the guild manager fetch it. The method returns once
	/// the update message fires, so asserts after it see the new state.
	/// </summary>
	static void UpdateWars(TestServer server, string fields)
	{
		server.Reply("getFactionWars", "{" + fields + "}");
		AwaitWars(Managers.Guild.updateWars);
	}

	static GuildWarPopup OpenGuildWars()
	{
		// Opening the screen itself requests the wars, so the wait covers the fetch before the
		// popup is looked up.
		AwaitWars(() => Managers.ScreenMgr.NavigateTo(TScreen.GuildWars, false));
		return Find<GuildWarPopup>();
	}

	static string Text(object target, string label)
	{
		// Reads a private text mesh field of the target by name.
		return Scenes.Field<tk2dTextMesh>(target, label).text;
	}

	static bool Shown(object target, string part)
	{
		object value = Scenes.Field<object>(target, part);
		// The field may hold either a GameObject or a Component, and both report the active flag
		// of their own object only.
		return (value as GameObject ?? ((Component)value).gameObject).activeSelf;
	}

	/// <summary>Whether the sprite shows the named picture (the stand-in numbers the names it is asked for).</summary>
	static bool Shows(object target, string sprite, string name)
	{
		tk2dBaseSprite shown = Scenes.Field<tk2dBaseSprite>(target, sprite);
		// The first comparison rules out a sprite left on the id an unused name maps to. Without
		// it, a sprite pointing at that id would pass for any unknown name.
		return shown.spriteId != shown.GetSpriteIdByName("?") && shown.spriteId == shown.GetSpriteIdByName(name);
	}

	/// <summary>
	/// The most recently played clip, so each check must follow the action whose sound it tests.
	/// </summary>
	static string LastSound { get { return Engine.PlayedClips.Last().name; } }

	/// <summary>The form fields of the calls of a message, once there are that many.</summary>
	static List<Dictionary<string, string>> Calls(TestServer server, string message, int count)
	{
		// Rebuilt on each poll, so the wait sees calls recorded after it began.
		Func<List<Dictionary<string, string>>> forms = () => server.Server.Calls.Where(c => c.Message == message).Select(c => c.Form).ToList();
		// Waits for at least count calls but returns all of them, so Single on the result also
		// checks that no extra call happened.
		Assert.True(Engine.RunUntil(() => forms().Count >= count, 2000), message + " was not called");
		return forms();
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	[Fact]
	public void GuildWarsShowsTheLayoutOfTheWarTimeAndStopsItsClockOnceTrackingEnds()
	{
		// The match starts 600 seconds after login, so the popup opens in its waiting layout.
		using (TestServer server = Start(J("'events':[]"), "{" + WarFields(T + 600) + "}"))
		{
			GuildWarPopup war = OpenGuildWars();
			Assert.True(Shown(war, "WaitingMessage"));
			// Before the match, the battle button, the opponent's name and the home points all
			// stay hidden.
			Assert.Equal((false, false, false), (Shown(war, "BattleButton"), Shown(war, "AwayGuildName"), Shown(war, "HomeGuildPoints")));
			Assert.Equal(("Home Guild", "Rank 3"), (Text(war, "HomeGuildName"), Text(war, "HomeGuildRank")));
			Assert.StartsWith("Starts in\n", Text(war, "TimeLabel"));
			Assert.Equal(0.5f, Scenes.Field<GaugeBar>(war, "HomeGuildProgress").Value);
			// The popup refetches the wars through a timer every 300 seconds.
			Assert.Equal(300f, war.GetComponents<LocalTimer>().Single(t => t.NotifyMethod == "OnUpdateWars").Interval);
			// Clearing the label and running a little over a second shows that the clock rewrites
			// it each second.
			Scenes.Field<tk2dTextMesh>(war, "TimeLabel").text = "";
			Engine.RunSeconds(1.1f);
			Assert.StartsWith("Starts in\n", Text(war, "TimeLabel"));

			// A match start 600 seconds in the past switches the popup to the running layout. The
			// scores come from the faction_war block, with the away side holding 300 points and
			// the home side 100.
			UpdateWars(server, WarFields(T - 600));
			Assert.Equal(("Away Guild", "Rank 5", "300", "100", "2"), (Text(war, "AwayGuildName"), Text(war, "AwayGuildRank"), Text(war, "AwayGuildPoints"), Text(war, "HomeGuildPoints"), Text(war, "EnergyLabel")));
			Assert.True(Shown(war, "BattleButton") && Shown(war, "AwayGuildName") && !Shown(war, "WaitingMessage"));
			Assert.StartsWith("Ends in\n", Text(war, "TimeLabel"));
			Assert.Equal(600.0 / 1400.0, Scenes.Field<GaugeBar>(war, "HomeGuildProgress").Value, 4);
			Assert.True(Shown(war, "Shadow"));
			Assert.Equal("The war has begun!", Text(war, "MessengerLabel"));
			Assert.Equal("war_begin", LastSound);
			// Hiding the message also clears the shadow behind it.
			war.SendMessage("HideMessage");
			Assert.False(Shown(war, "Shadow"));

			// Zero attacks leaves only the button background and the no-energy text.
			UpdateWars(server, WarFields(T - 600, 0));
			Assert.True(Shown(war, "BattleButtonBG") && !Shown(war, "BattleButton"));
			Assert.Equal("No war energy left", Text(war, "NoEnergyLabel"));

			// Tracking ended 60 seconds ago, so the popup shows the event as over and offers
			// rewards instead of battle.
			UpdateWars(server, WarFields(T - 600, 2, T - 60));
			Assert.Equal("Event ended", Text(war, "AwayGuildName"));
			Assert.True(Shown(war, "RewardsButton") && !Shown(war, "BattleButton"));
			// After 1.5 seconds the cleared label stays empty and the gauge is hidden, which shows
			// that the clock has stopped.
			Engine.RunSeconds(1.5f);
			Assert.Equal("", Text(war, "TimeLabel"));
			Assert.False(Shown(war, "HomeGuildProgress"));

			// With no war in the reply, the waiting text returns. The won war in the history then
			// loads the victory asset and plays its sound.
			UpdateWars(server, WarFields(T - 600, 2, T + 432000, false));
			Assert.Equal("No guild war now.", Text(war, "WaitingMessage"));
			Assert.True(Scenes.Field<AssetPrefab>(war, "MessengerAsset").IsAssetLoaded("guild_war_victory"));
			Assert.Equal("war_victory", LastSound);
		}
	}

	[Fact]
	public void GuildWarsBoardsLoadOnlyOnceTheMatchStartsAndBattleStartsAGuildWarFight()
	{
		// The ranking reply names only the home guild, so any loaded board holds a single row.
		using (TestServer server = Start(J("'events':[]"), "{" + WarFields(T + 600) + "}"))
		{
			server.Reply("getRanking", J("{'rankings':[{'name':'Home Guild'}]}")).Reply("startCombat", "{}");
			GuildWarPopup war = OpenGuildWars();
			GeneralRankingBoard board = new GameObject("board").AddComponent<GeneralRankingBoard>();
			// Before the match starts, the attacker and defence boards refuse to load and return
			// false. Only history loads.
			Assert.False(war.OnAttackerTapped(board));
			Assert.False(war.OnDefenseTapped(board));
			Assert.True(war.OnHistoryTapped(board));
			Assert.True(Shown(war, "historyBoardHeader") && !Shown(war, "awayBoardHeader"));
			Assert.True(Engine.RunUntil(() => board.Ranking != null, 2000));
			Assert.Single(board.Ranking.Rankings);

			// Once the match is running, both boards load, which adds the second and third ranking
			// calls.
			UpdateWars(server, WarFields(T - 600));
			Assert.True(war.OnAttackerTapped(board));
			Assert.True(war.OnDefenseTapped(board));
			Assert.True(Shown(war, "awayBoardHeader") && !Shown(war, "historyBoardHeader"));
			// The rank_type values run in tap order: history, then attacker, then defence.
			Assert.Equal(new[] { "2", "0", "1" }, Calls(server, "getRanking", 3).Select(form => form["rank_type"]));
			Assert.Equal("event_guild_war", Calls(server, "getRanking", 3)[1]["rank_board"]);

			Assert.True(war.OnRewardsTapped());
			Assert.Equal(9, Find<EventInfoPopup>().Event.EventID);
			Assert.Equal(new[] { false, true }, Find<EventInfoPopup>().panels.Select(p => p.activeSelf));
			// Refill returns false even though war energy remains.
			Assert.False(war.OnRefillTapped());

			int responses = 0;
			Callback onResponse = () => responses++;
			// Counts combat responses so that a duplicated start request would fail the count of
			// one.
			Messenger.AddListener("COMBAT_RESPONSE", onResponse);
			war.OnBattleTapped();
			Assert.Equal("ui_on", LastSound);
			Assert.Equal(TCombatType.GuildWar, Managers.Combat.CombatType);
			Assert.Equal("Battle", SceneManager.GetActiveScene().name);
			Assert.True(Engine.RunUntil(() => responses == 1, 2000));
			Messenger.RemoveListener("COMBAT_RESPONSE", onResponse);
			// The guild war fight is sent as combat_type 4 with no target.
			Assert.Equal(("4", "0"), (Calls(server, "startCombat", 1)[0]["combat_type"], Calls(server, "startCombat", 1)[0]["target_id"]));
		}
	}

	[Fact]
	public void TheMapWarButtonShowsTheWarAtItsLocationAndOpensTheWarOrTheEventInfo()
	{
		// Both the login and the first fetch hold an event whose tracking has ended, so the marker
		// loads its inactive node.
		using (TestServer server = Start(WarFields(T - 600, 2, T - 60), "{" + WarFields(T - 600, 2, T - 60) + "}"))
		{
			MapWarButton button = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(Scenes.MapWarButtonPath)).GetComponent<MapWarButton>();
			AssetPrefab marker = Scenes.Field<AssetPrefab>(button, "prefab");
			// The marker's asset loads in later frames, so the position check waits for it.
			Assert.True(Engine.RunUntil(() => marker.IsAssetLoaded("node_inactive"), 2000));
			Assert.Equal(new Vector3(120f, -40f, 0f), button.transform.position);
			button.OnTapped();
			// With tracking over, a tap opens the event info on the manager's own event object,
			// not on a copy.
			Assert.Same(Managers.Guild.warsEventData, Find<EventInfoPopup>().Event);

			UpdateWars(server, WarFields(T - 600));
			Assert.True(Engine.RunUntil(() => marker.IsAssetLoaded("node_active"), 2000));
			// The marker shows only while the player stands at the war's location, which is 3.
			Managers.Player.CurrentLocationID = 4;
			Assert.False(marker.gameObject.activeSelf);
			Managers.Player.CurrentLocationID = 3;
			Assert.True(marker.gameObject.activeSelf);

			// With a war running, the same tap goes to the guild wars scene instead.
			button.OnTapped();
			Assert.Equal(Scenes.GuildWars, SceneManager.GetActiveScene().name);
		}
	}

	[Fact]
	public void AMemberBoxShowsTheMemberInvitesOrUninvitesAndPassesATapToItsPopup()
	{
		// The login reply maps pvp level 4 to the gold badge used below.
		using (TestServer server = Start(J("'pvp_ranks':[{'level':4,'image':'rank_gold'}]")))
		{
			server.Reply("inviteToFaction", "{}").Reply("uninviteFromFaction", "{}");
			MemberListPopup list = new GameObject("list").AddComponent<MemberListPopup>();
			MemberBox box = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(Scenes.MemberBoxPath), list.transform).GetComponent<MemberBox>();
			// Tapped before the box has a member, and the single invite call checked later shows
			// that this tap sent nothing.
			box.OnRecruitTapped();

			// The last update 7200 seconds before login reads as "2h ago", and rank 2 shows as
			// "Officer".
			ServiceGuildMemberData member = new JSONObject(J("[{'user_id':'u7','name':'Kara','rank':2,'pvp_level':4,'last_update_time':" + (T - 7200) + "}]")).ToJSONList<ServiceGuildMemberData>().Single();
			box.UpdateElement(0, member);
			Assert.True(Shows(box, "badgeIcon", "rank_gold") && Shows(box, "onlineIcon", "activity_recent"));
			Assert.Equal(("Officer", "Kara", "4", "2h ago"), (Text(box, "rankLabel"), Text(box, "nameLabel"), Text(box, "levelLabel"), Text(box, "lastActivityLabel")));
			Assert.True(Shown(box, "inviteButton") && !Shown(box, "uninviteButton"));

			// Each tap both swaps the invite buttons and sends one server call carrying the
			// member's user id.
			box.OnRecruitTapped();
			Assert.Equal("ui_on", LastSound);
			Assert.True(!Shown(box, "inviteButton") && Shown(box, "uninviteButton"));
			box.OnUninviteTapped();
			Assert.Equal("ui_off", LastSound);
			Assert.True(Shown(box, "inviteButton") && !Shown(box, "uninviteButton"));
			Assert.Equal("u7", Calls(server, "uninviteFromFaction", 1).Single()["target_user_id"]);
			Assert.Equal("u7", Calls(server, "inviteToFaction", 1).Single()["target_user_id"]);

			box.OnTapped();
			// The box hands the popup the same member object it was given.
			Assert.Same(member, list.Tapped);
		}
	}

	[Fact]
	public void TheStepBoxShowsItsTierBuysItAndRedrawsAndOpensItsTiersCardAndBox()
	{
		// The login starts at tier 2 and holds card 7 with a max level of 3, which the card popup
		// later shows.
		using (TestServer server = Start(StepBoxFields(2) + ",\"cards_xml\":\"<cards><card><id>7</id><rarity>2</rarity><max_level>3</max_level></card></cards>\""))
		{
			server.Reply("buyStorePromoItem", "{\"user_data\":{\"war_bonds\":30}," + StepBoxFields(3) + "}");
			StepBoxPopup popup = (StepBoxPopup)Managers.Popup.LoadPopup(Scenes.StepBoxPopupPath);
			popup.OpenPopup(new GameObject("store").AddComponent<StoreController>(), Managers.Store.GetPromoItem(30));
			// The time left comes from end_time T + 7230, and "40" is the login's war bond count.
			Assert.Equal(("Step Box", "2h 0m left", "Tier 2 of 3", "40"), (Text(popup, "Title"), Text(popup, "TimeLeftLabel"), Text(popup, "TierProgressLabel"), Text(popup, "HCInventory")));
			// At tier 2 of 3, the gauges show one completed tier and the next one, with a capacity
			// of three.
			Assert.Equal((1f, 2f, 3f), (Scenes.Field<GaugeBar>(popup, "TierProgress").Value, Scenes.Field<GaugeBar>(popup, "NextTierProgress").Value, Scenes.Field<GaugeBar>(popup, "TierProgress").Capacity));
			Assert.True(Shows(popup, "TierBackground", "stepbox_bg"));
			Transform cardSlot = Scenes.Field<Transform>(popup, "CardSlot");
			Assert.Equal(7, cardSlot.GetComponentInChildren<UICard>().Data.CardID);
			Assert.Equal("Tier 2 prize", Text(Scenes.Field<StepBoxTierElement>(popup, "CurrentTier"), "MessageLabel"));
			Assert.True(Engine.RunUntil(() => Scenes.Field<AssetPrefab>(popup, "Box").IsAssetLoaded("stepbox_chest"), 2000));

			// The buy reply moves the step box to tier 3 and sets war bonds to 30. The popup
			// redraws from that reply without being reopened.
			popup.OnBuyTapped();
			Assert.Equal("ui_on", LastSound);
			Assert.Equal(("30", "0"), (Calls(server, "buyStorePromoItem", 1)[0]["item_id"], Calls(server, "buyStorePromoItem", 1)[0]["use_gold"]));
			Assert.True(Engine.RunUntil(() => Text(popup, "TierProgressLabel") == "Tier 3 of 3", 2000));
			Assert.Equal("30", Text(popup, "HCInventory"));
			// Redrawing replaces the chase card rather than adding a second one.
			Assert.Equal(1, cardSlot.childCount);

			popup.OnCardTapped();
			UICard max = Find<CardMaxLevelPopup>().CardSlot.GetComponentInChildren<UICard>();
			Assert.Equal((7, 3), (max.Data.CardID, max.Data.Level));
			popup.OnBoxTapped();
			Assert.Equal(30, Find<GachaPopup>().ItemID);
			Assert.Equal(2, Find<GachaPopup>().contentsGrid.GetComponentsInChildren<GridElement>().Length);
			popup.OnInfoTapped();
			Assert.Equal("Each buy opens the next tier.", Text(Find<StepBoxTiersPopup>(), "TierMessageLabel"));

			int supplies = UnityEngine.Object.FindObjectsOfType<NewSuppliesPopup>().Length;
			// A reply with result false shows its message as a toast.
			server.Reply("buyStorePromoItem", J("{'result':false,'result_message':'Not enough gold'}"));
			popup.OnBuyTapped();
			Assert.True(Engine.RunUntil(() => Find<ToastNotif>()?.Desc.text == "Not enough gold", 2000));
			// A failed buy must not open a new supplies popup.
			Assert.Equal(supplies, UnityEngine.Object.FindObjectsOfType<NewSuppliesPopup>().Length);
		}
	}

	[Fact]
	public void NewSuppliesShowWhatAnImmediateReplyAndAStepBoxBuyBrought()
	{
		// The second login reply below replaces the first, so only the step box fields stay from
		// this start.
		using (TestServer server = Start(StepBoxFields(2)))
		{
			// The immediate flag makes the popup appear as soon as the account reply is handled.
			server.Reply("getUserAccount", J("{'new_supplies':{'title':'Gift','prefab':'stepbox_chest','bundle':26,'immediate':1},'new_cards':[{'unit_id':7},{'unit_id':8}],'new_items':[{'item_id':50,'quantity':3}]}"));
			Managers.Authentication.GetUserAccount();
			Assert.True(Engine.RunUntil(() => Find<NewSuppliesPopup>() != null, 2000));
			NewSuppliesPopup gift = Find<NewSuppliesPopup>();
			Assert.True(gift.gameObject.activeSelf);
			Assert.Equal("Gift", gift.Title.text);
			Assert.Equal(new[] { 7, 8 }, gift.CardSlot.GetComponentsInChildren<UICard>().Select(c => c.Data.CardID));
			Assert.Single(gift.ItemsGrid.GetComponentsInChildren<GridElement>());
			Assert.True(Engine.RunUntil(() => gift.Supplies.IsAssetLoaded("stepbox_chest"), 2000));

			// A buy reply carrying new_supplies opens a second popup next to the gift, with only
			// the bought card and no items.
			server.Reply("buyStorePromoItem", J("{'new_supplies':{'title':'Step Box'},'new_cards':[{'unit_id':9}],") + StepBoxFields(3) + "}");
			StepBoxPopup box = (StepBoxPopup)Managers.Popup.LoadPopup(Scenes.StepBoxPopupPath);
			box.OpenPopup(new GameObject("store").AddComponent<StoreController>(), Managers.Store.GetPromoItem(30));
			box.OnBuyTapped();
			Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectsOfType<NewSuppliesPopup>().Length == 2, 2000));
			NewSuppliesPopup bought = UnityEngine.Object.FindObjectsOfType<NewSuppliesPopup>().Last();
			Assert.Equal("Step Box", bought.Title.text);
			Assert.Equal(new[] { 9 }, bought.CardSlot.GetComponentsInChildren<UICard>().Select(c => c.Data.CardID));
			Assert.Empty(bought.ItemsGrid.GetComponentsInChildren<GridElement>());
		}
	}

	[Fact]
	public void TheTiersPopupMarksEachTierSlidesToTheCurrentOneAndOpensDetailsAndDropRates()
	{
		// At tier 2, the first tier is shadowed as done, the second is marked selected, and arrows
		// sit after the first two tiers.
		using (Start(StepBoxFields(2)))
		{
			StepBoxTiersPopup popup = (StepBoxTiersPopup)Managers.Popup.LoadPopup(Scenes.StepBoxTiersPopupPath);
			popup.OpenPopup(Managers.Store.GetPromoItem(30));
			SuperSlideGrid grid = Scenes.Field<SuperSlideGrid>(popup, "TierGrid");
			StepBoxTierElement[] tiers = grid.getElements().Cast<StepBoxTierElement>().ToArray();
			Assert.Equal(new[] { 1, 2, 3 }, tiers.Select(t => t.tierData.ID));
			Assert.Equal(new[] { false, true, false }, tiers.Select(t => Shows(t, "Background", "tier_selected")));
			Assert.Equal(new[] { true, false, false }, tiers.Select(t => Shown(t, "Shadow")));
			Assert.Equal(new[] { true, true, false }, tiers.Select(t => Shown(t, "Arrow")));
			Engine.RunSeconds(0.3f);
			// After the slide animation, the grid rests on the current tier.
			Assert.Equal(-1f, grid.Content.localPosition.x);

			tiers[0].OnTapped();
			// The details view is the tier element that carries its own Popup, which tells it
			// apart from the grid's elements.
			StepBoxTierElement details = UnityEngine.Object.FindObjectsOfType<StepBoxTierElement>().Single(t => t.GetComponent<Popup>() != null);
			Assert.Equal(("Tier 1", "Tier 1 prize", "10"), (Text(details, "TierLabel"), Text(details, "MessageLabel"), Scenes.Field<CenterIconLabel>(details, "Cost").label.text));
			Assert.Equal(3, Scenes.Field<SuperSlideGrid>(details, "Rewards").getElements().Count());

			// The drop rates popup takes the box name, the help text and the drop_rates text.
			popup.OnTapInfo();
			DropRatePopup rates = Find<DropRatePopup>();
			Assert.Equal(("Step Box", "Each buy opens the next tier.", "Epic 10%"), (rates.titleLabel.text, rates.descLabel.text, rates.ratesLabel.text));
		}
	}

	[Fact]
	public void ATiersRewardsAreItsCardsGroupedByRarityRange()
	{
		// Only tier 1 keeps the source ranges, because later tiers have their digits replaced.
		using (Start(StepBoxFields(1)))
		{
			ServiceStepBoxTierData tier = Managers.Store.GetPromoItem(30).StepBoxData.Tiers[0];
			// Ranges group in order of first appearance: 3–5 appears at the first and third cards,
			// giving a quantity of 2, and each other range gives 1.
			Assert.Equal(new[] { (3, 5, 2), (1, 2, 1), (4, 5, 1), (5, 5, 1) }, tier.RarityRangeDrops.Select(r => (r.Min, r.Max, r.Quantity)));
			Assert.Equal(new[] { 2, 1, 1, 1 }, ServiceGenericRewardData.GetRewards(tier).Select(r => r.Quantity));
		}
	}

	static string DailyBonusFields(int claimed, long lastClaimTime)
	{
		// The five rewards cover every reward kind the popup draws: hard currency, soft currency,
		// a card with a level, sp, and an item with a quantity.
		return J("'daily_bonus':{'claimed':" + claimed + ",'last_claim_time':" + lastClaimTime + ",'rewards':[{'hc':50},{'sc':1000},{'card_id':7,'card_level':2},{'sp':30},{'item_id':50,'quantity':3}]}");
	}

	[Fact]
	public void TheDailyBonusPopupShowsTheMonthsRewardsClaimsTodaysOnceAndCountsDown()
	{
		// The last claim a day before login with two claimed makes today's bonus claimable. The
		// item entry gives item 50 its icon.
		using (TestServer server = Start(DailyBonusFields(2, T - 86400) + J(",'items':[{'item_id':50,'icon':'icon_fragment'}]")))
		{
			server.Reply("claimDailyBonus", "{" + DailyBonusFields(3, T) + "}");
			DailyBonusPopup popup = (DailyBonusPopup)Managers.Popup.LoadPopup(Scenes.DailyBonusPopupPath);
			Assert.Equal(("November Daily Bonuses", "Log in each day of November for a reward."), (Text(popup, "titleLabel"), Text(popup, "descLabel")));
			// The first frame sets the countdown. Login is at noon, so about 12 hours remain until
			// the next day.
			Engine.Step();
			Assert.Matches(@"^1[12]h \d+m$", Text(popup, "nextRewardTimerLabel"));

			DailyBonusElement[] days = Scenes.Field<PagedGrid>(popup, "rewardsGrid").GetComponentsInChildren<DailyBonusElement>();
			string[] icons = { "icon_shard", "icon_gold", "icon_card", "icon_store", "icon_fragment" };
			Assert.All(days.Zip(icons), day => Assert.True(Shows(day.First, "sprite", day.Second)));
			Assert.Equal(new[] { "50", "1000", "", "30", "3" }, days.Select(d => Text(d, "quantityLabel")));
			// Only the two claimed days are shadowed. The third becomes shadowed once the claim
			// succeeds.
			Assert.Equal(new[] { true, true, false, false, false }, days.Select(d => Shown(d, "shadow")));
			// Only the item reward draws its icon at half scale.
			Assert.Equal(new[] { 1f, 1f, 1f, 1f, 0.5f }, days.Select(d => Scenes.Field<tk2dBaseSprite>(d, "sprite").scale.x));

			List<string> shown = new List<string>();
			Callback<int> onItem = id => shown.Add("item " + id);
			Callback<int, int> onCard = (id, level) => shown.Add("card " + id + " " + level);
			Messenger<int>.AddListener("SHOW_ITEM_DETAIL", onItem);
			Messenger<int, int>.AddListener("CARD_LEVEL_SELECTED", onCard);
			foreach (DailyBonusElement day in days)
			{
				day.OnTapped();
			}
			Messenger<int>.RemoveListener("SHOW_ITEM_DETAIL", onItem);
			Messenger<int, int>.RemoveListener("CARD_LEVEL_SELECTED", onCard);
			// Currency and sp rewards open fixed item ids 2, 1 and 4. The card reward reports its
			// id and level instead.
			Assert.Equal(new[] { "item 2", "item 1", "card 7 2", "item 4", "item 50" }, shown);

			// Opening the popup claims today's bonus by itself.
			Calls(server, "claimDailyBonus", 1);
			Assert.True(Engine.RunUntil(() => Managers.DailyBonus.GetNumberOfClaimedBonuses() == 3, 2000));
			popup.ClosePopup();
			popup.OpenPopup();
			Engine.RunFrames(30);
			// Reopening after the claim sends no second request.
			Assert.Single(Calls(server, "claimDailyBonus", 1));
			Assert.True(Shown(days[2], "shadow"));
		}
	}

	[Fact]
	public void ADailyBonusIsThereOnceADayFromMidnightUntilAllAreClaimed()
	{
		// Each call below feeds a daily bonus block straight into the response dispatch, with no
		// server call in between.
		using (Start(J("'events':[]")))
		{
			Func<int, long, bool> available = (claimed, lastClaimTime) =>
			{
				AbstractManagers.DispatchAPIResponse(new JSONObject(J("{'daily_bonus':{'claimed':" + claimed + ",'last_claim_time':" + lastClaimTime + ",'rewards':[{'hc':5},{'sc':5}]}}")));
				return Managers.DailyBonus.HasBonusAvailable();
			};
			// T − 43200 is the midnight before login. A claim one second earlier leaves today's
			// bonus open, and one second later does not.
			Assert.True(available(1, T - 43201));
			Assert.False(available(1, T - 43199));
			// Two claimed out of two rewards leaves nothing to claim.
			Assert.False(available(2, T - 86400));
			// 43200 seconds remain until midnight, less the time the frames have taken.
			Assert.InRange(Managers.DailyBonus.GetTimeUntilNextDay(), 43000, 43200);
		}
	}
}
