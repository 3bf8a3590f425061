/*
 * The panel that upgrades and fuses a card: it works on the card it is set to.
 */
using UnityEngine;

public class FusePopup : MonoBehaviour
{
	public ServiceCardData Unit { get; private set; }

	public void SetUnitTo(ServiceCardData unit)
	{
		Unit = unit;
	}
}
