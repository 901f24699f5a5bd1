namespace LorviNo.Droid.Common.Utilities
{
    /// <summary>
    /// The look of the status bar icons: Light for dark icons on a light screen, Dark for light
    /// icons, Auto for the theme's own.
    /// </summary>
    public enum StatusBarState
    {
        Auto,
        Light,
        Dark
    }
}
