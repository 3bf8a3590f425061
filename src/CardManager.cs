/*
 * The cards' rules the screens ask for: how strongly each rarity shows and the sound it plays.
 * Rarity r reads entry r-1 of the tables, which the scene fills.
 */
using UnityEngine;

public class CardManager : BasicManager
{
	[SerializeField] float[] rarityDropWeights;
	[SerializeField] string[] raritySFX;

	/// <summary>
	/// The rarity's drop weight; 0 for a rarity with none.
	/// </summary>
	public float GetRarityDropWeight(int rarity)
	{
		return rarity > 0 && rarity <= rarityDropWeights.Length ? rarityDropWeights[rarity - 1] : 0f;
	}

	/// <summary>
	/// The name of the rarity's sound effect; null for a rarity with none.
	/// </summary>
	public string GetRaritySFX(int rarity)
	{
		return rarity > 0 && rarity <= raritySFX.Length ? raritySFX[rarity - 1] : null;
	}
}
