/*
 * Groups card ids into one list, which the constructor creates empty.
 */
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class ReinforceGroup : XmlObject
	{
		public ReinforceGroup ()
		{
			cards = new List<int>();
		}

		public List<int> cards { get; set; }
	}

}
