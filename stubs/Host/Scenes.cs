// The host's scene list and prefabs, as Unity's build settings and the editor's assets would hold
// them: what each scene and prefab the game loads puts in place. The editor's scenes are not
// written; each builder makes only the objects and settings the game's code needs.
using System.Reflection;
using UnityEngine;
using UnityStandIn;

namespace Host
{
	/// <summary>
	/// Register fills the engine's scene and prefab builder tables, keyed by scene names and
	/// resource paths, with builders that stand in for the editor's scenes and prefabs. Each
	/// builder creates named child objects with Child, adds the game's components, and fills their
	/// serialized fields by reflection through Link, SetField and JSON overwrites, as saved editor
	/// values would. Builders that embed another prefab, such as the card or the reward and tier
	/// cells, get it through Resources.Load, so that path must be registered as well. Field and
	/// SetField are public so that other code can read and write private serialized fields in the
	/// same way.
	/// </summary>
	public static class Scenes
	{
		public const string First = "Boot";
		public const string ProfileSyncPopupPath = "Popups/ProfileSyncPopup";
		public const string OfferwallPopupPath = "Popups/OfferwallLoadingPopup";
		public const string LoadingSpinnerPath = "Effects/LoadingSpinner";
		public const string ToastPath = "UI/ToastNotif";
		public const string CardPath = "UI/UICard";
		public const string TooltipPopupPath = "Popups/TooltipPopup";
		public const string SettingsPopupPath = "Popups/SettingsPopup";
		public const string ResumeBattlePopupPath = "Popups/ResumeBattlePopup";
		public const string ConfirmSalvagePopupPath = "Popups/ConfirmSalvagePopup";
		public const string SwapDeckPopupPath = "Popups/SwapDeckPopup";
		public const string CardImprovementPopupPath = "Popups/CardImprovementPopup";
		public const string AutoBattlePopupPath = "Popups/AutoBattlePopup";
		public const string ConfirmMaxUpgradePopupPath = "Popups/ConfirmMaxUpgradePopup";
		public const string EventInfoPopupPath = "Popups/EventInfoPopup";
		public const string DailyBonusPopupPath = "Popups/DailyBonusPopup";
		public const string StepBoxPopupPath = "Popups/StepBoxPopup";
		public const string StepBoxTiersPopupPath = "Popups/StepBoxTiersPopup";
		public const string StepBoxTierDetailsPopupPath = "Popups/StepBoxTierDetailsPopup";
		public const string CardMaxLevelPopupPath = "Popups/CardMaxLevelPopup";
		public const string GachaPopupPath = "Popups/GachaPopup";
		public const string DropRatePopupPath = "Popups/DropRatePopup";
		public const string NewSuppliesPopupPath = "Popups/NewSuppliesPopup";
		public const string StepBoxTierCellPath = "UI/StepBoxTierCell";
		public const string RewardCellPath = "UI/RewardCell";
		public const string MemberBoxPath = "UI/MemberBox";
		public const string MapWarButtonPath = "UI/MapWarButton";
		public const string GuildWars = "GuildWars";

