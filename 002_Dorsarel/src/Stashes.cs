using Dorsarel.Preferences;
using DiffMatchPatch;
using Dorsarel.GitParser;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
namespace Dorsarel
{
    public class Stashes : BaseViewModel
    {
        private ListBoxControllerSynchronizable<FileSource> lsctrl;
        private ListBoxControllerSynchronizable<Stash> stctrl;
        private List<FileSource> changedFiles;

        public ListBoxControllerSynchronizable<FileSource> ChangedFilesControl { get => lsctrl; private set => lsctrl = value; }
        public ListBoxControllerSynchronizable<Stash> StashesControl { get => stctrl; private set => stctrl = value; }

        private List<FileSource> currentChangedFiles { get => changedFiles; set => changedFiles = value; }

        public FilterControl.FilterDelegate ChangedFilesFilterDelegate
        {
            get
            {
                return delegate (object obj, string val)
                {
                    FileSource fd = obj as FileSource;
                    return val == null || val.Trim() == "" || (fd.RelativePath.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }

        public FilterControl.FilterDelegate StashesFilterDelegate
        {
            get
            {
                return delegate (object obj, string val)
                {
                    Stash sh = obj as Stash;
                    return val == null || val.Trim() == "" || (sh.Description.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }
    }
}
