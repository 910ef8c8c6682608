/*
 * Static hub for the app's environment. It reaches the running App and builds the data folder path
 * under the user profile, along with the layout, settings and console history file paths. It also
 * finds the tab state for the startup folder. Layout is worked out once through a Lazy. Settings
 * goes back to the settings file whenever the settings field is null.
 */
using Dorsarel.GitParser;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Ink;

namespace Dorsarel.Preferences
{
    public partial class EnvironmentManager
    {
        private static FileVersionInfo version;
        /// <summary>
        /// The first read of Layout runs DefaultLayout once: the layout field if set, else the
        /// file's content, else a new PersistentState. Later reads reuse that same object.
        /// </summary>
        private static Lazy<PersistentState> layoutManager = new Lazy<PersistentState>(() => DefaultLayout);
        private static Lazy<TabState> defaultState;
        private static TabState _state;
        private static TabState _lastSessionState;

        public static App Application { get => ((App)System.Windows.Application.Current); }

        public static readonly string ApplicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Dorsarel");
        /// <summary>
        /// Null when there are no arguments or every argument is blank, for example only " ".
        /// </summary>
        public static string DefaultCurrentDirectory => Application.MainInstanceWindow.Arguments.FirstOrDefault(x => x.Trim() != "");

        protected const string LayoutFileName = "Dorsarel.layout";
        protected static readonly string LayoutFilePath = Path.Combine(ApplicationDataPath, LayoutFileName);
        protected static PersistentState layout;
        protected static PersistentState DefaultLayout => layout ?? PersistentState.Load(LayoutFilePath) ?? new PersistentState();
        public static TabState DefaultState => GetOrCreateState();
        public static PersistentState Layout { get => layoutManager.Value; }

        protected const string SettingsFileName = "Dorsarel.settings";
        protected static readonly string SettingsFilePath = Path.Combine(ApplicationDataPath, SettingsFileName);
        protected static PersistentSettings settings;
        public static TabSettings DefaultTabSettings => Settings.Tab ?? Settings.Default;
        public static PersistentSettings Settings => settings ?? PersistentSettings.Load(SettingsFilePath) ?? new PersistentSettings();

        public const string ConsoleHistoryFileName = "Console{0}.history";
        /// <summary>
        /// The path still contains {0}. For example, string.Format(ConsoleHistoryFilePath, 1) ends
        /// in Console1.history.
        /// </summary>
        public static readonly string ConsoleHistoryFilePath = Path.Combine(ApplicationDataPath, ConsoleHistoryFileName);

        /// <summary>
        /// The state of the default folder (the first non-blank argument, else the current
        /// directory): the one the layout saved for it, else a new one.
        /// </summary>
        public static TabState GetOrCreateState()
        {
            // GetFullPath resolves a relative argument against the current directory.
            // TrimEndingDirectorySeparator turns "C:\repo\" into "C:\repo" so the comparison below
            // can match saved paths. A root such as "C:\" keeps its separator.
            var directory = Path.TrimEndingDirectorySeparator(Path.GetFullPath(DefaultCurrentDirectory ?? Environment.CurrentDirectory));

            // The match ignores case, so "c:\Repo" finds a state saved for "C:\repo". With no
            // match, a new state with a fresh Guid is named after the last folder, "repo" here.
            // The new state is not added to Layout.TabStates.
            return Layout.TabStates.FirstOrDefault(state => string.Equals(state.CurrentDirectory, directory, StringComparison.OrdinalIgnoreCase))
                   ?? new TabState { Id = Guid.NewGuid(), Name = Path.GetFileName(directory), CurrentDirectory = directory };
        }
    }
}
