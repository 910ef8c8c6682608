/*
 * Text box control that filters a list box. On each text change, it sets CurrentList's item filter
 * to call CurrentFilter with the item and the typed text. Typing has no effect until both
 * CurrentList and CurrentFilter are set.
 */
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Dorsarel
{
    public partial class FilterControl : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty CurrentFilterProperty = DependencyProperty.Register(nameof(CurrentFilter), typeof(FilterDelegate), typeof(FilterControl));
        private ListBox currentList;
        private bool initializeFinished;

        public FilterDelegate CurrentFilter { get => GetValue(CurrentFilterProperty) as FilterDelegate; set => SetValue(CurrentFilterProperty, value); }
        public ListBox CurrentList { get => currentList; set => currentList = value; }

        private Tab currentTab => (Window.GetWindow(this) as MainWindow)?.CurrentTab;

        public FilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the items of CurrentList that CurrentFilter lets through for the typed text.
        /// </summary>
        private void filterText_TextChanged(object sender, TextChangedEventArgs e)
        {
            var text = filterText.Text;

            if(CurrentList != null && CurrentFilter != null)
                CurrentList.Items.Filter = item => CurrentFilter(item, text);
        }

        public delegate bool FilterDelegate(object item, string filter);
    }
}
