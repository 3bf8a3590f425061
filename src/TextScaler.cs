/*
 * Fits a text mesh into a fixed height. Whenever its text changes, it tries each font in Fonts in
 * order and keeps the first whose estimated bounds are no taller than Height. If no font fits, the
 * label shrinks to AltScale. Editor gizmos draw the estimated bounds in cyan and the target box in
 * blue.
 */
using UnityEngine;

/// <summary>
/// Font switching + line squish.
/// </summary>
public class TextScaler : MonoBehaviour
{
	private tk2dTextMesh label;
	public tk2dFontData[] Fonts;
	private Bounds estimated = new Bounds(Vector3.zero, Vector3.one);
	/// <summary>
	/// Last text measured; LateUpdate does nothing until the text differs from it.
	/// </summary>
	private string prevString = string.Empty;

	[SerializeField] private int gizmoFontIndex = 0;
	[SerializeField] private float Height = 25f;
	[SerializeField] private float AltScale = 0.75f;
	private Vector3 originalScale = Vector3.one;

	// Use this for initialization
	void Start ()
	{
		label = GetComponent<tk2dTextMesh>();
		if(label != null) originalScale = label.scale;
	}
	
	[ContextMenu("Update Spacing")]
	void LateUpdate ()
	{
		if(label != null && !string.IsNullOrEmpty(label.text) && label.text != prevString)
		{
			// The original scale is restored first so the first font is measured at its designed
			// size.
			label.scale = originalScale;
			prevString = label.text;
			var found = false;

			for(var i = 0; i < Fonts.Length; i++)
			{
				// Fonts after the first are measured at unit scale instead of the original scale.
				if(i != 0) label.scale = Vector3.one;
				gizmoFontIndex = i;
				label.font = Fonts[i];
				label.Commit();
				estimated = label.GetEstimatedMeshBoundsForString(label.text);

				// E.g. extents.y of 14 means a height of 28, which fails a Height of 25.
				if(estimated.extents.y * 2f <= Height)
				{
					found = true;
					break;
				}
			}

			if(!found)
			{
				// The last font tried stays applied and is shrunk.
				label.scale = Vector3.one * AltScale;
			}
		}
	}

	/// <summary>
	/// Forces a check right away, though unchanged text is still skipped.
	/// </summary>
	public void Commit()
	{
		LateUpdate();
	}

	void OnDrawGizmosSelected()
	{
		if(label == null) label = GetComponent<tk2dTextMesh>();
		if(label == null || label.font == null) return;
		if(label.font.charDict == null) label.font.InitDictionary();
		estimated = label.GetEstimatedMeshBoundsForString(label.text);
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireCube(Vector3.Scale(estimated.center, transform.lossyScale) + transform.position, Vector3.Scale(estimated.size, transform.lossyScale));
		gizmoFontIndex = Mathf.Clamp(gizmoFontIndex, 0, Fonts == null ? 0 : Fonts.Length - 1);

		var center = transform.position;
		var size = estimated.size;
		// Half the target height in world units, used to line the blue box up with the label's
		// anchor.
		var offset = Height/2f * transform.lossyScale.y;
		var extents = estimated.extents.x * transform.lossyScale.x;

		switch(label.anchor)
		{
		case TextAnchor.LowerLeft:
			center.x += extents;
			center.y += offset;
			break;
		case TextAnchor.LowerCenter:
			center.y += offset;
			break;
		case TextAnchor.LowerRight:
			center.x -= extents;
			center.y += offset;
			break;
		case TextAnchor.MiddleLeft:
			center.x += extents;
			break;
		case TextAnchor.MiddleCenter:
			break;
		case TextAnchor.MiddleRight:
			center.x -= extents;
			break;
		case TextAnchor.UpperLeft:
			center.x += extents;
			center.y -= offset;
			break;
		case TextAnchor.UpperCenter:
			center.y -= offset;
			break;
		case TextAnchor.UpperRight:
			center.x -= extents;
			center.y -= offset;
			break;
		}

		size.y = Height;
		Gizmos.color = Color.blue;
		Gizmos.DrawWireCube(center, Vector3.Scale(size, transform.lossyScale));
	}

	void Reset()
	{
		estimated = new Bounds(Vector3.zero, Vector3.one);
		prevString = string.Empty;
		// Seeds the font list with the label's current font; this needs a tk2dTextMesh on the same
		// object.
		Fonts = new tk2dFontData[1];
		Height = 25f;
		AltScale = 0.75f;
		originalScale = Vector3.one;
		var label = GetComponent<tk2dTextMesh>();
		Fonts[0] = label.font;
	}

	public void UpdateFonts()
	{
	}
}