		public static void Register()
		{
			Engine.SceneBuilders[First] = BuildFirst<Managers>;
			Engine.SceneBuilders[TScreen.ResetScreen.ToString()] = () => new GameObject("ResetController").AddComponent<ResetController>();
			Engine.SceneBuilders[TScreen.DebugScreen.ToString()] = BuildDebugScreen;
			Engine.PrefabBuilders[ProfileSyncPopupPath] = popup => popup.AddComponent<ProfileSyncPopup>();
			Engine.PrefabBuilders[LoadingSpinnerPath] = spinner => { };
			Engine.PrefabBuilders[OfferwallPopupPath] = popup =>
			{
				popup.AddComponent<Popup>();
				OfferwallLoadingPopup loading = popup.AddComponent<OfferwallLoadingPopup>();
				SetField(loading, "prefab", Resources.Load<Transform>(LoadingSpinnerPath));
				SetField(loading, "parent", popup.transform);
			};
			Engine.PrefabBuilders[ToastPath] = BuildToast;
			Engine.PrefabBuilders[CardPath] = card => card.AddComponent<UICard>();
			Engine.PrefabBuilders[TooltipPopupPath] = BuildTooltipPopup;
			Engine.PrefabBuilders[SettingsPopupPath] = BuildSettingsPopup;
			Engine.PrefabBuilders[ResumeBattlePopupPath] = popup => AddPopup<ResumeBattlePopup>(popup);
			Engine.PrefabBuilders[ConfirmSalvagePopupPath] = BuildConfirmSalvagePopup;
			Engine.PrefabBuilders[SwapDeckPopupPath] = BuildSwapDeckPopup;
			Engine.PrefabBuilders[CardImprovementPopupPath] = BuildCardImprovementPopup;
			Engine.PrefabBuilders[AutoBattlePopupPath] = BuildAutoBattlePopup;
			Engine.PrefabBuilders[ConfirmMaxUpgradePopupPath] = BuildConfirmMaxUpgradePopup;
			Engine.PrefabBuilders[EventInfoPopupPath] = popup =>
			{
				EventInfoPopup info = AddPopup<EventInfoPopup>(popup);
				info.timeLabel = Child<tk2dTextMesh>(popup, "Time");
				info.panels = new[] { Child(popup, "info"), Child(popup, "rewards") };
			};
			Engine.PrefabBuilders[DailyBonusPopupPath] = BuildDailyBonusPopup;
			Engine.PrefabBuilders[RewardCellPath] = cell => cell.AddComponent<GridElement>();
			Engine.PrefabBuilders[StepBoxTierCellPath] = cell => AddTierElement(cell, "Background", "Arrow", "Shadow");
			Engine.PrefabBuilders[StepBoxTierDetailsPopupPath] = popup =>
			{
				AddPopup<Popup>(popup);
				JsonUtility.FromJsonOverwrite("{\"ItemEntryCap\":3}", AddTierElement(popup, "MessageLabel", "MessageGroup", "Rewards"));
			};
			Engine.PrefabBuilders[StepBoxTiersPopupPath] = popup =>
			{
				StepBoxTiersPopup tiers = AddPopup<StepBoxTiersPopup>(popup);
				Link(tiers, "TierMessageLabel", "TierGrid");
				SetField(tiers, "dropRatePopupPath", DropRatePopupPath);
			};
			Engine.PrefabBuilders[StepBoxPopupPath] = BuildStepBoxPopup;
			Engine.PrefabBuilders[CardMaxLevelPopupPath] = popup =>
			{
				CardMaxLevelPopup max = AddPopup<CardMaxLevelPopup>(popup);
				max.CardSlot = Child(popup, "CardSlot").transform;
				max.CardPrefab = Resources.Load<GameObject>(CardPath).GetComponent<UICard>();
			};
			Engine.PrefabBuilders[GachaPopupPath] = popup =>
			{
				GachaPopup gacha = AddPopup<GachaPopup>(popup);
				gacha.contentsGrid = Child<PagedGrid>(popup, "Contents");
				PlainCells(gacha.contentsGrid, 3);
			};
			Engine.PrefabBuilders[NewSuppliesPopupPath] = popup =>
			{
				NewSuppliesPopup supplies = AddPopup<NewSuppliesPopup>(popup);
				Link(supplies, "Title", "CardSlot", "ItemsGrid", "Supplies");
				supplies.CardPrefab = Resources.Load<GameObject>(CardPath).GetComponent<UICard>();
				PlainCells(supplies.ItemsGrid, 4);
			};
			Engine.PrefabBuilders[DropRatePopupPath] = popup => Link(AddPopup<DropRatePopup>(popup), "titleLabel", "descLabel", "ratesLabel");
			Engine.PrefabBuilders[MemberBoxPath] = box => Link(box.AddComponent<MemberBox>(), "badgeIcon", "onlineIcon", "nameLabel", "rankLabel", "levelLabel", "lastActivityLabel", "gpLabel", "inviteButton", "uninviteButton");
			Engine.PrefabBuilders[MapWarButtonPath] = button => Link(button.AddComponent<MapWarButton>(), "prefab");
			Engine.PrefabBuilders["UI/defeat"] = message => { };
			Engine.PrefabBuilders["UI/guild_war_victory"] = message => { };
			Engine.SceneBuilders[GuildWars] = BuildGuildWars;
		}

		/// <summary>The first scene: the managers object, kept across scene loads, with the audio sources and popups its managers are given.</summary>
		public static void BuildFirst<T>() where T : Managers
		{
			GameObject managers = new GameObject("Managers");
			managers.AddComponent<DontDestroyOnLoad>();
			AudioManager audio = managers.AddComponent<AudioManager>();
			audio.musicSource = managers.AddComponent<AudioSource>();
			audio.musicSource2 = managers.AddComponent<AudioSource>();
			audio.soundfxSource = managers.AddComponent<AudioSource>();
			audio.SoundBank = new[] { Clip("ui_on"), Clip("ui_off") };
			managers.AddComponent<AuthenticationManager>().confPopup.PopupPath = ProfileSyncPopupPath;
			JsonUtility.FromJsonOverwrite("{\"offerwallPopupPath\":\"" + OfferwallPopupPath + "\"}", managers.AddComponent<IronSourceManager>());
			ScreenManager screens = managers.AddComponent<ScreenManager>();
			screens.toastPrefab = ToastPath;
			screens.newSuppliesPopup = NewSuppliesPopupPath;
			screens.tooltipPopup.PopupPath = TooltipPopupPath;
			screens.EventInfoPopup.PopupPath = EventInfoPopupPath;
			managers.AddComponent<T>();
		}

