using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Dorsarel
{
    /// <summary>
    /// An observable collection whose items are replaced all at once, with one notice of the change.
    /// </summary>
    public class ManualObservableCollection<T> : ObservableCollection<T>
    {
        public void Reset(IEnumerable<T> items)
        {
            Items.Clear();

            foreach(var item in items)
                Items.Add(item);

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
