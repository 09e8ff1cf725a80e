using UnityEngine;

/// <summary>
/// A stored 0 or a missing key means on, and any other value means off.
/// </summary>
public static class Constants
{
    public static bool isSoundOn()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            return true;
        }
        return false;
    }
    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// For example, setMusic(1) turns music off and setMusic(0) turns it on.
    /// </summary>
    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }
    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }
    /// <summary>
    /// 1 steers by tilt, 2 by the left and right buttons; the main menu stores it.
    /// </summary>
    public static int GetControlMode()
    {
        return PlayerPrefs.GetInt("control_modes", 1);
    }
}
