/*
 * Shows either a named sprite from the sprite manager or an image loaded from the web. For a web
 * image, it blanks its own sprite and attaches the loaded object as a child. Any previously loaded
 * child and its sprite collection are destroyed before a new one is shown.
 */
using UnityEngine;
using DorvaDex.Data;

[AddComponentMenu("Tyrant/UI/Web Loading Sprite")]
[RequireComponent(typeof(tk2dSprite))]
public class WebLoadingSprite : MonoBehaviour 
{
	protected GameObject _webSprite = null;
	protected string _webImage = null;
	
	private tk2dSprite _spriteComponent;
	protected tk2dSprite _sprite
	{
		get {
			if(_spriteComponent == null)
				_spriteComponent = GetComponent<tk2dSprite>();
			
			return _spriteComponent;
		}
	}
	
	public void SetSprite(TSprite spriteType, string name, string webImage, bool cached = true, int bundle = 0)
	{
		// A repeat of the same non-empty URL is ignored; an empty URL always falls through to the
		// named sprite.
		if(!string.IsNullOrEmpty(webImage) && webImage == this._webImage) return;
		
		_webImage = webImage;
		
		ClearWebSprite();
		
		if(!string.IsNullOrEmpty(webImage))
		{
			// The blank pixel hides the previous sprite while the image loads.
			Managers.Sprite.SwapSprite(_sprite, TSprite.UI, "blank_pixel", 0);

			if(cached)
			{
				Managers.Sprite.LoadCachedSprite(webImage, sprite => ImageLoaded(sprite, webImage), true);
			}
			else
			{
				Managers.Sprite.LoadWebSprite(webImage, sprite => ImageLoaded(sprite, webImage), true);
			}
		}
		else
		{
			Managers.Sprite.SwapSprite(_sprite, spriteType, name, bundle);
		}
	}

	private void ImageLoaded(GameObject sprite, string webImage)
	{
		// An image no longer asked for, or one that arrives after this object is destroyed, is
		// dropped with its collection.
		if(this == null || webImage != this._webImage)
		{
			var coll = sprite.GetComponent<tk2dSprite>().Collection;
			if(coll != null) GameObject.Destroy(coll.gameObject);
			GameObject.Destroy(sprite);
			return;
		}
		ClearWebSprite();
		sprite.transform.parent = this.transform;	
		sprite.transform.localPosition = Vector3.zero;
		sprite.transform.localScale = Vector3.one;
		sprite.SetActive(true);
		this._webSprite = sprite;
	}

	private void ClearWebSprite()
	{
		if(this._webSprite != null)
		{
			var coll = this._webSprite.GetComponent<tk2dSprite>().Collection;
			if(coll != null)
			{
				// The loaded sprite's collection is destroyed along with it.
				GameObject.Destroy(coll.gameObject);
			}
			
			GameObject.Destroy(this._webSprite);
			this._webSprite = null;
		}
	}

	void OnDestroy()
	{
		ClearWebSprite();
	}
}
