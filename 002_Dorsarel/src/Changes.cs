using Dorsarel.Preferences;
using DiffMatchPatch;
using Dorsarel.GitParser;
using System;
using System.Windows;
using System.Windows.Controls;
namespace Dorsarel
{
    public class Changes : BaseViewModel
    {
        private ListBoxControllerSynchronizable<FileSource> stagedctrl;
        private ListBoxControllerSynchronizable<FileSource> unstagedctrl;
        private bool isEnabled;

        public ListBoxControllerSynchronizable<FileSource> StagedControl { get => stagedctrl; private set => stagedctrl = value; }
        public ListBoxControllerSynchronizable<FileSource> UnstagedControl { get => unstagedctrl; private set => unstagedctrl = value; }

        public FilterControl.FilterDelegate ChangedFilesFilterDelegate
        {
            get
            {
                return delegate (object obj, string val)
                {
                    FileSource fd = obj as FileSource;
                    var match = val == null || val.Trim() == "" || (fd.RelativePath.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                    return match;
                };
            }
        }

        public override bool IsEnabled
        {
            get => isEnabled;
            set => isEnabled = value;
        }
    }
}
