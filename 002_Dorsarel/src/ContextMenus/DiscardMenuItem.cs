/*
 * A menu item that is enabled only while the selected tree item's Source is the Unstaged source
 * type.
 */
#region Reference

using System.Windows;
using System.Windows.Controls;

using Dorsarel.GitParser;


#endregion

namespace Dorsarel.ContextMenus
{
    public class DiscardMenuItem: BaseMenuItem
    {
        // Methods
        
        public override bool IsEnabledCondition => ((Tree.FileSource)RootItem.SelectedItem).Source is Tree.FileSource.SourceTypes.Unstaged;
    }
}
