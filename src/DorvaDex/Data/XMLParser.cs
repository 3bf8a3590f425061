/*
 * Builds XmlDocument instances from text or TextAsset content.
 */
using System;

namespace DorvaDex.Data
{
		using System.Xml;
		using System.Security;
		using UnityEngine;
		
		public static class XMLParser
		{
				public static XmlDocument ToXmlDoc (this TextAsset xml)
				{
						//Convert new lines into one string
						return xml.text.ToXmlDoc ();
				}
				
				public static XmlDocument ToXmlDoc (this string xml)
				{
						XmlDocument xmlDoc = new XmlDocument ();
						// No external resources such as DTDs are resolved while loading.
						xmlDoc.XmlResolver = null;
						xmlDoc.PreserveWhitespace = false;
						// Only the platform's own newline sequence is replaced, so a lone "\n" on
						// a "\r\n" platform stays.
						var xmlString = xml.Replace (Environment.NewLine, " ");

						// Empty input returns an empty document instead of letting LoadXml throw.
						if (xmlString.Length > 0) {
								xmlDoc.LoadXml (xmlString);
						}
						return xmlDoc;
				}
		}
}
