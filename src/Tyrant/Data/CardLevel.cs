/*
 * Per-level record holding rarity, salvage and buyback arrays, and SP, shard fragment and shard SP
 * costs; the constructor sets no defaults.
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CardLevel : XmlObject
	{
		public CardLevel ()
		{

		}

		public int Level { get; set; }
		public int Rarity { get; set; }
		public int[] Salvage { get; set; }
		public int[] Buyback { get; set; }
		public int SPCost { get; set; }
		public int ShardFragmentCost { get; set; }
		public int ShardSPCost { get; set; }
	}
}
