using System.Linq;
using UnityEngine;

/// <summary>
/// Loads a prefab Transform from Resources and clones it under this object
/// </summary>
public class PrefabSpawner : MonoBehaviour
{
    [SerializeField]
    protected string resourceAssetName;

    void Start()
    {
        this.Spawn();
    }

    /// <summary>
    /// Returns the new clone, or null when no Transform resource has that name.
    /// </summary>
    public Transform Spawn()
    {
        Transform temp = Resources.Load<Transform>(resourceAssetName);

        if (temp != null)
        {
            temp = GameObject.Instantiate(temp);

            // The local transform is reset after parenting, so the clone sits at the spawner's
            // origin at unit scale.
            temp.SetParent(this.transform);
            temp.localScale = Vector3.one;
            temp.localRotation = Quaternion.identity;
            temp.localPosition = Vector3.zero;
        }

        return temp;
    }
}
