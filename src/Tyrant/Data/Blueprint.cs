/*
 * Holds a blueprint's card, requirement and resource pairs; the constructor starts the resource
 * list empty rather than null.
 */
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class Blueprint : XmlObject
	{
		public Blueprint ()
		{
			resources = new List<KeyValuePair<int, int>> ();
		}

		public int card { get; set; }
		public int req { get; set; }
		public List<KeyValuePair<int, int>> resources { get; set; }
	}

}
