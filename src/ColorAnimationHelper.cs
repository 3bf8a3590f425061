using UnityEngine;

public class ColorAnimationHelper : MonoBehaviour {

	public Color color;
	public string propertieName;
	Renderer _renderer;
	
	// Use this for initialization
	void Start () {
		_renderer = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame so the animated color field reaches the shader; Renderer.material
		// gives this renderer its own material instance.
		_renderer.material.SetColor (propertieName, color);
	}
}
