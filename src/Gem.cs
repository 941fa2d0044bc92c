using UnityEngine;
using EZObjectPools;

/// <summary>
/// Class that controls the gems that appear along the track.
/// </summary>
public class Gem : MonoBehaviour
{
    /// <summary>
    /// Event that is fired when collider hit.
    /// </summary>
    public static event HitGemHandler HitGem;

    // Handler for several events 
    public delegate void HitGemHandler(GameObject gem, Character player);
}
