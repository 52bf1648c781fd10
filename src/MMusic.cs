using UnityEngine;

/// <summary>
/// The background music: it plays looping from its Start, and a new volume reaches it at once.
/// </summary>
public class MMusic : MonoBehaviour
{
    static float musicVolume = 1;
    static MMusic playing;

    public static float volume
    {
        get { return musicVolume; }
        set
        {
            musicVolume = value;
            if (playing) playing.GetComponent<AudioSource>().volume = value;
        }
    }

    void Start()
    {
        playing = this;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().volume = musicVolume;
        GetComponent<AudioSource>().Play();
    }
}
