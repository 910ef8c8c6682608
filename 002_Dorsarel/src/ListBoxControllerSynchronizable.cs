using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Dorsarel
{
    /// <summary>
    /// A list controller whose items are read again from the repository on each Synchronize.
    /// </summary>
    public class ListBoxControllerSynchronizable<TInput> : ListBoxController<TInput> where TInput : class
    {
        private readonly Func<IEnumerable<TInput>> source;

        public ListBoxControllerSynchronizable(BaseViewModel view, ListBox listBox, TitleControl titleControl, Func<IEnumerable<TInput>> source)
            : base(view, listBox, titleControl)
        {
            this.source = source;
        }

        public void Synchronize()
        {
            Items.Reset(source());
            IsDataLoaded = true;
        }
    }
}
