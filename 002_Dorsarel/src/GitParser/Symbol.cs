using System.Text.RegularExpressions;

namespace Dorsarel.GitParser
{
    /// <summary>
    /// Characters and patterns of the output that Dorsarel asks git for.
    /// </summary>
    public static partial class Symbol
    {
        /// <summary>
        /// Opens the unmerged entries of "status --porcelain=v2".
        /// </summary>
        public const char OpeningForUnmergedStatusChar = 'u';

        /// <summary>
        /// Joins the fields of one line; the unit separator does not occur in names or messages.
        /// </summary>
        public const char FieldSeparatorChar = '\u001F';
        public const string FieldSeparatorString = "\u001F";

        public static partial class Regexes
        {
            /// <summary>
            /// The group of TagOrBranchTags that captures each branch.
            /// </summary>
            public const string TagOrBranchBranches = "branches";

            /// <summary>
            /// Reads the "%d" decorations of a commit, such as " (HEAD -> main, tag: v1, origin/main)":
            /// group 1 captures each tag, the branches group each other ref.
            /// </summary>
            [GeneratedRegex(@"^ \((?:(?:tag: (?<1>[^,)]+)|(?<branches>[^,)]+))(?:, |\)$))+")]
            public static partial Regex TagOrBranchTags();
        }
    }
}
