/*
 * Items of the hunk context menu enable themselves from the source type of the file shown in the
 * root item's AddInfoBar. When that FileSource is null, the null-conditional yields null, no
 * pattern matches, and every item stays disabled.
 */
#region Reference

using System.Windows;
using System.Windows.Controls;

using Dorsarel.GitParser;

#endregion

namespace Dorsarel.ContextMenus
{
    public class HunkContextMenu: BaseContextMenu
    {
        // Classes
        #region Classes

        public class UnstageHunkMenuItem: BaseMenuItem
        {
            // Methods
            
            public override bool IsEnabledCondition => RootItem.AddInfoBar.FileSource?.Source is Tree.FileSource.SourceTypes.Staged;
        }

        /// <summary>
        /// Staging is the counterpart of unstaging, so it is enabled only for an unstaged file.
        /// </summary>
        public class StageHunkMenuItem: BaseMenuItem
        {
            // Methods
            
            public override bool IsEnabledCondition => RootItem.AddInfoBar.FileSource?.Source is Tree.FileSource.SourceTypes.Unstaged;
        }

        /// <summary>
        /// Discard accepts both unstaged files and StagedNew ones.
        /// </summary>
        public class DiscardHunkMenuItem: BaseMenuItem
        {
            // Methods
            
            public override bool IsEnabledCondition => RootItem.AddInfoBar.FileSource?.Source is Tree.FileSource.SourceTypes.Unstaged or Tree.FileSource.SourceTypes.StagedNew;
        }
        #endregion
    }
}
