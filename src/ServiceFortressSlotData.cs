/*
 * One guild fortress slot sent by the server; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceFortressSlotData : ServiceData
{
}
