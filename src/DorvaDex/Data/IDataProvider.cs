/*
 * A source of data models of one type (StaticDataProvider holds them from XML).
 */
namespace DorvaDex.Data
{
	public interface IDataProvider<T>
	{
	}
}
