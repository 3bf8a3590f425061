/// <summary>
/// Declares only public string constants, with no fields, methods or state, so each entry is an
/// identifier that other code passes around or compares by value. Every constant except
/// CARD_DETAIL_SELECTED holds exactly its own name as text, and no two values are the same, so each
/// name picks out one string. Because they are const, C# copies each value into every compiled use
/// site, so changing a value means rebuilding everything that references it.
/// </summary>
public static class GameEvent {
    /// <summary>
    /// Keeping each value equal to its name lets a logged or received string be traced straight
    /// back to its constant; new entries should follow the same pattern.
    /// </summary>
    public const string TUTORIAL_EVENT = "TUTORIAL_EVENT";

    public const string FEATURE_LOCKS_UPDATED = "FEATURE_LOCKS_UPDATED";

    public const string GUIDE_REQUESTED = "GUIDE_REQUESTED";
    /// <summary>
    /// These two differ only in suffix, and the values are compared as whole strings, so the shared
    /// prefix creates no link between them.
    /// </summary>
    public const string GUIDE_DATA_UPDATED = "GUIDE_DATA_UPDATED";

    public const string ACCOUNT_SYNC_REQUEST = "ACCOUNT_SYNC_REQUEST";

    public const string RANKINGS_LOADED = "RANKINGS_LOADED";
    public const string ITEM_SELECTED = "ITEM_SELECTED";

    public const string CHAT_ROOM_UPDATED = "CHAT_ROOM_UPDATED";

    public const string KEYBOARD_OPENED = "KEYBOARD_OPENED";
    /// <summary>
    /// KEYBOARD_OPENED and KEYBOARD_CLOSED are opposites by name, but nothing in this class pairs
    /// them or checks that each open is followed by a close.
    /// </summary>
    public const string KEYBOARD_CLOSED = "KEYBOARD_CLOSED";

    public const string COLLECTED_CARDS_UPDATED = "COLLECTED_CARDS_UPDATED";

    public const string DISPLAY_EVENT_NEWS = "DISPLAY_EVENT_NEWS";

    public const string APPLICATION_PAUSED = "APPLICATION_PAUSED";

    public const string MISSION_RESULTS = "MISSION_RESULTS";
    public const string MISSIONS_UPDATED = "MISSIONS_UPDATED";
    public const string LOCATION_UPDATED = "LOCATION_UPDATED";
    public const string LOCATION_UNLOCKED = "LOCATION_UNLOCKED";

    public const string MISSION_COMPLETED = "MISSION_COMPLETED";

    public const string CHANGE_LOCATION = "CHANGE_LOCATION";

    public const string COMMANDER_UPDATED = "COMMANDER_UPDATED";

    public const string CARD_INVENTORY_UPDATED = "CARD_INVENTORY_UPDATED";

    public const string DECK_UPDATED = "DECK_UPDATED";

    public const string INVENTORY_CARD_SELECTED = "INVENTORY_CARD_SELECTED";
    public const string DECK_SLOT_SELECTED = "DECK_SLOT_SELECTED";
    public const string DECK_SWAPPED = "DECK_SWAPPED";

    public const string EDIT_CARD_DETAIL_SELECTED = "EDIT_CARD_DETAIL_SELECTED";
    /// <summary>
    /// This is the one entry whose value is not its own name: the constant CARD_DETAIL_SELECTED
    /// holds "BASIC_CARD_DETAIL_SELECTED", so a hand-typed "CARD_DETAIL_SELECTED" will never equal
    /// it. Use the constant rather than a literal. EDIT_CARD_DETAIL_SELECTED and
    /// COMBAT_CARD_DETAIL_SELECTED do hold their own names.
    /// </summary>
    public const string CARD_DETAIL_SELECTED = "BASIC_CARD_DETAIL_SELECTED";
    public const string COMBAT_CARD_DETAIL_SELECTED = "COMBAT_CARD_DETAIL_SELECTED";
    public const string PLAY_COMBAT_CARD = "PLAY_COMBAT_CARD";

    public const string CARD_SELECTED = "CARD_SELECTED";
    public const string CARD_LEVEL_SELECTED = "CARD_LEVEL_SELECTED";

    public const string SHOW_ITEM_DETAIL = "SHOW_ITEM_DETAIL";
    public const string SHOW_CRAFTING_RECIPE_DETAIL = "SHOW_CRAFTING_RECIPE_DETAIL";
    public const string SHOW_ITEM_POPUP = "SHOW_ITEM_POPUP";
    /// <summary>
    /// SHOW_ITEM_POPUP is a prefix of SHOW_ITEM_POPUP_SELECTION, so a test like
    /// StartsWith(SHOW_ITEM_POPUP) matches both, while an exact comparison matches only one.
    /// </summary>
    public const string SHOW_ITEM_POPUP_SELECTION = "SHOW_ITEM_POPUP_SELECTION";
    
