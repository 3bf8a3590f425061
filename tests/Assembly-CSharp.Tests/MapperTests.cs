/*
 * Parses XML text through StaticDataProvider with each game data mapper and checks the models it
 * builds. The tests pin three things: which elements fill which fields, the defaults when an
 * element is missing, and how repeated elements add up or replace one another. Empty input must
 * give an empty list rather than an error. The Step text is shared by the guide and tutorial
 * tests, so both mappers read steps the same way.
 */
using System.Collections.Generic;
using System.Linq;
using DorvaDex.Data;
using Tyrant.Data;
using Xunit;

public class MapperTests
{
	/// <summary>The models of an XML text, read as the game reads its static data.</summary>
	static List<T> Load<T, M>(string xml) where T : XmlObject where M : IDataMapper, new()
	{
		// Builds the provider from the raw text and returns every model it holds.
		return new StaticDataProvider<T, M>(xml).SelectAll();
	}

	/// <summary>
	/// The first line fills every speech field and the second only its text, so one step tests both
	/// the full values and the defaults. Events, arrows and requirements appear more than once to
	/// pin how repeats are kept.
	/// </summary>
	const string Step = "<step><step_id>2</step_id><confirm>1</confirm>"
		+ "<message><line><commander>kira</commander><enemy>1</enemy><text>Hi</text><move_camera>3</move_camera><skill>heal</skill>"
		+ "<icon>i</icon><icon_label>l</icon_label><web_image>w</web_image><asset><name>fx</name><bundle>4</bundle></asset></line></message>"
		+ "<message><line><text>Bye</text></line></message>"
		+ "<tutorial_event>a</tutorial_event><tutorial_event>a</tutorial_event>"
		+ "<flagreq id='f' key='k' value='2+' popup='p'/><arrow id='a1' target_id='t1'/><arrow id='a2'/></step>";

	static void AssertStep(TutorialStep step)
	{
		Assert.Equal(2, step.ID);
		Assert.True(step.MessageConfirmRequired);
		Assert.Equal(new[] { "a", "a" }, step.TutorialEvents);
		Assert.Equal("f|k|2+|p", string.Join("|", step.Requirements[0].ID, step.Requirements[0].Key, step.Requirements[0].Value, step.Requirements[0].Popup));
		// Of the two arrows, the last one read is kept.
		Assert.Equal("a2", step.Arrow.ID);
		// A step without a highlight element has none, not an empty one.
		Assert.Null(step.Highlight);

		Assert.Equal(2, step.Messages.Count);
		MissionSpeechLine full = step.Messages[0], bare = step.Messages[1];
		Assert.Equal("kira|Hi|heal|i|l|w|fx", string.Join("|", full.CommanderID, full.Speech, full.Skill, full.Icon, full.IconName, full.WebImage, full.Asset.Name));
		Assert.True(full.IsEnemy);
		Assert.Equal(3, full.CameraPosition);
		Assert.Equal(4, full.Asset.Bundle);
		// A line with no commander falls back to "elia", and its skill and asset name are empty.
		Assert.Equal("elia|Bye||", string.Join("|", bare.CommanderID, bare.Speech, bare.Skill, bare.Asset.Name));
		Assert.False(bare.IsEnemy);
		// A missing move_camera reads as -1, not 0.
		Assert.Equal(-1, bare.CameraPosition);
		// The asset object exists even when the line has no asset element, and it converts to
		// true.
		Assert.True(bare.Asset);
		Assert.Equal(0, bare.Asset.Bundle);
	}

	[Fact]
	public void GuidesReadTriggersAndStepsWithTheirSpeechLines()
	{
		// The second step has only highlights, which tests a step without messages or
		// requirements.
		List<Guide> guides = Load<Guide, GuideMapper>("<guides><guide><id>5</id><name>Forge</name>"
			+ "<trigger><flagreq id='t' key='level' value='3' popup='forge'/></trigger>" + Step
			+ "<step><highlight id='h1'/><highlight id='h2'/></step></guide></guides>");

		Guide guide = Assert.Single(guides);
		Assert.Equal(5, guide.ID);
		Assert.Equal("Forge", guide.Name);
		TutorialFlagReq trigger = Assert.Single(guide.Triggers);
		Assert.Equal("t|level|3|forge", string.Join("|", trigger.ID, trigger.Key, trigger.Value, trigger.Popup));
		AssertStep(guide.Steps[0]);
		TutorialStep empty = guide.Steps[1];
		// Of the two highlights, the last one read is kept, as with arrows.
		Assert.Equal("h2", empty.Highlight.ID);
		Assert.Null(empty.Arrow);
		Assert.Empty(empty.Messages);
		Assert.Empty(empty.Requirements);
		// An empty string yields no guides rather than failing to parse.
		Assert.Empty(Load<Guide, GuideMapper>(string.Empty));
	}

