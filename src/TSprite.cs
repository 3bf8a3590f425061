/// <summary>
/// Where a sprite's art lives: the game's interface art or its card art.
/// </summary>
public enum TSprite
{
	UI,
	Card
}
