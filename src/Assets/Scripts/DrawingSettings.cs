using UnityEngine;

/// <summary>
/// The menus and the HUD are laid out for a screen 1024 high; this scales them to the real one.
/// </summary>
public static class DrawingSettings
{
    public const float LayoutHeight = 1024f;

    public static float HeightMultiplier
    {
        get { return Screen.height / LayoutHeight; }
    }
}
