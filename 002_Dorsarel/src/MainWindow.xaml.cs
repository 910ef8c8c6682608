/*
 * Main window that keeps the command-line arguments. Once loaded, it opens a first tab for
 * EnvironmentManager.DefaultState, adds it to tabsControl and selects it. CurrentTab gives the Tab
 * view model of the selected tab, or null when no TabView is selected. The two private properties
 * read the layout and settings from EnvironmentManager.
 */
using Dorsarel.Commands;
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using System.Xml.Serialization;
using ICSharpCode.AvalonEdit.Document;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Markup;
using Pidgin;

namespace Dorsarel
{
    public partial class MainWindow : Window
    {
        private ColumnDefinition favsContainingColumn;
        private Button recWindowSize;
        private double recentWindowWidth;
        private readonly HashSet<Key> currentPressedKeys;

        public static readonly DependencyProperty WindowCaptionHeightProperty = DependencyProperty.Register(nameof(WindowCaptionHeight), typeof(double), typeof(MainWindow));

        /// <summary>
        /// Once loaded, opens the tab of the default folder, which the arguments may name.
        /// </summary>
        public MainWindow(string[] arguments)
        {
            // Arguments is get-only, so it can only be set here. The tab's state lookup later
            // reads it back through App.MainInstanceWindow.
            Arguments = arguments;
            InitializeComponent();
            // The tab is created in Loaded and not in the constructor. DefaultState reads
            // App.MainInstanceWindow, which App assigns only after this constructor returns, so
            // reading it here would hit null.
            Loaded += delegate
            {
                var tab = new TabView(EnvironmentManager.DefaultState);
                tabsControl.Items.Add(tab);
                // Selecting the new tab makes CurrentTab return its view model.
                tabsControl.SelectedItem = tab;
            };
        }

        /// <summary>
        /// The command-line arguments the app started with.
        /// </summary>
        public string[] Arguments { get; }

        public Tab CurrentTab => (tabsControl.SelectedItem as TabView)?.ViewModel;

        public double WindowCaptionHeight { get => (double)GetValue(WindowCaptionHeightProperty); set => SetValue(WindowCaptionHeightProperty, value); }

        private PersistentState persistentState => EnvironmentManager.Layout;
        private PersistentSettings persistentSettings => EnvironmentManager.Settings;
    }
}
