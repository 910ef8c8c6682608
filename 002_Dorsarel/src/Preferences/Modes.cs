/*
 * Holds mode names as constants. PersistentSettings uses one as its default Mode.
 */
namespace Dorsarel.Preferences
{
    public static class Modes
    {
        public const string christmas = "christmas";
    }
}
