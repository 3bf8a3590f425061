/*
 * Scrolls a texture offset on one of the renderer's materials each frame at uvAnimationRate units
 * per second.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour
{
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2(0.4f, 0.40f);
	public string textureName = "_Illum2";

	Vector2 uvOffset = Vector2.zero;

	private Renderer _renderer;

	void Awake()
	{
		// Both axes use the same random fraction of the rate, so separate instances start out of
		// step.
		var r = Random.value;
		uvOffset = Vector2.Scale(new Vector2(r, r), uvAnimationRate);
	}

	void Start()
	{
		_renderer = GetComponent<Renderer>();
	}

	void LateUpdate()
	{
		uvOffset += (uvAnimationRate * Time.deltaTime);
		if (_renderer.enabled)
		{
			_renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
		}
	}
}
