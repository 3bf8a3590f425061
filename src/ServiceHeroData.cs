/*
 * One hero of the hero store; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceHeroData : ServiceData
{
}
