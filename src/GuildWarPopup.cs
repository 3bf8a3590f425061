/*
 * Drives the guild war screen from data held by Managers.Guild. Start listens for
 * "GUILD_WARS_UPDATED" and asks for a wars update. Each Refresh then picks one layout by checking,
 * in order, for an event, a guild, enough members, the tracking end and a named attacker. Once a
 * matchup is shown, UpdateTime redraws the countdowns, score bar and castle animation every second
 * through one LocalTimer. A second timer calls OnUpdateWars at the next schedule boundary. The
 * last score and the last announced status are kept in PlayerPrefs so they survive restarts, and
 * the IGuildChallenge handlers load ranking boards, open rewards and start guild war combat.
 */
using UnityEngine;
using System;
using DorvaDex;
using DorvaDex.Data;

public class GuildWarPopup : MonoBehaviour, IGuildChallenge
{
	const string HOME_POINTS_ICON = "home_war_point_icon_LG";
	const string AWAY_POINTS_ICON = "away_war_point_icon_LG";
	const string HISTORY_ICON = "guild_war_rank_icon";
	const string ATTACK_ICON = "tower_attack_icon";
	const string VS_RIBBON = "vs_ribbon";
	const string BANNER = "guild_war_score_board";
	/// <summary>
	/// Bundle number passed with every sprite swap and with the castle and victory tower asset
	/// loads.
	/// </summary>
	const int ICONS_BUNDLE = 26;

	[SerializeField]
	tk2dBaseSprite HomePointsIcon;
	[SerializeField]
	tk2dBaseSprite VsIcon;
	[SerializeField]
	tk2dBaseSprite BannerIcon;
	[SerializeField]
	tk2dBaseSprite EnergyCostIcon;
	[SerializeField]
	tk2dBaseSprite EnergyIcon;
	[SerializeField]
	tk2dBaseSprite HistoryIcon;
	[SerializeField]
	GameObject HistoryButton;
	[SerializeField]
	tk2dTextMesh DebugLabel;
	[SerializeField]
	tk2dTextMesh HomeGuildName;
	[SerializeField]
	tk2dTextMesh HomeGuildRank;
	[SerializeField]
	tk2dTextMesh HomeGuildPoints;
	[SerializeField]
	GaugeBar HomeGuildProgress;
	[SerializeField]
	tk2dTextMesh AwayGuildName;
	[SerializeField]
	tk2dTextMesh AwayGuildRank;
	[SerializeField]
	tk2dTextMesh AwayGuildPoints;
	[SerializeField]
	GameObject AwayGuildProgress;
	[SerializeField]
	tk2dTextMesh TimeLabel;
	[SerializeField]
	tk2dTextMesh SubHeaderTimeLabel;
	[SerializeField]
	tk2dTextMesh EnergyLabel;
	[SerializeField]
	tk2dTextMesh EnergyCostLabel;
	[SerializeField]
	tk2dTextMesh NoEnergyLabel;
	[SerializeField]
	tk2dTextMesh WaitingMessage;
	[SerializeField]
	GameObject BattleButton;
	[SerializeField]
	GameObject BattleButtonBG;
	[SerializeField]
	GameObject RewardsButton;
	[SerializeField]
	PopupLoaderHook rankingPopupLoader;
	[SerializeField]
	PopupLoaderHook eventPopupLoader;
	[SerializeField]
	PanelSlider homeRankingSlider;
	[SerializeField]
	GeneralRankingBoard homeRankingBoard;
	[SerializeField]
	PanelSlider awayRankingSlider;
	[SerializeField]
	GeneralRankingBoard awayRankingBoard;
	[SerializeField]
	GameObject awayBoardHeader;
	[SerializeField]
	GameObject historyBoardHeader;
	[SerializeField]
	tk2dBaseSprite AwayPointsIcon;
	[SerializeField]
	AudioClip BeginSound;
	[SerializeField]
	AudioClip VictorySound;
	[SerializeField]
	AudioClip DefeatSound;
	[SerializeField]
	AssetPrefab MapPrefab;

