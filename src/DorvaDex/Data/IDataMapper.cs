/*
 * Turns a content XML document into its data models, one per record, in document order.
 */
using System.Collections.Generic;
using System.Xml;

namespace DorvaDex.Data
{
	public interface IDataMapper
	{
		List<XmlObject> Map(XmlDocument doc);
	}
}
