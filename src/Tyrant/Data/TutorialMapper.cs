/*
 * Reads tutorial definitions from XML and supplies the speech-line parser that both guides and
 * tutorials use for step messages. Each tutorial gets completion flag
 * requirements and a list of steps. Each step gets its messages, confirm flag, event names, UI
 * unlock flag, flag requirements, arrow and highlight. getSpeechLines walks the message elements
 * and calls getSpeechLine for each line child, which builds one MissionSpeechLine from that line's
 * own children.
 */
using System.Collections.Generic;
using System.Xml;
using DorvaDex.Data;

namespace Tyrant.Data {
	public class TutorialMapper : IDataMapper {
		public List<XmlObject> Map(XmlDocument doc) {
			var list = new List<XmlObject>();
			if (doc == null || doc.DocumentElement == null) {
				return list;
			}
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("tutorial")) {
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		/// <summary>
		/// Uses the same step layout as guides, except that the finishing requirements come from
		/// completion and each step also records whether unlock_ui is present.
		/// </summary>
		public XmlObject Map(XmlElement element) {
			var tutorial = new Tutorial();
			tutorial.ID = element.NodeToInt("id");
			tutorial.Name = element.NodeToString("name");
			tutorial.Completion = new List<TutorialFlagReq>();

			foreach (XmlNode node in element.SelectSingleNode("completion").SelectAllNodes("flagreq")) {
				var completion = new TutorialFlagReq();
				completion.ID = node.OwnAttributeToString("id");
				completion.Key = node.OwnAttributeToString("key");
				completion.Value = node.OwnAttributeToString("value");
				completion.Popup = node.OwnAttributeToString("popup");
				tutorial.Completion.Add(completion);
			}

			tutorial.Steps = new List<TutorialStep>();
			foreach (XmlElement stepElement in element.SelectAllNodes("step")) {
				TutorialStep tutorialStep = new TutorialStep();
				tutorialStep.ID = stepElement.NodeToInt("step_id");
				tutorialStep.Messages = getSpeechLines(stepElement, "message");
				tutorialStep.MessageConfirmRequired = stepElement.NodeToBool("confirm");
				tutorialStep.TutorialEvents = new List<string>();
				foreach (XmlNode eventNode in stepElement.SelectAllNodes("tutorial_event")) {
					tutorialStep.TutorialEvents.Add(eventNode.OwnNodeToString());
				}
				// UnlockUI depends only on whether an unlock_ui child exists; its contents are
				// never read.
				if (stepElement.SelectAllNodes("unlock_ui").Count > 0) {
					tutorialStep.UnlockUI = true;
				} else {
					tutorialStep.UnlockUI = false;
				}
				tutorialStep.Requirements = new List<TutorialFlagReq>();
				foreach (XmlNode flagReqNode in stepElement.SelectAllNodes("flagreq")) {
					var requirement = new TutorialFlagReq();
					requirement.ID = flagReqNode.OwnAttributeToString("id");
					requirement.Key = flagReqNode.OwnAttributeToString("key");
					requirement.Value = flagReqNode.OwnAttributeToString("value");
					requirement.Popup = flagReqNode.OwnAttributeToString("popup");
					tutorialStep.Requirements.Add(requirement);
				}
				// Only the last arrow and the last highlight in a step survive, because each loop
				// overwrites the field.
				foreach (XmlNode arrowNode in stepElement.SelectAllNodes("arrow")) {
					var arrow = new TutorialArrow();
					arrow.ID = arrowNode.OwnAttributeToString("id");
					arrow.TargetID = arrowNode.OwnAttributeToString("target_id");
					tutorialStep.Arrow = arrow;
				}
				foreach (XmlNode highlightNode in stepElement.SelectAllNodes("highlight")) {
					var highlight = new TutorialHighlight();
					highlight.ID = highlightNode.OwnAttributeToString("id");
					tutorialStep.Highlight = highlight;
				}
				tutorial.Steps.Add(tutorialStep);
			}
			return tutorial;
		}

		/// <summary>
		/// Builds one speech line from the children of a line element, found through the XmlElement
		/// indexer, which yields the first child of that name or null. elia and -1 are passed as
		/// extra arguments for the commander and camera reads.
		/// </summary>
		public static MissionSpeechLine getSpeechLine(XmlElement element) {
			var speechLine =
				new MissionSpeechLine {
					CommanderID = element["commander"].OwnNodeToString("elia"),
					IsEnemy = element["enemy"].OwnNodeToInt() > 0,
					Speech = element["text"].OwnNodeToString()
				};
			speechLine.CameraPosition = element["move_camera"].OwnNodeToInt(-1);
			speechLine.Skill = element["skill"].OwnNodeToString();
			speechLine.Icon = element["icon"].OwnNodeToString();
			speechLine.IconName = element["icon_label"].OwnNodeToString();
			speechLine.WebImage = element["web_image"].OwnNodeToString();
			// Asset is always set: from the asset child when it is present, otherwise from a
			// ServicePrefabData built with no arguments.
			if (element["asset"] != null) {
				speechLine.Asset = new ServicePrefabData(element["asset"]);
			} else {
				speechLine.Asset = new ServicePrefabData();
			}
			return speechLine;
		}

		/// <summary>
		/// Flattens the line children of every element named tag under element, in document order.
		/// When there are none, it returns an empty list, never null.
		/// </summary>
		public static List<MissionSpeechLine> getSpeechLines(XmlElement element, string tag) {
			var list = new List<MissionSpeechLine>();
			foreach (XmlNode node in element.SelectAllNodes(tag)) {
				foreach (XmlElement lineElement in node.SelectAllNodes("line")) {
					list.Add(getSpeechLine(lineElement));
				}
			}
			return list;
		}
	}
}
