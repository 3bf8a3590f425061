/*
 * Base for records mapped from service JSON: Map keeps the JSON text in RawData, and subclasses
 * override Create so generic helpers can build instances.
 */
namespace DorvaDex.Data
{
	/// <summary>
	/// Service data is extend to map data from service
	/// </summary>
	public class ServiceData : DataObject
		{
				public ServiceData ()
				{
								
				}
				
				public ServiceData(JSONObject json)
				{
						this.Map (json);
				}
				
				// Service data use json as parameter
				public virtual void Map(JSONObject json)
		{
						// A null json leaves RawData unchanged.
						if (json != null) {
								this.RawData = json.ToString ();
						}
				}
		
		/// <summary>
		/// Returns null unless a subclass overrides it.
		/// </summary>
		public virtual ServiceData Create(JSONObject json)
				{
						return null;
				}
				
				public string RawData {
						get;
						set;
				}
		}
}
