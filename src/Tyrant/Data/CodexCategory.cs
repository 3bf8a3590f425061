/*
 * Codex category record whose only added field is a picture name.
 */
using DorvaDex.Data;

namespace Tyrant.Data
{
	public class CodexCategory : XmlObject
	{
		public CodexCategory ()
		{
		}

		public string picture { get; set; }
	}

}
