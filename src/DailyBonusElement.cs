/*
 * Shows one day's reward in the daily bonus grid and reports taps on it. The grid passes each
 * slot's index and data to UpdateElement, which stores both and redraws through Refresh. OnTapped
 * later reads the same stored data to broadcast a detail request. Each of the two methods picks a
 * single reward kind by testing the fields in its own fixed order, so only the first positive
 * field it meets counts.
 */
using UnityEngine;

public class DailyBonusElement : GridElement
{
    [SerializeField]
    tk2dBaseSprite sprite;

    [SerializeField]
    GameObject shadow;

    [SerializeField]
    tk2dTextMesh quantityLabel;


    ServiceDailyBonusRewardData _bonusData;
    int index;
    
    /// <summary>
    /// Receives the data object from the grid and displays it.
    /// </summary>
    public override void UpdateElement(int index, DorvaDex.Data.DataObject data)
    {
        base.UpdateElement(index, data);
        this.index = index;
        // Data of any other type leaves _bonusData null and skips the redraw, so the element keeps
        // whatever it showed before.
        _bonusData = data as ServiceDailyBonusRewardData;
        if (_bonusData != null)
        {
            Refresh();
        }
    }

    /// <summary>
    /// Displays the element with its reward type and data.
    /// </summary>
    private void Refresh()
    {
        // These are the defaults when no field matches: an empty icon name, bundle 0, quantity 0
        // (so no label) and normal scale.
        string icon = string.Empty;
        int iconBundle = 0;
        int quantity = 0;
        float scale = 1f;

        // Determine which type of bonus this element represents
        if (_bonusData.HC > 0)
        {
            icon = "icon_shard";
            iconBundle = 0;
            quantity = _bonusData.HC;
        }
        else if (_bonusData.SC > 0)
        {
            icon = "icon_gold";
            iconBundle = 0;
            quantity = _bonusData.SC;
        }
        else if (_bonusData.CardID > 0)
        {
            icon = "icon_card";
            iconBundle = 0;
            // A card reward always counts as 1, which the label rule below shows as no number.
            quantity = 1;
        }
        else if (_bonusData.SP > 0)
        {
            icon = "icon_store";
            iconBundle = 0;
            quantity = _bonusData.SP;
        }
        else if (_bonusData.ItemID != 0)
        {
            // Item rewards take their icon and bundle from the inventory item. If the item is not
            // found, the icon stays empty but the quantity is still set.
            ServiceItemData item = Managers.Inventory.GetItem(_bonusData.ItemID);
            if (item != null)
            {
                icon = item.Icon;
                iconBundle = item.IconBundle;
            }
            quantity = _bonusData.Quantity;
            // Item icons are drawn at half size; every other kind keeps scale 1.
            scale = 0.5f;
        }

        // Slots whose grid index is below the claimed count get the shadow. For example, with 3
        // claimed, indices 0 to 2 are shaded and index 3 onward are not.
        shadow.SetActive(index < Managers.DailyBonus.GetNumberOfClaimedBonuses());
        // Quantities of 0 or 1 show an empty label, so only amounts of 2 or more display a number.
        quantityLabel.text = quantity <= 1 ? string.Empty : quantity.ToString();
        Managers.Sprite.SwapSprite(sprite,TSprite.UI, icon, iconBundle);
        sprite.scale = Vector3.one * scale;
    }

    /// <summary>
    /// Called when the user taps on this element.
    /// </summary>
    public void OnTapped()
    {
        // Uses the data from the last UpdateElement. Currency rewards broadcast a fixed detail
        // number, cards broadcast their ID and level, and items broadcast their own item ID.
        if (_bonusData.HC > 0)
        {
            Messenger<int>.Broadcast("SHOW_ITEM_DETAIL", 2);
        }
        else if (_bonusData.SC > 0)
        {
            Messenger<int>.Broadcast("SHOW_ITEM_DETAIL", 1);
        }
        else if (_bonusData.SP > 0)
        {
            Messenger<int>.Broadcast("SHOW_ITEM_DETAIL", 4);
        }
        else if (_bonusData.CardID > 0)
        {
            Messenger<int, int>.Broadcast("CARD_LEVEL_SELECTED", _bonusData.CardID, _bonusData.CardLevel);
        }
        else if (_bonusData.ItemID != 0)
        {
            Messenger<int>.Broadcast("SHOW_ITEM_DETAIL", _bonusData.ItemID);
        }
    }
}
