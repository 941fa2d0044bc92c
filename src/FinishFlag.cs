using UnityEngine;

/// <summary>
/// Marks the end of a level; the climber's body reaching it completes the level.
/// </summary>
public class FinishFlag : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collider)
    {
        LevelManager levelManager = Camera.main.GetComponent<LevelManager>();
        if (collider.gameObject == levelManager.character.body && levelManager.character.state != State.Won)
            levelManager.LevelComplete();
    }
}
