/*
 * List box item that adds one plain settable flag, IsError, backed by a private field.
 */
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Windows;
using System.Windows.Controls;
using Dorsarel.Properties;
using System.Windows.Threading;
namespace Dorsarel
{
    public partial class ConsoleListBoxItem : ListBoxItem
    {
        private bool isError;

        public bool IsError { get => isError; set => isError = value; }
    }
}
