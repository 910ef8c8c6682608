/*
 * Parses one line of git's branch listing. A listing prefix sets State flags, and the rest is
 * split into full path, directory, name, remote and ref namespace. Identity, which is the ref
 * namespace joined to the full path, is the only key that Equals and CompareTo use. As a result, a
 * local and a remote branch with the same path are not equal.
 */
#region References

using System;
using System.IO;

#endregion

namespace Dorsarel.GitParser
{
    public partial class Branch :
        IEquatable<Branch>,
        IComparable<Branch>
    {
        #region Constants

        public const string CheckedOutPrefix = "+ ";
        public const string CurrentPrefix = "* ";
        /// <summary>
        /// Marks the line that names a remote's default branch; GetBranches leaves such lines out.
        /// </summary>
        public const string DefaultRemoteBranchMarker = "/HEAD -> ";

        #endregion
        #region Fields

        /// <summary>
        /// The bits of Status read from the line's prefix; the value is 0 (Normal) when no prefix
        /// matched.
        /// </summary>
        public Status State;
        /// <summary>
        /// The prefix and flag pairs that the constructor tests, in turn, against the start of the
        /// line.
        /// </summary>
        protected static readonly (string Prefix, Status Flag)[] Statuses = { (CurrentPrefix, Status.Current), (CheckedOutPrefix, Status.CheckedOut) };
        private string _identity;
        private string _fullPath;
        private string _directory;
        private string _branchName;
        private string _remoteName;
        private string _localPath;

        #endregion
        #region Constructors

        /// <summary>
        /// Reads a line of "git branch" (or "git branch -r" for a remote branch), such as
        /// "* main" or "  origin/feature/x".
        /// </summary>
        public Branch(string listingLine, bool isRemote)
        {
            foreach(var (prefix, flag) in Statuses)
                if(listingLine.StartsWith(prefix))
                    State |= flag;

            // Every listing prefix is two characters wide.
            FullPath = listingLine.Substring(CurrentPrefix.Length);
            // Example: "  origin/feature/x" gives FullPath "origin/feature/x" and nameStart 15, so
            // Directory is "origin/feature" and BranchName is "x". With no slash, nameStart is 0
            // and Directory is empty.
            var nameStart = FullPath.LastIndexOf('/') + 1;
            Directory = FullPath.Substring(0, Math.Max(nameStart - 1, 0));
            BranchName = FullPath.Substring(nameStart);
            // For a remote branch, the remote is the text up to the first slash, "origin" in the
            // example.
            RemoteName = isRemote ? FullPath.Substring(0, FullPath.IndexOf('/')) : null;
            LocalPath = isRemote ? "refs/remotes/" : "refs/heads/";
            // The example gives "refs/remotes/origin/feature/x", or "refs/heads/..." for a local
            // line.
            Identity = LocalPath + FullPath;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Current and CheckedOut (1 and 2) act as separate bits, and HasFlag tests each one on its
        /// own.
        /// </summary>
        public bool IsCurrent => State.HasFlag(Status.Current);

        public bool IsCheckedOut => State.HasFlag(Status.CheckedOut);

        protected string Identity
        {
            get;
            set;
        }

        [CopyMenuItem(DisplayName = "Full path", IsDefault = true)]
        public string FullPath
        {
            get;
            private set;
        }

        [CopyMenuItem(DisplayName = "Directory")]
        public string Directory
        {
            get;
            private set;
        }

        [CopyMenuItem(DisplayName = "Name")]
        public string BranchName
        {
            get;
            private set;
        }

        public string RemoteName
        {
            get;
            private set;
        }

        public string LocalPath
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether this branch belongs to a remote.
        /// </summary>

        public bool IsRemote => LocalPath == "refs/remotes/";

        #endregion
        #region Methods

        /// <summary>
        /// Equal when the identities match. Against null the result is false, unless this Identity
        /// is null too.
        /// </summary>
        public bool Equals(Branch other) => Identity == other?.Identity;

        /// <summary>
        /// Ordinal order of identities, so every local branch (refs/heads/) sorts before every
        /// remote one (refs/remotes/).
        /// </summary>
        public int CompareTo(Branch other) => string.CompareOrdinal(Identity, other?.Identity);

        #endregion

        /// <summary>
        /// Normal is 0, meaning no flag, while Current and CheckedOut are single bits combined in
        /// State.
        /// </summary>
        public enum Status
        {
            Normal,
            Current,
            CheckedOut,
        }
    }
}
