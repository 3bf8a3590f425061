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
				list.Add(Map(node as XmlElement) as Tutorial);
			}
			return list;
		}

		/// <summary>
		/// Uses the same step layout as guides, except that the finishing requirements come from
		/// completion and each step also records whether unlock_ui is present.
		/// </summary>
		public XmlObject Map(XmlElement element) {
			var tutorial = new Tutorial();
			TutorialFlaqReq tutorialFlaqReq1;
			tutorial.ID = element.NodeToInt("id");
			tutorial.Name = element.NodeToString("name");
			tutorial.Completion = new List<TutorialFlaqReq>();

			foreach (XmlNode node in element.SelectSingleNode("completion").SelectAllNodes("flagreq")) {
				var completion = new TutorialFlaqReq();
				completion.ID = node.OwnAttributeToString("id");
				completion.Key = node.OwnAttributeToString("key");
				completion.Value = node.OwnAttributeToString("value");
				completion.Popup = node.OwnAttributeToString("popup");
				tutorial.Completion.Add(completion);
			}

			tutorial.Steps = new List<TutorialStep>();
			foreach (XmlElement node2 in element.SelectAllNodes("step")) {
				TutorialStep tutorialStep = new TutorialStep();
				tutorialStep.ID = node2.NodeToInt("step_id");
				tutorialStep.Messages = getSpeechLines(node2, "message");
				tutorialStep.MessageConfirmRequired = node2.NodeToBool("confirm");
				tutorialStep.TutorialEvents = new List<string>();
				foreach (XmlNode node3 in node2.SelectAllNodes("tutorial_event")) {
					string text = node3.OwnNodeToString();
					tutorialStep.TutorialEvents.Add(text);
				}
				// UnlockUI depends only on whether an unlock_ui child exists; its contents are
				// never read.
				if (node2.SelectAllNodes("unlock_ui").Count > 0) {
					tutorialStep.UnlockUI = true;
				} else {
					tutorialStep.UnlockUI = false;
				}
				tutorialStep.Requirements = new List<TutorialFlaqReq>();
				foreach (XmlNode node4 in node2.SelectAllNodes("flagreq")) {
					var tutorialFlaqReq2 = new TutorialFlaqReq();
					tutorialFlaqReq2.ID = node4.OwnAttributeToString("id");
					tutorialFlaqReq2.Key = node4.OwnAttributeToString("key");
					tutorialFlaqReq2.Value = node4.OwnAttributeToString("value");
					tutorialFlaqReq2.Popup = node4.OwnAttributeToString("popup");
					tutorialFlaqReq1 = tutorialFlaqReq2;
					tutorialStep.Requirements.Add(tutorialFlaqReq1);
				}
				// Only the last arrow and the last highlight in a step survive, because each loop
				// overwrites the field.
				foreach (XmlNode node5 in node2.SelectAllNodes("arrow")) {
					var tutorialArrow2 = new TutorialArrow();
					tutorialArrow2.ID = node5.OwnAttributeToString("id");
					tutorialArrow2.TargetID = node5.OwnAttributeToString("target_id");
					var tutorialArrow1 = tutorialArrow2;
					tutorialStep.Arrow = tutorialArrow1;
				}
				foreach (XmlNode node6 in node2.SelectAllNodes("highlight")) {
					var tutorialHighlight2 = new TutorialHighlight();
					tutorialHighlight2.ID = node6.OwnAttributeToString("id");
					var tutorialHighlight1 = tutorialHighlight2;
					tutorialStep.Highlight = tutorialHighlight1;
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
				foreach (XmlElement lineele in node.SelectAllNodes("line")) {
					list.Add(getSpeechLine(lineele));
				}
			}
			return list;
		}
	}
}
