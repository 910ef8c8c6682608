/*
 * User control with a Text dependency property. currentTab finds the hosting MainWindow and gives
 * null when the control is detached or hosted in another window.
 */
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Dorsarel
{
    public partial class EditText : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty TextProperty;

        public string Text { get => GetValue(TextProperty) as string; set => SetValue(TextProperty, value); }

        private Tab currentTab => (Window.GetWindow(this) as MainWindow)?.CurrentTab;
    }
}
