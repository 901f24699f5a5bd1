namespace LorviNo.Droid.Fragments.Wallet
{
    /// <summary>
    /// How a faded fragment enters its container: Replace takes the place of what is there, Show
    /// lays it over the content it leaves in place.
    /// </summary>
    public enum FragmentStateChange
    {
        Replace,
        Show
    }
}
