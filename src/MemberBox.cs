/*
 * Fills one swipe-list row for a guild member from a ServiceGuildMemberData, including the badge,
 * activity icon, rank, name, level, GP and time since last activity, and shows the invite or
 * uninvite button according to isInvited. Taps are ignored while _isSide is set. Invite and
 * uninvite call Managers.Guild and flip the buttons at once, without waiting for a reply. Tapping
 * the row sends the member to the parent Popup's "OnMemberTapped".
 */
using UnityEngine;
using DorvaDex;

public class MemberBox : SwipeElement
{
	[SerializeField]
	tk2dSprite badgeIcon;
	[SerializeField]
	tk2dSprite onlineIcon;
	[SerializeField]
	tk2dTextMesh nameLabel;
	[SerializeField]
	tk2dTextMesh rankLabel;
	[SerializeField]
	tk2dTextMesh levelLabel;
	[SerializeField]
	tk2dTextMesh lastActivityLabel;
    [SerializeField]
    tk2dTextMesh gpLabel;
	[SerializeField]
	GameObject inviteButton;
	[SerializeField]
	GameObject uninviteButton;

	ServiceGuildMemberData memberData;

	public override void UpdateElement(int index, DorvaDex.Data.DataObject data)
	{
		_index = index;
		memberData = data as ServiceGuildMemberData;
		var rank = Managers.PvpRanks.GetRank(memberData.pvpLevel);
		badgeIcon.gameObject.SetActive(rank != null);
		if (rank != null)
		{
			Managers.Sprite.SwapSprite(badgeIcon, TSprite.UI, rank.Image, 0);
		}
		Managers.Sprite.SwapSprite(onlineIcon, TSprite.UI, Managers.Guild.GetActivityIcon(memberData.lastUpdateTime), 0);
		if (rankLabel != null)
		{
			// Members with rank 0 or below get no rank label.
			rankLabel.gameObject.SetActive(memberData.rank > 0);
			rankLabel.localizationKey = Managers.Guild.getRankName(memberData.rank);
		}
		nameLabel.localizationKey = memberData.name;
		levelLabel.text = memberData.pvpLevel.ToString();
		// Groups thousands, so 12345 shows as "12,345" under the current culture's separator.
		gpLabel.text = memberData.gpEarned.ToString("#,##0");
		// Elapsed seconds since lastUpdateTime, turned into rough "time ago" text.
		lastActivityLabel.text = AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_time_AGO, FormatUtils.TimeBallpark(AbstractManagers.GameTime.seconds - memberData.lastUpdateTime));
		if (inviteButton != null)
		{
			inviteButton.SetActive(!memberData.isInvited);
		}
		if (uninviteButton != null)
		{
			uninviteButton.SetActive(memberData.isInvited);
		}
	}

	public void OnRecruitTapped()
	{
		if (_isSide)
		{
			return;
		}
		if (memberData == null)
		{
			return;
		}
		Managers.Audio.PlaySound("ui_on");
		Managers.Guild.invitePlayer(memberData.userID);

		if (inviteButton != null)
		{
			inviteButton.SetActive(false);
		}
		if (uninviteButton != null)
		{
			uninviteButton.SetActive(true);
		}
	}

	public void OnUninviteTapped()
	{
		if (_isSide)
		{
			return;
		}
		if (memberData == null)
		{
			return;
		}
		Managers.Audio.PlaySound("ui_off");
		Managers.Guild.uninvitePlayer(memberData.userID);
		if (inviteButton != null)
		{
			inviteButton.SetActive(true);
		}
		if (uninviteButton != null)
		{
			uninviteButton.SetActive(false);
		}
	}

	public override void OnTapped()
	{
		if (_isSide)
		{
			return;
		}
		Managers.Audio.PlaySound("ui_on");
		var popup = GetComponentInParent<Popup>();
		if (popup != null)
		{
			popup.SendMessage("OnMemberTapped", memberData, SendMessageOptions.DontRequireReceiver);
		}
    }
}
