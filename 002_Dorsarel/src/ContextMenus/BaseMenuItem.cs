#region Reference

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Dorsarel.ContextMenus
{
    /// <summary>
    /// A context-menu item with an enable rule, which its menu applies when it opens.
    /// </summary>
    public class BaseMenuItem: MenuItem
    {
        /// <summary>
        /// Enabled unless an item says otherwise.
        /// </summary>
        public virtual bool IsEnabledCondition => true;

        /// <summary>
        /// The context menu that holds this item, however deep it is nested.
        /// </summary>
        public BaseContextMenu RootItem
        {
            get
            {
                DependencyObject item = this;

                while(item is not null and not BaseContextMenu)
                    item = LogicalTreeHelper.GetParent(item);

                return item as BaseContextMenu;
            }
        }
    }

    /// <summary>
    /// A context-menu item for an action that asks to be confirmed.
    /// </summary>
    public class BaseMenuItemConfirm: BaseMenuItem
    {
    }
}
