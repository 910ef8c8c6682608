/*
 * View model for a tab's two branch lists. Attach builds one synchronizable list controller for
 * the local branches and one for the remote branches. Each controller pulls its items from the
 * tab's current repository, and Attach fills both at once. BranchesFilterDelegate gives the
 * case-insensitive name filter that a FilterControl applies to either list.
 */
using Dorsarel.Preferences;
using DiffMatchPatch;
using Dorsarel.GitParser;
using System;
using System.Windows;
using System.Windows.Controls;
namespace Dorsarel
{
    public class Branches : BaseViewModel
    {
        private ListBoxControllerSynchronizable<Branch> branchesctrl;
        private ListBoxControllerSynchronizable<Branch> remotesctrl;

        public ListBoxControllerSynchronizable<Branch> BranchesControl { get => branchesctrl; private set => branchesctrl = value; }
        public ListBoxControllerSynchronizable<Branch> RemotesControl { get => remotesctrl; private set => remotesctrl = value; }

        public Branches(TabView parentView, Tab tab)
            : base(parentView, tab)
        {
        }

        public FilterControl.FilterDelegate BranchesFilterDelegate
        {
            get
            {
                // A null or blank filter passes every branch. Otherwise BranchName must contain
                // the text, ignoring case; for example, "feat" matches "Feature/login".
                return delegate (object obj, string val)
                {
                    Branch branch = obj as Branch;
                    return val == null || val.Trim() == "" || (branch.BranchName.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }

        /// <summary>
        /// Shows the repository's local and remote branches in the view's lists.
        /// </summary>
        public void Attach(TabContentView view)
        {
            // The lambdas read ParentVM.CurrentRepository each time they are called, not now. The
            // GetBranches(false) call feeds the branches list and the GetBranches(true) call feeds
            // the remotes list.
            BranchesControl = new ListBoxControllerSynchronizable<Branch>(this, view.branchesList, view.branchesTitle,
                () => ParentVM.CurrentRepository.GetBranches(false));
            RemotesControl = new ListBoxControllerSynchronizable<Branch>(this, view.remotesList, view.remotesTitle,
                () => ParentVM.CurrentRepository.GetBranches(true));
            BranchesControl.Synchronize();
            RemotesControl.Synchronize();
        }
    }
}
