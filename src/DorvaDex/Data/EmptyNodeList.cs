/*
 * A node list with no nodes, for selections that find nothing.
 */
using System.Collections;
using System.Xml;

namespace DorvaDex.Data
{
	public class EmptyNodeList : XmlNodeList
	{
		public override int Count
		{
			get { return 0; }
		}

		public override XmlNode Item(int index)
		{
			return null;
		}

		public override IEnumerator GetEnumerator()
		{
			return new XmlNode[0].GetEnumerator();
		}
	}
}