		/// <summary>The debug screen: its controller with the user id, password and version labels.</summary>
		static void BuildDebugScreen()
		{
			GameObject screen = new GameObject("DebugController");
			DebugController debug = screen.AddComponent<DebugController>();
			debug.SuccessSound = Clip("success");
			debug.FailSound = Clip("fail");
			debug.UserIDSlot = Child<tk2dTextMesh>(screen, "UserID");
			debug.PasswordSlot = Child<tk2dTextMesh>(screen, "Password");
			debug.VersionSlot = Child<tk2dTextMesh>(screen, "Version");
			debug.CrashObjectTemplate = Child(screen, "CrashObject");
		}

		static void BuildToast(GameObject toast)
		{
			ToastNotif notif = toast.AddComponent<ToastNotif>();
			notif.Title = Child<tk2dTextMesh>(toast, "Title");
			notif.Desc = Child<tk2dTextMesh>(toast, "Desc");
			notif.Timer = Child<tk2dTextMesh>(toast, "Timer");
			notif.Anchor = toast.AddComponent<tk2dCameraAnchor>();
			notif.ConfirmButton = Child(toast, "ConfirmButton");
			notif.DenyButton = Child(toast, "DenyButton");
			notif.DropDistance = 80f;
			notif.DropSpeed = 4f;
			notif.NotifTime = 3f;
		}

		static void BuildTooltipPopup(GameObject popup)
		{
			TooltipPopup tooltip = AddPopup<TooltipPopup>(popup);
			tooltip.nameLabel = Child<tk2dTextMesh>(popup, "Name");
			tooltip.label = Child<tk2dTextMesh>(popup, "Label");
			tooltip.icon = Child<tk2dSprite>(popup, "Icon");
		}

		static void BuildSettingsPopup(GameObject popup)
		{
			SettingsPopup settings = AddPopup<SettingsPopup>(popup);
			SetField(settings, "cardDisplayButton", Child<tk2dSprite>(popup, "CardDisplayButton"));
			SetField(settings, "ActivateSettingSFX", Clip("setting_on"));
			SetField(settings, "DeactivateSettingSFX", Clip("setting_off"));
		}

		static void BuildConfirmSalvagePopup(GameObject popup)
		{
			ConfirmSalvagePopup salvage = AddPopup<ConfirmSalvagePopup>(popup);
			tk2dTextMesh[] counts = new tk2dTextMesh[5];
			for (int i = 0; i < counts.Length; i++)
			{
				counts[i] = Child<tk2dTextMesh>(popup, "Rarity" + (i + 1));
			}
			SetField(salvage, "RarityScrapCounts", counts);
			SetField(salvage, "MythicIndicator", Child(popup, "MythicIndicator"));
			SetField(salvage, "RuneScrapCount", Child<tk2dTextMesh>(popup, "RuneScrapCount"));
			SetField(salvage, "RuneScrapIcon", Child<tk2dSprite>(popup, "RuneScrapIcon"));
			SetField(salvage, "ScrapAmount", Child<tk2dTextMesh>(popup, "ScrapAmount"));
			SetField(salvage, "ScrapMessage", Child<tk2dTextMesh>(popup, "ScrapMessage"));
		}

		static void BuildSwapDeckPopup(GameObject popup)
		{
			SwapDeckPopup swap = AddPopup<SwapDeckPopup>(popup);
			swap.DeckSlots = new DeckSlot[3];
			for (int i = 0; i < swap.DeckSlots.Length; i++)
			{
				DeckSlot slot = swap.DeckSlots[i] = Child<DeckSlot>(popup, "DeckSlot" + (i + 1));
				slot.portrait = Child<tk2dSprite>(slot.gameObject, "Portrait");
				slot.lockedIcon = Child(slot.gameObject, "Locked");
				slot.selectedFrame = Child(slot.gameObject, "Selected");
				slot.selectedFrame.SetActive(false);
			}
			swap.Deck = Child<DeckPanel>(popup, "Deck");
			swap.DeckSlotSelectedSound = Clip("deck_slot");
		}

