/*
 * A player profile sent by the server (player_info); kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceProfileData : ServiceData
{
}
