namespace Dorsarel.GitParser
{
    /// <summary>
    /// Follows the unmerged files of a status: Active while a merge or cherry-pick is under way,
    /// Caused when another command, such as "stash pop", left the conflict.
    /// </summary>
    public enum MergeState
    {
        Active,
        Caused,
    }
}
