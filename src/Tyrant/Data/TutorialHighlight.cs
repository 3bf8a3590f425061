/*
 * Tutorial highlight identified only by its ID.
 */
namespace Tyrant.Data
{
	public class TutorialHighlight
	{
		public TutorialHighlight ()
		{
		}

		public string ID {get; set;}

		public override string ToString ()
		{
			return string.Format ("[TutorialHighlight: ID={0}]", ID);
		}
	}
}
