/*
 * Issue severity levels, ordered from Info up to Critical.
 */
namespace Dorsarel.Issues
{
    public enum IssueType
    {
        Info,
        Warning,
        Error,
        Critical
    }
}
