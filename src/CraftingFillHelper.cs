/*
 * Drives a height-based fill on the materials of every renderer on the listed objects. Start
 * gathers those materials once, and setFill then maps a fill fraction to a one-unit height band
 * and writes it to each cached material.
 */
using UnityEngine;
using System.Collections.Generic;

public class CraftingFillHelper : MonoBehaviour {

	[SerializeField] float maxHeight;
	[SerializeField] float minHeight;
	[SerializeField] GameObject[] getMaterialsOn;
	[SerializeField] float debugFloat;

	[ContextMenu("Set Fill to Debug Float")]
	void SetFillToDebug()
	{
		setFill (debugFloat);
	}

	List<Material> mats = new List<Material>();

	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < getMaterialsOn.Length; i++) {
			List<Renderer> myRenderers = new List<Renderer>();
			getMaterialsOn[i].GetComponents(myRenderers);
			for (int j = 0; j < myRenderers.Count; j++)
				mats.AddRange(myRenderers[j].materials);
		}
	}


	public void setFill(float percent)
	{
		// Mathf.Lerp clamps percent to 0..1. With minHeight 0 and maxHeight 10, 0.5 gives height 5
		// and a band of 4 to 5, while 1.5 is clamped to give 10.
		float height = Mathf.Lerp (minHeight, maxHeight, percent);
		for (int i = 0; i < mats.Count; i++) {
			mats[i].SetFloat ("_HeightMin", height - 1.0f);
			mats[i].SetFloat ("_HeightMax", height);
		}
	}
}