    public const string SHOW_PACK_DETAIL = "SHOW_PACK_DETAIL";
    public const string SHOW_SKILL_DETAIL = "SHOW_SKILL_DETAIL";
    public const string SHOW_CARD_MAX_LEVEL = "SHOW_CARD_MAX_LEVEL";

    public const string EVENTS_UPDATED = "EVENTS_UPDATED";
    public const string EVENTS_UPCOMING_UPDATED = "EVENTS_UPCOMING_UPDATED";

    public const string CLASH_DATA_UPDATED = "CLASH_DATA_UPDATED";

    public const string ARENA_DATA_UPDATED = "ARENA_DATA_UPDATED";

    public const string ACHIEVEMENTS_UPDATED = "ACHIEVEMENTS_UPDATED";
    public const string ACHIEVEMENT_COMPLETED = "ACHIEVEMENT_COMPLETED";
    /// <summary>
    /// ACHIEVEMENT_COMPLETED and ACHIEVEMENTS_COMPLETED differ by one letter, so a slip between
    /// them still compiles and quietly selects the other event.
    /// </summary>
    public const string ACHIEVEMENTS_COMPLETED = "ACHIEVEMENTS_COMPLETED";
    public const string OPEN_ACHIEVEMENT_POPUP = "OPEN_ACHIEVEMENT_POPUP";
    public const string ACHIEVEMENT_VIEWED = "ACHIEVEMENT_VIEWED";

    public const string GUILD_LIST_UPDATED = "GUILD_LIST_UPDATED";
    public const string MY_GUILD_UPDATED = "MY_GUILD_UPDATED";

    public const string GUILD_NAME_FAILED = "GUILD_NAME_FAILED";

    public const string RECRUITS_UPDATED = "RECRUITS_UPDATED";

    public const string GUILD_INVITES_UPDATED = "GUILD_INVITES_UPDATED";

    public const string GUILD_CHAT_UPDATED = "GUILD_CHAT_UPDATED";

    public const string GUILD_WARS_UPDATED = "GUILD_WARS_UPDATED";
    public const string GUILD_FORTRESS_UPDATED = "GUILD_FORTRESS_UPDATED";
    public const string WAR_RANKINGS_UPDATED = "WAR_RANKINGS_UPDATED";

    public const string GET_PROFILE_DATA = "GET_PROFILE_DATA";

    public const string GUILD_FEED_UPDATED = "GUILD_FEED_UPDATED";

    public const string GUILD_RAID_UPDATED = "GUILD_RAID_UPDATED";

    public const string GUILD_DUNGEON_UPDATED = "GUILD_DUNGEON_UPDATED";


    /// <summary>
    /// Several store, purchase and salvage entries come in SUCCESS and FAILED pairs, each a
    /// separate string, so handling both outcomes of an action means checking for both values.
    /// </summary>
    public const string STORE_PURCHASE = "STORE_PURCHASE";
    public const string STORE_ITEMS_UPDATED = "STORE_ITEMS_UPDATED";
    public const string STORE_REFILL_PURCHASE = "STORE_REFILL_PURCHASE";
    public const string STORE_WB_ITEM_SELECTED = "STORE_WB_ITEM_SELECTED";
    public const string STORE_UPGRADE_PURCHASE = "STORE_UPGRADE_PURCHASE";
    public const string ITEM_INVENTORY_UPDATED = "ITEM_INVENTORY_UPDATED";
    public const string STORE_GRID_READY = "STORE_GRID_READY";
    public const string NEW_CARDS_EARNED = "NEW_CARDS_EARNED";
    public const string IAP_BUNDLE_PURCHASED = "IAP_BUNDLE_PURCHASED";
    public const string STORE_DISPLAY_CATEGORY = "STORE_DISPLAY_CATEGORY";
    public const string STORE_DISPLAY_VIP_TIERS = "STORE_DISPLAY_VIP_TIERS";

    public const string IAP_IDENTIFIERS_RETRIEVED = "IAP_IDENTIFIERS_RETRIEVED";
    public const string IAP_ITEMS_UPDATED = "IAP_ITEMS_UPDATED";
    public const string IAP_PURCHASE_SUCCESS = "IAP_PURCHASE_SUCCESS";
    public const string IAP_PURCHASE_FAILED = "IAP_PURCHASE_FAILED";
    public const string IAP_INITIALIZED = "IAP_INITIALIZED";