	[Fact]
	public void TutorialsReadCompletionStepsAndTheUnlockFlag()
	{
		// The second tutorial has nothing but an empty completion element, which pins every
		// default.
		List<Tutorial> tutorials = Load<Tutorial, TutorialMapper>("<tutorials><tutorial><id>1</id><name>Intro</name>"
			+ "<completion><flagreq id='done' key='intro' value='1'/></completion>" + Step
			+ "<step><unlock_ui/></step></tutorial><tutorial><completion/></tutorial></tutorials>");

		Assert.Equal(2, tutorials.Count);
		Tutorial intro = tutorials[0];
		Assert.Equal("Intro", intro.Name);
		TutorialFlagReq done = Assert.Single(intro.Completion);
		Assert.Equal("done|intro|1|", string.Join("|", done.ID, done.Key, done.Value, done.Popup));
		AssertStep(intro.Steps[0]);
		// The unlock flag is true only for a step holding the unlock_ui element, which needs no
		// value.
		Assert.False(intro.Steps[0].UnlockUI);
		Assert.True(intro.Steps[1].UnlockUI);
		// Without an id element, the id reads as 0 and the name as an empty string.
		Assert.Equal(0, tutorials[1].ID);
		Assert.Equal(string.Empty, tutorials[1].Name);
		Assert.Empty(tutorials[1].Completion);
		Assert.Empty(tutorials[1].Steps);
		Assert.Empty(Load<Tutorial, TutorialMapper>(string.Empty));
	}

	[Fact]
	public void ItemsReadTheirPicturesAndCard()
	{
		List<Item> items = Load<Item, ItemMapper>("<items><item><id>9</id><name>Dust</name><description>Shiny</description>"
			+ "<picture>p</picture><large_picture>pl</large_picture><web_picture>pw</web_picture><give_card>12</give_card></item>"
			+ "<item><id>10</id></item><other><id>11</id></other></items>");

		// The other element is skipped, so only item elements become items.
		Assert.Equal(2, items.Count);
		Assert.Equal("9|Dust|Shiny|p|pl|pw|12", string.Join("|", items[0].ID, items[0].Name, items[0].Desc, items[0].picture, items[0].pictureLG, items[0].webPicture, items[0].giveCard));
		// Missing text fields read as empty strings and a missing give_card reads as 0.
		Assert.Equal("10||||||0", string.Join("|", items[1].ID, items[1].Name, items[1].Desc, items[1].picture, items[1].pictureLG, items[1].webPicture, items[1].giveCard));
	}

	[Fact]
	public void NewsUpdatesReadThePictureOnlyUnderItsCapitalName()
	{
		// The second update has only a lowercase picture element.
		List<NewsUpdate> news = Load<NewsUpdate, NewsUpdateMapper>("<news><update><id>3</id><date>2024-05-01</date><title>Patch</title>"
			+ "<Picture>banner</Picture><text>Fixes</text></update><update><id>4</id><picture>lower</picture></update></news>");

		Assert.Equal("3|2024-05-01|Patch|banner|Fixes", string.Join("|", news[0].ID, news[0].Date, news[0].Title, news[0].Picture, news[0].Text));
		// The lowercase picture is ignored, leaving every field but the id empty.
		Assert.Equal("4||||", string.Join("|", news[1].ID, news[1].Date, news[1].Title, news[1].Picture, news[1].Text));
	}

	[Fact]
	public void RecipesExpandCardCopiesAndLetAFlaggedResourceNameTheRequiredCard()
	{
		// The resources mix cards, one card flagged with display_req, an item and a card with
		// number 0. The second recipe has no resources.
		List<Recipe> recipes = Load<Recipe, RecipeMapper>("<recipes><fusion_recipe><card_id>100</card_id><card_req>50</card_req>"
			+ "<resource card_id='12' number='2'/><resource card_id='13' number='1' display_req='1'/>"
			+ "<resource item_id='7' number='4'/><resource card_id='14' number='0'/></fusion_recipe>"
			+ "<fusion_recipe><card_id>101</card_id><card_req>51</card_req></fusion_recipe></recipes>");

		Recipe recipe = recipes[0];
		Assert.Equal(100, recipe.ID);
		// The resource flagged with display_req names the required card, in place of card_req.
		Assert.Equal(13, recipe.requiredCard);
		// These three asserts pin the order and count of the card entries built from the
		// resources, so any change to how copies expand shows up here.
		Assert.Equal(2, recipe.cardResources.Count(p => p.Value == 1));
		Assert.Equal(new KeyValuePair<int, int>(12, 2), recipe.cardResources[2]);
		Assert.Equal(3, recipe.cardResources.Count);
		Assert.Equal(new[] { new KeyValuePair<int, int>(7, 4) }, recipe.itemResources);
		// With no flagged resource, card_req gives the required card.
		Assert.Equal(51, recipes[1].requiredCard);
		Assert.Empty(recipes[1].cardResources);
	}

