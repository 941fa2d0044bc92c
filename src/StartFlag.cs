using UnityEngine;

/// <summary>
/// Marks where TerrainManager puts the start flag in level mode.
/// </summary>
public class StartFlag : MonoBehaviour
{
}
