/*
 * Drives UI popups through a scripted server. Each test logs in through Start, whose login reply
 * carries cards, items, feature locks and a campaign; Start then fetches the decks and waits for
 * DECK_UPDATED. Popups come from the popup manager and are read through private fields via
 * Host.Scenes.Field, played sounds via Engine.PlayedClips, and the shared toast. Timed behaviour
 * is advanced with Engine.RunSeconds and RunUntil. The using block around each test disposes the
 * server Start returned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class ScreensTests
{
	/// <summary>
	/// Card data sent as XML inside the login. Cards 7 and 10 are rarity-2 shard cards whose
	/// fragment items are 50 and 51, 8 is rarity 1, and 9 is rarity 3 with no picture. The
	/// card_level rows cover levels 2 and 3 for rarities 2 and 1 only.
	/// </summary>
	const string Cards = "<cards>"
		+ "<card><id>7</id><rarity>2</rarity><picture>cmd_7</picture><max_level>3</max_level><shard>1</shard><fragment_item>50</fragment_item></card>"
		+ "<card><id>8</id><rarity>1</rarity><picture>cmd_8</picture><max_level>3</max_level></card>"
		+ "<card><id>9</id><rarity>3</rarity><max_level>2</max_level></card>"
		+ "<card><id>10</id><rarity>2</rarity><max_level>3</max_level><shard>1</shard><fragment_item>51</fragment_item></card>"
		+ "<card_level><level>2</level><rarity>2</rarity><sp_cost>10</sp_cost><shard_sp_cost>20</shard_sp_cost><shard_fragment_cost>1</shard_fragment_cost></card_level>"
		+ "<card_level><level>3</level><rarity>2</rarity><sp_cost>10</sp_cost><shard_sp_cost>40</shard_sp_cost><shard_fragment_cost>2</shard_fragment_cost></card_level>"
		+ "<card_level><level>2</level><rarity>1</rarity><sp_cost>30</sp_cost></card_level>"
		+ "<card_level><level>3</level><rarity>1</rarity><sp_cost>50</sp_cost></card_level>"
		+ "</cards>";

	/// <summary>
	/// The player has 70 salvage points and three of item 50 but none of item 51, current deck 12,
	/// and three auto-battles on campaign 4. Tests swap the feature_locks object by exact text, so
	/// it must stay as written.
	/// </summary>
	const string Login = "{\"new_user\":\"1001\",\"new_password\":\"pw1\",\"user_data\":{\"salvage_points\":70},"
		+ "\"feature_locks\":{\"mythic\":1,\"runes\":1,\"upgrade\":0},\"cards_xml\":\"" + Cards + "\","
		+ "\"items\":[{\"item_id\":50,\"name\":\"Fragment of Seven\"},{\"item_id\":51,\"name\":\"Fragment of Ten\"}],"
		+ "\"user_items\":[{\"item_id\":50,\"quantity\":3}],\"current_deck\":12,\"current_campaigns\":[{\"campaign_id\":4,\"max_auto_battles\":3}]}";

	/// <summary>
	/// Deck 13's commander 99 matches no card, so its slot has no portrait. The units arrive as 7,
	/// 9, 8, 10, which is the order getCardByIndex follows in the tests below; only unit 7 has
	/// runes.
	/// </summary>
	const string Decks = "{\"user_decks\":[{\"deck_id\":12,\"commander\":{\"unit_id\":7}},{\"deck_id\":13,\"commander\":{\"unit_id\":99}}],"
		+ "\"user_units\":[{\"unit_id\":7,\"level\":1,\"runes\":[1,2]},{\"unit_id\":9},{\"unit_id\":8},{\"unit_id\":10}]}";

	/// <summary>Starts the game on the login reply, then fetches the decks and cards as the deck manager does.</summary>
	static TestServer Start(string login = Login)
	{
		TestServer server = new TestServer().Reply("getUserAccount", login);
		// The getUserAccount reply has to be registered before Game.Start, because the login runs
		// inside it.
		Game.Start();
		RefreshDecks(server, Decks);
		return server;
	}

	static void RefreshDecks(TestServer server, string reply)
	{
		server.Reply("getUserDecks", reply);
		bool updated = false;
		Callback onUpdated = () => updated = true;
		// The listener goes on before the refresh so a DECK_UPDATED raised during it is not
		// missed. RunUntil fails the test if the event does not arrive within its 2000 limit.
		Messenger.AddListener("DECK_UPDATED", onUpdated);
		Managers.Deck.RefreshDecks();
		Assert.True(Engine.RunUntil(() => updated, 2000));
		Messenger.RemoveListener("DECK_UPDATED", onUpdated);
	}

	static T Load<T>(string path) where T : Popup
	{
		T popup = (T)Managers.Popup.LoadPopup(path);
		// One engine step gives the freshly loaded popup a frame before the test reads it.
		Engine.Step();
		return popup;
	}

	/// <summary>
	/// Name of the last clip played; Last throws if nothing has played, which is why the tests
	/// trigger a sound before reading it.
	/// </summary>
	static string LastSound { get { return Engine.PlayedClips.Last().name; } }

	static ToastNotif Toast { get { return Object.FindObjectOfType<ToastNotif>(); } }

	/// <summary>Whether the sprite shows the named picture; a sprite never set shows none (the stand-in numbers names as asked).</summary>
	static bool Shows(tk2dBaseSprite sprite, string name)
	{
		return sprite.spriteId != sprite.GetSpriteIdByName("?") && sprite.spriteId == sprite.GetSpriteIdByName(name);
	}

	[Fact]
	public void SettingsToggleFlipsAndKeepsCardGroupingWithItsSoundIndicatorAndNotice()
	{
		using (Start())
		{
			SettingsPopup settings = Load<SettingsPopup>(Host.Scenes.SettingsPopupPath);
			tk2dBaseSprite indicator = Host.Scenes.Field<tk2dBaseSprite>(settings, "cardDisplayButton");
			// Grouping starts off, so the indicator is grey.
			Assert.True(Shows(indicator, "indicator_grey"));

			settings.ToggleCardDisplay();
			// Each toggle writes the setting to PlayerPrefs, plays setting_on or setting_off, and
			// raises a toast naming the new state.
			Assert.Equal(1, PlayerPrefs.GetInt("group_cards_setting"));
			Assert.Equal("setting_on", LastSound);
			Assert.True(Shows(indicator, "indicator_green"));
			Assert.Equal("Cards are grouped", Toast.Title.text);

			settings.ToggleCardDisplay();
			Assert.False(Managers.Player.GroupCardsSetting);
			Assert.Equal("setting_off", LastSound);
			Assert.True(Shows(indicator, "indicator_grey"));
			Assert.Equal("Cards are not grouped", Toast.Title.text);

			settings.ClosePopup();
			Assert.False(settings.gameObject.activeSelf);
			Assert.Equal("ui_off", LastSound);

			// The setting is changed behind the closed popup, and OpenPopup must redraw the
			// indicator from it.
			Managers.Player.GroupCardsSetting = true;
			settings.OpenPopup();
			Assert.True(Shows(indicator, "indicator_green"));
		}
	}

	[Fact]
	public void ATooltipButtonOpensTheTooltipWithItsIconAndTexts()
	{
		using (Start())
		{
			TooltipButton button = new GameObject("button").AddComponent<TooltipButton>();
			// The button's fields are filled as serialised data. name and desc hold localization
			// keys that are turned into text on tap.
			JsonUtility.FromJsonOverwrite("{\"iconName\":\"icon_gold\",\"name\":\"CLIENT_UPGRADE\",\"desc\":\"CLIENT_NEED_MORE_DUST\"}", button);
			button.onTapTooltip();

			TooltipPopup tooltip = Managers.ScreenMgr.Tooltip;
			Assert.True(tooltip.gameObject.activeSelf);
			Assert.True(Shows(tooltip.icon, "icon_gold"));
			Assert.Equal("Upgrade", tooltip.nameLabel.text);
			Assert.Equal("You need more salvage points.", tooltip.label.text);
		}
	}

	[Fact]
	public void TheToastDropsWaitsAndRisesAndItsButtonsEndTheWaitAndCallBack()
	{
		using (Start())
		{
			// A toast with only a title and text has no buttons. In total time it has dropped to
			// an offset of 80 by 0.5 s, still holds at 2.5 s, and is back at 0 by 4 s.
			Managers.ScreenMgr.Say(LocalizationKeys.CLIENT_UPGRADE, LocalizationKeys.CLIENT_NEED_MORE_DUST);
			ToastNotif toast = Toast;
			Assert.Equal("Upgrade", toast.Title.text);
			Assert.Equal("You need more salvage points.", toast.Desc.text);
			Assert.False(toast.ConfirmButton.activeSelf);
			Engine.RunSeconds(0.5f);
			Assert.Equal(80f, toast.Anchor.AnchorOffsetPixels.y);
			Engine.RunSeconds(2f);
			Assert.Equal(80f, toast.Anchor.AnchorOffsetPixels.y);
			Engine.RunSeconds(1.5f);
			Assert.Equal(0f, toast.Anchor.AnchorOffsetPixels.y);

			List<string> calls = new List<string>();
			// With confirm and deny callbacks both buttons show. Tapping ends the 60 s wait early,
			// each callback fires once in tap order, and the toast rises within half a second.
			toast.Say("a", "b", 60f, false, () => calls.Add("tap"), () => calls.Add("yes"), () => calls.Add("no"));
			Assert.True(toast.ConfirmButton.activeSelf && toast.DenyButton.activeSelf);
			Engine.RunSeconds(0.5f);
			toast.OnNotifTapped();
			toast.SendMessage("OnConfirmTapped");
			toast.SendMessage("OnDenyTapped");
			Engine.RunSeconds(0.5f);
			Assert.Equal(new[] { "tap", "yes", "no" }, calls);
			Assert.Equal(0f, toast.Anchor.AnchorOffsetPixels.y);
		}
	}

	[Fact]
	public void ResumeBattleYesAndNoPlayTheButtonSoundAndClose()
	{
		using (Start())
		{
			// Both answers close the popup with ui_on. The clips are cleared before NoTapped so
			// the check cannot pass on the sound left by YesTapped.
			ResumeBattlePopup popup = Load<ResumeBattlePopup>(Host.Scenes.ResumeBattlePopupPath);
			popup.YesTapped();
			Assert.False(popup.gameObject.activeSelf);
			Assert.Equal("ui_on", LastSound);

			popup.OpenPopup(null, "name", "desc", 1, 2);
			Assert.True(popup.gameObject.activeSelf);
			Engine.PlayedClips.Clear();
			popup.NoTapped();
			Assert.False(popup.gameObject.activeSelf);
			Assert.Equal("ui_on", LastSound);
		}
	}

	[Fact]
	public void ConfirmSalvageCountsTheCardsByRarityAndTheirRunesThenConfirms()
	{
		using (Start())
		{
			ConfirmSalvagePopup popup = (ConfirmSalvagePopup)Managers.Popup.LoadPopup(Host.Scenes.ConfirmSalvagePopupPath);
			popup.ClosePopup();
			int confirmed = 0;
			popup.SetConfirmCallback(() => confirmed++);
			// Indices 0 to 3 are units 7, 9, 8 and 10. That gives one rarity-1 card (8), two
			// rarity-2 cards (7, 10) and one rarity-3 card (9), so the counters read 1, 2, 1, 0,
			// 0. The rune count of 2 comes from unit 7's two runes.
			popup.OpenPopup(45, new[] { 0, 1, 2, 3 });

			Assert.True(popup.gameObject.activeSelf);
			Assert.Equal(new[] { "1", "2", "1", "0", "0" }, Host.Scenes.Field<tk2dTextMesh[]>(popup, "RarityScrapCounts").Select(t => t.text));
			Assert.False(Host.Scenes.Field<GameObject>(popup, "MythicIndicator").activeSelf);
			Assert.Equal("2", Host.Scenes.Field<tk2dTextMesh>(popup, "RuneScrapCount").text);
			Assert.True(Shows(Host.Scenes.Field<tk2dSprite>(popup, "RuneScrapIcon"), "rune_empty_greyLG"));
			Assert.Equal("45", Host.Scenes.Field<tk2dTextMesh>(popup, "ScrapAmount").text);
			Assert.Equal("Salvage these cards for good?", Host.Scenes.Field<tk2dTextMesh>(popup, "ScrapMessage").text);

			popup.OnConfirmTapped();
			Assert.Equal(1, confirmed);
			Assert.False(popup.gameObject.activeSelf);

			// Card 8 alone has no runes, so the rune counter is hidden.
			popup.OpenPopup(0, new[] { 2 });
			Assert.False(Host.Scenes.Field<tk2dTextMesh>(popup, "RuneScrapCount").gameObject.activeSelf);
		}
	}

	[Fact]
	public void SwapDeckShowsTheDecksSwapsTheChosenOneAndRedrawsAfterAnUpgradePurchase()
	{
		using (TestServer server = Start())
		{
			SwapDeckPopup popup = Load<SwapDeckPopup>(Host.Scenes.SwapDeckPopupPath);
			DeckSlot[] slots = popup.DeckSlots;
			// The third slot has no deck, so its id is 0 and it shows locked. The current deck 12
			// starts selected.
			Assert.Equal(new[] { 12, 13, 0 }, slots.Select(s => s.DeckID));
			Assert.True(Shows(slots[0].portrait, "cmd_7"));
			Assert.False(slots[1].portrait.gameObject.activeSelf);
			Assert.True(slots[2].lockedIcon.activeSelf);
			Assert.True(slots[0].selectedFrame.activeSelf);
			Assert.Equal(12, popup.Deck.DeckID);

			int swapped = 0;
			Callback<int> onSwapped = id => swapped = id;
			Messenger<int>.AddListener("DECK_SWAPPED", onSwapped);
			slots[1].OnTapped();
			popup.OKButtonTapped();
			Messenger<int>.RemoveListener("DECK_SWAPPED", onSwapped);
			Assert.Equal(13, swapped);
			Assert.Equal("ui_on", LastSound);
			Assert.False(popup.gameObject.activeSelf);

			// The new reply puts deck 14, led by card 8, before deck 13. STORE_UPGRADE_PURCHASE
			// makes the popup refetch, after which deck 13 moves into the now unlocked third slot.
			server.Reply("getUserDecks", Decks.Replace("{\"deck_id\":13,", "{\"deck_id\":14,\"commander\":{\"unit_id\":8}},{\"deck_id\":13,"));
			Messenger<APIResponse>.Broadcast("STORE_UPGRADE_PURCHASE", new APIResponse());
			Assert.True(Engine.RunUntil(() => slots[2].DeckID == 13, 2000));
			Assert.True(Shows(slots[1].portrait, "cmd_8"));
			Assert.False(slots[2].lockedIcon.activeSelf);

			bool redrawn = false, refreshed = false;
			Callback onUpdated = () => redrawn = true;
			Messenger.AddListener("DECK_UPDATED", onUpdated);
			server.Reply("getMissionData", "{\"current_campaigns\":[]}");
			// A mission-data refresh must not raise DECK_UPDATED, and the deck list keeps the
			// order from the last refetch.
			Managers.Mission.GetMissionData(response => refreshed = true);
			Assert.True(Engine.RunUntil(() => refreshed, 2000));
			Messenger.RemoveListener("DECK_UPDATED", onUpdated);
			Assert.False(redrawn);
			Assert.Equal(new[] { 12, 14, 13 }, Managers.Deck.Decks.Select(d => d.DeckID));
			Assert.False(slots[2].lockedIcon.activeSelf);
		}
	}

	[Fact]
	public void TappingALockedDeckSlotKeepsTheSelectionAndAnOpenSlotTakesItAlone()
	{
		using (Start())
		{
			SwapDeckPopup popup = Load<SwapDeckPopup>(Host.Scenes.SwapDeckPopupPath);
			DeckSlot[] slots = popup.DeckSlots;
			// Slot 2 is locked: tapping it plays deck_slot but leaves deck 12 selected. Tapping
			// slot 1 then moves the single selected frame there.
			slots[2].OnTapped();
			Assert.Equal("deck_slot", LastSound);
			Assert.Equal(12, popup.Deck.DeckID);
			Assert.Equal(new[] { true, false, false }, slots.Select(s => s.selectedFrame.activeSelf));

			slots[1].OnTapped();
			Assert.Equal(13, popup.Deck.DeckID);
			Assert.Equal(new[] { false, true, false }, slots.Select(s => s.selectedFrame.activeSelf));
		}
	}

	[Fact]
	public void CardImprovementOpensTheOnlyUnlockedSideAndClearsItsPanelsWhenClosed()
	{
		// Each case swaps the login's feature locks. Runes flagged hides the tabs and opens only
		// the upgrade and fuse panel, upgrade and fusion flagged opens only embed, and mythic
		// alone leaves both sides reachable through the tab row.
		string[] locks = { "{\"runes\":1}", "{\"upgrade\":1,\"fusion\":1}", "{\"mythic\":1}" };
		string[] shown = { "upgradefuse", "embed", null };
		for (int i = 0; i < locks.Length; i++)
		{
			using (Start(Login.Replace("{\"mythic\":1,\"runes\":1,\"upgrade\":0}", locks[i])))
			{
				CardImprovementPopup popup = Load<CardImprovementPopup>(Host.Scenes.CardImprovementPopupPath);
				TabButtonCollection tabs = Host.Scenes.Field<TabButtonCollection>(popup, "tabCollection");
				Assert.Equal(shown[i] == null, tabs.gameObject.activeSelf);
				if (shown[i] != null)
				{
					Assert.True(tabs.GetButton(shown[i]).tabPanel.activeSelf);
					Assert.False(tabs.GetButton(shown[i] == "embed" ? "upgradefuse" : "embed").tabPanel.activeSelf);
				}
				RuneEmbedPanel embed = tabs.GetButton("embed").tabPanel.GetComponent<RuneEmbedPanel>();
				FusePopup fuse = tabs.GetButton("upgradefuse").tabPanel.GetComponent<FusePopup>();
				// Both panels get a unit so that closing can be seen clearing them back to null.
				embed.SetUnitTo(Managers.Deck.getCardByIndex(0));
				fuse.SetUnitTo(Managers.Deck.getCardByIndex(0));
				popup.ClosePopup();
				Assert.Null(embed.Unit);
				Assert.Null(fuse.Unit);
			}
		}
	}

	[Fact]
	public void AutoBattleDragsStepsAndConfirmsTheCountAndClosesOnTheBattleReply()
	{
		using (Start())
		{
			AutoBattlePopup popup = Load<AutoBattlePopup>(Host.Scenes.AutoBattlePopupPath);
			// A limit of 5 puts the handle at the right end, x 100, with the counter at 5.
			popup.LoadBattleContraint(5);
			Transform handle = Host.Scenes.Field<Transform>(popup, "val");
			tk2dTextMesh counter = Host.Scenes.Field<CenterIconLabel>(popup, "itemCounter").label;
			Assert.Equal("5", counter.text);
			Assert.Equal(100f, handle.position.x);

			// A drag begun at (512, 600) leaves the handle where it is, while one begun at (600,
			// 384) moves it.
			FingerGestures.RaiseDragBegin(0, new Vector2(512f, 600f), Vector2.zero);
			FingerGestures.RaiseDragMove(0, new Vector2(400f, 600f), Vector2.zero);
			Assert.Equal(100f, handle.position.x);

			FingerGestures.RaiseDragBegin(0, new Vector2(600f, 384f), Vector2.zero);
			// Counts run from 1 at x -100 to 5 at x 100, 50 apart. 300.4 clamps to -100 with count
			// 1, -17 lies nearest the stop for 3, and releasing snaps the handle to that stop at
			// 0.
			FingerGestures.RaiseDragMove(0, new Vector2(300.4f, 390f), Vector2.zero);
			Assert.Equal(new Vector3(-100f, 0f, 0f), handle.position);
			Assert.Equal("1", counter.text);
			FingerGestures.RaiseDragMove(0, new Vector2(494.6f, 390f), Vector2.zero);
			Assert.Equal(-17f, handle.position.x);
			Assert.Equal("3", counter.text);
			FingerGestures.RaiseDragEnd(0, new Vector2(494.6f, 390f));
			Assert.Equal(0f, handle.position.x);

			// The buttons clamp: three ups stop at 5, and six downs stop at 1.
			popup.SendMessage("UpButton");
			popup.SendMessage("UpButton");
			popup.SendMessage("UpButton");
			Assert.Equal("5", counter.text);
			Assert.Equal(100f, handle.position.x);
			for (int i = 0; i < 6; i++) popup.SendMessage("DownButton");
			Assert.Equal("1", counter.text);

			int count = 0, loading = 0;
			Callback onLoading = () => loading++;
			Messenger.AddListener("START_LOADING", onLoading);
			// Confirming hands count 2 to the callback and raises START_LOADING once. The popup
			// stays up behind its shadow until COMBAT_RESPONSE closes it.
			popup.CountCallback(c => count = c);
			popup.SendMessage("UpButton");
			popup.ConfirmTapped();
			Messenger.RemoveListener("START_LOADING", onLoading);
			Assert.Equal(2, count);
			Assert.Equal(1, loading);
			Assert.True(Host.Scenes.Field<GameObject>(popup, "shadow").activeSelf);
			Assert.True(popup.gameObject.activeSelf);

			Messenger.Broadcast("COMBAT_RESPONSE");
			Assert.False(popup.gameObject.activeSelf);
		}
	}

	[Fact]
	public void AutoBattleForAMissionReloadsWithTheRefreshedCampaignOrClosesWithoutEnergy()
	{
		using (TestServer server = Start())
		{
			AutoBattlePopup popup = Load<AutoBattlePopup>(Host.Scenes.AutoBattlePopupPath);
			tk2dTextMesh maxLabel = Host.Scenes.Field<tk2dTextMesh>(popup, "maxLabel");
			server.Reply("getMissionData", "{\"current_campaigns\":[{\"campaign_id\":4,\"max_auto_battles\":2}]}");
			// The cached limit of 3 from the login shows at once, then the refetched mission data
			// replaces it with 2.
			popup.LoadMissionBattle(Managers.Mission.getCampaignByID(4));
			Assert.Equal("3", maxLabel.text);
			Assert.True(Engine.RunUntil(() => maxLabel.text == "2", 2000));

			// A refreshed limit of 0 closes the popup with a no-energy toast, and a limit of 0
			// passed straight to LoadBattleContraint also closes it.
			server.Reply("getMissionData", "{\"current_campaigns\":[{\"campaign_id\":4,\"max_auto_battles\":0}]}");
			popup.LoadMissionBattle(Managers.Mission.getCampaignByID(4));
			Assert.True(Engine.RunUntil(() => !popup.gameObject.activeSelf, 2000));
			Assert.Equal("Not enough energy to auto-battle.", Toast.Desc.text);

			popup.OpenPopup();
			popup.LoadBattleContraint(0);
			Assert.False(popup.gameObject.activeSelf);
		}
	}

	[Fact]
	public void ConfirmMaxUpgradeShowsTheCardAtBothLevelsAndItsCostAndUpgradesWhenAffordable()
	{
		using (Start())
		{
			ConfirmMaxUpgradePopup popup = Load<ConfirmMaxUpgradePopup>(Host.Scenes.ConfirmMaxUpgradePopupPath);
			bool? result = null;
			ServiceCardData card = Managers.Deck.getCardByIndex(0);
			popup.LoadPopup(card, r => result = r);
			// Loading twice must not stack cards: the current slot still holds exactly one UICard.
			popup.LoadPopup(card, r => result = r);
			Assert.Single(Host.Scenes.Field<Transform>(popup, "CurrentCardSlot").GetComponentsInChildren<UICard>());
			Assert.Equal(1, Host.Scenes.Field<UICard>(popup, "currentCard").Data.Level);
			Assert.Equal(3, Host.Scenes.Field<UICard>(popup, "maxCard").Data.Level);
			Assert.Equal(1, card.Level);
			// The shard card lists two required entries, while non-shard card 8 below lists one.
			Assert.Equal(2, Host.Scenes.Field<PagedGrid>(popup, "RequiredItemsGrid").GetComponentsInChildren<GridElement>().Length);
			Assert.True(Shows(Host.Scenes.Field<tk2dSprite>(popup, "buttonSprite"), "generic_button_gold"));

			UICard shown = null;
			Callback<UICard> onShown = c => shown = c;
			Messenger<UICard>.AddListener("BASIC_CARD_DETAIL_SELECTED", onShown);
			popup.ShowMaxLevelCard();
			Messenger<UICard>.RemoveListener("BASIC_CARD_DETAIL_SELECTED", onShown);
			Assert.Same(Host.Scenes.Field<UICard>(popup, "maxCard"), shown);

			// Here the callback receives false, the popup closes, and the fragment it held is
			// dropped.
			popup.OnUpgradeTapped();
			Assert.False(result.Value);
			Assert.False(popup.gameObject.activeSelf);
			Assert.Null(Host.Scenes.Field<ServiceUserItemData>(popup, "fragment"));
		}
	}

	[Fact]
	public void TheMaxUpgradeCostsSalvagePointsAndForShardCardsFragmentsThatThePlayerMustHave()
	{
		using (Start())
		{
			int dust, shards;
			ServiceUserItemData fragment = null;
			Managers.Card.MaxUpgradeCost(Managers.Deck.getCardByIndex(0), out dust, out shards, ref fragment);
			// Card 7 is a rarity-2 shard card going from level 1 to 3, so the shard rows for
			// levels 2 and 3 add up to 20 + 40 = 60 points and 1 + 2 = 3 fragments of item 50.
			Assert.Equal((60, 3, 50, 3), (dust, shards, fragment.ItemID, fragment.Quantity));
			fragment = null;
			Managers.Card.MaxUpgradeCost(Managers.Deck.getCardByIndex(2), out dust, out shards, ref fragment);
			// Card 8 has no shard, so only sp_cost counts, 30 + 50 = 80, and no fragment is
			// returned.
			Assert.Equal((80, 0, null), (dust, shards, fragment));

			ConfirmMaxUpgradePopup popup = Load<ConfirmMaxUpgradePopup>(Host.Scenes.ConfirmMaxUpgradePopupPath);
			bool called = false;
			popup.LoadPopup(Managers.Deck.getCardByIndex(3), r => called = true);
			// Card 10 needs fragments of item 51, which the player has none of, so the button is
			// red and tapping names the missing item.
			Assert.True(Shows(Host.Scenes.Field<tk2dSprite>(popup, "buttonSprite"), "generic_button_red"));
			popup.OnUpgradeTapped();
			Assert.Equal("You need more Fragment of Ten.", Toast.Desc.text);

			popup.LoadPopup(Managers.Deck.getCardByIndex(2), r => called = true);
			Assert.Single(Host.Scenes.Field<PagedGrid>(popup, "RequiredItemsGrid").GetComponentsInChildren<GridElement>());
			popup.OnUpgradeTapped();
			// Card 8 costs 80 points against the player's 70.
			Assert.Equal("You need more salvage points.", Toast.Desc.text);
			Toast.Desc.text = string.Empty;
			popup.DustUpgrade();
			// The toast text is cleared first, so this check proves DustUpgrade raises the same
			// refusal itself.
			Assert.Equal("You need more salvage points.", Toast.Desc.text);
			Assert.False(called);
			Assert.True(popup.gameObject.activeSelf);
		}
	}
}
