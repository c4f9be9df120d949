/*
 * The static PlayConnection plays, on the last-awoken instance's source, the first clip whose name
 * matches, setting loop first; with no match, First throws InvalidOperationException.
 */
using System.Linq;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager instance;

    public AudioSource source;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    public static void PlayConnection(string name, bool loop, int option)
    {
        instance.source.clip = instance.clips.First(clip => clip.name == name);
        instance.source.loop = loop;
        instance.source.Play();
    }
}