		static void BuildCardImprovementPopup(GameObject popup)
		{
			CardImprovementPopup improvement = AddPopup<CardImprovementPopup>(popup);
			TabButtonCollection tabs = Child<TabButtonCollection>(popup, "Tabs");
			TabButton embed = Child<TabButton>(tabs.gameObject, "EmbedTab");
			embed.tabID = "embed";
			embed.tabPanel = Child<RuneEmbedPanel>(popup, "EmbedPanel").gameObject;
			TabButton upgradeFuse = Child<TabButton>(tabs.gameObject, "UpgradeFuseTab");
			upgradeFuse.tabID = "upgradefuse";
			upgradeFuse.tabPanel = Child<FusePopup>(popup, "UpgradeFusePanel").gameObject;
			SetField(improvement, "tabCollection", tabs);
		}

		/// <summary>The slider runs from x -100 to 100 (screen x 412 to 612 at 1024 wide), its container covering x -120 to 120 and y -20 to 20.</summary>
		static void BuildAutoBattlePopup(GameObject popup)
		{
			AutoBattlePopup auto = AddPopup<AutoBattlePopup>(popup);
			SetField(auto, "title", Child<tk2dTextMesh>(popup, "Title"));
			SetField(auto, "desc", Child<tk2dTextMesh>(popup, "Desc"));
			GameObject slider = Child(popup, "Slider");
			slider.AddComponent<BoxCollider>().size = new Vector3(240f, 40f, 1f);
			SetField(auto, "sliderContainer", slider);
			SetField(auto, "min", Child(slider, "Min", -100f).transform);
			SetField(auto, "max", Child(slider, "Max", 100f).transform);
			SetField(auto, "val", Child(slider, "Handle", 100f).transform);
			SetField(auto, "minLabel", Child<tk2dTextMesh>(popup, "MinLabel"));
			SetField(auto, "maxLabel", Child<tk2dTextMesh>(popup, "MaxLabel"));
			CenterIconLabel counter = Child<CenterIconLabel>(popup, "Counter");
			counter.label = Child<tk2dTextMesh>(counter.gameObject, "Label");
			counter.icon = Child<tk2dSprite>(counter.gameObject, "Icon");
			SetField(auto, "itemCounter", counter);
			SetField(auto, "shadow", Child(popup, "Shadow"));
		}

		static void BuildConfirmMaxUpgradePopup(GameObject popup)
		{
			ConfirmMaxUpgradePopup upgrade = AddPopup<ConfirmMaxUpgradePopup>(popup);
			SetField(upgrade, "buttonSprite", Child<tk2dSprite>(popup, "UpgradeButton"));
			PagedGrid grid = Child<PagedGrid>(popup, "RequiredItems");
			PlainCells(grid, 2);
			SetField(upgrade, "RequiredItemsGrid", grid);
			SetField(upgrade, "CurrentCardSlot", Child(popup, "CurrentCard").transform);
			SetField(upgrade, "MaxCardSlot", Child(popup, "MaxCard").transform);
			SetField(upgrade, "CardPrefab", Resources.Load<GameObject>(CardPath).GetComponent<UICard>());
		}

		static void BuildDailyBonusPopup(GameObject popup)
		{
			DailyBonusPopup bonus = AddPopup<DailyBonusPopup>(popup);
			Link(bonus, "rewardsGrid", "titleLabel", "descLabel", "nextRewardTimerLabel");
			for (int i = 0; i < 5; i++)
			{
				Link(Child<DailyBonusElement>(Field<PagedGrid>(bonus, "rewardsGrid").gameObject, "Day" + (i + 1)), "sprite", "shadow", "quantityLabel");
			}
		}

		static void BuildStepBoxPopup(GameObject popup)
		{
			StepBoxPopup box = AddPopup<StepBoxPopup>(popup);
			SetField(box, "CardPrefab", Resources.Load<GameObject>(CardPath).GetComponent<UICard>());
			Link(box, "Title", "TimeLeftLabel", "TierProgressLabel", "HCInventory", "TierProgress", "NextTierProgress", "TierBackground", "CardSlot", "Box");
			SetField(box, "CurrentTier", AddTierElement(Child(popup, "CurrentTier"), "MessageLabel", "Rewards"));
			SetField(box, "StepBoxTierPopupPath", StepBoxTiersPopupPath);
			SetField(box, "CardFusionPopupPath", CardMaxLevelPopupPath);
			SetField(box, "GachaBoxPopupPath", GachaPopupPath);
		}

