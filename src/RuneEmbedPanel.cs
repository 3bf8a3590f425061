/*
 * The panel that embeds runes in a card: it works on the card it is set to.
 */
using UnityEngine;

public class RuneEmbedPanel : MonoBehaviour
{
	public ServiceCardData Unit { get; private set; }

	public void SetUnitTo(ServiceCardData unit)
	{
		Unit = unit;
	}
}
