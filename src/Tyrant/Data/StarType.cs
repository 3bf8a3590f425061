using DorvaDex.Data;

namespace Tyrant.Data
{
	/// <summary>
	/// Has no members of its own; the mapper fills the inherited ID, Name and Desc.
	/// </summary>
	public class StarType : XmlObject
	{
		public StarType ()
		{
		}
	}

}
