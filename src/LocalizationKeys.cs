/*
 * Supplies named string values for the rest of the client to read, and does no lookup, formatting
 * or other work of its own. Most values repeat their member's name exactly, but several differ, so
 * other code and data see the value, not the member name. Four members are compile-time constants.
 * The rest are static fields assigned by the type initializer before any of them is first read.
 * Those fields are writable and shared, so one assignment anywhere changes the key that every
 * later reader gets; no call order is needed.
 */
using UnityEngine;

/// <summary>
/// Being static, the class has no instances and cannot declare instance members, so every member is
/// reached through the class name.
/// </summary>
public static class LocalizationKeys
{
	/// <summary>
	/// Marked const, so the compiler copies this value into each place that uses it. A change here
	/// reaches other assemblies only after they are rebuilt, unlike the static fields further down,
	/// whose values are read when the code runs.
	/// </summary>
	public const string CLIENT_YES = "CLIENT_YES";
	public const string CLIENT_NO = "CLIENT_NO";
	public const string CLIENT_REFILL_ENERGY = "CLIENT_REFILL_ENERGY";
	/// <summary>
	/// The lower-case segment in the member name is kept in the value as well, so the name and the
	/// value match character for character, case included.
	/// </summary>
	public const string CLIENT_REFILL_event_BATTLES = "CLIENT_REFILL_event_BATTLES";
	/// <summary>
	/// Holds string.Empty, a zero-length string and not null, so a null test on this member is
	/// false while a length test sees zero. Unlike the constants above it is a plain static field
	/// and can be reassigned.
	/// </summary>
	public static string empty = string.Empty;

