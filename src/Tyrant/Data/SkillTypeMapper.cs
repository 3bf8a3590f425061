/*
 * Turns an XML document of skillType elements into SkillType objects, one per element, reading
 * each field through the element extension helpers. The document-level Map hands each match to the
 * element-level Map.
 */
using UnityEngine;
using System.Xml;
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class SkillTypeMapper : DorvaDex.Data.IDataMapper
	{
		public SkillTypeMapper ()
		{
		}

		public List<XmlObject> Map (XmlDocument doc)
		{
			List<XmlObject> list = new List<XmlObject> ();

			// A null document, or one without a root element, yields an empty list.
			if (doc == null || doc.DocumentElement == null)
				return list;

			// The relative path matches only direct skillType children of the root.
			foreach (XmlNode item in doc.DocumentElement.SelectNodes ("skillType")) {
				if (item != null)
					list.Add (Map (item as XmlElement));
			}

			return list;
		}

		public XmlObject Map (XmlElement element)
		{
			SkillType type = new SkillType ();

			// A null element still yields a blank SkillType rather than null.
			if (element == null)
				return type;

			type.SkillTypeID 	= element.NodeToString ("id");
			type.Name = element.NodeToString ("name");
			type.Desc = element.NodeToString ("desc");
			type.DescAll = element.NodeToString ("desc_all");
			type.DescFaction = element.NodeToString ("desc_faction");
			type.DescAllFaction = element.NodeToString ("desc_all_faction");
			type.Anim = element.NodeToString ("anim");
			type.TargetAnim = element.NodeToString ("target_anim");
			type.Sound = element.NodeToString ("sound");
			// The icon name falls back to "arcane_shot" when absent and is paired with the
			// icon_bundle number.
			type.IconAsset = new ServicePrefabData (element.NodeToString ("icon", "arcane_shot"), element.NodeToInt ("icon_bundle"));
			type.Order = element.NodeToInt ("order");
			// Any hidden value above 0 hides the type.
			type.Hidden = element.NodeToInt ("hidden") > 0;
			type.Location = element.NodeToString ("vfx_location", string.Empty);

			List<string> flags = new List<string>();
			// Each status_flag node adds its own text, with an empty string as the default; null
			// nodes are skipped.
			foreach(XmlNode node in element.SelectAllNodes("status_flag"))
			{
				if(node==null)
					continue;

				flags.Add(node.OwnNodeToString(string.Empty));
			}
			type.StatusFlags = flags;
			return type;
		}
	}

}
