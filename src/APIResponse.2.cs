using System;
using System.Collections.Generic;

using DorvaDex.Data;
using DorvaDex.Extensions;

using UnityEngine;

/// <summary>
/// Parsing has side effects. It pushes data into the player, deck, store, guide and analytics
/// managers, and may show a message and a supplies popup. Build one per server response.
/// </summary>
public class APIResponse : GameServiceResponse
{

	public long serverTime { get; set; }
	public ServiceUserData UserData { get; set; }
	public bool HasUserData { get { return (UserData != null); } }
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
	public List<ServiceDefaultDeckData> DefaultDecks { get; set; }
	public List<ServiceItemData> Items { get; set; }

	public ServiceCombatData BattleData { get; set; }
	public bool MatchFound { get { return (BattleData != null); } }
	public int LiveBattleStatus { get; set; }
	public bool IsBattleUpdated { get; set; }
	public string LivePVPHostPassword { get; set; }
	public string LivePVPStatus { get; set; }
	public bool ForceReloadBattle { get; set; }

	public List<DataObject> Rivals { get; set; }
	public int rivalsRefreshCost { get; set; }

	public List<Location> Locations { get; set; }
	public List<ServiceCampaignData> CurrentCampaigns { get; set; }

	public int LastItemPurchased {get;set;}
	public bool BuyAgainEnabled {get;set;}
	public string SuppliesTitle {get;set;}
	public string SuppliesPrefab {get;set;}
	public int SuppliesBundle {get;set;}
	public int VIPPointsGained { get; set; }
	public bool ShowSuppliesImmediate { get; set; }

	public APIResponse() : base()
	{

	}

