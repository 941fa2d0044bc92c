/*
 * Awake hides every level root, then shows the one at the stored LevelID, or the last level when
 * that index is past the array's end.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{

    public GameObject[] Levels;

    // Use this for initialization
    void Awake()
    {

        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelID") < Levels.Length)
        {
            Levels[(PlayerPrefs.GetInt("LevelID"))].SetActive(true);
        }
        else
        {
            Levels[(Levels.Length - 1)].SetActive(true);
        }
    }
}
