using System.Collections.Generic;
using System.Xml;
using DorvaDex.Data;

namespace Tyrant.Data
{
	/// <summary>
	/// Builds each Tutorial with its completion flag requirements and its steps in document order.
	/// </summary>
	public class TutorialMapper : DorvaDex.Data.IDataMapper
	{
		public TutorialMapper ()
		{
		}

		public List<XmlObject> Map (XmlDocument doc)
		{
			List<XmlObject> list = new List<XmlObject> ();

			// A null document, or one without a root, gives an empty list.
			if (doc == null || doc.DocumentElement == null)
				return list;

			foreach (XmlNode element in doc.DocumentElement.SelectNodes("tutorial" ) ) {
				list.Add (Map (element as XmlElement) as Tutorial);
			}

			return list;
		}

		public XmlObject Map (XmlElement element)
		{
			Tutorial game = new Tutorial ();

			game.ID = element.NodeToInt( "id" );
			game.Name = element.NodeToString ("name");
			game.Completion = new List<TutorialFlaqReq>();

			// Completion requirements are read only from flagreq elements inside the completion
			// element.
			foreach (XmlElement trigger in ((XmlNode)element).SelectSingleNode("completion").SelectAllNodes("flagreq")) {
				TutorialFlaqReq req = new TutorialFlaqReq
				{
					ID  			= trigger.OwnAttributeToString("id"),
					Key				= trigger.OwnAttributeToString("key"),
					Value			= trigger.OwnAttributeToString("value"),
					Popup			= trigger.OwnAttributeToString("popup")
				};

				game.Completion.Add(req);				
			}

			game.Steps = new List<TutorialStep> ();
			foreach (XmlElement step in element.SelectAllNodes("step")) {
				TutorialStep newStep = new TutorialStep();
				// The step_id value goes into the inherited ID property.
				newStep.ID 	 = step.NodeToInt( "step_id" );
                // Messages are now a collective of a speech line.
                newStep.Messages = getSpeechLines(step, "message");
				newStep.MessageConfirmRequired = step.NodeToBool ("confirm");
				newStep.TutorialEvents = new List<string>();

				foreach(XmlNode node in step.SelectAllNodes("tutorial_event"))
				{
					string evt = node.OwnNodeToString(string.Empty);
					newStep.TutorialEvents.Add(evt);
				}
				// Any unlock_ui element sets UnlockUI, whatever its content.
				if(step.SelectAllNodes("unlock_ui").Count > 0)
				{
					newStep.UnlockUI = true;
				} else {
					newStep.UnlockUI = false;
				}

				newStep.Requirements = new List<TutorialFlaqReq>();
				foreach(XmlElement req in step.SelectAllNodes("flagreq") )
				{
					TutorialFlaqReq newFlag = new TutorialFlaqReq
					{
						ID  			= req.OwnAttributeToString("id"),
						Key				= req.OwnAttributeToString("key"),
						Value			= req.OwnAttributeToString("value"),
						Popup			= req.OwnAttributeToString("popup"),
					};

					newStep.Requirements.Add(newFlag);
				}
				// Each arrow overwrites the one before, so only the last arrow is kept, and Arrow
				// stays null when there is none.
				foreach(XmlElement arrow in step.SelectAllNodes("arrow"))
				{
					TutorialArrow newArrow = new TutorialArrow
					{
						ID		= arrow.OwnAttributeToString("id"),
						TargetID= arrow.OwnAttributeToString("target_id"),
					};

					newStep.Arrow = newArrow;
				}

				// Highlights work the same way: the last one wins, and Highlight is null when none
				// is given.
				foreach(XmlElement highlight in step.SelectAllNodes("highlight"))
				{
					TutorialHighlight newHighlight = new TutorialHighlight
					{
						ID		= highlight.OwnAttributeToString("id"),
					};

					newStep.Highlight = newHighlight;
				}
				game.Steps.Add (newStep);
			}
			return game;
		}


        /// <summary>
        /// The argument after each lookup is the fallback passed to the helper: "elia" for
        /// commander and -1 for move_camera. Any enemy value above zero marks the line as spoken by
        /// an enemy.
        /// </summary>
        public static MissionSpeechLine getSpeechLine(XmlElement element)
        {
            MissionSpeechLine line = new MissionSpeechLine
            {
                CommanderID = element["commander"].OwnNodeToString("elia"),
                IsEnemy = element["enemy"].OwnNodeToInt(0) > 0,
                Speech = element["text"].OwnNodeToString(string.Empty),
            };

            line.CameraPosition = element["move_camera"].OwnNodeToInt(-1);
            line.Skill = element["skill"].OwnNodeToString(string.Empty);
            line.Icon = element["icon"].OwnNodeToString(string.Empty);
            line.IconName = element["icon_label"].OwnNodeToString(string.Empty);
            line.WebImage= element["web_image"].OwnNodeToString(string.Empty);
			
			// When asset is absent, an empty ServicePrefabData is used, so Asset is never null.
			if (element["asset"]!=null)
            	line.Asset = new ServicePrefabData(element["asset"]);
			else line.Asset = new ServicePrefabData();
			
			return line;
        }

        /// <summary>
        /// Flattens every "line" under every matching tag element into one list in document order.
        /// With no matching tags the list is empty.
        /// </summary>
        public static List<MissionSpeechLine> getSpeechLines(XmlElement element, string tag)
        {
            List<MissionSpeechLine> result = new List<MissionSpeechLine>();

            foreach (XmlNode node in element.SelectAllNodes(tag))
            {
                foreach (XmlElement line in node.SelectAllNodes("line"))
                {
                    result.Add(getSpeechLine(line));
                }
            }

            return result;
        }
    }

}
