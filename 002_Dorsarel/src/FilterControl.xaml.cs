using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Dorsarel
{
    public partial class FilterControl : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty CurrentFilterProperty;
        private ListBox currentList;
        private bool initializeFinished;

        public FilterDelegate CurrentFilter { get => GetValue(CurrentFilterProperty) as FilterDelegate; set => SetValue(CurrentFilterProperty, value); }
        public ListBox CurrentList { get => currentList; set => currentList = value; }

        private Tab currentTab => (Window.GetWindow(this) as MainWindow)?.CurrentTab;

        public delegate bool FilterDelegate(object item, string filter);
    }
}
