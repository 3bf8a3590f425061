/*
 * Turns content XML into game data objects, with one mapper class per kind of record. Each
 * mapper's document-level Map selects the root's direct child elements of one tag name and hands
 * each to its element-level Map. It collects the results as XmlObject in document order. The
 * element-level Map reads child elements and attributes into a fresh object and keeps no state
 * between calls. Guide steps use the same step layout that TutorialMapper reads, and reuse its
 * static speech-line parser for their messages.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DorvaDex.Data;

namespace Tyrant.Data {
	public class GuideMapper : IDataMapper {
		/// <summary>
		/// Returns an empty list when the document or its root element is missing; otherwise it
		/// returns one Guide for each guide child of the root.
		/// </summary>
		public List<XmlObject> Map(XmlDocument doc) {
			List<XmlObject> list = new List<XmlObject>();
			if (doc == null || doc.DocumentElement == null) {
				return list;
			}
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("guide")) {
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		/// <summary>
		/// Builds one Guide. Trigger flag requirements come from the flagreq children of the
		/// trigger element. Each step element becomes a TutorialStep holding its messages, confirm
		/// flag, event names, flag requirements, arrow and highlight.
		/// </summary>
		public XmlObject Map(XmlElement element) {
			var guide = new Guide();
			guide.ID = element.NodeToInt("id");
			guide.Name = element.NodeToString("name");
			guide.Triggers = new List<TutorialFlagReq>();

			// Every flagreq under trigger becomes a TutorialFlagReq read entirely from its
			// attributes, kept in document order.
			foreach(XmlNode node in element.SelectSingleNode("trigger").SelectAllNodes("flagreq")) {
				var trigger = new TutorialFlagReq();
				trigger.ID = node.OwnAttributeToString("id");
				trigger.Key = node.OwnAttributeToString("key");
				trigger.Value = node.OwnAttributeToString("value");
				trigger.Popup = node.OwnAttributeToString("popup");
				guide.Triggers.Add(trigger);
            }

			guide.Steps = new List<TutorialStep>();
			foreach (XmlElement stepElement in element.SelectAllNodes("step")) {
				TutorialStep tutorialStep = new TutorialStep();
				tutorialStep.ID = stepElement.NodeToInt("step_id");
				// Collects the line elements of every message child into one flat list, in
				// document order.
				tutorialStep.Messages = TutorialMapper.getSpeechLines(stepElement, "message");
				tutorialStep.MessageConfirmRequired = stepElement.NodeToBool("confirm");
				tutorialStep.TutorialEvents = new List<string>();
				// Each tutorial_event child's text becomes one event name, kept in order with
				// duplicates.
				foreach (XmlNode eventNode in stepElement.SelectAllNodes("tutorial_event")) {
					tutorialStep.TutorialEvents.Add(eventNode.OwnNodeToString());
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
				// Each arrow overwrites the one before it, so only the last arrow element in a
				// step is kept, and Arrow is not assigned when the step has none.
				foreach (XmlNode arrowNode in stepElement.SelectAllNodes("arrow")) {
					var arrow = new TutorialArrow();
					arrow.ID = arrowNode.OwnAttributeToString("id");
					arrow.TargetID = arrowNode.OwnAttributeToString("target_id");
					tutorialStep.Arrow = arrow;
				}
				// Highlight follows the same rule: the last highlight element wins.
				foreach (XmlNode highlightNode in stepElement.SelectAllNodes("highlight")) {
					var highlight = new TutorialHighlight();
					highlight.ID = highlightNode.OwnAttributeToString("id");
					tutorialStep.Highlight = highlight;
				}
				guide.Steps.Add(tutorialStep);
			}
			return guide;
		}
	}

	public class ItemMapper : IDataMapper {
		public List<XmlObject> Map(XmlDocument doc) {
			List<XmlObject> list = new List<XmlObject>();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("item")) {
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		/// <summary>
		/// Copies the item's name, description and three picture names as text, and reads give_card
		/// as an integer.
		/// </summary>
		public XmlObject Map(XmlElement element) {
			Item item = new Item();
			item.ID = element.NodeToInt("id");
			item.Name = element.NodeToString("name");
			item.Desc = element.NodeToString("description");
			item.picture = element.NodeToString("picture");
			item.pictureLG = element.NodeToString("large_picture");
			item.webPicture = element.NodeToString("web_picture");
			item.giveCard = element.NodeToInt("give_card");

			return item;
		}
	}

	public class NewsUpdateMapper : IDataMapper {
		public List<XmlObject> Map(XmlDocument doc) {
			List<XmlObject> list = new List<XmlObject>();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("update")) {
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		public XmlObject Map(XmlElement element) {
			var newsUpdate = new NewsUpdate();
			newsUpdate.ID = element.NodeToInt("id");
			newsUpdate.Date = element.NodeToString("date");
			newsUpdate.Title = element.NodeToString("title");
			// XML tag names are case sensitive, so this reads a child named Picture, not picture.
			newsUpdate.Picture = element.NodeToString("Picture");
			newsUpdate.Text = element.NodeToString("text");
			return newsUpdate;
		}
	}

	public class RecipeMapper : IDataMapper {
		public List<XmlObject> Map(XmlDocument doc) {
			var list = new List<XmlObject>();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("fusion_recipe")) {
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		/// <summary>
		/// Builds a fusion Recipe keyed by card_id. Card resources are expanded to one entry per
		/// copy, item resources keep their count, and a flagged resource can replace requiredCard.
		/// </summary>
		public XmlObject Map(XmlElement element) {
			var recipe = new Recipe();
			recipe.ID = element.NodeToInt("card_id");
			// requiredCard starts from card_req, read with 0 as the extra argument, and the
			// resource loop below may replace it.
			recipe.requiredCard = element.NodeToInt("card_req", 0);
			recipe.cardResources = new List<KeyValuePair<int, int>>();
			recipe.itemResources = new List<KeyValuePair<int, int>>();
			foreach (XmlNode node in element.SelectAllNodes("resource")) {
				int cardID = node.OwnAttributeToInt("card_id");
				int itemID = node.OwnAttributeToInt("item_id");
				int number = node.OwnAttributeToInt("number");

				// Value holds the copy index, not a count: card 12 with number 3 adds (12,1),
				// (12,2) and (12,3), while a number of 0 or less adds nothing.
				if (cardID != 0)
					// Add another resource entry for each duplicate.
					for (int j = 1; j <= number; ++j)
						recipe.cardResources.Add(new KeyValuePair<int, int>(cardID, j));

				// Item entries carry the total count as Value, so item 7 with number 4 adds the
				// single pair (7,4).
				if (itemID != 0)
					recipe.itemResources.Add(new KeyValuePair<int, int>(itemID, number));

				// A resource with display_req above 0 sets requiredCard to its card_id. If several
				// resources do this, the last one wins, and it replaces the card_req value.
				if (node.OwnAttributeToInt("display_req") > 0)
					recipe.requiredCard = node.OwnAttributeToInt("card_id");
			}

			// Ordering by copy index puts every first copy before any second copy: A with number 2
			// and B with number 1 give (A,1) and (B,1), then (A,2). List.Sort is not stable, so
			// entries with equal indexes may come out in either order.
			recipe.cardResources.Sort((a, b) => {
				return a.Value.CompareTo(b.Value);
			});
			return recipe;
		}
	}

	public class ReinforceMapper : IDataMapper {
		public List<XmlObject> Map(XmlDocument doc) {
			List<XmlObject> list = new List<XmlObject>();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("reinforce_group")) {
				list.Add(Map(node as XmlElement));
			}
			return list;
		}

		public XmlObject Map(XmlElement element) {
			var reinforceGroup = new ReinforceGroup();
			// The group's ID comes from commander_id. The text of each card child becomes one card
			// ID, in document order, with duplicates kept.
			reinforceGroup.ID = element.NodeToInt("commander_id");
			reinforceGroup.cards = new List<int>();
			foreach (XmlNode node in element.SelectAllNodes("card")) {
				reinforceGroup.cards.Add(node.OwnNodeToInt());
			}
			return reinforceGroup;
		}
	}
}
