/*
 * Context menu for unstaged files. Its resolve-conflicts item is enabled only when the
 * AddInfoBar's file source is unmerged; "?? false" keeps it disabled when there is no file source.
 */
#region Reference

using System.Windows;
using System.Windows.Controls;

using Dorsarel.GitParser;

#endregion

namespace Dorsarel.ContextMenus
{
    public class UnstagedContextMenu: BaseContextMenu<FileSource>
    {
        // Classes
        #region Classes

        public class ResolveConflictsMenuItem: BaseMenuItem
        {
            // Methods
            
            public override bool IsEnabledCondition => RootItem.AddInfoBar.FileSource?.IsUnmerged?? false;
        }
        #endregion
    }
}
