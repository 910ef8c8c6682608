using Dorsarel.GitParser;

namespace Dorsarel
{
    /// <summary>
    /// Items of a list shown as a tree (ItemsViewStyle.Tree).
    /// </summary>
    public class Tree
    {
        /// <summary>
        /// A node of the tree: a file of a list, or a branch.
        /// </summary>
        public class FileSource
        {
            public string Name { get; set; }

            public Branch Branch { get; set; }

            public SourceTypes Source { get; set; }

            public bool IsUnmerged { get; set; }

            public enum SourceTypes
            {
                Staged,
                Unstaged,
                StagedNew,
            }
        }
    }
}
