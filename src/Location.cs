/*
 * A location of the map.
 */
using DorvaDex.Data;

public class Location : ServiceData
{
}
