/*
 * Slides a panel of a screen in and out; the guild war screen holds one for each ranking board.
 */
using UnityEngine;

public class PanelSlider : MonoBehaviour
{
}
