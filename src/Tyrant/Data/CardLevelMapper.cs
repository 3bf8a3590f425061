/*
 * Builds one CardLevel for each "card_level" child of the document root: what reaching that level
 * costs a card of that rarity, in salvage points, or for a shard card in salvage points and
 * fragments.
 */
using System.Collections.Generic;
using System.Xml;
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CardLevelMapper : IDataMapper
	{
		public List<XmlObject> Map(XmlDocument doc)
		{
			List<XmlObject> list = new List<XmlObject>();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("card_level"))
			{
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		public XmlObject Map(XmlElement element)
		{
			CardLevel level = new CardLevel();
			level.Level = element.NodeToInt("level");
			level.Rarity = element.NodeToInt("rarity");
			level.SPCost = element.NodeToInt("sp_cost");
			level.ShardSPCost = element.NodeToInt("shard_sp_cost");
			level.ShardFragmentCost = element.NodeToInt("shard_fragment_cost");
			return level;
		}
	}
}
