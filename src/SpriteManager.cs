/*
 * The game's pictures: sprites shown from the game's sprite collections and bundles.
 */
using UnityEngine;

public class SpriteManager : BasicManager
{
	/// <summary>
	/// Shows the named picture on the sprite. The type and bundle say where the art lives; the
	/// sprite's collection holds the pictures by name.
	/// </summary>
	public void SwapSprite(tk2dBaseSprite sprite, TSprite type, string name, int bundle = 0)
	{
		sprite.SetSprite(name);
	}
}
