/*
 * Tells about an event: the time it has left, and its panels (such as "info" and "rewards"), one
 * shown at a time.
 */
using UnityEngine;
using DorvaDex;

public class EventInfoPopup : Popup
{
	public tk2dTextMesh timeLabel;
	public GameObject[] panels;

	public ServiceEventData Event { get; private set; }

	public void LoadEvent(ServiceEventData eventData)
	{
		Event = eventData;
		timeLabel.text = AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_time_LEFT, FormatUtils.TimeConcise(eventData.EndTime - AbstractManagers.GameTime.seconds));
	}

	/// <summary>
	/// Shows the panel of that name and hides the others.
	/// </summary>
	public void SetCurrentPanel(string panel)
	{
		foreach (GameObject each in panels)
		{
			each.SetActive(each.name == panel);
		}
	}
}
