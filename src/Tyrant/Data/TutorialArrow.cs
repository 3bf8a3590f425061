/*
 * Arrow for a tutorial step, identified by ID and optionally aimed at a target ID.
 */
namespace Tyrant.Data
{
	public class TutorialArrow
	{
		public TutorialArrow ()
		{
		}
	
		public string ID {get; set;}
		public string TargetID {get; set;}

		public bool HasTarget
		{
			get
			{
				// A null or empty TargetID means the arrow has no target.
				return !string.IsNullOrEmpty (TargetID);
			}
		}

		public override string ToString ()
		{
			return string.Format ("[TutorialArrow: ID={0}, TargetID={1}]", ID, TargetID);
		}
	}

}
