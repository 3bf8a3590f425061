/// <summary>
/// Lists game screens; Start is 0 and so the default value, and inserting a member earlier
/// renumbers every later one, None included.
/// </summary>
public enum TScreen
{
    Start,
    Home,
    EditDeck,
    Commander,
    Mission,
    Battle,
    Hunting,
    Store,
    Upgrade,
    Fusion,
    Guild,
    Intro,
    Heroes,
    Bounties,
    Salvage,
    Sandbox,
    DebugScreen,
    ResetScreen,
    LostConnection,
    PVP,
    Table,
    GuildWars,
    Raid,
    Crafting,
    Dungeon,
    Live,
    Embed,
    HeroMission,
    Challenges,
    None
}
