/*
 * Keeps the last-awoken instance so that the static MapShow can activate its map; Awake must run
 * first.
 */
using UnityEngine;

public class MainManager : MonoBehaviour
{
    static MainManager instance;

    public GameObject map;

    void Awake()
    {
        instance = this;
    }

    public static void MapShow(bool option1, bool option2)
    {
        instance.map.SetActive(true);
    }
}
