/*
 * One starter pack offered by the server; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceStarterPackData : ServiceData
{
}
