using UnityEngine;

/// <summary>
/// Receives UIManager's "ShootFirework" message on the camera: plays the next firework.
/// </summary>
public class Fireworks : MonoBehaviour
{
    public ParticleSystem[] fireworks;
    int next;

    void ShootFirework()
    {
        fireworks[next++ % fireworks.Length].Play();
        GlobalManager.sfx.PlaySound("won");
    }
}
