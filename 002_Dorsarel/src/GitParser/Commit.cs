/*
 * A commit as the log listing shows it: hash, parents, author, dates, message and tags. Helpers
 * shorten the hash, flatten the message and summarise the tags for display. Commits order by
 * CommitDate, and a null other commit counts as DateTime.MinValue.
 */
#region References

using System;
using System.Collections.Generic;

using Dorsarel.Extensions;

#endregion

namespace Dorsarel.GitParser
{
    public partial class Commit:
        IComparable<Commit>
    {
        #region Fields

        private string _hash;
        private string _merge;
        private string _author;
        private string _authorDate;
        private string _committer;
        private DateTime _commitDate;
        private bool _isPushed;
        private string _message;
        /// <summary>
        /// GetAllCommits leaves this null for a commit without tags and for the uncommitted-changes
        /// row.
        /// </summary>
        public List<string> Tags;

        #endregion
        #region Properties

        [CopyMenuItem(DisplayName = "Hash", IsDefault = true)]
        public string Hash
        {
            get => _hash;
            set => _hash = value;
        }

        /// <summary>
        /// A hash longer than ShortHashLength (7) is cut to its first 7 characters. A shorter hash,
        /// or a null one such as the uncommitted-changes row's, comes back unchanged.
        /// </summary>
        public string ShortHash => Repository.ShortHashLength < _hash?.Length
                                   ? _hash.Substring(0, Repository.ShortHashLength)
                                   : _hash;

        /// <summary>
        /// Filled from git's %p field, which holds the parent hashes.
        /// </summary>
        public string MergeHash
        {
            get;
            set;
        }

        [CopyMenuItem(DisplayName = "Author")]
        public string Author
        {
            get;
            set;
        }

        [CopyMenuItem(DisplayName = "Author date")]
        public string AuthorDate
        {
            get;
            set;
        }

        public string Committer
        {
            get;
            set;
        }

        /// <summary>
        /// Parsed from the strict ISO date that the log options request; the uncommitted-changes
        /// row gets the time of listing.
        /// </summary>
        public DateTime CommitDate
        {
            get;
            set;
        }

        /// <summary>
        /// Set when the push target lacks the commit, or when the commit carries branch
        /// decorations.
        /// </summary>
        public bool IsAheadOrigin
        {
            get;
            set;
        }

        [CopyMenuItem(DisplayName = "Message")]
        public string Message
        {
            get => _message;
            set => _message = value;
        }

        /// <summary>
        /// Identifies the message of the commit, where if it's multi line then this returns an abridged version.
        /// </summary>

        public string MessageOneLine => _message?.ReplaceLineEndings(" ");

        /// <summary>
        /// Null Tags makes the lifted comparison false, so both a null list and an empty list give
        /// false.
        /// </summary>
        public bool IsTagExists=> 0<Tags?.Count;

        public string FirstTag => Tags?[0];

        [CopyMenuItem(DisplayName = "Tags")]
        public string TagsTooltip => 0<Tags?.Count ? string.Join(Environment.NewLine, Tags) : null;

        /// <summary>
        /// Example: three tags give "(+2)", while one tag or a null list gives null.
        /// </summary>
        public string RemainingTagsCount => 0<Tags?.Count - 1 ? $"(+{Tags.Count-1})" : null;

        #endregion
        #region Methods

        /// <summary>
        /// Example: a commit dated later than other returns a positive value, so an ascending sort
        /// puts older commits first.
        /// </summary>
        public int CompareTo(Commit other) => CommitDate.CompareTo(other?.CommitDate ?? DateTime.MinValue);

        #endregion
    }
}
