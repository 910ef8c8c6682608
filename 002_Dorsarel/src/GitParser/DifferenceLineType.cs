/*
 * Kinds of line in a difference listing, used to tell them apart.
 */
namespace Dorsarel.GitParser
{
    public enum DifferenceLineType
    {
        System,
        Header,
        Context,
        Removed,
        Added,
        Empty,
    }
}
