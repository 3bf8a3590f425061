/*
 * Item record with three picture names and a giveCard id.
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class Item : XmlObject
	{
		public Item ()
		{
			
		}

		public string picture { get; set; }
		public string pictureLG { get; set; }
		public string webPicture { get; set; }
		public int giveCard{ get; set; }
	}
}
