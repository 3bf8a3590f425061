/*
 * Public hooks that turn a card rarity or a clip name into a screen shake or a sound through the
 * shared managers.
 */
using UnityEngine;

public class UIAnimationEventUtils : MonoBehaviour
{

	public void ShakeScreenFromRarity(int rarity)
	{
		var rarityWeight = Managers.Card.GetRarityDropWeight(rarity);

		// The second argument grows with rarity: rarity 3 passes 0.3.
		Managers.ScreenMgr.ShakeScreen(rarityWeight, rarity * .1f);
	}

	public void PlayAudioClipFromRarity(int rarity)
	{
		var rarityKey = Managers.Card.GetRaritySFX(rarity);

		if ( !string.IsNullOrEmpty(rarityKey) )
		{
			Managers.Audio.PlaySound(rarityKey);
		}
	}

	public void PlayAudioClip(string clipName)
	{
		if ( !string.IsNullOrEmpty(clipName) )
		{
			Managers.Audio.PlaySound(clipName);
		}
	}
}
