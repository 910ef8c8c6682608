using System;
using System.Windows.Input;

namespace Dorsarel.Extensions
{
    public partial class ViewAction : ICommand
    {
        /// <summary>
        /// Both delegates are readonly, so they are fixed once a ViewAction is constructed.
        /// </summary>
        private readonly Func<object, bool> _test;
        private readonly Action<object> _execute;
    }
}
