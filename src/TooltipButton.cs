/*
 * Holds an icon name, title and description in serialized fields and, when tapped, opens the
 * shared tooltip popup with them using the UI sprite type.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Tyrant;


public class TooltipButton : MonoBehaviour
{
	/// <summary>
	/// FormerlySerializedAs keeps values saved under the older field names.
	/// </summary>
	[SerializeField]
	[FormerlySerializedAs("iconName")]
	private string _iconName;
	[SerializeField]
	[FormerlySerializedAs("name")]
	private string _name;
	[SerializeField]
	[FormerlySerializedAs("desc")]
	public string _desc;

    public void onTapTooltip()
	{
		Managers.ScreenMgr.Tooltip.showTooltip(_iconName, TSprite.UI, _name, _desc);
	}
}
