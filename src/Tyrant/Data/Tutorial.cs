/*
 * Tutorial with completion flag requirements and steps; the constructor leaves both lists null.
 */
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class Tutorial : XmlObject
	{
		public Tutorial ()
		{
		}

		public List<TutorialFlagReq> Completion {get;set;}
		public List<TutorialStep> Steps {get;set;}
	}

}
