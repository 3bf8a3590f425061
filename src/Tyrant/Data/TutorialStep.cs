/*
 * One tutorial step holding speech messages, flag requirements, an optional arrow and highlight,
 * and flags for confirmation and UI unlocking.
 */
using DorvaDex.Data;
using System.Collections.Generic;

namespace Tyrant.Data
{
	public class TutorialStep : XmlObject
	{
		public TutorialStep ()
		{
		}

        public List<MissionSpeechLine> Messages { get; set; }

		public bool MessageConfirmRequired { get; set; }
		public List<TutorialFlagReq> Requirements { get; set; }
		public TutorialArrow Arrow {get; set;}
		public TutorialHighlight Highlight { get; set;}
		public bool MessageConfirmed { get; set; }
		public bool UnlockUI {get;set;}
		public List<string> TutorialEvents {get;set;}
		public int StepID { get; set; }

		public bool PreReqSatisfied
		{
			get
			{
				// True only when every requirement's Satisfied flag is set. An empty list counts
				// as satisfied, while a null Requirements list throws.
				foreach (var item in Requirements) {
					if (!item.Satisfied) {
						return false;
					}
				}
				return true;
			}
		}

		public override string ToString ()
		{
			// The lists print as their type names, not their contents.
			return string.Format ("[TutorialStep: Message={0}, Confirm={1}, Requirements={2}, Arrows={3}, Highlights={4}]", Messages, MessageConfirmRequired, Requirements, Arrow, Highlight);
		}
	}

}
