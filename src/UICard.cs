/*
 * A card shown on screen: it shows the card the player owns that it was loaded with.
 */
using UnityEngine;

public class UICard : MonoBehaviour
{
	public ServiceCardData Data { get; private set; }

	public void LoadCard(ServiceCardData card)
	{
		Data = card;
	}
}
