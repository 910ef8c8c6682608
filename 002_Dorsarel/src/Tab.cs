/*
 * Per-tab view model for one working directory. The constructor opens a GitParser.Repository and
 * copies its ahead and behind counts. Attach later creates the Changes, Branches and Stashes view
 * models and binds them to the tab's content view. CurrentWorkingDirectory and the two count
 * setters notify only on a real change, while CurrentRepository notifies every time it is set.
 * Each count setter also notifies CommitsAheadBehindText and CommitsAheadBehindToolTip so bindings
 * refresh those derived strings. Changes, Branches, Stashes and StatusBar stay null until Attach
 * runs.
 */
using Dorsarel.Preferences;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Dorsarel.GitParser;
using System.Collections.Concurrent;
using DiffMatchPatch;
namespace Dorsarel
{
    public class Tab : BaseViewModel
    {
        private Changes changes;
        private Branches branches;
        private Stashes stashes;
        private StatusBar statusBar;
        private GitParser.Repository repo;
        private string currentWorkingDirectory;
        private object consoleHistory;
        private bool isEditInProgress; 
        private int commitsAhead;
        private int commitsBehind;
        private TabSettings settings;

        /// <summary>
        /// Opens the repository of the folder, with the default tab settings, and reads its
        /// ahead/behind counts. Its lists come with the view that shows it, so that a tab needs no
        /// window types until then.
        /// </summary>
        public Tab(string workingDirectory)
        {
            settings = EnvironmentManager.DefaultTabSettings;
            CurrentWorkingDirectory = workingDirectory;
            // The repository receives this tab. The CurrentRepository setter also notifies
            // CurrentRepoBranch and CurrentRepoHead, which are derived from it.
            CurrentRepository = new GitParser.Repository(this, workingDirectory);

            var statusInfo = CurrentRepository.StatusInfo;
            // Goes through the setters. A nonzero count raises PropertyChanged, while a zero count
            // equals the field's default and raises nothing.
            CommitsAheadCount = statusInfo.CommitsAheadCount;
            CommitsBehindCount = statusInfo.CommitsBehindCount;
        }

        public Changes Changes { get => changes; }
        public Branches Branches { get => branches; }

        public Stashes Stashes { get => stashes; }

        public StatusBar StatusBar { get => statusBar; }

        /// <summary>
        /// Both derived values are null while repo is null. CurrentRepoBranch calls
        /// GetBranches(false) on every read and returns the first branch with IsCurrent, or null if
        /// none.
        /// </summary>
        public string CurrentRepoHead => repo?.Head;

        public Branch CurrentRepoBranch => repo?.GetBranches(false).FirstOrDefault(branch => branch.IsCurrent);

        public GitParser.Repository CurrentRepository
        {
            get { return repo; }
            set
            {
                repo = value;
                // Raised even when the same repository is assigned again.
                NotifyPropertyChanged();
                NotifyPropertyChanged("CurrentRepoBranch");
                NotifyPropertyChanged("CurrentRepoHead");
            }
        }

        public string CurrentWorkingDirectory
        {
            get => currentWorkingDirectory;
            set
            {
                if (currentWorkingDirectory != value)
                {
                    currentWorkingDirectory = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public bool IsEditInProgress
        {
            get => isEditInProgress;
            set
            {
                if (isEditInProgress != value)
                {
                    isEditInProgress = value;
                }
            }
        }

        public int CommitsAheadCount
        {
            get => commitsAhead;
            set
            {
                if (value != commitsAhead)
                {
                    commitsAhead = value;
                    NotifyPropertyChanged();
                    NotifyPropertyChanged("CommitsAheadBehindText");
                    NotifyPropertyChanged("CommitsAheadBehindToolTip");
                }
            }
        }

        public int CommitsBehindCount
        {
            get => commitsBehind;
            set
            {
                if (value != commitsBehind)
                {
                    commitsBehind = value;
                    NotifyPropertyChanged();
                    NotifyPropertyChanged("CommitsAheadBehindText");
                    NotifyPropertyChanged("CommitsAheadBehindToolTip");
                }
            }
        }

        public string CommitsAheadBehindText
        {
            get
            {
                // Behind is shown only when positive. Behind 2 and ahead 3 give "↓2 ↑3"; behind 0
                // and ahead 3 give "↑3"; both zero give "↑0".
                if (CommitsBehindCount > 0)
                    return String.Format("\u2193{0} \u2191{1}", CommitsBehindCount, CommitsAheadCount);
                else
                    return String.Format("\u2191{0}", CommitsAheadCount);
            }
        }

        public string CommitsAheadBehindToolTip
        {
            get
            {
                // Always shows both counts. For example, behind 0 and ahead 3 give the lines
                // "Behind: 0" and "Ahead: 3".
                return String.Format("Number of commits on this branch behind/ahead of its remote counterpart:\nBehind: {0}\nAhead: {1}",
                    CommitsBehindCount, CommitsAheadCount);
            }
        }

        public string CommitsAheadBehindTitle { get => "Number of commits on this branch behind/ahead of its remote counterpart"; }

        /// <summary>
        /// Takes the status bar of the tab's view, and makes the view models of its lists, which fill
        /// them.
        /// </summary>
        public void Attach(TabView parentView, TabContentView view)
        {
            // All three list view models are constructed before any Attach call. Each Attach fills
            // its lists from CurrentRepository, which the constructor has already set.
            statusBar = view.statusBar;
            changes = new Changes(parentView, this);
            branches = new Branches(parentView, this);
            stashes = new Stashes(parentView, this);
            changes.Attach(view);
            branches.Attach(view);
            stashes.Attach(view);
        }
    }
}
