using UnityEngine;

/// <summary>
/// The ad banner's strip at the bottom of the screen.
/// </summary>
public class MBanner
{
    public static float height;

    /// <summary>
    /// A standard banner is 50 density-independent pixels tall, 160 dpi being one pixel each.
    /// </summary>
    public static void resize()
    {
        height = 50 * Screen.dpi / 160;
    }
}
