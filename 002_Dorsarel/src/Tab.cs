using Dorsarel.Preferences;
using System;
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

        public Changes Changes { get => changes; }
        public Branches Branches { get => branches; }

        public Stashes Stashes { get => stashes; }

        public StatusBar StatusBar { get => statusBar; }

        public GitParser.Repository CurrentRepository
        {
            get { return repo; }
            set
            {
                repo = value;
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
                return String.Format("Number of commits on this branch behind/ahead of its remote counterpart:\nBehind: {0}\nAhead: {1}",
                    CommitsBehindCount, CommitsAheadCount);
            }
        }

        public string CommitsAheadBehindTitle { get => "Number of commits on this branch behind/ahead of its remote counterpart"; }
    }
}
