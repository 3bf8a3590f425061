/*
 * One guild news entry sent by the server; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceGuildMessageData : ServiceData
{
}
