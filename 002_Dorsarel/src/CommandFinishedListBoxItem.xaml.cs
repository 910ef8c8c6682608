/*
 * List box item carrying four plain settable strings: WorkingDirectory, Head, InputText and
 * CommandText. Its two static brushes are shared by all instances.
 */
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Highlighting;
using Dorsarel.Properties;
using System.Windows.Threading;
namespace Dorsarel
{
    public partial class CommandFinishedListBoxItem : ListBoxItem
    {
        private string workingDirectory;
        private string head;
        private string inputText;
        private string commandText;

        private static Brush finishedForeground;
        private static Brush dimmedForeground;

        public string WorkingDirectory { get => workingDirectory; set => workingDirectory = value; }
        public string Head { get => head; set => head = value; }
        public string InputText { get => inputText; set => inputText = value; }
        public string CommandText { get => commandText; set => commandText = value; }
    }
}
