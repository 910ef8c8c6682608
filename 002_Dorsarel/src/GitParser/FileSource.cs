#region References

using System;
using System.IO;

#endregion

namespace Dorsarel.GitParser
{
    public partial class FileSource:
        IComparable<FileSource>
    {
        #region Fields

        /// <summary>
        /// Backing fields other than _status are unused by the auto-properties.
        /// </summary>
        private FileSourceStatus _status;
        private string _fullPath;
        private string _renamedPath;
        private string _directory;
        private string _fileName;

        #endregion
        #region Properties

        /// <summary>
        /// Returns the tab where this file source belongs.
        /// </summary>

        public Tab Tab
        {
            // Get-only, so it is set once at construction.
            get;
        }

        public FileSourceStatus Status
        {
            get => _status;
            set => _status = value;
        }

        [CopyMenuItem(DisplayName = "Full Path", IsDefault = true)]
        public string SystemPath
        {
            get;
        }

        /// <summary>
        /// Path as reported by git, relative to the repository.
        /// </summary>
        public string FullPath
        {
            get;
            set;
        }
        /// <summary>
        /// Set only for the second entry produced for a rename.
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
        /// Treated as unmerged when the unstaged status character is a letter.
        /// </summary>
        public bool IsUnmerged => Char.IsLetter(_status.Unstaged);

        public bool Staged => _status.IsStaged();

        public bool Unstaged => _status.IsUnstaged();

        #endregion
    }
}
