/*
 * On Start, spawns the loading visual as a child of parent at its position and rotation.
 */
using DorvaDex;
using UnityEngine;

public class OfferwallLoadingPopup : MonoBehaviour {
  [SerializeField]
  private Transform prefab;
  [SerializeField]
  private Transform parent;

  private Transform visual;

  void Start() {
    visual = Instantiate(prefab, parent.position, parent.rotation, parent);
  }
}