		/// <summary>A step-box tier element with its tier label, cost and the named parts, its selected sprites and details popup.</summary>
		static StepBoxTierElement AddTierElement(GameObject parent, params string[] parts)
		{
			StepBoxTierElement tier = parent.AddComponent<StepBoxTierElement>();
			Link(tier, "TierLabel", "Cost");
			Link(tier, parts);
			Field<CenterIconLabel>(tier, "Cost").label = Child<tk2dTextMesh>(Field<CenterIconLabel>(tier, "Cost").gameObject, "Label");
			JsonUtility.FromJsonOverwrite("{\"SelectedSprite\":\"tier_selected\",\"UnselectedSprite\":\"tier_unselected\",\"TierDetailsPopup\":\"" + StepBoxTierDetailsPopupPath + "\"}", tier);
			return tier;
		}

		/// <summary>The guild war screen, with its sounds.</summary>
		static void BuildGuildWars()
		{
			GuildWarPopup war = new GameObject("GuildWarPopup").AddComponent<GuildWarPopup>();
			Link(war, "HomePointsIcon", "VsIcon", "BannerIcon", "EnergyCostIcon", "EnergyIcon", "HistoryIcon", "HistoryButton", "DebugLabel",
				"HomeGuildName", "HomeGuildRank", "HomeGuildPoints", "HomeGuildProgress", "AwayGuildName", "AwayGuildRank", "AwayGuildPoints", "AwayGuildProgress",
				"TimeLabel", "SubHeaderTimeLabel", "EnergyLabel", "EnergyCostLabel", "NoEnergyLabel", "WaitingMessage", "BattleButton", "BattleButtonBG",
				"RewardsButton", "awayBoardHeader", "historyBoardHeader", "AwayPointsIcon", "MapPrefab", "MessengerAsset", "MessengerLabel", "Shadow");
			SetField(war, "BeginSound", Clip("war_begin"));
			SetField(war, "VictorySound", Clip("war_victory"));
			SetField(war, "DefeatSound", Clip("war_defeat"));
		}

		/// <summary>
		/// Links each named serialized field to a new child of that name: the bare child for a GameObject or Transform field, else
		/// the child with a component of the field's type; a gauge gets its fill, a slide grid its content and its cell (a tier
		/// cell for the tier grid, else a reward cell).
		/// </summary>
		static void Link(Component target, params string[] fields)
		{
			foreach (string name in fields)
			{
				FieldInfo field = FieldOf(target, name);
				GameObject child = Child(target.gameObject, name);
				object part = field.FieldType == typeof(GameObject) ? child : field.FieldType == typeof(Transform) ? child.transform : (object)child.AddComponent(field.FieldType);
				if (part is GaugeBar gauge)
				{
					gauge.Fill = Child(child, "Fill").transform;
				}
				if (part is SuperSlideGrid grid)
				{
					grid.Content = Child(child, "Content").transform;
					grid.ElementPrefab = Resources.Load<GameObject>(name == "TierGrid" ? StepBoxTierCellPath : RewardCellPath).GetComponent<GridElement>();
				}
				field.SetValue(target, part);
			}
		}

		/// <summary>Reads a serialized field, private ones too.</summary>
		public static T Field<T>(object target, string field)
		{
			return (T)FieldOf(target, field).GetValue(target);
		}

		/// <summary>Gives a paged grid that many plain cells.</summary>
		static void PlainCells(PagedGrid grid, int count)
		{
			for (int i = 0; i < count; i++)
			{
				Child<GridElement>(grid.gameObject, "Item" + i);
			}
		}

		/// <summary>A popup with the game's button sounds.</summary>
		static T AddPopup<T>(GameObject popup) where T : Popup
		{
			T component = popup.AddComponent<T>();
			component.ButtonTappedSound = Clip("ui_on");
			component.CloseTappedSound = Clip("ui_off");
			return component;
		}

		static AudioClip Clip(string name)
		{
			return new AudioClip { name = name };
		}

		static GameObject Child(GameObject parent, string name, float x = 0f)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(parent.transform, false);
			child.transform.localPosition = new Vector3(x, 0f, 0f);
			return child;
		}

		static T Child<T>(GameObject parent, string name) where T : Component
		{
			return Child(parent, name).AddComponent<T>();
		}

		/// <summary>Sets a serialized field, private ones too, to an object, as the editor does.</summary>
		public static void SetField(Object target, string field, object value)
		{
			FieldOf(target, field).SetValue(target, value);
		}

		static FieldInfo FieldOf(object target, string field)
		{
			return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
	}
}
