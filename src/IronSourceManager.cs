/*
 * Connects the game to the ironSource offerwall. ShowOfferwall asks the SDK to show the wall and
 * also shows a loading popup. The SDK's opened callback closes that popup again, and so does the
 * failed callback, which also reports the failure on screen. Enabling the component subscribes to
 * player-setting messages and SDK events, and disabling removes each one. A changed user ID
 * registers the player with the SDK and initializes the offerwall unit.
 */
using Newtonsoft.Json;
using DorvaDex;
using UnityEngine;

public class IronSourceManager : GameManager {
  [SerializeField]
  private string CommanderName = "goblinmerchant";

  [SerializeField]
  [ResourcePath]
  private string offerwallPopupPath;
  private Popup offerwallPopup;

  private string _lastSetUserId;

  public override void Startup() {
    _status = TManagerStatus.Started;
  }

  public override void Shutdown() {
    _status = TManagerStatus.Shutdown;
  }

  public void ShowOfferwall() {
    IronSource.Agent.showOfferwall();

    // The popup is loaded from offerwallPopupPath only when none is cached. Later calls reopen the
    // cached instance.
    if (offerwallPopup != null) {
      AbstractManagers.Popup.OpenPopup(offerwallPopup);
    } else {
      offerwallPopup = AbstractManagers.Popup.LoadPopup(offerwallPopupPath);
    }
  }

  void OnEnable() {
    Messenger.AddListener("PLAYER_SETTING_UPDATED", OnPlayerSettingUpdated);

    IronSourceEvents.onOfferwallOpenedEvent += OfferwallOpened;
    IronSourceEvents.onOfferwallClosedEvent += OfferwallClosed;
    IronSourceEvents.onOfferwallShowFailedEvent += OfferwallShowFailed;
    IronSourceEvents.onOfferwallAdCreditedEvent += OfferwallAdCredited;
    IronSourceEvents.onGetOfferwallCreditsFailedEvent += GetOfferwallCreditsFailed;
    IronSourceEvents.onOfferwallAvailableEvent += OfferwallAvailable;
  }

  void OnDisable() {
    Messenger.RemoveListener("PLAYER_SETTING_UPDATED", OnPlayerSettingUpdated);

    IronSourceEvents.onOfferwallOpenedEvent -= OfferwallOpened;
    IronSourceEvents.onOfferwallClosedEvent -= OfferwallClosed;
    IronSourceEvents.onOfferwallShowFailedEvent -= OfferwallShowFailed;
    IronSourceEvents.onOfferwallAdCreditedEvent -= OfferwallAdCredited;
    IronSourceEvents.onGetOfferwallCreditsFailedEvent -= GetOfferwallCreditsFailed;
    IronSourceEvents.onOfferwallAvailableEvent -= OfferwallAvailable;
  }

  private void OnApplicationPause(bool isPaused) {
    IronSource.Agent.onApplicationPause(isPaused);
  }

  private void OnPlayerSettingUpdated() {
    // string.Compare returns 0 for equal strings, including two nulls, so an unchanged ID skips
    // initialization. The first non-null ID always differs from the initial null.
    if (string.Compare(_lastSetUserId, Managers.Player.UserID) == 0) {
      return;
    }

    _lastSetUserId = Managers.Player.UserID;
    IronSource.Agent.setUserId(_lastSetUserId);
    IronSource.Agent.init(AppInfo.IronSourceAppKey, IronSourceAdUnits.OFFERWALL);
    IronSource.Agent.validateIntegration();
  }

  void OfferwallOpened() {
    // Closes the loading popup once the wall is shown. This is skipped when no popup was loaded.
    if (offerwallPopup) AbstractManagers.Popup.ClosePopup(offerwallPopup);
  }

  void OfferwallClosed() {

  }

  void OfferwallShowFailed(IronSourceError error) {
    Managers.ScreenMgr.Say($"Offerwall show failed: {error.getCode()}/{error.getErrorCode()}-{error.getDescription()}");
    if (offerwallPopup) AbstractManagers.Popup.ClosePopup(offerwallPopup);
  }

  void OfferwallAdCredited(System.Collections.Generic.Dictionary<string, object> dict) {

  }

  void GetOfferwallCreditsFailed(IronSourceError error) {

  }

  void OfferwallAvailable(bool canShowOfferwall) {

  }
}