	[Fact]
	public void ReinforceGroupsKeepTheirCardsInOrder()
	{
		ReinforceGroup group = Assert.Single(Load<ReinforceGroup, ReinforceMapper>(
			"<reinforce><reinforce_group><commander_id>8</commander_id><card>3</card><card>1</card><card>3</card></reinforce_group></reinforce>"));

		Assert.Equal(8, group.ID);
		// Cards keep their file order, and repeats are kept.
		Assert.Equal(new[] { 3, 1, 3 }, group.cards);
	}

	[Fact]
	public void SkillTypesReadTheirTextsIconAndFlags()
	{
		// The second skill type has only an id and a hidden value of -1, so it tests the defaults.
		List<SkillType> skills = Load<SkillType, SkillTypeMapper>("<skills><skillType><id>strike</id><name>Strike</name><desc>d</desc>"
			+ "<desc_all>da</desc_all><desc_faction>df</desc_faction><desc_all_faction>daf</desc_all_faction><anim>an</anim>"
			+ "<target_anim>ta</target_anim><sound>s</sound><icon>blade</icon><icon_bundle>2</icon_bundle><order>4</order><hidden>1</hidden>"
			+ "<vfx_location>head</vfx_location><status_flag>stun</status_flag><status_flag>stun</status_flag></skillType>"
			+ "<skillType><id>heal</id><hidden>-1</hidden></skillType></skills>");

		SkillType strike = skills[0], heal = skills[1];
		Assert.Equal("strike|Strike|d|da|df|daf|an|ta|s|head", string.Join("|", strike.SkillTypeID, strike.Name, strike.Desc, strike.DescAll,
			strike.DescFaction, strike.DescAllFaction, strike.Anim, strike.TargetAnim, strike.Sound, strike.Location));
		Assert.Equal("blade", strike.IconAsset.Name);
		Assert.Equal(2, strike.IconAsset.Bundle);
		Assert.Equal(4, strike.Order);
		// Hidden 1 reads as true here, and -1 reads as false below.
		Assert.True(strike.Hidden);
		Assert.Equal(new[] { "stun", "stun" }, strike.StatusFlags);
		// A skill type without an icon gets the icon name "arcane_shot" with bundle 0.
		Assert.Equal("arcane_shot", heal.IconAsset.Name);
		Assert.Equal(0, heal.IconAsset.Bundle);
		Assert.Equal(0, heal.Order);
		Assert.False(heal.Hidden);
		Assert.Equal(string.Empty, heal.Location);
		Assert.Empty(heal.StatusFlags);
		Assert.Empty(Load<SkillType, SkillTypeMapper>(string.Empty));
	}

	[Fact]
	public void StarTypesFromADocumentRefreshToTheSameList()
	{
		// Here the provider is built from a parsed XmlDocument rather than from text.
		StaticDataProvider<StarType, StarTypeMapper> stars = new StaticDataProvider<StarType, StarTypeMapper>(
			"<stars><star_type><id>1</id><name>Bronze</name><desc>b</desc></star_type><star_type><id>2</id></star_type></stars>".ToXmlDoc());
		// Refresh must leave the models as SelectAll and FindByID see them after construction.
		stars.Refresh();

		List<StarType> all = stars.SelectAll();
		Assert.Equal("1|Bronze|b", string.Join("|", all[0].ID, all[0].Name, all[0].Desc));
		Assert.Equal("2||", string.Join("|", all[1].ID, all[1].Name, all[1].Desc));
		// FindByID returns the same model instance that SelectAll listed, and null for an unknown
		// id.
		Assert.Same(all[1], stars.FindByID(2));
		Assert.Null(stars.FindByID(3));
	}

	[Fact]
	public void UnitTypesReadTheirIconWithoutADefaultName()
	{
		List<UnitType> units = Load<UnitType, UnitTypeMapper>("<units><unitType><id>4</id><name>Beast</name><icon>paw</icon>"
			+ "<icon_bundle>6</icon_bundle><hidden>2</hidden></unitType><unitType><id>5</id></unitType></units>");

		// Hidden 2 reads as true.
		Assert.Equal("4|Beast|paw|6|True", string.Join("|", units[0].ID, units[0].Name, units[0].IconAsset.Name, units[0].IconAsset.Bundle, units[0].Hidden));
		// Unlike skill types, a unit type without an icon keeps an empty icon name.
		Assert.Equal("5|||0|False", string.Join("|", units[1].ID, units[1].Name, units[1].IconAsset.Name, units[1].IconAsset.Bundle, units[1].Hidden));
	}
}