	/// <summary>
	/// From here on the members are static fields, not constants. The static initializer assigns
	/// each one once, but nothing here stops other code from assigning a new value. All readers
	/// share the single field, so every read after such an assignment gets the new value, in this
	/// and any other assembly.
	/// </summary>
	public static string CLIENT_SELECT_LANGUAGE = "CLIENT_SELECT_LANGUAGE";
	public static string CLIENT_LANGUAGE = "CLIENT_LANGUAGE";
	public static string CLIENT_COMPLETE_EXL = "CLIENT_COMPLETE_EXL";
	public static string CLIENT_DUAL_FUSED = "CLIENT_DUAL_FUSED";
	public static string CLIENT_QUAD_FUSED = "CLIENT_QUAD_FUSED";
	public static string CLIENT_SEARCH_BY_NAME = "CLIENT_SEARCH_BY_NAME";
	public static string CLIENT_OPEN = "CLIENT_OPEN";
	public static string CLIENT_CLOSED = "CLIENT_CLOSED";
	public static string CLIENT_INVITE_ONLY = "CLIENT_INVITE_ONLY";
	public static string CLIENT_EVENTS = "CLIENT_EVENTS";
	public static string CLIENT_HISTORY = "CLIENT_HISTORY";
	public static string CLIENT_EVENT_STARTS_IN = "CLIENT_EVENT_STARTS_IN";
	public static string CLIENT_EVENT_REWARDS_CLAIMABLE_IN = "CLIENT_EVENT_REWARDS_CLAIMABLE_IN";
	public static string CLIENT_EVENT_REWARDS_AVAILABLE = "CLIENT_EVENT_REWARDS_AVAILABLE";
	public static string CLIENT_EVENT_BEGINS_IN = "CLIENT_EVENT_BEGINS_IN";
	public static string CLIENT_EVENT_ENDS_IN = "CLIENT_EVENT_ENDS_IN";
	public static string CLIENT_EVENT_ENDED = "CLIENT_EVENT_ENDED";
	public static string CLIENT_CLAIM_NL_REWARDS = "CLIENT_CLAIM_NL_REWARDS";
	public static string CLIENT_VIEW = "CLIENT_VIEW";
	public static string CLIENT_LEFT = "CLIENT_LEFT";
	public static string CLIENT_NONE = "CLIENT_NONE";
	public static string CLIENT_REQUIRES_UPGRADE = "CLIENT_REQUIRES_UPGRADE";
	public static string CLIENT_AQUIRE_CARD = "CLIENT_AQUIRE_CARD";
	public static string CLIENT_NO_RANKING_BOARD = "CLIENT_NO_RANKING_BOARD";
	public static string CLIENT_LOADING_RANKING_BOARD = "CLIENT_LOADING_RANKING_BOARD"; 
	public static string CLIENT_NO_EVENTS = "CLIENT_NO_EVENTS";
	public static string CLIENT_LOADING_ELP = "CLIENT_LOADING_ELP";
	public static string CLIENT_GUILD_NO_GUILDS = "CLIENT_GUILD_NO_GUILDS";
	public static string CLIENT_GUILD_NO_INVITES = "CLIENT_GUILD_NO_INVITES";
	public static string CLIENT_NO_GUILDMATES_FOUND = "CLIENT_NO_GUILDMATES_FOUND";
	public static string CLIENT_CONGRATULATIONS_EXL = "CLIENT_CONGRATULATIONS_EXL";
	public static string CLIENT_ACH_ALL_COMPLETE_EXL = "CLIENT_ACH_ALL_COMPLETE_EXL";
	/// <summary>
	/// The six intro members hold values that end in the same digit as their names, 1 through 6
	/// with no gap, and each value otherwise equals its name.
	/// </summary>
	public static string CLIENT_INTRO_MESSAGE_1 = "CLIENT_INTRO_MESSAGE_1";
	public static string CLIENT_INTRO_MESSAGE_2 = "CLIENT_INTRO_MESSAGE_2";
	public static string CLIENT_INTRO_MESSAGE_3 = "CLIENT_INTRO_MESSAGE_3";
	public static string CLIENT_INTRO_MESSAGE_4 = "CLIENT_INTRO_MESSAGE_4";
	public static string CLIENT_INTRO_MESSAGE_5 = "CLIENT_INTRO_MESSAGE_5";
	public static string CLIENT_INTRO_MESSAGE_6 = "CLIENT_INTRO_MESSAGE_6";
	public static string CLIENT_NOT_LOGGED_IN = "CLIENT_NOT_LOGGED_IN";
	public static string CLIENT_CONNECTING = "CLIENT_CONNECTING";
	public static string CLIENT_CURRENT_MASTERY_REWARD = "CLIENT_CURRENT_MASTERY_REWARD";
	public static string CLIENT_RETURN = "CLIENT_RETURN";
	public static string CLIENT_EVENT_SPECIAL = "CLIENT_EVENT_SPECIAL";
	public static string CLIENT_SORT = "CLIENT_SORT";
	public static string CLIENT_NUMBER_SYM = "CLIENT_NUMBER_SYM";
	/// <summary>
	/// The value leaves out the FMT segment that the member name has, so reading this member yields
	/// "CLIENT_BOUNTY_RANK". A text search for the member's spelling will not find the value.
	/// </summary>
	public static string CLIENT_FMT_BOUNTY_RANK = "CLIENT_BOUNTY_RANK";
	public static string CLIENT_CARD_COLLECTION = "CLIENT_CARD_COLLECTION";
	/// <summary>
	/// The lower-case segment is part of the string itself. This member and CLIENT_MUSIC_ENABLED on
	/// the next line are two separate keys whose values differ only by that suffix.
	/// </summary>
	public static string CLIENT_MUSIC_ENABLED_value = "CLIENT_MUSIC_ENABLED_value";
	public static string CLIENT_MUSIC_ENABLED = "CLIENT_MUSIC_ENABLED";
	public static string CLIENT_MUSIC_DISABLED = "CLIENT_MUSIC_DISABLED";
	public static string CLIENT_SOUND_ENABLED_value = "CLIENT_SOUND_ENABLED_value";
	public static string CLIENT_SOUND_ENABLED = "CLIENT_SOUND_ENABLED";
	public static string CLIENT_SOUND_DISABLED = "CLIENT_SOUND_DISABLED";
	/// <summary>
	/// These settings members come in ENABLED and DISABLED pairs. Each member is its own key, and
	/// the class offers no member that chooses between the two of a pair.
	/// </summary>
	public static string CLIENT_MASTERY_DIALOG_ENABLED = "CLIENT_MASTERY_DIALOG_ENABLED";
	public static string CLIENT_MASTERY_DIALOG_DISABLED = "CLIENT_MASTERY_DIALOG_DISABLED";
	public static string CLIENT_GROUP_CARDS_ENABLED = "CLIENT_GROUP_CARDS_ENABLED";
	public static string CLIENT_GROUP_CARDS_DISABLED = "CLIENT_GROUP_CARDS_DISABLED";
	public static string CLIENT_AUTO_ENABLED = "CLIENT_AUTO_ENABLED";
	public static string CLIENT_AUTO_DISABLED = "CLIENT_AUTO_DISABLED";
	public static string CLIENT_BATTLE = "CLIENT_BATTLE";
	public static string CLIENT_BATTLE_20 = "CLIENT_BATTLE_20";
	public static string CLIENT_ADDITION_LABEL = "CLIENT_ADDITION_LABEL";
	public static string CLIENT_JOIN = "CLIENT_JOIN";
	public static string CLIENT_JOIN_A_GUILD = "CLIENT_JOIN_A_GUILD";
	public static string CLIENT_JOIN_name = "CLIENT_JOIN_name";
	public static string CLIENT_ACCEPT_INVITE = "CLIENT_ACCEPT_INVITE";
	public static string CLIENT_LEAVE_GUILD = "CLIENT_LEAVE_GUILD";
	public static string CLIENT_MAX_LEVEL_PREVIEW = "CLIENT_MAX_LEVEL_PREVIEW";
	public static string CLIENT_LEAVE_GUILD_CONFIRM = "CLIENT_LEAVE_GUILD_CONFIRM";
	public static string CLIENT_num_MEMBERS = "CLIENT_num_MEMBERS";
	public static string CLIENT_num_ACTIVE = "CLIENT_num_ACTIVE";
	public static string CLIENT_NONMEMBER = "CLIENT_NONMEMBER";
	public static string CLIENT_MEMBER = "CLIENT_MEMBER";
	public static string CLIENT_OFFICER = "CLIENT_OFFICER";
	public static string CLIENT_VETERAN = "CLIENT_VETERAN";
	public static string CLIENT_GENERAL = "CLIENT_GENERAL";
	public static string CLIENT_LEADER = "CLIENT_LEADER";
	public static string CLIENT_NO_RECRUITS = "CLIENT_NO_RECRUITS";
	public static string CLIENT_UNIQUE = "CLIENT_UNIQUE";
	public static string CLIENT_MUST_BE_lvl_TO_USE = "CLIENT_MUST_BE_lvl_TO_USE";
	public static string CLIENT_LEVEL_UP_REWARDS = "CLIENT_LEVEL_UP_REWARDS";
	public static string CLIENT_PROMOTE = "CLIENT_PROMOTE";
	public static string CLIENT_KICK = "CLIENT_KICK";
	public static string CLIENT_MAKE_LEADER = "CLIENT_MAKE_LEADER";
	public static string CLIENT_DEMOTE = "CLIENT_DEMOTE";
	public static string CLIENT_WARN_REQ_SAME_GUILD = "CLIENT_WARN_REQ_SAME_GUILD";
	public static string CLIENT_GET_MORE = "CLIENT_GET_MORE";
	public static string CLIENT_QUESTION_UNKNOWN = "CLIENT_QUESTION_UNKNOWN";
	public static string CLIENT_PROFILE = "CLIENT_PROFILE";
	public static string CLIENT_SETTINGS = "CLIENT_SETTINGS";
	public static string CLIENT_UNRANKED = "CLIENT_UNRANKED";
	/// <summary>
	/// Despite SYM in the member name, the value is the key text itself, not a symbol character;
	/// the same holds for the other SYM members in this class.
	/// </summary>
	public static string CLIENT_MULTIPLY_SYM = "CLIENT_MULTIPLY_SYM";
	public static string CLIENT_SCOUT_MISSIONS = "CLIENT_SCOUT_MISSIONS";
	public static string CLIENT_SUCCESS = "CLIENT_SUCCESS";
	public static string CLIENT_PERCENTAGE_SYM = "CLIENT_PERCENTAGE_SYM";
	public static string CLIENT_USE_ITEM = "CLIENT_USE_ITEM";
	public static string CLIENT_FAILED = "CLIENT_FAILED";
	public static string CLIENT_GUILD_EVENT_CALENDAR = "CLIENT_GUILD_EVENT_CALENDAR";
	public static string CLIENT_ENDS = "CLIENT_ENDS";
	public static string CLIENT_STARTS = "CLIENT_STARTS";
	public static string CLIENT_FORUMS = "CLIENT_FORUMS";
	public static string CLIENT_SUPPORT = "CLIENT_SUPPORT";
	public static string CLIENT_DO_YOU_LIKE_QUE = "CLIENT_DO_YOU_LIKE_QUE";
	public static string CLIENT_PLEASE_REVIEW_EXL = "CLIENT_PLEASE_REVIEW_EXL";
	public static string CLIENT_ALREADY_CLAIMED = "CLIENT_ALREADY_CLAIMED";
	public static string CLIENT_EVENT_REWARDS_CLAIMED_EXL = "CLIENT_EVENT_REWARDS_CLAIMED_EXL";
	public static string CLIENT_YOU_RECEIVED = "CLIENT_YOU_RECEIVED";
	public static string CLIENT_PLAYERS_COLLECTION = "CLIENT_PLAYERS_COLLECTION";
	public static string CLIENT_NOTIF_ENERGY = "CLIENT_NOTIF_ENERGY";
	public static string CLIENT_NOTIF_STAMINA = "CLIENT_NOTIF_STAMINA";
	public static string CLIENT_NOTIF_D3 = "CLIENT_NOTIF_D3";
	public static string CLIENT_NOTIF_D7 = "CLIENT_NOTIF_D7";
	public static string CLIENT_NOTIF_SCOUTING = "CLIENT_NOTIF_SCOUTING";
	/// <summary>
	/// The value ends in _val though the member name does not, so readers get
	/// "CLIENT_FMT_COOLDOWN_val". The neighbouring FMT members that do end in _val keep it in both
	/// places.
	/// </summary>
	public static string CLIENT_FMT_COOLDOWN = "CLIENT_FMT_COOLDOWN_val";
	public static string CLIENT_FMT_SORT_val = "CLIENT_FMT_SORT_val";
	public static string CLIENT_FMT_REQUIRES_RANK_val = "CLIENT_FMT_REQUIRES_RANK_val";
	public static string CLIENT_FMT_REQUIRES_POINTS_val = "CLIENT_FMT_REQUIRES_POINTS_val";
	public static string CLIENT_FMT_REQUIRES_GUILD_POINTS_val = "CLIENT_FMT_REQUIRES_GUILD_POINTS_val";
	public static string CLIENT_FMT_REQUIRES_PERSONAL_POINTS_val = "CLIENT_FMT_REQUIRES_PERSONAL_POINTS_val";
	/// <summary>
	/// These two members differ only in the case of their second segment, MON against Mo. They hold
	/// different values, so C# string equality, which is case-sensitive by default, treats them as
	/// separate keys.
	/// </summary>
	public static string CLIENT_FMT_MON_D_H_M = "CLIENT_FMT_MON_D_H_M";
	public static string CLIENT_FMT_Mo_D_H_M = "CLIENT_FMT_Mo_D_H_M";
	public static string CLIENT_FMT_PART_curr_OF_total = "CLIENT_FMT_PART_curr_OF_total";
	public static string CLIENT_FMT_RANK_val = "CLIENT_FMT_RANK_val";
	public static string CLIENT_FMT_POINTS_val = "CLIENT_FMT_POINTS_val";
	public static string CLIENT_FMT_ATTACK_val = "CLIENT_FMT_ATTACK_val";
	public static string CLIENT_FMT_HEALTH_val = "CLIENT_FMT_HEALTH_val";
	public static string CLIENT_FMT_DELAY_val = "CLIENT_FMT_DELAY_val";
	public static string CLIENT_FMT_OWNED_val = "CLIENT_FMT_OWNED_val";
	public static string CLIENT_FMT_MEMBERS_val = "CLIENT_FMT_MEMBERS_val";
	public static string CLIENT_FMT_RECRUITMENT_val = "CLIENT_FMT_RECRUITMENT_val";
	public static string CLIENT_FMT_TIME_LEFT_val = "CLIENT_FMT_TIME_LEFT_val";
	public static string CLIENT_FMT_PRICE_RESET_val = "CLIENT_FMT_PRICE_RESET_val";
	public static string CLIENT_FMT_RECONNECTING_IN = "CLIENT_FMT_RECONNECTING_IN";
	public static string CLIENT_FMT_MASTERY_lvl_REWARD = "CLIENT_FMT_MASTERY_lvl_REWARD";
	public static string CLIENT_FMT_CREATE_GUILD_COST = "CLIENT_FMT_CREATE_GUILD_COST";
	public static string CLIENT_FMT_LEVEL = "CLIENT_FMT_LEVEL";
	public static string CLIENT_FMT_MAX_LEVEL_val = "CLIENT_FMT_MAX_LEVEL_val";
	public static string CLIENT_FMT_val_OF_total = "CLIENT_FMT_val_OF_total";
	public static string CLIENT_FMT_DECK = "CLIENT_FMT_DECK";
	public static string CLIENT_FMT_INVENTORY = "CLIENT_FMT_INVENTORY";
	public static string CLIENT_FMT_RARITY = "CLIENT_FMT_RARITY";
	public static string CLIENT_FMT_ALIGNMENT = "CLIENT_FMT_ALIGNMENT";
	public static string CLIENT_FMT_time_AGO = "CLIENT_FMT_time_AGO";
	public static string CLIENT_FMT_val_OF_total_GUILDMATES = "CLIENT_FMT_val_OF_total_GUILDMATES";
	public static string CLIENT_FMT_MASTERY_lvl_REWARDED = "CLIENT_FMT_MASTERY_lvl_REWARDED";
	public static string CLIENT_FMT_SLOT_DAMAGE_val = "CLIENT_FMT_SLOT_DAMAGE_val";
	public static string CLIENT_FMT_val_SHARDS_EXL = "CLIENT_FMT_val_SHARDS_EXL";
	public static string CLIENT_COMMON = "CLIENT_COMMON";
	public static string CLIENT_RARE = "CLIENT_RARE";
	public static string CLIENT_EPIC = "CLIENT_EPIC";
	public static string CLIENT_LEGENDARY = "CLIENT_LEGENDARY";
	public static string CLIENT_VINDICATOR = "CLIENT_VINDICATOR";
	public static string CLIENT_ACH_QUEST_LOG_EXL = "CLIENT_ACH_QUEST_LOG_EXL";
	public static string CLIENT_NO_ITEMS_AVAILABLE_FOR_PURCHASE = "CLIENT_NO_ITEMS_AVAILABLE_FOR_PURCHASE";
	public static string CLIENT_DEFAULT_EVENT_BANNER_EXL = "CLIENT_DEFAULT_EVENT_BANNER_EXL";
	public static string CLIENT_GUILD = "CLIENT_GUILD";
	public static string CLIENT_CLAIMABLE_IN = "CLIENT_CLAIMABLE_IN";
	public static string CLIENT_NO_REWARD = "CLIENT_NO_REWARD";
	public static string CLIENT_DEFAULT_UPCOMING_EVENT_TITLE = "CLIENT_DEFAULT_UPCOMING_EVENT_TITLE";
	public static string CLIENT_BOX_PULL_DESC = "CLIENT_BOX_PULL_DESC";
	public static string CLIENT_CHANCE_PACK_PULL_DESC = "CLIENT_CHANCE_PACK_PULL_DESC";
	public static string CLIENT_INVALID_GUILD_NAME = "CLIENT_INVALID_GUILD_NAME";
	public static string CLIENT_FUSION = "CLIENT_FUSION";
	public static string CLIENT_TWO_MAX_LEVEL_CARDS_TO_FUSE = "CLIENT_TWO_MAX_LEVEL_CARDS_TO_FUSE";
	public static string CLIENT_NO_REQUIRED_CARDS = "CLIENT_NO_REQUIRED_CARDS";
	public static string CLIENT_UPGRADE = "CLIENT_UPGRADE";
	public static string CLIENT_NEED_MORE_DUST = "CLIENT_NEED_MORE_DUST";
	public static string CLIENT_IN_APP_PURCHASES_DISABLED = "CLIENT_IN_APP_PURCHASES_DISABLED";
	public static string CLIENT_MAX_GOLD = "CLIENT_MAX_GOLD";
	public static string CLIENT_PURCHASE_NO_CARDS = "CLIENT_PURCHASE_NO_CARDS";
	public static string CLIENT_NO_RECRUITMENT_PRIVILEDGES = "CLIENT_NO_RECRUITMENT_PRIVILEDGES";
	public static string CLIENT_PLEASE_SELECT_COMMANDER = "CLIENT_PLEASE_SELECT_COMMANDER";
	public static string CLIENT_LIMITED_TIME_COMMANDER = "CLIENT_LIMITED_TIME_COMMANDER";
	public static string CLIENT_COMMANDER_AT_MAX_LEVEL = "CLIENT_COMMANDER_AT_MAX_LEVEL";
	public static string CLIENT_FEATURE_CURRENTLY_LOCKED = "CLIENT_FEATURE_CURRENTLY_LOCKED";
	public static string CLIENT_SALVAGE_FAILED = "CLIENT_SALVAGE_FAILED";
	public static string CLIENT_REFILL_ENERGY_val_EVERY_val = "CLIENT_REFILL_ENERGY_val_EVERY_val";
	/// <summary>
	/// The value is spelled "CLIENT_UKNOWN_BONUS", with one letter fewer than the member name. It
	/// is the value's spelling, not the member's, that readers receive.
	/// </summary>
	public static string CLIENT_UNKNOWN_BONUS = "CLIENT_UKNOWN_BONUS";
	public static string CLIENT_AND_MORE = "CLIENT_AND_MORE";
	public static string CLIENT_SKILL_DESC = "CLIENT_SKILL_DESC";
	public static string CLIENT_SKILL_DESC_ALL_EVERY = "CLIENT_SKILL_DESC_ALL_EVERY";
	public static string CLIENT_SKILL_DESC_ALL = "CLIENT_SKILL_DESC_ALL";
	public static string CLIENT_SKILL_DESC_EVERY = "CLIENT_SKILL_DESC_EVERY";
	public static string CLIENT_LOCKED = "CLIENT_LOCKED";
	public static string CLIENT_CONFIRM_VAPORIZE = "CLIENT_CONFIRM_VAPORIZE";
	public static string CLIENT_INVITE = "CLIENT_INVITE";
	public static string CLIENT_INVITE_GUILD_CONFIRM = "CLIENT_INVITE_GUILD_CONFIRM";
	public static string CLIENT_QUIT = "CLIENT_QUIT";
	public static string CLIENT_QUIT_CONFIRM = "CLIENT_QUIT_CONFIRM";
	public static string CLIENT_NO_WAR_ENERGY = "CLIENT_NO_WAR_ENERGY";
	public static string CLIENT_SEARCHING_FOR_TARGET = "CLIENT_SEARCHING_FOR_TARGET";
	public static string CLIENT_WAITING_FOR_OPPONENT = "CLIENT_WAITING_FOR_OPPONENT";
	public static string CLIENT_CAMPAIGN_LOCKED = "CLIENT_CAMPAIGN_LOCKED";
	/// <summary>
	/// The trailing underscore is part of both the member name and its value.
	/// </summary>
	public static string CLIENT_GUILD_FEED_ = "CLIENT_GUILD_FEED_";
	/// <summary>
	/// As with the SYM members, the value here is the key text and not a symbol.
	/// </summary>
	public static string CLIENT_WIN_SYMBOL = "CLIENT_WIN_SYMBOL";
	public static string CLIENT_LOSE_SYMBOL = "CLIENT_LOSE_SYMBOL";
	public static string CLIENT_NOT_IN_GUILD = "CLIENT_NOT_IN_GUILD";
	public static string CLIENT_WAR_STARTED = "CLIENT_WAR_STARTED";
	public static string CLIENT_NEXT_LEVEL_IN = "CLIENT_NEXT_LEVEL_IN";
	public static string CLIENT_CONFIRM_RUNE_LOSS = "CLIENT_CONFIRM_RUNE_LOSS";
	/// <summary>
	/// The value contains a RAID segment that the member name lacks, so reading this member yields
	/// "CLIENT_GET_RAID_REFILL".
	/// </summary>
	public static string CLIENT_GET_REFILL = "CLIENT_GET_RAID_REFILL";
	public static string CLIENT_NOT_ENOUGHT_ITEMS = "CLIENT_NOT_ENOUGHT_ITEMS";
	public static string CLIENT_GET_MORE_GOLD_PROMPT = "CLIENT_GET_MORE_GOLD_PROMPT";
	public static string CLIENT_VAPORIZE = "CLIENT_VAPORIZE";
	public static string CLIENT_CONFIRM_VAPORIZE_FROM_DECK = "CLIENT_CONFIRM_VAPORIZE_FROM_DECK";
	public static string CLIENT_SENT_INVITES = "CLIENT_SENT_INVITES";
	public static string CLIENT_SEARCH = "CLIENT_SEARCH";
	public static string CLIENT_SCREEN_SHAKE_ENABLED = "CLIENT_SCREEN_SHAKE_ENABLED";
	public static string CLIENT_SCREEN_SHAKE_DISABLED = "CLIENT_SCREEN_SHAKE_DISABLED";
	public static string CLIENT_BULK_SALVAGE_RARES_ENABLED = "CLIENT_BULK_SALVAGE_RARES_ENABLED";
	public static string CLIENT_BULK_SALVAGE_RARES_DISABLED = "CLIENT_BULK_SALVAGE_RARES_DISABLED";
	public static string CLIENT_CANCEL = "CLIENT_CANCEL";
	public static string CLIENT_CANCELING = "CLIENT_CANCELING";
	public static string CLIENT_EMBED = "CLIENT_EMBED";
	/// <summary>
	/// The segment beginning with a digit is legal inside an identifier because the name as a whole
	/// starts with a letter. The three members that share it have values equal to their names.
	/// </summary>
	public static string CLIENT_3D_TOUCH_ENABLED = "CLIENT_3D_TOUCH_ENABLED";
	public static string CLIENT_3D_TOUCH_DISABLED = "CLIENT_3D_TOUCH_DISABLED";
	public static string CLIENT_3D_TOUCH_SETTING = "CLIENT_3D_TOUCH_SETTING";
	public static string CLIENT_NOT_ENOUGH_ITEMS_FOR_FUSION = "CLIENT_NOT_ENOUGH_ITEMS_FOR_FUSION";
	public static string CLIENT_MAILBOX = "CLIENT_MAILBOX";
	public static string CLIENT_FMT_ALREADY_RECRUITED_COMMANDER = "CLIENT_FMT_ALREADY_RECRUITED_COMMANDER";
	public static string CLIENT_FMT_MUST_BE_rank_TO_RECRUIT = "CLIENT_FMT_MUST_BE_rank_TO_RECRUIT";
	public static string CLIENT_FMT_NEEDED_gold_TO_RECRUIT_CURRENT_gold = "CLIENT_FMT_NEEDED_gold_TO_RECRUIT_CURRENT_gold";
	public static string CLIENT_FMT_HERO_LOCK_rank = "CLIENT_FMT_HERO_LOCK_rank";
	public static string CLIENT_FMT_rarity_faction_subfaction_ORDER = "CLIENT_FMT_rarity_faction_subfaction_ORDER";
	public static string CLIENT_FMT_COMMANDER_health_UPGRADE = "CLIENT_FMT_COMMANDER_health_UPGRADE";
	public static string CLIENT_FMT_gold_BONUS_UPGRADE = "CLIENT_FMT_gold_BONUS_UPGRADE";
	public static string CLIENT_FMT_UPGRADE_TIMES_val_UPGRADE = "CLIENT_FMT_UPGRADE_TIMES_val_UPGRADE";
	public static string CLIENT_FMT_RESEARCH_TIMES_val_UPGRADE = "CLIENT_FMT_RESEARCH_TIMES_val_UPGRADE";
	public static string CLIENT_PVP_REWARD_COMMANDER_color_name = "CLIENT_PVP_REWARD_COMMANDER_color_name";
	public static string CLIENT_PVP_REWARD_GOLD_color_val = "CLIENT_PVP_REWARD_GOLD_color_val";
	public static string CLIENT_PVP_REWARD_BOUNTIES_color_val = "CLIENT_PVP_REWARD_BOUNTIES_color_val";
	public static string CLIENT_FMT_PLUS_val_GOLD = "CLIENT_FMT_PLUS_val_GOLD";
	public static string CLIENT_FMT_PLUS_val_DUST = "CLIENT_FMT_PLUS_val_DUST";
	public static string CLIENT_FMT_FREE_item = "CLIENT_FMT_FREE_item";
	public static string CLIENT_FMT_card_LEVEL_val = "CLIENT_FMT_card_LEVEL_val";
	public static string CLIENT_FMT_UNDER_time = "CLIENT_FMT_UNDER_time";
	public static string CLIENT_FMT_HAVE_cards_IN_DECK_NEED_min_CARDS = "CLIENT_FMT_HAVE_cards_IN_DECK_NEED_min_CARDS";
	public static string CLIENT_FMT_DONT_HAVE_min_CARDS = "CLIENT_FMT_DONT_HAVE_min_CARDS";
	public static string CLIENT_FMT_TOO_MANY_mythics_OF_max = "CLIENT_FMT_TOO_MANY_mythics_OF_max";
	public static string CLIENT_FMT_GUILD_REMOVE_USER_QUE = "CLIENT_FMT_GUILD_REMOVE_USER_QUE";
	public static string CLIENT_FMT_GUILD_DEMOTE_POSITION_QUE = "CLIENT_FMT_GUILD_DEMOTE_POSITION_QUE";
	public static string CLIENT_FMT_GUILD_PROMOTE_POSITION_QUE = "CLIENT_FMT_GUILD_PROMOTE_POSITION_QUE";
	public static string CLIENT_FMT_CAMPAIGN_LOCKED_ON_campaign = "CLIENT_FMT_CAMPAIGN_LOCKED_ON_campaign";
	/// <summary>
	/// In the value the second segment reads FTM, while the member name has FMT. The two strings
	/// therefore differ in those letters, and a search for one will not match the other.
	/// </summary>
	public static string CLIENT_FMT_guild_WAR_HISTORY_BOARD_NAME = "CLIENT_FTM_guild_WAR_HISTORY_BOARD_NAME";
	public static string CLIENT_FMT_val_GUILDMATES_FOR_GUILD_WAR = "CLIENT_FMT_val_GUILDMATES_FOR_GUILD_WAR";
	public static string CLIENT_REFILL_ATTACKS_val_EVERY_val = "CLIENT_REFILL_ATTACKS_val_EVERY_val";
	public static string CLIENT_FMT_INCREASED_DROP_RATE_FOR_item = "CLIENT_FMT_INCREASED_DROP_RATE_FOR_item";
	public static string CLIENT_FMT_item_CAN_BE_FOUND_IN_BOUNTIES = "CLIENT_FMT_item_CAN_BE_FOUND_IN_BOUNTIES";
	public static string CLIENT_FMT_CONFIRM_FUSION_OF_runes = "CLIENT_FMT_CONFIRM_FUSION_OF_runes";
	public static string CLIENT_FMT_CONFIRM_EMBED_OF_runes = "CLIENT_FMT_CONFIRM_EMBED_OF_runes";
	public static string CLIENT_FMT_TIER_val = "CLIENT_FMT_TIER_val";
	public static string CLIENT_FMT_TURN_val = "CLIENT_FMT_TURN_val";
	public static string CLIENT_FMT_PLUS_val = "CLIENT_FMT_PLUS_val";
	public static string CLIENT_FMT_PLUS_val_VIP = "CLIENT_FMT_PLUS_val_VIP";
	public static string CLIENT_FMT_REQUIRES_TIER_val = "CLIENT_FMT_REQUIRES_TIER_val";
	/// <summary>
	/// This block and the _LEFT block below pair up crosswise. The members without a suffix hold
	/// values ending in an underscore: CLIENT_FMT_val_DAY reads as "CLIENT_FMT_val_DAY_". The _LEFT
	/// members hold the bare names: CLIENT_FMT_val_DAY_LEFT reads as "CLIENT_FMT_val_DAY". A string
	/// equal to one member's name can thus be the value of a different member.
	/// </summary>
	public static string CLIENT_FMT_val_DAY = "CLIENT_FMT_val_DAY_";
	public static string CLIENT_FMT_val_DAYS = "CLIENT_FMT_val_DAYS_";
	public static string CLIENT_FMT_val_HOUR = "CLIENT_FMT_val_HOUR_";
	public static string CLIENT_FMT_val_HOURS = "CLIENT_FMT_val_HOURS_";
	public static string CLIENT_FMT_val_MIN = "CLIENT_FMT_val_MIN_";
	public static string CLIENT_FMT_val_MINS = "CLIENT_FMT_val_MINS_";
	public static string CLIENT_FMT_val_SEC = "CLIENT_FMT_val_SEC_";
	public static string CLIENT_FMT_val_SECS = "CLIENT_FMT_val_SECS_";
	/// <summary>
	/// Each _LEFT member drops that suffix from its value. For example, CLIENT_FMT_val_HOURS_LEFT
	/// yields "CLIENT_FMT_val_HOURS", while the member named CLIENT_FMT_val_HOURS yields
	/// "CLIENT_FMT_val_HOURS_". Swapping one for the other therefore changes the key that readers
	/// get.
	/// </summary>
	public static string CLIENT_FMT_val_DAY_LEFT = "CLIENT_FMT_val_DAY";
	public static string CLIENT_FMT_val_DAYS_LEFT = "CLIENT_FMT_val_DAYS";
	public static string CLIENT_FMT_val_HOUR_LEFT = "CLIENT_FMT_val_HOUR";
	public static string CLIENT_FMT_val_HOURS_LEFT = "CLIENT_FMT_val_HOURS";
	public static string CLIENT_FMT_val_MIN_LEFT = "CLIENT_FMT_val_MIN";
	public static string CLIENT_FMT_val_MINS_LEFT = "CLIENT_FMT_val_MINS";
	public static string CLIENT_FMT_val_SEC_LEFT = "CLIENT_FMT_val_SEC";
	public static string CLIENT_FMT_val_SECS_LEFT = "CLIENT_FMT_val_SECS";
	/// <summary>
	/// Nine members follow, each for a different combination of the letters D, H, M and S, and each
	/// with a value equal to its name. The class holds all nine and has no member that picks among
	/// them.
	/// </summary>
	public static string CLIENT_FMT_TIME_D_H_M_S = "CLIENT_FMT_TIME_D_H_M_S";
	public static string CLIENT_FMT_TIME_D_H = "CLIENT_FMT_TIME_D_H";
	public static string CLIENT_FMT_TIME_H_M_S = "CLIENT_FMT_TIME_H_M_S";
	public static string CLIENT_FMT_TIME_H_M = "CLIENT_FMT_TIME_H_M";
	public static string CLIENT_FMT_TIME_M_S = "CLIENT_FMT_TIME_M_S";
	public static string CLIENT_FMT_TIME_D = "CLIENT_FMT_TIME_D";
	public static string CLIENT_FMT_TIME_H = "CLIENT_FMT_TIME_H";
	public static string CLIENT_FMT_TIME_M = "CLIENT_FMT_TIME_M";
	public static string CLIENT_FMT_TIME_S = "CLIENT_FMT_TIME_S";
	public static string CLIENT_LIVE_BATTLE = "CLIENT_LIVE_BATTLE";
	public static string CLIENT_LIVE_BATTLE_REJECTION = "CLIENT_LIVE_BATTLE_REJECTION";
	public static string CLIENT_FMT_LIVE_BATTLE_INVITE_FROM_val = "CLIENT_FMT_LIVE_BATTLE_INVITE_FROM_val";
	public static string CLIENT_DAILY_BONUS = "CLIENT_DAILY_BONUS";
	public static string CLIENT_FMT_DAILY_BONUS_DESC = "CLIENT_FMT_DAILY_BONUS_DESC";
	public static string CLIENT_FMT_MON_DAILY_BONUSES = "CLIENT_FMT_MON_DAILY_BONUSES";
	public static string CLIENT_ALREADY_IN_BATTLE = "CLIENT_ALREADY_IN_BATTLE";
	public static string CLIENT_FMT_time_LEFT = "CLIENT_FMT_time_LEFT";
	public static string CLIENT_FMT_val_CHANCE_BONUS_RATE = "CLIENT_FMT_val_CHANCE_BONUS_RATE";
	/// <summary>
	/// This member and CLIENT_FMT_val_CHANCE_BONUS_RATE above it are separate keys with values
	/// equal to their own names.
	/// </summary>
	public static string CLIENT_STANDARD_CHANCE_BONUS_RATE = "CLIENT_STANDARD_CHANCE_BONUS_RATE";
	public static string CLIENT_MAX = "CLIENT_MAX";
	public static string CLIENT_FMT_MON_D = "CLIENT_FMT_MON_D";
	public static string CLIENT_SPEED_UP_CHEST = "CLIENT_SPEED_UP_CHEST";
	public static string CLIENT_FMT_SPEED_UP_CHEST_COST = "CLIENT_FMT_SPEED_UP_CHEST_COST";
	public static string CLIENT_FMT_DUNGEON_level = "CLIENT_FMT_DUNGEON_level";
	/// <summary>
	/// Like the other SYM members, this holds key text rather than a symbol.
	/// </summary>
	public static string CLIENT_MORE_SYM = "CLIENT_MORE_SYM";
	public static string CLIENT_FMT_user_EVENT_HISTORY = "CLIENT_FMT_user_EVENT_HISTORY";
	public static string CLIENT_GUILD_EVENT_HISTORY = "CLIENT_GUILD_EVENT_HISTORY";
	public static string CLIENT_USER_EVENT_HISTORY = "CLIENT_USER_EVENT_HISTORY";
	/// <summary>
	/// Another ENABLED and DISABLED pair, followed by a third member whose value has neither
	/// suffix. All three are distinct keys.
	/// </summary>
	public static string CLIENT_HOVER_INFO_ENABLED = "CLIENT_HOVER_INFO_ENABLED";
	public static string CLIENT_HOVER_INFO_DISABLED = "CLIENT_HOVER_INFO_DISABLED";
	public static string CLIENT_HOVER_INFO = "CLIENT_HOVER_INFO";
	public static string CLIENT_LIVE_PVP_CHEST_NOT_READY = "CLIENT_LIVE_PVP_CHEST_NOT_READY";
	public static string CLIENT_LIVE_PVP_CHEST_LOCKED = "CLIENT_LIVE_PVP_CHEST_LOCKED";
	public static string CLIENT_TO_OPEN = "CLIENT_TO_OPEN";
	public static string CLIENT_LIVE_ARENA_DESCRIPTION = "CLIENT_LIVE_ARENA_DESCRIPTION";
	public static string CLIENT_LIVE_ARENA_LOCK = "CLIENT_LIVE_ARENA_LOCK";
	public static string CLIENT_NOTIF_DAILY = "CLIENT_NOTIF_DAILY";
	public static string CLIENT_NOTIF_LIVE_PVP_CHEST = "CLIENT_NOTIF_LIVE_PVP_CHEST";
	public static string CLIENT_CRAFT = "CLIENT_CRAFT";
	public static string CLIENT_CRAFT_COUNTER_DESC = "CLIENT_CRAFT_COUNTER_DESC";
	/// <summary>
	/// The value is "CLIENT_CONFIRM_VAPORIZE_", with a trailing underscore and no ITEMS segment. It
	/// differs from the value of CLIENT_CONFIRM_VAPORIZE above only by that final underscore.
	/// </summary>
	public static string CLIENT_CONFIRM_VAPORIZE_ITEMS = "CLIENT_CONFIRM_VAPORIZE_";
	public static string CLIENT_MISSION_LOCKED_COUNTDOWN = "CLIENT_MISSION_LOCKED_COUNTDOWN";
	public static string CLIENT_FMT_REQ_MORE_item_FOR_UPGRADE = "CLIENT_FMT_REQ_MORE_item_FOR_UPGRADE";
	public static string CLIENT_CARD_BUYBACK = "CLIENT_CARD_BUYBACK";
	public static string CLIENT_EVENT_LINK_LABEL_GUILD_WAR = "CLIENT_EVENT_LINK_LABEL_GUILD_WAR";
	public static string CLIENT_EVENT_LINK_LABEL_CLASH = "CLIENT_EVENT_LINK_LABEL_CLASH";
	public static string CLIENT_OUT_OF_ATTACKS = "CLIENT_OUT_OF_ATTACKS";
	public static string CLIENT_EXPIRED_MAIL_MESSAGE = "CLIENT_EXPIRED_MAIL_MESSAGE";
	public static string CLIENT_ARENA_DIVISION = "CLIENT_ARENA_DIVISION";
	public static string CLIENT_grey_BONUS_ITEM = "CLIENT_grey_BONUS_ITEM";
	public static string CLIENT_LIVE_PVP_ITEM = "CLIENT_LIVE_PVP_ITEM";
	public static string CLIENT_LIVE_PVP_RANGE_ITEM = "CLIENT_LIVE_PVP_RANGE_ITEM";
	public static string CLIENT_REWARD_CHOICE = "CLIENT_REWARD_CHOICE";
	public static string CLIENT_REWARD_CHOICE_CONFIRM = "CLIENT_REWARD_CHOICE_CONFIRM";
	public static string CLIENT_SALVAGE_COUNTER_DESC = "CLIENT_SALVAGE_COUNTER_DESC";
	public static string CLIENT_USE_COUNTER_DESC = "CLIENT_USE_COUNTER_DESC";
	public static string CLIENT_NEED_MORE_item = "CLIENT_NEED_MORE_item";
	public static string CLIENT_ERROR_CARD_LEVEL_NOT_HIGH_ENOUGH = "CLIENT_ERROR_CARD_LEVEL_NOT_HIGH_ENOUGH";
	/// <summary>
	/// The value has a FOR segment before val that the member name lacks, so readers get
	/// "CLIENT_CONFIRM_MAX_UPGRADE_FOR_val_SHARDS_DESC".
	/// </summary>
	public static string CLIENT_CONFIRM_MAX_UPGRADE_val_SHARDS_DESC = "CLIENT_CONFIRM_MAX_UPGRADE_FOR_val_SHARDS_DESC";
	public static string CLIENT_INVALID_CHALLENGE_TYPE = "CLIENT_INVALID_CHALLENGE_TYPE";
	public static string CLIENT_WRONG_EVENT_TYPE = "CLIENT_WRONG_EVENT_TYPE";
	public static string CLIENT_REFILL_CHALLENGE_ENERGY = "CLIENT_REFILL_CHALLENGE_ENERGY";
	public static string CLIENT_WARN_CANNOT_SALVAGE_CARD = "CLIENT_WARN_CANNOT_SALVAGE_CARD"; 
	/// <summary>
	/// The lower-case segments are kept as written in both the member name and the value.
	/// </summary>
	public static string CLIENT_FMT_level_event = "CLIENT_FMT_level_event";
	/// <summary>
	/// A new member can follow this pattern. It can be made const only if it uses a constant
	/// expression such as a string literal, while a static field accepts any string expression and
	/// is reassignable like its neighbours.
	/// </summary>
	public static string CLIENT_DUNGEON = "CLIENT_DUNGEON";
}
