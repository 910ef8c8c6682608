/*
 * View model for a tab's stash lists. Attach binds one list controller to the repository's stashes
 * and another to the changed files of the selected stash. Selecting a stash loads its files into
 * currentChangedFiles and resynchronizes the files list. A cleared selection sets the field to
 * null, which the files list shows as empty. Both filter delegates pass everything for a blank
 * filter and otherwise match ignoring case.
 */
using Dorsarel.Preferences;
using DiffMatchPatch;
using Dorsarel.GitParser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace Dorsarel
{
    public class Stashes : BaseViewModel
    {
        private ListBoxControllerSynchronizable<FileSource> filesctrl;
        private ListBoxControllerSynchronizable<Stash> stashesctrl;
        private List<FileSource> changedFiles;

        public ListBoxControllerSynchronizable<FileSource> ChangedFilesControl { get => filesctrl; private set => filesctrl = value; }
        public ListBoxControllerSynchronizable<Stash> StashesControl { get => stashesctrl; private set => stashesctrl = value; }

        private List<FileSource> currentChangedFiles { get => changedFiles; set => changedFiles = value; }

        public Stashes(TabView parentView, Tab tab)
            : base(parentView, tab)
        {
        }

        public FilterControl.FilterDelegate ChangedFilesFilterDelegate
        {
            get
            {
                return delegate (object obj, string val)
                {
                    FileSource fd = obj as FileSource;
                    return val == null || val.Trim() == "" || (fd.FullPath.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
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
                    // Searches Stash.Message; for example, "wip" matches "WIP on main".
                    return val == null || val.Trim() == "" || (sh.Message.IndexOf(val, StringComparison.InvariantCultureIgnoreCase) >= 0);
                };
            }
        }

        /// <summary>
        /// Shows the repository's stashes, and the changed files of the selected one, in the view's
        /// lists.
        /// </summary>
        public void Attach(TabContentView view)
        {
            StashesControl = new ListBoxControllerSynchronizable<Stash>(this, view.stashesList, view.stashesTitle, () =>
            {
                // The bool returned by TryGetStashes is not checked; the list gets whatever
                // TryGetStashes left in stashes.
                ParentVM.CurrentRepository.TryGetStashes(out var stashes);
                return stashes;
            });
            ChangedFilesControl = new ListBoxControllerSynchronizable<FileSource>(this, view.stashFilesList, view.stashFilesTitle,
                () => currentChangedFiles ?? new List<FileSource>());
            StashesControl.SelectionChanged += delegate
            {
                // ToList runs the query right away, so the files are read once per selection
                // rather than each time the lambda above is called.
                currentChangedFiles = StashesControl.SelectedItem is Stash stash
                                      ? ParentVM.CurrentRepository.GetStashChangedFiles(stash).ToList()
                                      : null;
                ChangedFilesControl.Synchronize();
            };
            StashesControl.Synchronize();
            ChangedFilesControl.Synchronize();
        }
    }
}
