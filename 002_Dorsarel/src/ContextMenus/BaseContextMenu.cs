#region Reference

using System.Windows.Controls;

#endregion

namespace Dorsarel.ContextMenus
{
    /// <summary>
    /// A context menu that applies each item's enable rule when it opens.
    /// </summary>
    public class BaseContextMenu: ContextMenu
    {
        public BaseContextMenu()
        {
            Opened += delegate { applyEnableRules(Items); };
        }

        /// <summary>
        /// The selected item of the list the menu was opened on.
        /// </summary>
        public object SelectedItem => (PlacementTarget as ListBox)?.SelectedItem;

        /// <summary>
        /// The bar that tells which file is shown.
        /// </summary>
        public InfoBar AddInfoBar { get; } = new InfoBar();

        private static void applyEnableRules(ItemCollection items)
        {
            foreach(var item in items)
                if(item is BaseMenuItem menuItem)
                {
                    menuItem.IsEnabled = menuItem.IsEnabledCondition;
                    applyEnableRules(menuItem.Items);
                }
        }

        public class InfoBar
        {
            public Tree.FileSource FileSource { get; set; }
        }
    }

    /// <summary>
    /// A context menu for a list of T.
    /// </summary>
    public class BaseContextMenu<T>: BaseContextMenu
    {
    }
}