    public const string UPGRADE_CARD_SUCCESS = "UPGRADE_CARD_SUCCESS";
    public const string UPGRADE_CARD_FAILED = "UPGRADE_CARD_FAILED";
    public const string SALVAGE_CARD_SUCCESS = "SALVAGE_CARD_SUCCESS";
    public const string SALVAGE_CARD_FAILED = "SALVAGE_CARD_FAILED";

    public const string SALVAGE_ITEM_SUCCESS = "SALVAGE_ITEM_SUCCESS";
    public const string SALVAGE_ITEM_FAILED = "SALVAGE_ITEM_FAILED";

    public const string PLAYER_CURRENCY_UPDATED = "PLAYER_CURRENCY_UPDATED";

    public const string BACK_BUTTON_PRESSED = "BACK_BUTTON_PRESSED";

    public const string START_LOADING = "START_LOADING";
    public const string STOP_LOADING = "STOP_LOADING";
    /// <summary>
    /// START_LOADING_WITH_BLOCK is a third, separate value rather than a variant flag on
    /// START_LOADING, so a check for START_LOADING alone does not catch it.
    /// </summary>
    public const string START_LOADING_WITH_BLOCK = "START_LOADING_WITH_BLOCK";

    public const string OPEN_KONG_PANEL = "OPEN_KONG_PANEL";
    public const string HIDE_HOME_UI = "HIDE_HOME_UI";
    /// <summary>
    /// HIDE_HOME_UI and SHOW_HOME_UI are opposites by name only; nothing in this class enforces
    /// that a hide is later matched by a show.
    /// </summary>
    public const string SHOW_HOME_UI = "SHOW_HOME_UI";

    //Combat
    public const string COMBAT_STARTED = "COMBAT_STARTED";
    public const string COMBAT_UPDATED = "COMBAT_UPDATED";
    public const string COMBAT_BANTER_COMPLETE = "COMBAT_BANTER_COMPLETE";
    public const string COMBAT_CARD_SELECTED = "COMBAT_CARD_SELECTED";
    public const string COMBAT_SURRENDER_REQUESTED = "COMBAT_SURRENDER_REQUESTED";
    /// <summary>
    /// The three surrender entries are distinct strings, and none of them equals
    /// COMBAT_OUTCOME_CONFIRMED, which is its own value.
    /// </summary>
    public const string COMBAT_SURRENDER_CONFIRMED = "COMBAT_SURRENDER_CONFIRMED";
    public const string COMBAT_SURRENDER_CANCELED = "COMBAT_SURRENDER_CANCELED";
    public const string COMBAT_OUTCOME_CONFIRMED = "COMBAT_OUTCOME_CONFIRMED";
    public const string COMBAT_ERROR = "COMBAT_ERROR";
    public const string COMBAT_ESCALATE_POLLING = "COMBAT_ESCALATE_POLLING";
    public const string COMBAT_STARS_PROGRESS = "COMBAT_STARS_PROGRESS";

    public const string COMBAT_CAMERA_SHAKE = "COMBAT_CAMERA_SHAKE";
    public const string COMBAT_HERO_CAMERA_SHAKE = "COMBAT_HERO_CAMERA_SHAKE";
    /// <summary>
    /// COMBAT_CAMERA_SHAKE is not contained in the hero or rarity variants, so a check for it does
    /// not cover those two.
    /// </summary>
    public const string COMBAT_RARITY_CAMERA_SHAKE = "COMBAT_RARITY_CAMERA_SHAKE";


    // LIVE COMBAT
    public const string PENDING_LIVE_BATTLES_UPDATED = "PENDING_LIVE_BATTLES_UPDATED";
    public const string COMBAT_LIVE_WAITING = "COMBAT_LIVE_WAITING";
    public const string COMBAT_LIVE_HAS_UPDATE = "COMBAT_LIVE_HAS_UPDATE";
    /// <summary>
    /// PREPARING_TO_PLAY_CARD sits under the live combat heading but lacks the COMBAT_LIVE_ prefix,
    /// and it is a different value from PLAY_COMBAT_CARD above.
    /// </summary>
    public const string PREPARING_TO_PLAY_CARD = "PREPARING_TO_PLAY_CARD";

