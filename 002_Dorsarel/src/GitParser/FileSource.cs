/*
 * A changed file in a git listing. The two status columns become FileSourceStatus flags, and the
 * path is kept both relative to the repository and resolved to an absolute path on disk. Staged,
 * Unstaged and IsUnmerged read those flags, and sorting is by the relative path.
 */
#region References

using System;
using System.IO;

using Dorsarel.Extensions;

#endregion

namespace Dorsarel.GitParser
{
    public partial class FileSource:
        IComparable<FileSource>
    {
        #region Fields

        private FileSourceStatus _status;
        private string _fullPath;
        private string _renamedPath;
        private string _directory;
        private string _fileName;

        #endregion
        #region Constructors

        /// <summary>
        /// change holds the two status columns of git's short status; an unmerged entry is
        /// Unmerged whatever they say. fullPath is relative to the repository's base directory, and
        /// systemPath its parts on disk.
        /// </summary>
        public FileSource(Tab tab, bool isUnmerged, string change, string fullPath, string[] systemPath)
        {
            Tab = tab;
            // The index column and the work-tree column each add their own flag, so a file changed
            // in both places gets two flags OR-ed together. An Added sign counts only in the index
            // column; elsewhere it falls to Unknown.
            _status = isUnmerged ? FileSourceStatus.Unmerged : statusOf(change[0], true) | statusOf(change[1], false);
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
            Directory = Path.GetDirectoryName(fullPath);
            // Needs the tab's current repository to know its base directory. The systemPath parts
            // are joined with the platform separator under that directory and then made absolute.
            SystemPath = Path.GetFullPath(Path.Combine(tab.CurrentRepository.BaseDirectory, Path.Combine(systemPath)));
            SystemDirectory = Path.GetDirectoryName(SystemPath);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Returns the tab where this file source belongs.
        /// </summary>

        public Tab Tab
        {
            get;
        }

        public FileSourceStatus Status
        {
            get => _status;
            set => _status = value;
        }

        /// <summary>
        /// The attribute named "Full Path" sits on SystemPath, the absolute path on disk, not on
        /// the relative FullPath.
        /// </summary>
        [CopyMenuItem(DisplayName = "Full Path", IsDefault = true)]
        public string SystemPath
        {
            get;
        }

        public string FullPath
        {
            get;
            set;
        }
        /// <summary>
        /// Set only on the second entry that the status listing yields for a rename, which holds
        /// the rename's other path.
        /// </summary>
        public string RenamedPath
        {
            get;
            set;
        }
        [CopyMenuItem(DisplayName = "Directory")]
        public string SystemDirectory
        {
            get;
        }

        public string Directory
        {
            get;
            set;
        }

        [CopyMenuItem(DisplayName = "Name")]
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// HasFlag, so an Unmerged status that is combined with other flags still counts as
        /// unmerged.
        /// </summary>
        public bool IsUnmerged => _status.HasFlag(FileSourceStatus.Unmerged);

        public bool Staged => _status.IsStaged();

        public bool Unstaged => _status.IsUnstaged();

        #endregion
        #region Methods

        /// <summary>
        /// Ordinal order of relative paths; a null other path sorts first.
        /// </summary>
        public int CompareTo(FileSource other) => string.CompareOrdinal(FullPath, other?.FullPath);

        /// <summary>
        /// The status flag of one status column: the first tells of the index, the second of the
        /// work tree.
        /// </summary>
        private static FileSourceStatus statusOf(char sign, bool inIndex) => (ChangeSignType)sign switch
        {
            ChangeSignType.Modified => inIndex ? FileSourceStatus.UpdatedInIndex : FileSourceStatus.UpdatedInWorkTree,
            ChangeSignType.Added when inIndex => FileSourceStatus.AddedToIndex,
            ChangeSignType.Deleted => inIndex ? FileSourceStatus.DeletedFromIndex : FileSourceStatus.DeletedInWorkTree,
            ChangeSignType.Renamed => inIndex ? FileSourceStatus.RenamedInIndex : FileSourceStatus.RenamedInWorkTree,
            ChangeSignType.Copied => inIndex ? FileSourceStatus.CopiedInIndex : FileSourceStatus.CopiedInWorkTree,
            ChangeSignType.Unmerged => FileSourceStatus.Unmerged,
            ChangeSignType.Untracked => FileSourceStatus.Untracked,
            ChangeSignType.Ignored => FileSourceStatus.Ignored,
            _ => FileSourceStatus.Unknown,
        };

        #endregion
    }
}
