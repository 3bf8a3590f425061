/*
 * Each time the popup is enabled, it fills its grid with the month's daily rewards, sets the
 * month's title and description, and claims today's bonus if one is waiting; while it stays
 * enabled, it redraws the countdown to the next day every frame.
 */
using UnityEngine;
using static DorvaDex.AbstractManagers;

public class DailyBonusPopup : Popup
{
    [SerializeField]
    PagedGrid rewardsGrid;

    [SerializeField]
    tk2dTextMesh titleLabel;

    [SerializeField]
    tk2dTextMesh descLabel;

    [SerializeField]
    tk2dTextMesh nextRewardTimerLabel;

    
    /// <summary>
    /// Displays the rewards and a countdown timer.
    /// </summary>
    void OnEnable()
    {
        base.OpenPopup();
        // The rewards are converted to ServiceDailyBonusRewardData, the type each grid element
        // casts its data to.
        rewardsGrid.RefreshData(DorvaDex.Data.DataObject.convertDataList<ServiceDailyBonusRewardData>(Managers.DailyBonus.GetRewards()));
        titleLabel.text = DorvaDex.AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_MON_DAILY_BONUSES, DorvaDex.AbstractManagers.Localization.GetMonthName());
        descLabel.text = DorvaDex.AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_DAILY_BONUS_DESC, DorvaDex.AbstractManagers.Localization.GetMonthName());

        // ClaimBonus runs only when a bonus is available, so opening the popup with nothing
        // available claims nothing.
        if (Managers.DailyBonus.HasBonusAvailable())
        {
            Managers.DailyBonus.ClaimBonus();
        }
    }

    /// <summary>
    /// Updates the countdown timer.
    /// </summary>
    void Update()
    {
        // This runs every frame while enabled, so the label follows the remaining time without a
        // separate timer.
        nextRewardTimerLabel.text = FormatUtils.TimeConcise(Managers.DailyBonus.GetTimeUntilNextDay());
    }
}
