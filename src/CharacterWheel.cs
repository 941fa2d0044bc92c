/*
 * Defines a MonoBehaviour whose Start and Update run no code.
 */
using UnityEngine;

public class CharacterWheel : MonoBehaviour
{

    void Start()
    {

    }

    
    void Update()
    {

    }
}