	/// <summary>
	/// Created on the first UpdateTime call, then calls UpdateTime by name every second once
	/// started.
	/// </summary>
	LocalTimer _timer;
	Animator _castles;
	/// <summary>
	/// Rebuilt by ResetUpdateTimer on every full Refresh; calls OnUpdateWars by name.
	/// </summary>
	LocalTimer _dataTimer;
	/// <summary>
	/// Upper bound in seconds on the data timer interval, so a boundary hours away still triggers a
	/// data update at least every 300 seconds.
	/// </summary>
	int minUpdate = 300;

	[SerializeField]
	AssetPrefab MessengerAsset;
	[SerializeField]
	tk2dTextMesh MessengerLabel;
	[SerializeField]
	GameObject Shadow;

	/// <summary>
	/// Status codes saved under "guild_war_message_status"; CheckForStatusUpdate compares against
	/// the saved one so each change is announced once.
	/// </summary>
	const int GUILD_WAR_STATUS_WAITING = 0;
	const int GUILD_WAR_STATUS_IN_WAR = 1;
	const int GUILD_WAR_STATUS_DEFEAT = 2;
	const int GUILD_WAR_STATUS_VICTORY = 3;

    /// <summary>
    /// Last entry of guildWarsData, or null when the list is null or empty; its result of 1 or 2
    /// picks the victory or defeat announcement.
    /// </summary>
    protected ServiceGuildWarData prevWarData
    {
        get { return Managers.Guild.guildWarsData == null || Managers.Guild.guildWarsData.Count <= 0 ? null : Managers.Guild.guildWarsData[Managers.Guild.guildWarsData.Count - 1]; }
    }

	protected ServiceGuildWarData warData
	{
		get { return Managers.Guild.guildWarData; }
	}

    protected ServiceGuildWarsEventData warEventData
    {
        get { return Managers.Guild.warsEventData; }
    }

    /// <summary>
    /// Null whenever warData is null, even if warEventData exists; when warData is set it reads
    /// warEventData.EventID, so warEventData must be set too.
    /// </summary>
    protected ServiceEventData eventData
    {
        get { return warData != null ? Managers.Event.GetEvent(warEventData.EventID) : null; }
    }

	/// <summary>
	/// Cached once found; stays null, and is looked up again on each access, until MapPrefab has an
	/// Animator child, which is why every caller checks for null.
	/// </summary>
	private Animator Castles
	{
		get 
		{
			if (_castles == null)
			{
				_castles = MapPrefab.GetComponentInChildren<Animator>();
			}
			return _castles;
		}
	}
	
	/// <summary>
	/// Share of the score bar held by the home (attacker) side, 0.5 before the match starts. Each
	/// side gets 500 extra points, which keeps the ratio defined at 0 to 0 and softens early
	/// swings: attacker 100, defender 300 gives 600 / (600 + 800) ≈ 0.43.
	/// </summary>
	public float WarScore
	{
		get
		{
		    if (warEventData.MatchStartTime - AbstractManagers.GameTime.seconds > 0)
		    {
		        return 0.5f;
		    }
			return (warData.attackerPoints + 500f) / (warData.attackerPoints + 500f + (warData.defenderPoints + 500f));
		}
	}

	public void Start()
    {
		Messenger.AddListener("GUILD_WARS_UPDATED", Refresh);
		HomeGuildProgress.Animate = false;
		RefreshEmpty();
		HomeGuildProgress.Animate = true;
		Managers.Sprite.SwapSprite(HomePointsIcon, TSprite.UI, HOME_POINTS_ICON, ICONS_BUNDLE);
		Managers.Sprite.SwapSprite(AwayPointsIcon, TSprite.UI, AWAY_POINTS_ICON, ICONS_BUNDLE);
		Managers.Sprite.SwapSprite(VsIcon, TSprite.UI, VS_RIBBON, ICONS_BUNDLE);
		Managers.Sprite.SwapSprite(BannerIcon, TSprite.UI, BANNER, ICONS_BUNDLE);
		Managers.Sprite.SwapSprite(EnergyCostIcon, TSprite.UI, ATTACK_ICON, ICONS_BUNDLE);
		Managers.Sprite.SwapSprite(EnergyIcon, TSprite.UI, ATTACK_ICON, ICONS_BUNDLE);
		Managers.Sprite.SwapSprite(HistoryIcon, TSprite.UI, HISTORY_ICON, ICONS_BUNDLE);
		// Requests fresh data; the listener added above redraws the screen when
		// "GUILD_WARS_UPDATED" arrives.
		Managers.Guild.updateWars();
        HistoryButton.SetActive(false);
    }

