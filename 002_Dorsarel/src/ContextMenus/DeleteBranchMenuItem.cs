/*
 * Menu items for branch actions. Each one decides whether it is enabled through
 * IsEnabledCondition, which casts the root item's selected item to Tree.FileSource and reads its
 * Branch or its Name.
 */
#region Reference

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Dorsarel.ContextMenus
{
    public class DeleteBranchMenuItem: BaseMenuItem
    {
        // Classes
        #region Classes

        public class DeleteOnlyLocalBranchMenuItem: BaseMenuItemConfirm
        {
            // Methods
            
            public override bool IsEnabledCondition => !((Tree.FileSource)RootItem.SelectedItem).Branch.IsCurrent;
        }

        /// <summary>
        /// Needs both a branch that is not current and a non-empty Name; the local-only item above
        /// checks only the branch.
        /// </summary>
        public class DeleteLocalAndRemoteBranchMenuItem: BaseMenuItemConfirm
        {
            // Methods
            
            public override bool IsEnabledCondition => !((Tree.FileSource)RootItem.SelectedItem).Branch.IsCurrent
                                                       && !string.IsNullOrEmpty(((Tree.FileSource)RootItem.SelectedItem).Name);
        }
        #endregion
    }

    /// <summary>
    /// Enabled whenever the selected item has a non-empty Name, whether or not its branch is
    /// current.
    /// </summary>
    public class DeleteRemoteBranchMenuItem: BaseMenuItemConfirm
    {
        // Methods
        
        public override bool IsEnabledCondition => !string.IsNullOrEmpty(((Tree.FileSource)RootItem.SelectedItem).Name);
    }

    /// <summary>
    /// Checkout here and merge below use the same rule: they are enabled only for a branch other
    /// than the current one.
    /// </summary>
    public class CheckoutBranchMenuItem: BaseMenuItem
    {
        // Methods
        
        public override bool IsEnabledCondition => !((Tree.FileSource)RootItem.SelectedItem).Branch.IsCurrent;
    }

    public class MergeBranchMenuItem: BaseMenuItem
    {
        // Methods
        
        public override bool IsEnabledCondition => !((Tree.FileSource)RootItem.SelectedItem).Branch.IsCurrent;
    }
}
