/// <summary>
/// Declares a callback delegate for each purchase, store, crafting and ranking response type here.
/// Each delegate takes the matching parsed response object and returns nothing.
/// </summary>
public delegate void CallbackBuyPack(BuyPackResponse response);

public delegate void CallbackBuyRefill(BuyRefillResponse response);

public delegate void CallbackBuyStorePromoItem(BuyStorePromoItemResponse response);

public delegate void CallbackBuyUpgrade(BuyUpgradeResponse response);

public delegate void CallbackCraftItem(CraftItemResponse response);

public delegate void CallbackGetPurchaseIdentifiers(GetPurchaseIdentifiersResponse response);

public delegate void CallbackGetRanking(GetRankingResponse response);

public delegate void CallbackGetStoreData(GetStoreDataResponse response);

public delegate void CallbackVerifyPurchase(VerifyPurchaseResponse response);
