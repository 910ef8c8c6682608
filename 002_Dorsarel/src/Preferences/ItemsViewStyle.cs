namespace Dorsarel.Preferences
{
    /// <summary>
    /// How a list shows its items: one after another, or as a tree of folders.
    /// </summary>
    public enum ItemsViewStyle
    {
        List,
        Tree,
    }
}
