using UnityEngine;

/// <summary>
/// A sound effect played at the shared sound volume.
/// </summary>
public class MSound : MonoBehaviour
{
    public static float volume = 1;

    public void play()
    {
        GetComponent<AudioSource>().volume = volume;
        GetComponent<AudioSource>().Play();
    }

    public static void pauseAll()
    {
        foreach (AudioSource source in FindObjectsOfType(typeof(AudioSource)))
        {
            if (source.isPlaying) source.Pause();
        }
    }

    public static void resumeAll()
    {
        foreach (AudioSource source in FindObjectsOfType(typeof(AudioSource)))
        {
            source.UnPause();
        }
    }
}
