/*
 * Swaps the image on the assigned 2D Toolkit sprite through the sprite manager, and does nothing
 * when no sprite is assigned.
 */
using UnityEngine;

public class UICardIconSetter : MonoBehaviour {
	[SerializeField] tk2dBaseSprite icon;

	public void SetIcon(TSprite iconType, string name, int bundle = 0) {
		if (icon != null) {
			Managers.Sprite.SwapSprite(icon, iconType, name, bundle);
		}
	}
    public void TestCallback()
    {
        
    }
}
