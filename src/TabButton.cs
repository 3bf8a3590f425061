/*
 * A tab of a TabButtonCollection: its id and the panel it shows.
 */
using UnityEngine;

public class TabButton : MonoBehaviour
{
	public string tabID;
	public GameObject tabPanel;
}
