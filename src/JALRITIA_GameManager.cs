/*
 * Keeps the first instance as Instance across scene loads; later copies leave Instance unchanged.
 */
using UnityEngine;

public class JALRITIA_GameManager : MonoBehaviour
{
    public static JALRITIA_GameManager Instance = null;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
