/*
 * Shows, hides and positions a map marker for the current guild war event and routes taps to a
 * screen or popup. While enabled, war-data updates and location changes re-run Refresh, which also
 * starts a repeating timer so the marker follows the game clock.
 */
using UnityEngine;
using static DorvaDex.AbstractManagers;

public class MapWarButton : MonoBehaviour
{
	[SerializeField]
	AssetPrefab prefab;

	ServiceGuildWarsEventData eventData;
	private LocalTimer _timer;
	int _currentLocation;
	bool? _isCurrentlyActive = null;

	// Use this for initialization
	void OnEnable ()
	{
		// Seeded here so Refresh has a location to compare before any CHANGE_LOCATION message.
		_currentLocation = Managers.Player.CurrentLocationID;
		Managers.Guild.updateWars();
		Refresh ();
		Messenger.AddListener("GUILD_WARS_UPDATED", Refresh);
		Messenger<int>.AddListener("CHANGE_LOCATION", ChangeLocation);
	}

	void OnDisable () {
		Messenger.RemoveListener("GUILD_WARS_UPDATED", Refresh);
		Messenger<int>.RemoveListener("CHANGE_LOCATION", ChangeLocation);
	}

	void ChangeLocation(int location) {
		Debug.Log("ChangeLocation");
		_currentLocation = location;
		Refresh ();
	}

	void Refresh() {
		// Added only on the first Refresh, then set to call Refresh by name every second.
		if ( _timer == null ) {
			_timer = gameObject.AddComponent<LocalTimer>();
			_timer.NotifyMethod = "Refresh";
			_timer.Interval = 1f;
			_timer.RunOnce = false;
			_timer.StartTimer();
		}

		eventData = Managers.Guild.warsEventData;
		// Hidden with no event, another location, or game time outside StartTime to EndTime.
		if ( null == eventData || 
			eventData.LocationID != _currentLocation ||
			eventData.StartTime > GameTime.seconds ||
			eventData.EndTime < GameTime.seconds )
		{
			Debug.Log("No Guild War Event");
			prefab.gameObject.SetActive(false);
		} else if ( eventData.TrackingEndTime > GameTime.seconds ) {
			Debug.Log ("Guild War Event is active: " + eventData.NodeActivePrefab);
			prefab.gameObject.SetActive(true);
			prefab.LoadAsset(eventData.NodeActivePrefab, eventData.NodeBundle, string.Empty);
			transform.position = new Vector3(this.eventData.LocationX, this.eventData.LocationY);
		} else {
			Debug.Log ("Guild War Event is inactive: " + eventData.NodeInactivePrefab);
			prefab.gameObject.SetActive(true);
			prefab.LoadAsset(eventData.NodeInactivePrefab, eventData.NodeBundle, string.Empty);
			transform.position = new Vector3(this.eventData.LocationX, this.eventData.LocationY);
		}
	}

	public void OnTapped(){
		// Uses data cached by the last Refresh.
		if ( eventData.StartTime <= GameTime.seconds && eventData.TrackingEndTime > GameTime.seconds) {
			Managers.ScreenMgr.NavigateTo (TScreen.GuildWars, false, string.Empty);
		} else {
			Managers.ScreenMgr.EventInfoPopup.OpenPopup<EventInfoPopup>().LoadEvent(this.eventData);
		}
	}
}
