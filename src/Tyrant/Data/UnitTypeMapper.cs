/*
 * Maps each unitType child of the root into a UnitType holding id, name, icon asset and hidden
 * flag.
 */
using System.Xml;
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class UnitTypeMapper : DorvaDex.Data.IDataMapper
	{
		public UnitTypeMapper ()
		{
		}

		public List<XmlObject> Map (XmlDocument doc)
		{
			List<XmlObject> list = new List<XmlObject> ();

			// As in StarTypeMapper, nothing guards the document or its root, so the caller must
			// pass a loaded one.
			foreach (XmlNode item in doc.DocumentElement.SelectNodes("unitType")) {
				list.Add (Map (item as XmlElement));
			}

			return list;
		}

		public XmlObject Map (XmlElement element)
		{
			UnitType type = new UnitType ();

			type.ID 			= element.NodeToInt ("id");
			type.Name 		= element.NodeToString ("name");
			type.IconAsset 	= new ServicePrefabData (element.NodeToString ("icon"), element.NodeToInt ("icon_bundle"));   
			// Any hidden value above 0 sets Hidden.
			type.Hidden 		= element.NodeToInt ("hidden") > 0;

			return type;
		}
	}

}
