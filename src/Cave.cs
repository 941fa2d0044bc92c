using UnityEngine;

/// <summary>
/// Marks where TerrainManager puts its cave prefab.
/// </summary>
public class Cave : MonoBehaviour
{
}
