using UnityEngine;

public class UICardIconSetter : MonoBehaviour {

	[SerializeField]
	private tk2dBaseSprite icon;

	/// <summary>
	/// Does nothing when no icon sprite is assigned.
	/// </summary>
	public void SetIcon(TSprite iconType, string name, int bundle = 0)
	{
		if ( icon != null ) 
		{
			Managers.Sprite.SwapSprite(icon, iconType, name, bundle);
		}
	}

    public void TestCallback()
    {
    }

} 
