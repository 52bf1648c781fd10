using UnityEngine;

/// <summary>
/// The player's saved settings and progress, kept in PlayerPrefs.
/// </summary>
public class BaseProfile
{
    public float soundVolume
    {
        get { return PlayerPrefs.GetFloat("soundVolume", 1); }
        set { PlayerPrefs.SetFloat("soundVolume", value); }
    }

    public float musicVolume
    {
        get { return PlayerPrefs.GetFloat("musicVolume", 1); }
        set { PlayerPrefs.SetFloat("musicVolume", value); }
    }

    /// <summary>
    /// The number of open levels: level indices below it can be played.
    /// </summary>
    public int levels
    {
        get { return PlayerPrefs.GetInt("levels", 1); }
        set { PlayerPrefs.SetInt("levels", value); }
    }

    public int getStars(int level)
    {
        return PlayerPrefs.GetInt("stars" + level, 0);
    }

    public void setStars(int level, int stars)
    {
        PlayerPrefs.SetInt("stars" + level, stars);
    }
}