    // LIVE PVP
    public const string LIVE_PVP_UPDATED = "LIVE_PVP_UPDATED";
    public const string LIVE_PVP_BATTLE_CONFIRMED = "LIVE_PVP_BATTLE_CONFIRMED";
    public const string LIVE_PVP_BATTLE_STATUS_UPDATED = "LIVE_PVP_BATTLE_STATUS_UPDATED";
    public const string LIVE_PVP_RIVAL_UPDATED = "LIVE_PVP_RIVAL_UPDATED";
    public const string LIVE_PVP_CHESTS_UPDATED = "LIVE_PVP_CHESTS_UPDATED";
    /// <summary>
    /// Every live PvP entry except LIVE_PVP_BATTLE_CONFIRMED ends in _UPDATED, so a suffix test for
    /// _UPDATED over this group would miss the confirmation.
    /// </summary>
    public const string LIVE_PVP_HISTORY_UPDATED = "LIVE_PVP_HISTORY_UPDATED";

    // Player Data
    public const string PLAYER_SETTING_UPDATED = "PLAYER_SETTING_UPDATED";
    public const string PLAYER_DATA_UPDATED = "PLAYER_DATA_UPDATED";
    public const string PLAYER_BATTLE_INFO_UPDATED = "PLAYER_BATTLE_INFO_UPDATED";

    public const string HERO_LIST_UPDATED = "HERO_LIST_UPDATED";
    public const string HUNTING_RIVALS_UPDATED = "HUNTING_RIVALS_UPDATED";
    public const string BATTLE_REPORTS_UPDATED = "BATTLE_REPORTS_UPDATED";

    //Arena
    public const string ARENA_STARTED = "ARENA_STARTED";
    public const string ARENA_UPDATED = "ARENA_UPDATED";
    /// <summary>
    /// ARENA_UPDATED here and ARENA_DATA_UPDATED near the top are two different values despite
    /// their similar names.
    /// </summary>
    public const string ARENA_CANCELED = "ARENA_CANCELED";

    //Rankings
    public const string RANKINGS_RETRIEVED = "RANKINGS_RETRIEVED";
    public const string RANKINGS_SORT_SELECTED = "RANKINGS_SORT_SELECTED";

    public const string ANNOUNCEMENT_CHECK = "ANNOUNCEMENT_CHECK";
    public const string NEW_REPORTS_AVAILABLE = "NEW_REPORTS_AVAILABLE";
    public const string SPECIAL_EVENT_AVAILABLE = "SPECIAL_EVENT_AVAILABLE";

    public const string SCREEN_NAVIGATING_AWAY = "SCREEN_NAVIGATING_AWAY";
    public const string SCREEN_LOADED = "SCREEN_LOADED";
    public const string SCREEN_ANCHORED = "SCREEN_ANCHORED";
    
    public const string INITIAL_DATA_UPDATED = "INITIAL_DATA_UPDATED";
    public const string NEW_API_VERSION_DETECTED = "NEW_API_VERSION_DETECTED";
    public const string VERSION_UPDATED = "VERSION_UPDATED";
    public const string SET_PLAYER_NAME_SUCCESS = "SET_PLAYER_NAME_SUCCESS";
    /// <summary>
    /// Name changes have both a success and a failure constant here, but GUILD_NAME_FAILED above
    /// has no matching success constant.
    /// </summary>
    public const string SET_PLAYER_NAME_FAILED = "SET_PLAYER_NAME_FAILED";



    public const string TUTORIAL_HIGHLIGHT_ELEMENT = "TUTORIAL_HIGHLIGHT_ELEMENT";

    /// <summary>
    /// The tutorial entries are split up: TUTORIAL_EVENT is at the top and these two are here, so
    /// searching only one area of the class misses the rest.
    /// </summary>
    public const string TUTORIAL_DESELECT_ALL = "TUTORIAL_DESELECT_ALL";

    
    public const string OPEN_BUY_WARBONDS = "OPEN_BUY_WARBONDS";

    public const string PLAY_ANIMATION = "PLAY_ANIMATION";
    public const string MOVE_CAMERA = "MOVE_CAMERA";
    /// <summary>
    /// Unlike most entries, these three carry no feature prefix, so their names alone do not show
    /// which feature raises them.
    /// </summary>
    public const string PLAY_MUSIC = "PLAY_MUSIC";

    public const string AVAILABLE_RUNES = "AVAILABLE_RUNES";
    public const string RECIPE_SELECTED = "RECIPE_SELECTED";
    public const string RECIPE_CATEGORY_SELECTION = "RECIPE_CATEGORY_SELECTION";

    public const string EXPANSION_BGE_SELECTION = "EXPANSION_BGE_SELECTION";
    public const string EXPANSION_DATA_UPDATED = "EXPANSION_DATA_UPDATED";

    /// <summary>
    /// The order of entries has no effect on const values, so a new one can go in any group, but
    /// its string must not repeat an existing value.
    /// </summary>
    public const string BUYBACK_DATA_UPDATED = "BUYBACK_DATA_UPDATED";
}
