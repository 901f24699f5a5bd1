namespace LorviNo.Droid.Fragments
{
    /// <summary>
    /// Marks a fragment that stays when the main screen clears its back stack.
    /// </summary>
    public interface IPersistentFragment
    {
    }
}
