/*
 * The game's pictures: sprites shown from the game's sprite collections and bundles.
 */
using UnityEngine;

public class SpriteManager : BasicManager
{
}
