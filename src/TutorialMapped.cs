/*
 * Empty Unity component whose Start and Update do nothing.
 */
using UnityEngine;

public class TutorialMapped : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
