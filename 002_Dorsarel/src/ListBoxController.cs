/*
 * Wraps a ListBox and its TitleControl for a view model. The constructor creates the Items
 * collection, makes it the list box's ItemsSource and forwards the list box's SelectionChanged to
 * its own event. Title, Count, selection and Visibility pass straight through to the wrapped
 * controls. dispatcher gives the app-wide OperationsDispatcher. The list box shows only what is in
 * Items.
 */
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Windows.Media.Animation;
namespace Dorsarel
{
    public partial class ListBoxController<TInput> : Visual, INotifyPropertyChanged where TInput : class
    {
        private BaseViewModel parentView;
        private ListBox currentListBox;
        private TitleControl currentTitleControl;
        private GroupStyle currentGroupStyle;
        private MenuItem currentMenuItemsStyle;
        private ItemsViewStyle itemsViewStyle;
        private bool isGroupExpanded;
        private bool isDataLoaded;
        private bool isEnabled;
        private ManualObservableCollection<TInput> items;
        public event PropertyChangedEventHandler PropertyChanged;
        private ScrollViewer scrollViewer;

        /// <summary>
        /// Shows Items in the list box, titled by the title control.
        /// </summary>
        public ListBoxController(BaseViewModel view, ListBox listBox, TitleControl titleControl)
        {
            this.view = view;
            this.listBox = listBox;
            this.titleControl = titleControl;
            Items = new ManualObservableCollection<TInput>();
            // Once ItemsSource is set, the list box takes its items from Items. Adding to
            // listBox.Items directly would throw an InvalidOperationException.
            listBox.ItemsSource = Items;
            // Re-raises with the list box's own sender and arguments. The ?. skips the call when
            // no handler is subscribed.
            listBox.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(sender, e);
        }

        protected BaseViewModel view
        {
            get => parentView;
            set => parentView = value;
        }
        protected ListBox listBox
        {
            get => currentListBox;
            set => currentListBox = value;
        }

        protected TitleControl titleControl
        {
            get => currentTitleControl;
            set => currentTitleControl = value;
        }

        /// <summary>
        /// Read from the running App on each access, so it is null until App.OnStartup has created
        /// the dispatcher.
        /// </summary>
        protected OperationsDispatcher dispatcher { get => EnvironmentManager.Application.OperationController; }
        private GroupStyle groupStyle
        {
            get => currentGroupStyle;
            set => currentGroupStyle = value;
        }

        private MenuItem menuItemsStyle
        {
            get => currentMenuItemsStyle;
            set => currentMenuItemsStyle = value;
        }

        public ItemsViewStyle ItemsViewStyle { get => itemsViewStyle; set => itemsViewStyle = value; }
        public bool IsGroupExpanded { get => isGroupExpanded; set => isGroupExpanded = value; }
        public bool IsDataLoaded { get => isDataLoaded; set => isDataLoaded = value; }
        public bool IsEnabled { get => isEnabled; set => isEnabled = value; }
        public ManualObservableCollection<TInput> Items { get => items; private set => items = value; }
        /// <summary>
        /// Writing Title sets the TitleControl's Title, whose change callback copies the value into
        /// the label's Content.
        /// </summary>
        public string Title { get => titleControl.Title; set => titleControl.Title = value; }
        /// <summary>
        /// Counts listBox.Items, the filtered view, so while a FilterControl filter is active it
        /// can be lower than Items.Count.
        /// </summary>
        public int Count { get => listBox.Items.Count; }
        /// <summary>
        /// Setting -1 clears the selection. Both setters go through SetSelection.
        /// </summary>
        public int SelectedIndex { get => listBox.SelectedIndex; set => SetSelection(value); }
        public object SelectedItem { get => listBox.SelectedItem; set => SetSelection(value); }
        public Visibility Visibility { get => listBox.Visibility; set => listBox.Visibility = value; }
        public ScrollViewer ScrollViewer { get => scrollViewer; }

        public event SelectionChangedEventHandler SelectionChanged;
        public event RoutedEventHandler GotFocus;
        public event SizeChangedEventHandler SizeChanged;
        public event KeyEventHandler PreviewKeyDown;

        public void SetSelection(int index) => listBox.SelectedIndex = index;

        public void SetSelection(object item) => listBox.SelectedItem = item;
    }
}
