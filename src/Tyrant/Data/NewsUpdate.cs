/*
 * News entry whose date, title, picture and text are all plain strings, with the date kept as
 * unparsed text; ToString prints all four.
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class NewsUpdate : XmlObject
	{
		public NewsUpdate ()
		{
			
		}

		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value>The date.</value>
		public string Date {get;set;}

		public string Title{get;set;}

		public string Picture{get;set;}

		public string Text{get;set;}

		public override string ToString ()
		{
			return string.Format ("[NewsUpdate: Date={0}, Title={1}, Picture={2}, Text={3}]", Date, Title, Picture, Text);
		}
	}
}
