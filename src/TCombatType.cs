/// <summary>
/// Kinds of combat; Resume is 0, so it is the default value.
/// </summary>
public enum TCombatType
{
    Resume,
    Mission,
    Hunting,
    Arena,
    GuildWar,
    Clash,
    Raid,
    GuildMember,
    GuildMemberTower,
    GuildMemberLive,
    Live,
    Dungeon,
    Challenge
}
