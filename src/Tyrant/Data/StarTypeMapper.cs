/*
 * Maps each star_type child of the root into a StarType with id, name and description.
 */
using System.Collections.Generic;
using System.Xml;
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class StarTypeMapper : DorvaDex.Data.IDataMapper
	{
		public StarTypeMapper ()
		{
		}

		public List<XmlObject> Map (XmlDocument doc)
		{
			List<XmlObject> list = new List<XmlObject> ();

			// Nothing guards doc or its root here, so the caller must pass a loaded document.
			foreach (XmlNode item in doc.DocumentElement.SelectNodes("star_type")) {
				list.Add (Map (item as XmlElement));
			}

			return list;
		}

		public XmlObject Map (XmlElement element)
		{
			StarType type = new StarType ();

			type.ID 	= element.NodeToInt ("id");
			type.Name = element.NodeToString ("name");
			type.Desc = element.NodeToString ("desc");

			return type;
		}
	}

}
