/*
 * Top-of-screen toast. Say sets the labels, shows the confirm and deny buttons only when their
 * callbacks are given, and restarts one coroutine that moves the camera anchor offset between 0
 * and DropDistance. The coroutine first brings any toast already showing back to 0, then moves to
 * full offset and waits out the duration while updating the timer text, then returns to 0. Confirm
 * and deny set the duration to zero, which ends the wait early.
 */
using UnityEngine;
using System.Collections;

public class ToastNotif : MonoBehaviour
{//Top of screen notifications
	public tk2dTextMesh Title;
	public tk2dTextMesh Desc;
	public tk2dTextMesh Timer;
	public tk2dCameraAnchor Anchor;
	public float DropDistance;
	public float DropSpeed;
	public float NotifTime;
	public GameObject ConfirmButton;
	public GameObject DenyButton;
	/// <summary>
	/// 0 is the resting offset and 1 the full DropDistance; the value carries between calls, so a
	/// new Say starts from wherever the previous toast stopped.
	/// </summary>
	private float _dropPercentage;
	private float _currentNotifTime;
	private long _notifEndTime;

	private System.Action onConfirm;
	private System.Action onDeny;
	private System.Action onTap;

	public void Say(string title, string desc, float seconds = 0, bool showTimer = false, System.Action tapped = null, System.Action confirm = null, System.Action deny = null)
	{
		onTap = tapped;
		onConfirm = confirm;
		if(ConfirmButton != null)
		{
			ConfirmButton.SetActive(onConfirm != null);
		}
		onDeny = deny;
		if(DenyButton != null)
		{
			DenyButton.SetActive(onDeny != null);
		}

		// Zero or negative seconds fall back to NotifTime.
		_currentNotifTime = !(seconds > 0f) ? NotifTime : seconds;
		// The end time uses whole seconds only, e.g. 3.7 becomes 3.
		_notifEndTime = DorvaDex.AbstractManagers.GameTime.seconds + (int)_currentNotifTime;
		Timer.gameObject.SetActive(showTimer);
		gameObject.SetActive(true);
		Title.localizationKey = title;
		Desc.localizationKey = desc;
		// Stops the previous toast's coroutine so only one sequence moves the anchor.
		StopAllCoroutines ();
		StartCoroutine(Toast());
	}

	IEnumerator Toast()
	{
		var anchorOffset = Anchor.AnchorOffsetPixels;

		//Drop
		while(_dropPercentage > 0f)
		{
			_dropPercentage = Mathf.MoveTowards(_dropPercentage, 0f, DropSpeed * Time.deltaTime);
			anchorOffset.y = _dropPercentage * DropDistance;
			Anchor.AnchorOffsetPixels = anchorOffset;
			UpdateTimer();
			yield return null;
		}

		//Pop
		while(_dropPercentage < 1f)
		{
			_dropPercentage = Mathf.MoveTowards(_dropPercentage, 1f, DropSpeed * Time.deltaTime);
			anchorOffset.y = _dropPercentage * DropDistance;
			Anchor.AnchorOffsetPixels = anchorOffset;
			UpdateTimer();
			yield return null;
		}

		//Wait
		var time = 0f;
		while(time < _currentNotifTime)
		{
			time += Time.deltaTime;
			UpdateTimer();
			yield return null;
		}

		//Drop
		while(_dropPercentage > 0f)
		{
			_dropPercentage = Mathf.MoveTowards(_dropPercentage, 0f, DropSpeed * Time.deltaTime);
			anchorOffset.y = _dropPercentage * DropDistance;
			Anchor.AnchorOffsetPixels = anchorOffset;
			UpdateTimer();
			yield return null;
		}
	}

	void UpdateTimer()
	{
		Timer.text = FormatUtils.TimeConcise(_notifEndTime - DorvaDex.AbstractManagers.GameTime.seconds);
	}
	
	public void OnNotifTapped()
	{
		if (onTap != null)
		{
			onTap();
		}
	}

	void OnConfirmTapped()
	{
		// The wait loop ends at its next check, but the move back to 0 still plays.
		_currentNotifTime = 0f;
		if (onConfirm != null)
		{
			onConfirm();
		}
	}

	void OnDenyTapped()
	{
		_currentNotifTime = 0f;
		if (onDeny != null)
		{
			onDeny();
		}
	}
}
