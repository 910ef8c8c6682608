/*
 * Wraps a delegate as a WPF ICommand so a view can bind to it. The optional test decides when the
 * command is enabled.
 */
using System;
using System.Windows.Input;

namespace Dorsarel.Extensions
{
    public partial class ViewAction : ICommand
    {
        private readonly Func<object, bool> _test;
        private readonly Action<object> _execute;

        public ViewAction(Action<object> execute, Func<object, bool> test = null)
        {
            _execute = execute;
            _test = test;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are forwarded to CommandManager.RequerySuggested, so WPF asks CanExecute
            // again on its own input events without this class raising the event.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// Without a test the action can always run.
        /// </summary>
        public bool CanExecute(object parameter) => _test?.Invoke(parameter) ?? true;

        public void Execute(object parameter) => _execute(parameter);
    }
}
