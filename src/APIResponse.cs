/*
 * Turns a game server reply into typed fields and, while it is being built, pushes parts of it
 * into the managers: feature locks and user data, decks and inventory, hero store, store, guide
 * and analytics. The base constructor runs first and handles the request, achievements and version
 * check. Order matters in places: VIP gain is taken before user data overwrites the player, and
 * the store and guide get the reply only after every field is filled. List fields stay null when
 * their key is missing, except Decks, StorePacks, PromoCards, Rivals and Reports, which are always
 * made.
 */
using System.Collections.Generic;
using DorvaDex.Data;
using UnityEngine;

public class APIResponse : GameServiceResponse
{
    public long serverTime { get; set; }
    public ServiceUserData UserData { get; set; }
    /// <summary>
    /// True only when the reply carried user_data, because mapField returns null otherwise.
    /// </summary>
    public bool HasUserData { get { return UserData != null; } }
    public ServiceUserAccountData userAccountData { get; set; }
    public ServicePurchaseVerificationData purchaseVerificationData { get; set; }
    public ServiceGuildData myGuildData { get; set; }
    public ServiceProfileData profileData { get; set; }
    public List<ServiceGuildData> guildList { get; set; }
    public List<ServiceGuildData> guildInvites { get; set; }
    public List<ServiceFortressSlotData> fortressSlots { get; set; }
    public List<ServiceGuildMemberData> recruitsList { get; set; }
    public List<ServiceGuildMessageData> guildMessages { get; set; }
    public List<ServiceGuildWarRankData> warLeaderboard { get; set; }
    public List<ServiceHeroData> heroStoreData { get; set; }
    public List<ServiceStarterPackData> StarterPacks { get; set; }
    public JSONObject commonFields { get; private set; }

    public bool Banned { get; set; }

    public int MaxEnergy { get; set; }
    public int MaxDecks { get; set; }
    public int MaxDeckSize { get; set; }

    public List<DataObject> Reports { get; private set; }
    public List<ServiceCardData> NewCards { get; set; }
    public List<ServiceUserItemData> NewItems { get; set; }
    public List<ServiceStorePackData> StorePacks { get; set; }
    public List<ServicePromoCardData> PromoCards { get; set; }
    public List<ServicePurchaseIdentifierData> Identifiers { get; set; }

    public List<ServiceCardData> Cards { get; set; }
    public List<ServiceDeckData> Decks { get; set; }
    public List<ServiceDefaultDeckData> DefaultDecks{get; set;}
    public List<ServiceItemData> Items { get; set; }

    public ServiceCombatData BattleData { get; set; }
    /// <summary>
    /// After the JSON constructor BattleData is never null, because an empty ServiceCombatData is
    /// made when battle_data is missing; only one read from battle_data holds its raw data.
    /// </summary>
    public bool MatchFound { get { return BattleData != null && BattleData.RawData != null; } }
    public int LiveBattleStatus { get; set; }
    public bool IsBattleUpdated { get; set; }
	public string LivePVPHostPassword{ get; set; }
    public string LivePVPStatus{ get; set; }
    
    public bool ForceReloadBattle { get; set; }

    public List<DataObject> Rivals { get; set; }
    public int rivalsRefreshCost { get; set; }

    public List<Location> Locations { get; set; } 
    public List<ServiceCampaignData> CurrentCampaigns { get; set; }
    public int LastItemPurchased { get; set; }
    public bool BuyAgainEnabled { get; set; }
    public string SuppliesTitle { get; set; }
    public string SuppliesPrefab { get; set; }
    public int SuppliesBundle { get; set; }
    public int VIPPointsGained { get; set; }
    public bool ShowSuppliesImmediate { get; set; }
    public APIResponse() { }

