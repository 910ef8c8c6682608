namespace Dorsarel.GitParser
{
    /// <summary>
    /// The characters of the two status columns of "status --porcelain".
    /// </summary>
    public enum ChangeSignType
    {
        Unmodified = ' ',
        Modified = 'M',
        Added = 'A',
        Deleted = 'D',
        Renamed = 'R',
        Copied = 'C',
        Unmerged = 'U',
        Untracked = '?',
        Ignored = '!',
    }
}
