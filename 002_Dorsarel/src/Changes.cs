/*
 * View model for a tab's staged and unstaged file lists. Attach builds two synchronizable list
 * controllers over the repository status: one keeps files whose Staged flag is set, the other
 * files whose Unstaged flag is set. It then fills both. ChangedFilesFilterDelegate supplies the
 * path filter. IsEnabled is overridden to use this class's own field rather than the base one.
 */
using Dorsarel.Preferences;
using DiffMatchPatch;
using Dorsarel.GitParser;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace Dorsarel
{
    public class Changes : BaseViewModel
    {
        private ListBoxControllerSynchronizable<FileSource> stagedctrl;
        private ListBoxControllerSynchronizable<FileSource> unstagedctrl;
        private bool isEnabled;

        public Changes(TabView parentView, Tab tab)
            : base(parentView, tab)
        {
        }

        public ListBoxControllerSynchronizable<FileSource> StagedControl { get => stagedctrl; private set => stagedctrl = value; }
        public ListBoxControllerSynchronizable<FileSource> UnstagedControl { get => unstagedctrl; private set => unstagedctrl = value; }

        public FilterControl.FilterDelegate ChangedFilesFilterDelegate
        {
            get
            {
                // A null or blank filter passes every file. Otherwise FullPath must contain the
                // text, ignoring case; for example, "src/app" matches "Src/App.cs".
                return delegate (object obj, string val)
                {
                    FileSource fd = obj as FileSource;
                    return val == null || val.Trim() == "" || (fd.FullPath.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }

        public override bool IsEnabled
        {
            get => isEnabled;
            set => isEnabled = value;
        }

        /// <summary>
        /// Shows the staged and the unstaged files of the repository's status in the view's lists.
        /// </summary>
        public void Attach(TabContentView view)
        {
            // OfType<FileSource>() drops status entries of any other type. A file whose Staged and
            // Unstaged flags are both true passes both filters and shows in both lists. The
            // lambdas read CurrentRepository when they are called.
            StagedControl = new ListBoxControllerSynchronizable<FileSource>(this, view.stagedList, view.stagedTitle,
                () => ParentVM.CurrentRepository.Status.OfType<FileSource>().Where(file => file.Staged));
            UnstagedControl = new ListBoxControllerSynchronizable<FileSource>(this, view.unstagedList, view.unstagedTitle,
                () => ParentVM.CurrentRepository.Status.OfType<FileSource>().Where(file => file.Unstaged));
            StagedControl.Synchronize();
            UnstagedControl.Synchronize();
        }
    }
}
