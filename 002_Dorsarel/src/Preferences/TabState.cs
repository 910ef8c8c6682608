/*
 * Per-tab layout state that is serialized: the tab's id, name and directory, the sizes of its
 * panes, the item view style of each list, and whether the favorites panel is expanded. Members
 * missing from the JSON keep their defaults: 0 for sizes, false for the flag and value 0 for
 * styles. Styles are written by member name through StringEnumConverter, so renaming an
 * ItemsViewStyle member changes which saved names can be read back.
 */
#region References

using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#endregion

namespace Dorsarel.Preferences
{
    // Fields are intentional structured like this to make the serialization output more pretty.
    [Serializable]
    public class TabState
    {
        #region Fields

        private Guid? _id;
        private string _name;
        private string _currentDirectory;
        private double _differenceWidth;
        private double _differenceHeight;
        private double _changesAreaWidth;
        private double _changesAreaStagedHeight;
        private double _changesAreaUnstagedHeight;
        private ItemsViewStyle _changesAreaUnstagedViewStyle;
        private ItemsViewStyle _changesAreaStagedViewStyle;
        private double _commitsAreaChangedFilesHeight;
        private double _commitsAreaCommitsHeight;
        private ItemsViewStyle _commitsAreaChangedFilesViewStyle;
        private double _branchesAreaBranchesHeight;
        private double _branchesAreaRemotesHeight;
        private ItemsViewStyle _branchesAreaLocalsViewStyle;
        private ItemsViewStyle _branchesAreaRemotesViewStyle;
        private double _stashesAreaChangedFilesHeight;
        private double _stashesAreaStashesHeight;
        private ItemsViewStyle _stashesAreaChangedFilesViewStyle;
        private double _consoleFrameHeight;
        private bool _isFavoritePanelExpanded;

        #endregion

        #region Properties

        public Guid? Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string CurrentDirectory
        {
            get;
            set;
        }

        /// <summary>
        /// Size of the difference pane: its width here and its height below.
        /// </summary>
        public double DifferenceWidth
        {
            get;
            set;
        }

        public double DifferenceHeight
        {
            get;
            set;
        }

        /// <summary>
        /// The changes area: its width, then the heights of its staged and unstaged lists.
        /// </summary>
        public double ChangesAreaWidth
        {
            get;
            set;
        }

        public double ChangesAreaStagedHeight
        {
            get;
            set;
        }

        public double ChangesAreaUnstagedHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Each view style, here and below, is saved as its member name instead of its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ItemsViewStyle ChangesAreaUnstagedViewStyle
        {
            get;
            set;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ItemsViewStyle ChangesAreaStagedViewStyle
        {
            get;
            set;
        }

        /// <summary>
        /// The commits area keeps two heights, one for its changed-files list and one for its
        /// commit list.
        /// </summary>
        public double CommitsAreaChangedFilesHeight
        {
            get;
            set;
        }

        public double CommitsAreaCommitsHeight
        {
            get;
            set;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ItemsViewStyle CommitsAreaChangedFilesViewStyle
        {
            get;
            set;
        }

        /// <summary>
        /// The branches area keeps heights for its local and remote lists, with a view style for
        /// each.
        /// </summary>
        public double BranchesAreaBranchesHeight
        {
            get;
            set;
        }

        public double BranchesAreaRemotesHeight
        {
            get;
            set;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ItemsViewStyle BranchesAreaLocalsViewStyle
        {
            get;
            set;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ItemsViewStyle BranchesAreaRemotesViewStyle
        {
            get;
            set;
        }

        /// <summary>
        /// The stashes area keeps heights for its changed-files list and its stash list.
        /// </summary>
        public double StashesAreaChangedFilesHeight
        {
            get;
            set;
        }

        public double StashesAreaStashesHeight
        {
            get;
            set;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ItemsViewStyle StashesAreaChangedFilesViewStyle
        {
            get;
            set;
        }

        public double ConsoleFrameHeight
        {
            get;
            set;
        }

        /// <summary>
        /// A bool left out of the JSON stays false, so the favorites panel is then collapsed.
        /// </summary>
        public bool IsFavoritePanelExpanded
        {
            get;
            set;
        }

        #endregion
    }
}
