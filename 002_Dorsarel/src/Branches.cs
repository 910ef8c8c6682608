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

        public FilterControl.FilterDelegate BranchesFilterDelegate
        {
            get
            {
                return delegate (object obj, string val)
                {
                    Branch sh = obj as Branch;
                    return val == null || val.Trim() == "" || (sh.Name.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }
    }
}
