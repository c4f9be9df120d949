/*
 * Stores the last-awoken GameManager in a static, holds chapter and ad flags, and ReStart reloads
 * the current level.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public static int SelectChapter = 1;
    public static bool adPlay = false;

    void Awake()
    {
        instance = this;
    }

    public void ReStart()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }
}
