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
        private ListBoxControllerSynchronizable<Branch> brctrl;
        private ListBoxControllerSynchronizable<Branch> revctrl;

        public ListBoxControllerSynchronizable<Branch> BranchesControl { get => brctrl; private set => brctrl = value; }
        public ListBoxControllerSynchronizable<Branch> RemotesControl { get => revctrl; private set => revctrl = value; }

        public Branches(TabView parentView, Tab tab)
            : base(parentView, tab)
        {
        }

        public FilterControl.FilterDelegate BranchesFilterDelegate
        {
            get
            {
                return delegate (object obj, string val)
                {
                    Branch sh = obj as Branch;
                    return val == null || val.Trim() == "" || (sh.BranchName.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }

        /// <summary>
        /// Shows the repository's local and remote branches in the view's lists.
        /// </summary>
        public void Attach(TabContentView view)
        {
            BranchesControl = new ListBoxControllerSynchronizable<Branch>(this, view.branchesList, view.branchesTitle,
                () => ParentVM.CurrentRepository.GetBranches(false));
            RemotesControl = new ListBoxControllerSynchronizable<Branch>(this, view.remotesList, view.remotesTitle,
                () => ParentVM.CurrentRepository.GetBranches(true));
            BranchesControl.Synchronize();
            RemotesControl.Synchronize();
        }
    }
}
