/*
 * Starts the application. OnStartup calls the base, then creates the app-wide services: the
 * operation and database dispatchers, the log, the update manager, the command collector and an
 * empty issue list. Last, it creates and shows the main window with the command-line arguments.
 * Other code reaches the services through read-only properties with private setters, and every one
 * of them is null until OnStartup has run. OuterTheme and Highlighting are public fields that
 * OnStartup leaves unset.
 */
using Dorsarel.GitParser;
using System.Collections.Generic;
using System.Windows;
using System.Collections.Concurrent;
using System.Net.Http;

namespace Dorsarel
{
    public partial class App : Application
    {
        private OperationsDispatcher operationController;
        private DatabaseDispatcher databaseController;
        private DorsarelLog log;

        private UpdateManager appUpdateManager;
        private Commands.CommandCollector commandCollector;
        private List<Issues.IssueDescription> issues;

        public ResourceDictionary OuterTheme;
        public ICSharpCode.AvalonEdit.Highlighting.IHighlightingDefinition Highlighting;
        private bool themeIsLoaded;

        /// <summary>
        /// Creates what the app holds, then opens its main window for the command-line arguments.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            OperationController = new OperationsDispatcher();
            DatabaseController = new DatabaseDispatcher();
            Log = new DorsarelLog();
            AppUpdateManager = new UpdateManager();
            commandCollector = new Commands.CommandCollector();
            issues = new List<Issues.IssueDescription>();
            // The window is created after every service exists. Its Loaded handler opens a tab
            // whose state lookup reads
            // EnvironmentManager.Application.MainInstanceWindow.Arguments. MainInstanceWindow is
            // assigned here, before Show, so it is already set when Loaded fires.
            MainInstanceWindow = new MainWindow(e.Args);
            MainInstanceWindow.Show();
        }

        public MainWindow MainInstanceWindow { get; private set; }

        public OperationsDispatcher OperationController
        {
            get
            {
                return operationController;
            }
            private set
            {
                operationController = value;
            }
        }

        public DatabaseDispatcher DatabaseController
        {
            get
            {
                return databaseController;
            }
            private set
            {
                databaseController = value;
            }
        }

        public DorsarelLog Log
        {
            get
            {
                return log;
            }
            private set
            {
                log = value;
            }
        }

        public UpdateManager AppUpdateManager
        {
            get => appUpdateManager;
            private set
            {
                appUpdateManager = value;
            }
        }

        public Commands.CommandCollector CommandCollector { get => commandCollector; }
        /// <summary>
        /// Goes through CommandCollector on every read, so it throws a NullReferenceException if
        /// used before OnStartup has created the collector.
        /// </summary>
        public Commands.CommandDefinitionCollection CommandDefinitions { get => CommandCollector.CommandDefinitions; }
        public List<Issues.IssueDescription> Issues { get => issues; }
    }
}