	public APIResponse(JSONObject json) : base(json)
	{
		// serverTime stays 0 when the response has no time.
		if (json.HasField("time")) this.serverTime = json.ToJSONLong("time", 0);
		Banned = json.ToJSONBool("is_banned", false);

		JSONObject fieldLocks = null;

		if (json.TryGetField("feature_locks", out fieldLocks))
		{
			var fL = new Dictionary<string, int>();
			var i = 0;
			// keys and list are parallel. i advances for every entry, including skipped ones, so
			// keys stay aligned. A duplicate key makes Dictionary.Add throw.
			foreach (var kv in fieldLocks.list)
			{
				if (kv)
				{
					fL.Add(Convert.ToString(fieldLocks.keys[i]), kv.OwnToJSONInt(0));
				}
				++i;
			}
			Managers.Player.UpdateLocks(fL);
		}

		this.UserData = this.mapField<ServiceUserData>(json, "user_data");

		if (this.UserData != null)
		{
			// Must run before UpdateUserData, which replaces the stored points. For example,
			// stored 120 and received 150 give 30 gained.
			VIPPointsGained = this.UserData.VIPPoints - Managers.Player.VIPPoints;
			Managers.Player.UpdateUserData(this.UserData);
		}
		else
		{
			VIPPointsGained = 0;
		}

		// Decks is never null. It is empty when user_decks is absent.
		this.Decks = new List<ServiceDeckData>();
		if (json.HasField("user_decks"))
		{
			foreach (var kv in json.GetField("user_decks").list)
			{
				if (kv) this.Decks.Add(new ServiceDeckData(kv));
			}
		}

		// DefaultDecks stays null when absent, and its entries are not tested before parsing.
		if (json.HasField("default_decks"))
		{
			this.DefaultDecks = new List<ServiceDefaultDeckData>();
			foreach (var kv in json.GetField("default_decks").list)
			{
				this.DefaultDecks.Add(new ServiceDefaultDeckData(kv));
			}
		}

		if (json.HasField("starter_packs"))
		{
			this.StarterPacks = json.ToJSONList<ServiceStarterPackData>("starter_packs");
		}

		this.myGuildData = this.mapField<ServiceGuildData>(json, "faction");
		this.profileData = this.mapField<ServiceProfileData>(json, "player_info");

		this.recruitsList = json.ToJSONList<ServiceGuildMemberData>("user_lfg");
		
		this.userAccountData = new ServiceUserAccountData(json);
		this.purchaseVerificationData = new ServicePurchaseVerificationData(json);
		
		if (json.HasField("factions"))
		{
			this.guildList = json.ToJSONList<ServiceGuildData>("factions");
		}

		if (json.HasField("faction_invites"))
		{
			this.guildInvites = json.ToJSONList<ServiceGuildData>("faction_invites");
		}

		if (json.HasField("faction_news"))
		{
			this.guildMessages = json.ToJSONList<ServiceGuildMessageData>("faction_news");
		}

		if (json.HasField("fortress_slots"))
		{
			this.fortressSlots = json.ToJSONList<ServiceFortressSlotData>("fortress_slots");
		}

		if (json.HasField("faction_war_leaderboard"))
		{
			this.warLeaderboard = json.ToJSONList<ServiceGuildWarRankData>("faction_war_leaderboard");
		}

		// Only set when present. Otherwise they stay 0, not 15 or 1.
		if ( json.HasField("max_deck_size") ) MaxDeckSize = json.ToJSONInt("max_deck_size", 15);
		if ( json.HasField("max_decks") ) MaxDecks = json.ToJSONInt("max_decks", 1);
		LastItemPurchased = json.ToJSONInt("last_item_purchased", 0);
		// Buy-again is enabled when the field is absent, and any positive value enables it.
		BuyAgainEnabled = json.ToJSONInt("buy_again", 1) > 0;
		
		if ( json.HasField("common_fields") )
		{
			commonFields = json.GetField("common_fields");
			Managers.Analytics.CommonFields = commonFields;
		}

		// Decks are only pushed to the deck manager once it has started.
		if ( Managers.Deck.Status == TManagerStatus.Started ) 
		{
			Managers.Deck.UpdateDecks(this.Decks);
		}
		
		if ( json.HasField("hero_store") )
		{
			this.heroStoreData = json.ToJSONList<ServiceHeroData>("hero_store");
			
			if ( heroStoreData != null )
			{
				Managers.Store.UpdateHeroes(heroStoreData);
			}
		}

		// BattleData is never null, so ForcedUpdateTime below can always be set.
		BattleData = new ServiceCombatData();
		if ( json.HasField("battle_data") ) 
		{
			BattleData = new ServiceCombatData(json.GetField("battle_data"));
		}

		if ( json.HasField("forced_play_time") ) 
		{
			// The breather is subtracted from the server value. 5000 with a breather of 2000 gives
			// 3000.
			BattleData.ForcedUpdateTime = json.ToJSONLong("forced_play_time", Managers.LivePVP.PlayCardBreather) - Managers.LivePVP.PlayCardBreather;
		}
		
		LiveBattleStatus = 0;
		if ( json.HasField("live_battle_status") ) 
		{
			LiveBattleStatus = json.ToJSONInt("live_battle_status", 0);
		}

		IsBattleUpdated = json.ToJSONBool("is_battle_updated", false);
		
		if ( json.HasField("force_reload_battle") )
		{
			// Any value of 1 or more forces a reload. It stays false when absent.
			ForceReloadBattle = json.ToJSONInt("force_reload_battle", 0) >= 1;
		}
		
		LivePVPHostPassword = json.ToJSONString("host_password", string.Empty);
		LivePVPStatus = json.ToJSONString("enemy_status", string.Empty);

		if ( json.HasField("user_units") )
		{
			this.Cards = new List<ServiceCardData>();

			var f = json.GetField("user_units");
			foreach (var k in f.list)
			{
				if (k) this.Cards.Add(new ServiceCardData(k));
			}

			if ( Managers.Deck.Status == TManagerStatus.Started ) 
			{
				Managers.Deck.UpdateInventory(this.Cards);
			}
		}

		ShowSuppliesImmediate = false;

		JSONObject suppliesObject = null;

		// Without new_supplies, title and prefab are empty and the popup is not shown immediately.
		SuppliesTitle = string.Empty;
		SuppliesPrefab = string.Empty;

		if (json.TryGetField("new_supplies", out suppliesObject))
		{
			SuppliesTitle = suppliesObject.ToJSONStringFromStr("title", string.Empty);
			SuppliesPrefab = suppliesObject.ToJSONStringFromStr("prefab", string.Empty);
			// A prefab of "0" counts as no prefab.
			SuppliesPrefab = (string.IsNullOrEmpty(SuppliesPrefab) || SuppliesPrefab=="0") ? string.Empty : SuppliesPrefab;
			SuppliesBundle = suppliesObject.ToJSONInt("bundle", 0);
			ShowSuppliesImmediate = suppliesObject.ToJSONBool("immediate", false);
		}

		if ( json.HasField("new_cards") )
		{
			this.NewCards = json.ToJSONList<ServiceCardData>("new_cards");
		}

		if ( json.HasField("new_items") )
		{
			this.NewItems = json.ToJSONList<ServiceUserItemData>("new_items");
		}

		if ( json.HasField("user_decks") ) 
		{
			this.Decks = json.ToJSONList<ServiceDeckData>("user_decks");
		}

		if ( json.HasField("identifiers") )
		{
			this.Identifiers = json.ToJSONList<ServicePurchaseIdentifierData>("identifiers");
		}

		this.StorePacks = new List<ServiceStorePackData>();
		if ( json.HasField("store_packs") )
		{
			foreach ( var kv in json.GetField("store_packs").list )
			{
				if (kv) this.StorePacks.Add(new ServiceStorePackData(kv));
			}
		}

		this.PromoCards = new List<ServicePromoCardData>();
		if (json.HasField("promo_cards"))
		{
			foreach ( var kv in json.GetField("promo_cards").list )
			{
				if (kv) this.PromoCards.Add(new ServicePromoCardData(kv));
			}
		}

		rivalsRefreshCost = json.ToJSONInt("gold_rivals_cost", 0);
		
		this.Rivals = new List<DataObject>();
		if ( json.HasField("hunting_targets") )
		{
			foreach ( var kv in json.GetField("hunting_targets").list )
			{
				// Unlike the other lists, rival entries are not tested before parsing.
				this.Rivals.Add(new ServiceRivalData(kv));
			}
		}

		this.Reports = new List<DataObject>();
		if ( json.HasField("battle_reports") )
		{
			foreach ( var kv in json.GetField("battle_reports").list )
			{
				// Reports without a data field are dropped.
				if (kv.HasField("data")) this.Reports.Add(new ServiceReportData(kv));
			}
		}

		if ( json.HasField("intro_bg_prefab") )
		{
			var introPrefab = json.ToJSONStringFromStr("intro_bg_prefab", string.Empty);
			// Kept in PlayerPrefs so the intro background outlives this response.
			PlayerPrefs.SetString("intro_loading_prefab", introPrefab);
			PlayerPrefs.SetInt("intro_loading_prefab_bundle", json.ToJSONInt("intro_bg_bundle", 0));
		}

		// These run after every field is set, because the store receives this whole response.
		Managers.Store.updateData(this);
		Managers.Guide.UpdateData(json);

		// System Messages
		if ( !string.IsNullOrEmpty(this.Response.ResultMessage) ) 
		{
			Managers.ScreenMgr.Say(String.Empty, this.Response.ResultMessage);
		}

		if ( ShowSuppliesImmediate )
		{
			// NewCards and NewItems are null when their fields were absent.
			Managers.ScreenMgr.OpenNewSuppliesPopup(
				cards:NewCards, 
				items:NewItems, 
				title:SuppliesTitle,
				prefab:SuppliesPrefab,
				bundle:SuppliesBundle,
				limit:0
			);
		}
	}

	/// <summary>
	/// Returns null when the field is absent, otherwise a new T mapped from it.
	/// </summary>
	private T mapField<T>(JSONObject json, string field) where T :  ServiceData, new()
	{
		if (json.HasField(field))
		{
			var x = new T();
			x.Map(json.GetField(field));
			return x;
		}

		return null;
	}
}
