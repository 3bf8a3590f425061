/*
 * Component that calls Resize once when it starts; Resize has an empty body.
 */
using UnityEngine;

[AddComponentMenu("Tyrant/UI/UI Container")]
public class UIContainer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Resize();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void Resize()
	{
	}
}
