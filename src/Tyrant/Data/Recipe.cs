/*
 * Recipe with a required card, 0 by default, and card and item resource pair lists that the
 * constructor creates empty.
 */
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class Recipe : XmlObject
	{
		public Recipe ()
		{
			requiredCard = 0;
			cardResources = new List<KeyValuePair<int, int>>();
			itemResources = new List<KeyValuePair<int, int>>();
		}

		public int 					requiredCard{ get; set; }
		public List<KeyValuePair<int,int>> cardResources { get; set; }
		public List<KeyValuePair<int,int>> itemResources { get; set; }
	}

}
