/*
 * The game's managers object: the component the first scene holds. AbstractManagers' Awake creates
 * every manager named here by a Manager property and starts them stage by stage: the player, screens,
 * sound and cached data first, then the login, then the managers that read the server's replies.
 */
using UnityEngine;

public class Managers : DorvaDex.AbstractManagers
{
	/// <summary>
	/// Stage 0 managers start before the login. PlayerManager is one of them and reads
	/// Managers.Authentication only when CREDENTIALS_UPDATED is broadcast, so it needs no later
	/// stage.
	/// </summary>
	[Manager(InitStageArg = 0)]
	static public PlayerManager Player { get; private set; }
	[Manager(InitStageArg = 0)]
	static public ScreenManager ScreenMgr { get; private set; }
	[Manager(InitStageArg = 0)]
	static public AudioManager Audio { get; private set; }
	[Manager(InitStageArg = 0)]
	static public SpriteManager Sprite { get; private set; }
	[Manager(InitStageArg = 0)]
	static public AnalyticsManager Analytics { get; private set; }
	[Manager(InitStageArg = 0)]
	static public SteamManager Steam { get; private set; }
	[Manager(InitStageArg = 0)]
	static public DataCacheManager DataCache { get; private set; }
	[Manager(InitStageArg = 0)]
	static public IronSourceManager IronSource { get; private set; }
	/// <summary>
	/// Authentication is alone in stage 1, after every stage-0 manager and before every stage-2
	/// one. The credential overrides at the end of the class read from it.
	/// </summary>
	[Manager(InitStageArg = 1)]
	static public AuthenticationManager Authentication { get; private set; }
	/// <summary>
	/// Stage 2 holds the managers that keep reply fields through OnAPIResponse, such as LivePVP
	/// (play_card_breather), Inventory (items, user_items), Mission (current_campaigns) and
	/// PvpRanks (pvp_ranks).
	/// </summary>
	[Manager(InitStageArg = 2)]
	static public InitializationManager Initialization { get; private set; }
	[Manager(InitStageArg = 2)]
	static public DeckManager Deck { get; private set; }
	[Manager(InitStageArg = 2)]
	static public StoreManager Store { get; private set; }
	[Manager(InitStageArg = 2)]
	static public GuideManager Guide { get; private set; }
	[Manager(InitStageArg = 2)]
	static public AchievementManager Achievement { get; private set; }
	[Manager(InitStageArg = 2)]
	static public LivePVPManager LivePVP { get; private set; }
	[Manager(InitStageArg = 2)]
	static public BattleEffectsManager BattleEffects { get; private set; }
	[Manager(InitStageArg = 2)]
	static public CardManager Card { get; private set; }
	[Manager(InitStageArg = 2)]
	static public InventoryManager Inventory { get; private set; }
	[Manager(InitStageArg = 2)]
	static public MissionManager Mission { get; private set; }
	[Manager(InitStageArg = 2)]
	static public DebugManager Debug { get; private set; }
	[Manager(InitStageArg = 2)]
	static public GuildManager Guild { get; private set; }
	[Manager(InitStageArg = 2)]
	static public EventManager Event { get; private set; }
	[Manager(InitStageArg = 2)]
	static public CombatManager Combat { get; private set; }
	[Manager(InitStageArg = 2)]
	static public PvpRanksManager PvpRanks { get; private set; }
	[Manager(InitStageArg = 2)]
	static public DailyBonusManager DailyBonus { get; private set; }

	/// <summary>
	/// Both credentials are read live from the Authentication manager rather than stored here, so
	/// they always match its current values. Before that static property is set it is null, and
	/// reading either one throws a NullReferenceException.
	/// </summary>
	protected override string _UserID
	{
		get { return Authentication.UserID; }
	}

	protected override string _Password
	{
		get { return Authentication.Password; }
	}
}
