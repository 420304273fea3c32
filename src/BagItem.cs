using UnityEngine;

/// <summary>
/// The bag item prefab's component (BagPanel.BagItemPrefab).
/// </summary>
public class BagItem : MonoBehaviour
{
}
