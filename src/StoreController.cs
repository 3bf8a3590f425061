/*
 * The store screen's controller, which sells the items that store popups show.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
}
