/*
 * Notifies property changes for view parameters through an explicit backing delegate.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Dorsarel.Preferences
{
    public partial class ViewParameters : INotifyPropertyChanged
    {
        /// <summary>
        /// Keeping subscribers in a field lets code in this class invoke them directly.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }
    }
}
