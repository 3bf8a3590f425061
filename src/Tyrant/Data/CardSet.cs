/*
 * Card set record with an icon name, its asset data and a visibility flag.
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CardSet : XmlObject
	{
		public CardSet ()
		{

		}

        public string Icon { get; set; }
        public ServicePrefabData IconAsset { get; set; }

		public bool Visible { get; set; }
	}
}
