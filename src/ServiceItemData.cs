/*
 * An item the game knows.
 */
using DorvaDex.Data;

public class ServiceItemData : ServiceData
{
}
