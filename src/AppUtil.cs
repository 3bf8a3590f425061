/*
 * Helpers for the game's objects: a prefab's live copy made under a parent.
 */
using UnityEngine;

namespace Synapse.Utils
{
	public static class AppUtil
	{
		public static T CreatePrefab<T>(Transform parent, T prefab) where T : Component
		{
			return Object.Instantiate(prefab, parent);
		}
	}
}
