/*
 * Parses the reply to an upgrade purchase into refreshed user data, the current store packs and
 * promo cards, and the deck slot upgrade priced under the wb and gold keys. Both lists start empty
 * and hold only entries present in the JSON. Both deck slot upgrades default to an empty
 * ServiceUpgradeData and are replaced only when the matching key exists.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class BuyUpgradeResponse : GameServiceResponse
{
    public ServiceUserData						UserData			{ get; set; }
    public List<ServiceStorePackData>			StorePacks			{ get; set; }
    public List<ServicePromoCardData> 			PromoCards			{ get; set; }
    public ServiceUpgradeData 					DeckSlotWBUpgrade	{ get; set; }
    public ServiceUpgradeData 					DeckSlotGoldUpgrade	{ get; set; }

    public BuyUpgradeResponse () : base()
    {

    }

    public BuyUpgradeResponse(JSONObject json) : base(json)
    {
        UserData = new ServiceUserData(json.GetField("user_data"));

        StorePacks = new List<ServiceStorePackData>();
        if (json.HasField("store_packs"))
        {
            foreach (JSONObject storePackWrapper in json.GetField("store_packs").list)
            {
                // Entries that test false are skipped rather than parsed.
                if (storePackWrapper)
                {
                    StorePacks.Add(new ServiceStorePackData(storePackWrapper));
                }
            }
        }

        PromoCards = new List<ServicePromoCardData>();
        if (json.HasField("promo_cards"))
        {
            foreach (JSONObject promoCardJson in json.GetField("promo_cards").list)
            {
                if (promoCardJson)
                {
                    PromoCards.Add(new ServicePromoCardData(promoCardJson));
                }
            }
        }

	    DeckSlotWBUpgrade = new ServiceUpgradeData();
	    DeckSlotGoldUpgrade = new ServiceUpgradeData();
		if (json.HasField("store_upgrades"))
		{
			JSONObject upgrades = json.GetField("store_upgrades");
			// Deck slot prices sit under the key "2" of store_upgrades, and each price variant is
			// read on its own.
			JSONObject deckSlotsUpgradeJson = upgrades.GetField("2");

			if (deckSlotsUpgradeJson.HasField("wb")) 
			{
				DeckSlotWBUpgrade = new ServiceUpgradeData(deckSlotsUpgradeJson.GetField("wb"));
			}

			if (deckSlotsUpgradeJson.HasField("gold")) 
			{
				DeckSlotGoldUpgrade = new ServiceUpgradeData(deckSlotsUpgradeJson.GetField("gold"));
			}
	    }
	}
}
