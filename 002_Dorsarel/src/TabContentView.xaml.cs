using System.Windows.Controls;

namespace Dorsarel
{
    /// <summary>
    /// The content of a tab: the tab's lists and its status bar.
    /// </summary>
    public partial class TabContentView : UserControl
    {
        public TabContentView(TabView parentView)
        {
            InitializeComponent();
            parentView.ViewModel.Attach(parentView, this);
            DataContext = parentView.ViewModel;
        }
    }
}
