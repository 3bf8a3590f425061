/*
 * The kinds of sprite the sprite manager swaps: the interface's and the cards' pictures.
 */
public enum TSprite
{
	UI,
	Card
}
