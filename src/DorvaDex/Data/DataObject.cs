/*
 * Base of every data model, from XML (XmlObject) or from the server (ServiceData). A data object
 * tests true when it exists.
 */
using System.Collections.Generic;

namespace DorvaDex.Data
{
	public class DataObject
	{
		public DataObject()
		{
		}

		public static implicit operator bool(DataObject data)
		{
			return data != null;
		}

		public static List<DataObject> convertDataList<T>(List<T> list) where T : DataObject
		{
			return list == null ? new List<DataObject>() : list.ConvertAll(item => (DataObject)item);
		}
	}
}
