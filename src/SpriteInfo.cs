/*
 * Where one sprite lives: its texture id and name, and its collection, by reference or by GUID.
 */
public class SpriteInfo
{
	public string ID { get; set; }
	public string Name { get; set; }
	public string CollectionGUID { get; set; }
	public tk2dSpriteCollectionData CollectionData { get; set; }
}