    public APIResponse(JSONObject json)
        : base(json)
    {
        // When time is missing, serverTime keeps its default of 0.
        if(json.HasField("time"))
        {
            serverTime = json.ToJSONLong("time");
        }

        Banned = json.ToJSONBool("is_banned");

		JSONObject lockObj;
		// Keys and values of feature_locks are paired by position. The index advances even for
		// falsy entries that are skipped, so later keys stay matched to their values. A repeated
		// key would make Dictionary.Add throw.
		if (json.TryGetField("feature_locks", out lockObj)) {
			Dictionary<string, int> locks = new Dictionary<string, int>();
			var index = 0;
			foreach(JSONObject js in lockObj.list)
			{
				if(js) locks.Add(lockObj.keys[index], js.OwnToJSONInt());
				index++;
			}
			Managers.Player.UpdateLocks(locks);
		}

        UserData = mapField<ServiceUserData>(json, "user_data");
        if (UserData != null) {
        	// This is taken before UpdateUserData replaces the player's total. For example, a
        	// stored 120 and a reply of 150 give a gain of 30.
        	VIPPointsGained = UserData.VIPPoints - Managers.Player.VIPPoints;
        	Managers.Player.UpdateUserData( UserData );
        } else {
			VIPPointsGained = 0;
		}

        // Decks is always a list, empty when user_decks is missing, and falsy entries are skipped.
        Decks = new List<ServiceDeckData>();
		if(json.HasField("user_decks")){
			foreach (JSONObject deckJson in json.GetField("user_decks").list)
           	{
               if (deckJson) Decks.Add(new ServiceDeckData(deckJson));
			}
		}

		// Default decks stay null when the key is missing, and their entries are not filtered.
		if (json.HasField("default_decks")) {
			DefaultDecks = new List<ServiceDefaultDeckData>();
			foreach (JSONObject defaultDeck in json.GetField("default_decks").list){
				DefaultDecks.Add(new ServiceDefaultDeckData(defaultDeck));
			}
		}

		if(json.HasField("starter_packs")){
			StarterPacks = json.ToJSONList<ServiceStarterPackData>("starter_packs");
		}
        
        myGuildData = mapField<ServiceGuildData>(json, "faction");
        profileData = mapField<ServiceProfileData>(json, "player_info");
        recruitsList = json.ToJSONList<ServiceGuildMemberData>("user_lfg");
        // Account and purchase data are read from the whole reply, not from a sub-object.
        userAccountData = new ServiceUserAccountData(json);
        purchaseVerificationData = new ServicePurchaseVerificationData(json);

        if (json.HasField("factions"))
        {
            guildList = json.ToJSONList<ServiceGuildData>("factions");
        }

        if (json.HasField("faction_invites"))
        {
            guildInvites = json.ToJSONList<ServiceGuildData>("faction_invites");
        }

        if (json.HasField("faction_news"))
        {
            guildMessages = json.ToJSONList<ServiceGuildMessageData>("faction_news");
        }

        if (json.HasField("fortress_slots"))
        {
            fortressSlots = json.ToJSONList<ServiceFortressSlotData>("fortress_slots");
        }

        if (json.HasField("faction_war_leaderboard"))
        {
            warLeaderboard = json.ToJSONList<ServiceGuildWarRankData>("faction_war_leaderboard");
        }

        // The deck limits are set only when the server sends them; otherwise they stay 0.
        if (json.HasField("max_deck_size"))
        {
            MaxDeckSize = json.ToJSONInt("max_deck_size", 15);
        }
        if (json.HasField("max_decks"))
        {
            MaxDecks = json.ToJSONInt("max_decks", 1);
        }

        LastItemPurchased = json.ToJSONInt("last_item_purchased");
        // The fallback of 1 means buying again stays enabled when the server omits buy_again.
        BuyAgainEnabled = json.ToJSONInt("buy_again", 1) > 0;

        if (json.HasField("common_fields"))
        {
            commonFields = json.GetField("common_fields");

            Managers.Analytics.CommonFields = commonFields;
        }

        // Decks and inventory reach the deck manager only once it has started; earlier replies are
        // parsed but not pushed.
        if (Managers.Deck.Status == TManagerStatus.Started)
        {
            Managers.Deck.UpdateDecks(Decks);
        }

        if (json.HasField("hero_store"))
        {
            heroStoreData = json.ToJSONList<ServiceHeroData>("hero_store");
            if (heroStoreData != null)
            {
                Managers.Store.UpdateHeroes(heroStoreData);
            }
        }

        // The empty default lets forced_play_time below be stored even without battle_data.
        BattleData = new ServiceCombatData();
        if (json.HasField("battle_data"))
        {
            BattleData = new ServiceCombatData(json.GetField("battle_data"));
        }

        if (json.HasField("forced_play_time"))
        {
            // The stored time has the play-card breather taken off. For example, 5000 with a
            // breather of 1500 gives 3500, and the fallback equal to the breather gives 0.
            BattleData.ForcedUpdateTime = json.ToJSONLong("forced_play_time", Managers.LivePVP.PlayCardBreather) - Managers.LivePVP.PlayCardBreather;
        }

        LiveBattleStatus = json.ToJSONInt("live_battle_status");
        IsBattleUpdated = json.ToJSONBool("is_battle_updated");
        
        if (json.HasField("force_reload_battle"))
        {
            // Any value of 1 or more counts as a forced reload; if the key is missing, the flag
            // stays false.
            ForceReloadBattle = json.ToJSONInt("force_reload_battle") >= 1;
        }

        LivePVPHostPassword = json.ToJSONString("host_password");
        LivePVPStatus = json.ToJSONString("enemy_status");

        if (json.HasField("user_units"))
        {
            // Cards stays null without user_units, and only falsy entries are dropped.
            Cards = new List<ServiceCardData>();
            foreach (JSONObject unitJson in json.GetField("user_units").list)
            {
                if (unitJson) Cards.Add(new ServiceCardData(unitJson));
            }
            if (Managers.Deck.Status == TManagerStatus.Started)
            {
                Managers.Deck.UpdateInventory(Cards);
            }
        }


        // Supply fields are reset so they read as empty or false when new_supplies is missing.
        ShowSuppliesImmediate = false;
        JSONObject suppliesObj = null;
        SuppliesTitle = string.Empty;
        SuppliesPrefab = string.Empty;
        if(json.TryGetField("new_supplies", out suppliesObj))
        {
            SuppliesTitle = suppliesObj.ToJSONStringFromStr("title");
            SuppliesPrefab = suppliesObj.ToJSONStringFromStr("prefab");
            // A prefab of "0" is treated the same as no prefab.
            SuppliesPrefab = !string.IsNullOrEmpty(SuppliesPrefab) && SuppliesPrefab != "0" ? SuppliesPrefab : string.Empty;
            SuppliesBundle = suppliesObj.ToJSONInt("bundle"); 
            ShowSuppliesImmediate = suppliesObj.ToJSONBool("immediate");
        }

        if (json.HasField("new_cards"))
        {
            NewCards = json.ToJSONList<ServiceCardData>("new_cards");
        }

        if (json.HasField("new_items"))
        {
            NewItems = json.ToJSONList<ServiceUserItemData>("new_items");
        }

        if (json.HasField("user_decks"))
        {
            Decks = json.ToJSONList<ServiceDeckData>("user_decks");
        }

        if (json.HasField("identifiers"))
        {
            Identifiers = json.ToJSONList<ServicePurchaseIdentifierData>("identifiers");
        }

        StorePacks = new List<ServiceStorePackData>();
		if(json.HasField("store_packs")){
			foreach (JSONObject storePackJson in json.GetField("store_packs").list)
           	{
               if (storePackJson) StorePacks.Add(new ServiceStorePackData(storePackJson));
			}
		}

        PromoCards = new List<ServicePromoCardData>();
        if (json.HasField("promo_cards"))
        {
            foreach (JSONObject promoCardJson in json.GetField("promo_cards").list)
            {
                if(promoCardJson) PromoCards.Add(new ServicePromoCardData(promoCardJson));
            }
        }

        rivalsRefreshCost = json.ToJSONInt("gold_rivals_cost");

        Rivals = new List<DataObject>();
        if(json.HasField("hunting_targets")){
			// Rival entries are added without filtering.
			foreach (JSONObject rival in json.GetField("hunting_targets").list) 
            {
                Rivals.Add(new ServiceRivalData(rival));
            }
        }

        Reports = new List<DataObject>();
        if (json.HasField("battle_reports"))
        {
            foreach (JSONObject battleReport in json.GetField("battle_reports").list)
            {
                // Only reports that carry a data field are kept.
                if(battleReport.HasField("data")) 
                Reports.Add(new ServiceReportData(battleReport));
            }
        }

        if (json.HasField("intro_bg_prefab"))
        {
            // Kept in PlayerPrefs so the intro background outlives this response.
            PlayerPrefs.SetString("intro_loading_prefab", json.ToJSONStringFromStr("intro_bg_prefab", string.Empty));
            PlayerPrefs.SetInt("intro_loading_prefab_bundle", json.ToJSONInt("intro_bg_bundle", 0));
        }

		// The store gets this whole object, so this must come after every field above is set.
		Managers.Store.updateData(this);
        Managers.Guide.UpdateData(json);

        // Any result message from the base response is shown as a dialog with an empty title.
        if (string.IsNullOrEmpty(Response.ResultMessage) == false)
        {
            Managers.ScreenMgr.Say(string.Empty, Response.ResultMessage);
        }

        if(ShowSuppliesImmediate)
        {
            // NewCards and NewItems are null here when the reply did not include them.
            Managers.ScreenMgr.OpenNewSuppliesPopup(cards: NewCards, items: NewItems, title: SuppliesTitle, prefab: SuppliesPrefab, bundle: SuppliesBundle, limit: 0);
        }
    }

    /// <summary>
    /// Returns null when the field is missing; otherwise it returns a new T filled from that
    /// sub-object.
    /// </summary>
    private T mapField<T>(JSONObject json, string field) where T : ServiceData, new()
    {
        if (json.HasField(field))
        {
            var data = new T();
            data.Map(json.GetField(field));
            return data;
        }
        return null;
    }
}
