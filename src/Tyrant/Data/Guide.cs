/*
 * Guide with trigger flag requirements and tutorial steps; the constructor leaves both lists null.
 */
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class Guide : XmlObject
	{
		public Guide ()
		{

		}

		public List<TutorialFlagReq> Triggers { get; set; }
		public List<TutorialStep> Steps { get; set; }
	}

}
