/*
 * Holds a list of DataModel items that a new DataMapper maps from XML. The string constructor
 * keeps the XML text and parses it through Refresh, which rebuilds the list from that text each
 * time it is called.
 */
using System.Collections.Generic;
using System.Linq;

namespace DorvaDex.Data
{
		public class StaticDataProvider<DataModel, DataMapper> : IDataProvider<DataModel> 
				where DataModel : XmlObject 
				where DataMapper : IDataMapper, new()
		{

				private List<DataModel> _dataSource;
				private readonly string _xmlData;

				public StaticDataProvider(string xmlData) {
						_xmlData = xmlData;
						this.Refresh();
				}
				
				public StaticDataProvider(System.Xml.XmlDocument doc) {
					_xmlData = doc.OuterXml;
					DataMapper map = new DataMapper();
					// Cast throws if the mapper yields an item that is not a DataModel.
					_dataSource = map.Map(doc).Cast<DataModel>().ToList();
				}

				public List<DataModel> SelectAll() {
						// Returns the stored list itself, so changes callers make to it last until
						// the next Refresh.
						return this._dataSource;
				}

				[System.Obsolete("Integer IDs are deprecated, please use string IDs instead")]
				public DataModel FindByID(int id) {
						// Returns the first match, or null when no item has that ID.
						return _dataSource.Find( o => o.ID == id );
				}				
				
				public void Refresh() {
						DataMapper mapper = new DataMapper();
						System.Xml.XmlDocument xml = _xmlData.ToXmlDoc();
						_dataSource = mapper.Map(xml).Cast<DataModel>().ToList();
				}
		}
}
