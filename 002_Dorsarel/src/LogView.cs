using System.Windows;

namespace Dorsarel
{
    /// <summary>
    /// The window that shows the app's log.
    /// </summary>
    public class LogView : Window
    {
    }
}
