/*
 * Codex entry record holding a category id and a required mission value.
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CodexEntry : XmlObject
	{
		public CodexEntry ()
		{
		}

		public int category { get; set; }
		public int requireMission { get; set; }
	}
}
