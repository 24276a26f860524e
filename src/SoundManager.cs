/*
 * Publishes the last-awakened instance statically and plays one-shot clips through its own
 * AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioClip buttonClick;

    void Awake()
    {
        instance = this;
    }

    public void PlayEffect(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
