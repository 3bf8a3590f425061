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
				list.Add(Map(node as XmlElement) as Guide);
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
			TutorialFlaqReq tutorialFlaqReq1;
			guide.ID = element.NodeToInt("id");
			guide.Name = element.NodeToString("name");
			guide.Triggers = new List<TutorialFlaqReq>();

			// Every flagreq under trigger becomes a TutorialFlaqReq read entirely from its
			// attributes, kept in document order.
			foreach(XmlNode node in element.SelectSingleNode("trigger").SelectAllNodes("flagreq")) {
				var trigger = new TutorialFlaqReq();
				trigger.ID = node.OwnAttributeToString("id");
				trigger.Key = node.OwnAttributeToString("key");
				trigger.Value = node.OwnAttributeToString("value");
				trigger.Popup = node.OwnAttributeToString("popup");
				guide.Triggers.Add(trigger);
            }

			guide.Steps = new List<TutorialStep>();
			foreach (XmlElement node2 in element.SelectAllNodes("step")) {
				TutorialStep tutorialStep = new TutorialStep();
				tutorialStep.ID = node2.NodeToInt("step_id");
				// Collects the line elements of every message child into one flat list, in
				// document order.
				tutorialStep.Messages = TutorialMapper.getSpeechLines(node2, "message");
				tutorialStep.MessageConfirmRequired = node2.NodeToBool("confirm");
				tutorialStep.TutorialEvents = new List<string>();
				// Each tutorial_event child's text becomes one event name, kept in order with
				// duplicates.
				foreach (XmlNode node3 in node2.SelectAllNodes("tutorial_event")) {
					string text = node3.OwnNodeToString();
					tutorialStep.TutorialEvents.Add(text);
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
				// Each arrow overwrites the one before it, so only the last arrow element in a
				// step is kept, and Arrow is not assigned when the step has none.
				foreach (XmlNode node5 in node2.SelectAllNodes("arrow")) {
					var tutorialArrow2 = new TutorialArrow();
					tutorialArrow2.ID = node5.OwnAttributeToString("id");
					tutorialArrow2.TargetID = node5.OwnAttributeToString("target_id");
					var tutorialArrow1 = tutorialArrow2;
					tutorialStep.Arrow = tutorialArrow1;
				}
				// Highlight follows the same rule: the last highlight element wins.
				foreach (XmlNode node6 in node2.SelectAllNodes("highlight")) {
					var tutorialHighlight2 = new TutorialHighlight();
					tutorialHighlight2.ID = node6.OwnAttributeToString("id");
					var tutorialHighlight1 = tutorialHighlight2;
					tutorialStep.Highlight = tutorialHighlight1;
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
				var item = Map(node as XmlElement) as Item;
				list.Add(item);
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
				list.Add(Map(node as XmlElement) as NewsUpdate);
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
				var recipe = Map(node as XmlElement) as Recipe;
				list.Add(recipe);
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
				int num = node.OwnAttributeToInt("number");

				// Value holds the copy index, not a count: card 12 with number 3 adds (12,1),
				// (12,2) and (12,3), while a number of 0 or less adds nothing.
				if (cardID != 0)
					// Add another resource entry for each duplicate.
					for (int j = 1; j <= num; ++j)
						recipe.cardResources.Add(new KeyValuePair<int, int>(cardID, j));

				// Item entries carry the total count as Value, so item 7 with number 4 adds the
				// single pair (7,4).
				if (itemID != 0)
					recipe.itemResources.Add(new KeyValuePair<int, int>(itemID, num));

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
				ReinforceGroup reinforceGroup = Map(node as XmlElement) as ReinforceGroup;
				list.Add(reinforceGroup);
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
