/*
 * Tab item that builds the Tab view model for a saved or new TabState's directory, uses the
 * state's name as header and sets a TabContentView as content. The Content property hides
 * TabItem.Content with a typed version that gives null for any other content.
 */
using Dorsarel.Commands;
using Dorsarel.Preferences;
using DiffMatchPatch;
using Dorsarel.GitParser;
using Pidgin;
using System;
using System.Windows;
using System.Windows.Controls;


namespace Dorsarel
{
    public class TabView : TabItem
    {
        private Guid tabId;
        private Tab viewModel;

        public Guid Id { get => tabId; set => tabId = value; }
        public string ModeImage
        {
            get
            {
                return "Image/MenuIcons/history.png";
            }
        }

        public Tab ViewModel { get => viewModel; private set => viewModel = value; }
        public new TabContentView Content { get => base.Content as TabContentView; set => base.Content = value; }

        private MainWindow window { get => (MainWindow)Window.GetWindow(this); }

        /// <summary>
        /// Opens the tab of a saved or new tab state, headed by its name.
        /// </summary>
        public TabView(TabState state)
        {
            // A state without an Id gets a fresh Guid, so every TabView has one.
            Id = state.Id ?? Guid.NewGuid();
            ViewModel = new Tab(state.CurrentDirectory);
            Header = state.Name;
            Content = new TabContentView(this);
        }
    }
}