	public void OnDestroy()
    {
		// Without this the Messenger would keep calling Refresh on a destroyed object.
		Messenger.RemoveListener("GUILD_WARS_UPDATED", Refresh);
    }

	private void OnApplicationPause(bool pause)
	{
		// Game time moved on while paused, so countdowns and the chosen layout are recomputed on
		// resume.
		if (!pause)
		{
			Refresh();
		}
	}

	/// <summary>
	/// Baseline layout that every other Refresh variant starts from and then overrides. It loads
	/// the default castles map, hides the battle, rewards, energy, history and score controls, and
	/// shows the waiting message. The bar is restored to the last saved progress (0.5 if none)
	/// while it is hidden.
	/// </summary>
	private void RefreshEmpty()
	{
		if (_timer != null) _timer.StopTimer();
	    MapPrefab.LoadAsset("guild_war_castles", ICONS_BUNDLE, string.Empty);
		HomeGuildName.text = Managers.Guild.myGuildData == null ? AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_JOIN_A_GUILD) : Managers.Guild.myGuildData.name;
		HomeGuildRank.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_UNRANKED);
		HomeGuildPoints.text = "0";
		// Animation is off so the bar snaps to the saved value instead of sliding to it.
		HomeGuildProgress.Animate = false;
		HomeGuildProgress.Capacity = 1f;
		HomeGuildProgress.SetValue(PlayerPrefs.GetFloat("guild_war_last_guild_progress", 0.5f));
		HomeGuildProgress.Animate = true;
		HomeGuildProgress.gameObject.SetActive(false);
		AwayGuildName.text = string.Empty;
		AwayGuildRank.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_UNRANKED);
		AwayGuildPoints.text = "0";
		AwayGuildProgress.SetActive(false);
		AwayPointsIcon.gameObject.SetActive(false);
		if (Castles != null)
		{
			Castles.SetBool("battle", false);
			Castles.SetFloat("score", 0.5f);
		}
		BattleButtonBG.SetActive(false);
		NoEnergyLabel.localizationKey = string.Empty;
		BattleButton.SetActive(false);
		RewardsButton.SetActive(false);
		EnergyLabel.gameObject.SetActive(false);
		WaitingMessage.gameObject.SetActive(true);
        HistoryButton.SetActive(false);
		SubHeaderTimeLabel.text = string.Empty;
		TimeLabel.text = string.Empty;
	}

	private void RefreshOnStart()
	{
		RefreshEmpty();
		HomeGuildProgress.Animate = false;
		HomeGuildProgress.Capacity = 1f;
		HomeGuildProgress.SetValue(PlayerPrefs.GetFloat("guild_war_last_guild_progress", 0.5f));
		HomeGuildProgress.Animate = true;
	}

	/// <summary>
	/// Also resets the saved progress to 0.5 so a later war starts with the bar centred.
	/// </summary>
	private void RefreshNoEvent()
	{
        HistoryButton.SetActive(false);
		RefreshEmpty();
		WaitingMessage.localizationKey = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_NO_EVENTS);
		PlayerPrefs.SetFloat("guild_war_last_guild_progress", 0.5f);
	}

	private void RefreshNoGuild()
	{
        HistoryButton.SetActive(false);
		RefreshEmpty();
		WaitingMessage.localizationKey = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_NOT_IN_GUILD);
	}

	private void RefreshNotEnoughMembers()
	{
        HistoryButton.SetActive(false);
        RefreshEmpty();
		WaitingMessage.localizationKey = Managers.Guild.guildWarRecruitMessage;
	}
	
	/// <summary>
	/// Tracking has ended: shows the event-ended text and, when event data exists, the rewards
	/// button and the final home rank, with all points blanked.
	/// </summary>
	private void RefreshNotInWar()
	{
        HistoryButton.SetActive(false);
		RefreshEmpty();
		AwayGuildName.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_EVENT_ENDED);
		BattleButtonBG.SetActive(false);
		SubHeaderTimeLabel.text = string.Empty;
		TimeLabel.text = string.Empty;
		WaitingMessage.localizationKey = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_EVENT_ENDED);
		PlayerPrefs.SetFloat("guild_war_last_guild_progress", 0.5f);
		if (eventData != null)
		{
			RewardsButton.SetActive(true);
            if (eventData.Rank <= 0)
            {
                HomeGuildRank.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_UNRANKED);
            }
		    else
		    {
                HomeGuildRank.text = AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_RANK_val, eventData.Rank);
		    }
			AwayGuildRank.text = string.Empty;
			AwayGuildPoints.text = string.Empty;
			HomeGuildPoints.text = string.Empty;
		}
	}

	private void Refresh()
	{
		// Runs before the layout choice so an announcement is shown whichever branch follows.
		CheckForStatusUpdate();
		// The checks are ordered so later ones can rely on earlier ones; for example HasMinMembers
		// is only read once eventData, and so warData and warEventData, exist.
		if (eventData == null)
        {
			RefreshNoEvent();
        }
		else if (Managers.Guild.myGuildData == null)
        {
			RefreshNoGuild();
        }
		else if (!warEventData.HasMinMembers)
		{
		    RefreshNotEnoughMembers();
		}
		else if (eventData.TrackingEndTime - AbstractManagers.GameTime.seconds <= 0)
		{
			RefreshNotInWar();
		}
		else if (warData == null || string.IsNullOrEmpty(warData.attackerName) || warData.attackerName == "0")
		{
			RefreshEmpty();
		}
		else 
		{
		    // True from MatchStartTime onward; before that the opponent is hidden and both point
		    // labels are hidden.
		    var isInWar = warEventData.MatchStartTime - AbstractManagers.GameTime.seconds <= 0;

			MapPrefab.LoadAsset(warEventData.MapPrefab, warEventData.MapBundle, string.Empty);
		    HomeGuildName.text = warData.attackerName;
		    if (eventData.Rank <= 0)
		    {
		        HomeGuildRank.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_UNRANKED);
		    }
            else
            {
                HomeGuildRank.text = AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_RANK_val, eventData.Rank);
            }
			if (isInWar)
			{
    			AwayGuildName.text = warData.defenderName;
	    		AwayGuildName.gameObject.SetActive(true);
				if (warData.defenderRank <= 0)
				{
					AwayGuildRank.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_UNRANKED);
				}
				else
				{
					AwayGuildRank.text = AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_RANK_val, warData.defenderRank);
				}
				AwayGuildRank.gameObject.SetActive(true);
				AwayGuildPoints.text = warData.defenderPoints.ToString();
				AwayGuildPoints.gameObject.SetActive(true);
				HomeGuildPoints.text = warData.attackerPoints.ToString();
				HomeGuildPoints.gameObject.SetActive(true);
				EnergyLabel.gameObject.SetActive(true);
				EnergyLabel.text = warEventData.Attacks.ToString();
				WaitingMessage.gameObject.SetActive(false);
				// Attacks is the remaining war energy; at zero the battle button is replaced by
				// the no-energy background and label.
				if (warEventData.Attacks > 0)
				{
					BattleButton.SetActive(true);
				}
				else
				{
					BattleButton.SetActive(false);
					BattleButtonBG.SetActive(true);
					NoEnergyLabel.localizationKey = LocalizationKeys.CLIENT_NO_WAR_ENERGY;
				}
				AwayPointsIcon.gameObject.SetActive(true);
            }
            else
            {
    			AwayGuildName.gameObject.SetActive(false);
	    		AwayGuildRank.gameObject.SetActive(false);
		    	AwayGuildPoints.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_NONE);
				AwayGuildPoints.gameObject.SetActive(false);
			    HomeGuildPoints.text = AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_NONE);
				HomeGuildPoints.gameObject.SetActive(false);
				EnergyLabel.gameObject.SetActive(false);
				WaitingMessage.gameObject.SetActive(true);
				AwayPointsIcon.gameObject.SetActive(false);
				BattleButton.SetActive(false);
				BattleButtonBG.SetActive(false);
				NoEnergyLabel.localizationKey = string.Empty;
			    PlayerPrefs.SetFloat("guild_war_last_guild_progress", 0.5f);
            }
			RewardsButton.SetActive(eventData != null);
			EnergyCostLabel.text = "1";
            HistoryButton.SetActive(true);
			// The data timer is rescheduled before UpdateTime starts the per-second display timer.
			ResetUpdateTimer();
			UpdateTime();
		}
	}

	/// <summary>
	/// Called once by Refresh and then every second by _timer, which finds it through the
	/// "UpdateTime" name string, so a rename breaks the ticking. Before the match it counts down to
	/// MatchStartTime; after it, to warEndTime. Each tick saves WarScore so RefreshEmpty can
	/// restore the bar later.
	/// </summary>
	private void UpdateTime()
	{
		if (_timer == null)
		{
			_timer = gameObject.AddComponent<LocalTimer>();
			_timer.Interval = 1;
			_timer.RunOnce = false;
			_timer.NotifyMethod = "UpdateTime";
		}
		var isInWar = warEventData.MatchStartTime - AbstractManagers.GameTime.seconds <= 0;
		if (isInWar)
		{
			SubHeaderTimeLabel.text = FormatUtils.TimeFull(warData.warEndTime - AbstractManagers.GameTime.seconds);
			TimeLabel.text = string.Format("{0}\n{1}", AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_EVENT_ENDS_IN), FormatUtils.TimeFull(warData.warEndTime - AbstractManagers.GameTime.seconds));
		}
		else
		{
		    SubHeaderTimeLabel.text = FormatUtils.TimeFull(warEventData.MatchStartTime - AbstractManagers.GameTime.seconds);
            TimeLabel.text = string.Format("{0}\n{1}", AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_EVENT_STARTS_IN), FormatUtils.TimeFull(warEventData.MatchStartTime - AbstractManagers.GameTime.seconds));
		}
		PlayerPrefs.SetFloat("guild_war_last_guild_progress", WarScore);
		HomeGuildProgress.Capacity = 1f;
		HomeGuildProgress.SetValue(WarScore);
		HomeGuildProgress.gameObject.SetActive(true);
		AwayGuildProgress.SetActive(true);
		if (Castles != null)        
		{
			// The castles play the battle animation only between match start and warEndTime.
			Castles.SetBool("battle", isInWar && warData.warEndTime - AbstractManagers.GameTime.seconds > 0);
			Castles.SetFloat("score", WarScore);
		}
		// Lists, one per line: event start, match start, war end, tracking end, claim time and
		// event end. The claim time adds ClaimDelay minutes as seconds, for example 30 becomes
		// 1800.
		DebugLabel.text = string.Empty;
		DebugLabel.text += FormatUtils.DateTimeDigital(eventData.StartTime, AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_FMT_MON_D_H_M)) + "\n";
		DebugLabel.text += FormatUtils.DateTimeDigital(warEventData.MatchStartTime, AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_FMT_MON_D_H_M)) + "\n";
		DebugLabel.text += FormatUtils.DateTimeDigital(warData.warEndTime, AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_FMT_MON_D_H_M)) + "\n";
		DebugLabel.text += FormatUtils.DateTimeDigital(eventData.TrackingEndTime, AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_FMT_MON_D_H_M)) + "\n";
		DebugLabel.text += FormatUtils.DateTimeDigital(eventData.TrackingEndTime + eventData.ClaimDelay * 60, AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_FMT_MON_D_H_M)) + "\n";
		DebugLabel.text += FormatUtils.DateTimeDigital(eventData.EndTime, AbstractManagers.Localization.Lookup(LocalizationKeys.CLIENT_FMT_MON_D_H_M)) + "\n";
		// Started only once; later calls just redraw.
		if (!_timer.IsRunning)
		{
			_timer.StartTimer();
		}
	}

	/// <summary>
	/// Fires one second after the nearest upcoming boundary, checked in order: event start, match
	/// start, war end, tracking end, event end. For example, a match 120 s away gives an interval
	/// of 121, while one 4000 s away is capped at minUpdate (300). When every boundary has passed,
	/// the timer stays stopped and no more polling happens.
	/// </summary>
	private void ResetUpdateTimer() {

		if (_dataTimer == null)
		{
			_dataTimer = gameObject.AddComponent<LocalTimer>();
			
		}
        // Stopped before the interval changes so an old schedule cannot fire.
        _dataTimer.StopTimer();
		_dataTimer.NotifyMethod = "OnUpdateWars";
		_dataTimer.RunOnce = false;
		var schedule = 1L;

		if (eventData != null && eventData.StartTime - AbstractManagers.GameTime.seconds > 0)
		{
			schedule = eventData.StartTime - AbstractManagers.GameTime.seconds + 1;
		}
		else if (eventData != null && warEventData.MatchStartTime - AbstractManagers.GameTime.seconds > 0)
		{
			schedule = warEventData.MatchStartTime - AbstractManagers.GameTime.seconds + 1;
		}
		else if (warData != null && warData.warEndTime - AbstractManagers.GameTime.seconds > 0)
		{
			schedule = warData.warEndTime - AbstractManagers.GameTime.seconds + 1;
		}
		else if (eventData != null && eventData.TrackingEndTime - AbstractManagers.GameTime.seconds > 0)
		{
			schedule = eventData.TrackingEndTime - AbstractManagers.GameTime.seconds + 1;
		}
		else if (eventData != null && eventData.EndTime - AbstractManagers.GameTime.seconds > 0)
		{
			schedule = eventData.EndTime - AbstractManagers.GameTime.seconds + 1;
		}
		else
		{
			return;
		}
		_dataTimer.Interval = schedule >= minUpdate ? minUpdate : schedule;
		_dataTimer.StartTimer();
	}

	public void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	/// <summary>
	/// Returns false before the match starts and true after loading board "0"; the caller uses the
	/// result to know whether a board was loaded.
	/// </summary>
	public bool OnAttackerTapped(GeneralRankingBoard rankingBoard)
	{
		if (warEventData == null || warEventData.MatchStartTime - AbstractManagers.GameTime.seconds > 0)
		{
			return false;
		}
		rankingBoard.LoadRankingBoard("event_guild_war", "0", true);
		return true;
	}

    /// <summary>
    /// Allowed at any time; swaps the away header for the history header and loads board "2".
    /// </summary>
    public bool OnHistoryTapped(GeneralRankingBoard rankingBoard)
	{
        awayBoardHeader.SetActive(false);
        historyBoardHeader.SetActive(true);
		rankingBoard.LoadRankingBoard("event_guild_war", "2", true);
		return true;
    }
	
    /// <summary>
    /// Same timing rule as OnAttackerTapped; restores the away header and loads board "1".
    /// </summary>
    public bool OnDefenseTapped(GeneralRankingBoard rankingBoard)
	{
		if (warEventData == null || warEventData.MatchStartTime - AbstractManagers.GameTime.seconds > 0)
		{
			return false;
		}
        awayBoardHeader.SetActive(true);
        historyBoardHeader.SetActive(false);
		rankingBoard.LoadRankingBoard("event_guild_war", "1", true);
		return true;
	}

	public void OnBattleTapped()
    {
		// With no energy left, the tap does nothing.
		if (warEventData.Attacks <= 0)
        {
            return;
        }
        Managers.Audio.PlaySound("ui_on");
		// The combat type must be set before StartCombat so the fight runs as a guild war.
		Managers.Combat.CombatType = TCombatType.GuildWar;
		Managers.Combat.StartCombat(0);
		Managers.ScreenMgr.NavigateTo(TScreen.Battle, false, string.Empty);
    }

	/// <summary>
	/// Blitz takes the same path as a normal battle.
	/// </summary>
	public void OnBattleBlitzTapped()
    {
		OnBattleTapped();
    }

	public ServiceEventData GetEventData()
	{
		return eventData;
	}

	/// <summary>
	/// Opens the event info popup on its rewards panel; returns false when there is no event to
	/// show.
	/// </summary>
	public bool OnRewardsTapped()
	{
        if (eventData == null)
	    {
	        return false;
	    }
	    var popup = Managers.ScreenMgr.EventInfoPopup.OpenPopup<EventInfoPopup>();
		popup.LoadEvent(eventData);
		popup.SetCurrentPanel("rewards");
		return true;
	}

	public bool OnRefillTapped()
	{
		// Refills are never handled here.
		return false;
	}

	/// <summary>
	/// Called by _dataTimer through its "OnUpdateWars" name string.
	/// </summary>
	private void OnUpdateWars()
	{
		Managers.Guild.updateWars();
	}

	private void OnGetWarRankings()
	{
		Managers.Guild.getWarRankings(null);
	}

	private void OnRefreshGuildRivals()
	{
		Managers.Guild.refreshGuildRivals();
	}

	/// <summary>
	/// Inspector test: advances the saved status by one and shows it, wrapping from 3 back to 0.
	/// </summary>
	[ContextMenu("nextevent")]
	void NextEventTest()
	{
		ShowMessage((PlayerPrefs.GetInt("guild_war_message_status", 0) + 1) % 4);
	}

	/// <summary>
	/// Starting the match takes priority over the last war's result: result 1 is victory, 2 is
	/// defeat, anything else is waiting. Showing the war start needs game time strictly after
	/// MatchStartTime, so it appears one check later than the isInWar layout.
	/// </summary>
	void CheckForStatusUpdate()
	{
		int status = GUILD_WAR_STATUS_WAITING;
		int savedState = PlayerPrefs.GetInt("guild_war_message_status", GUILD_WAR_STATUS_WAITING);
		var showWar = eventData != null && warEventData.MatchStartTime < AbstractManagers.GameTime.seconds;
		if (showWar)
		{
			status = GUILD_WAR_STATUS_IN_WAR;
		}
		else if (prevWarData != null && prevWarData.result == 1) 
		{
			status = GUILD_WAR_STATUS_VICTORY;
		}
		else if (prevWarData != null && prevWarData.result == 2)
		{
			status = GUILD_WAR_STATUS_DEFEAT;
		}
		if (savedState != status)
		{
			ShowMessage(status);
		}
	}

	/// <summary>
	/// Undoes ShowMessage by resetting the messenger asset and hiding the shadow.
	/// </summary>
	void HideMessage()
	{
		MessengerAsset.ResetAsset();
		Shadow.SetActive(false);
	}

	/// <summary>
	/// War start only sets the label. Defeat and victory load a prefab from "UI/" and clear the
	/// label. Waiting shows nothing but is still saved, so a later change is detected.
	/// </summary>
	void ShowMessage(int statusMessage)
	{
		switch(statusMessage)
		{
		case GUILD_WAR_STATUS_IN_WAR:
			Managers.Audio.PlaySound(BeginSound);
			Shadow.SetActive(true);
			MessengerLabel.localizationKey = LocalizationKeys.CLIENT_WAR_STARTED;
			break;
		case GUILD_WAR_STATUS_DEFEAT:
			Managers.Audio.PlaySound(DefeatSound);
			Shadow.SetActive(true);
			MessengerAsset.LoadAsset("defeat", 0, "UI/");
			MessengerLabel.text = string.Empty;
			break;
		case GUILD_WAR_STATUS_VICTORY:
			Managers.Audio.PlaySound(VictorySound);
			Shadow.SetActive(true);
			// The callback is set before LoadAsset so it is in place when the load finishes.
			// GetComponentsInChildren includes MessengerAsset itself, hence the search for a
			// different AssetPrefab to receive the tower.
			MessengerAsset.SetCallback(delegate{
				var assets = MessengerAsset.GetComponentsInChildren<AssetPrefab>();
				var current = Array.Find(assets, p => p.gameObject != MessengerAsset.gameObject);
				if (current != null)
				{
					current.LoadAsset("guildwar_victoryTower", ICONS_BUNDLE, string.Empty);
				}
			});
			MessengerAsset.LoadAsset("guild_war_victory", 0, "UI/");
			MessengerLabel.text = string.Empty;
			break;
		case GUILD_WAR_STATUS_WAITING:
			break;
		}
		// Saving here is what makes CheckForStatusUpdate skip the same status next time.
		PlayerPrefs.SetInt("guild_war_message_status", statusMessage);
	}
}
