using UnityEngine;

/// <summary>
/// Keeps the camera at its starting height offset above mainCharacter.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public GameObject mainCharacter;
    float offsetY;

    void Start()
    {
        if (mainCharacter)
            offsetY = transform.position.y - mainCharacter.transform.position.y;
    }

    void LateUpdate()
    {
        if (mainCharacter)
            transform.position = new Vector3(transform.position.x, mainCharacter.transform.position.y + offsetY, transform.position.z);
    }
}
