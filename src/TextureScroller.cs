/*
 * Scrolls the main texture of the renderer's material continuously.
 */
using UnityEngine;

[AddComponentMenu("Effects/Scripts/TextureScroller")]
public class TextureScroller : MonoBehaviour
{

	public float horScrolling = 0.5f;
	public float vertScrolling = 0.5f;
	float _xOffset = 0f;
	float _yOffset = 0f;
	private Renderer _renderer;

	void Start()
	{
		_renderer = GetComponent<Renderer>();
	}

	void Update()
	{
		// Rates are divided by 10, so horScrolling 0.5 moves the offset 0.05 UV units per second.
		_xOffset = _xOffset + Time.deltaTime * horScrolling / 10.0f;
		_yOffset = _yOffset + Time.deltaTime * vertScrolling / 10.0f;
		_renderer.material.mainTextureOffset = new Vector2(_xOffset, _yOffset);
	}
}
