/*
 * Builds one Card for each "card" child of the document root, with the fields the game reads: id,
 * rarity, picture (and its bundle), max level, whether it is a shard card and its fragment item.
 */
using System.Collections.Generic;
using System.Xml;
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CardMapper : IDataMapper
	{
		public List<XmlObject> Map(XmlDocument doc)
		{
			List<XmlObject> list = new List<XmlObject>();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("card"))
			{
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		public XmlObject Map(XmlElement element)
		{
			Card card = new Card();
			card.ID = element.NodeToInt("id");
			card.Rarity = element.NodeToInt("rarity");
			card.Picture = new ServicePrefabData(element.NodeToString("picture"), element.NodeToInt("picture_bundle"));
			card.MaxLevel = element.NodeToInt("max_level");
			card.IsShardCard = element.NodeToBool("shard");
			card.FragmentItemID = element.NodeToInt("fragment_item");
			return card;
		}
	}
}
