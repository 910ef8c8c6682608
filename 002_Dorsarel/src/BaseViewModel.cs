using Dorsarel.Preferences;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
namespace Dorsarel
{
    /// <summary>   The base view model. </summary>
    public abstract partial class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>   Occurs when a property value changes. </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>   The parent view. </summary>
        private TabView parentView;
        /// <summary>   The parent VM. </summary>
        private Tab parentVM;
        /// <summary>   True if is long operation in progress, false if not. </summary>
        private bool isLongOperationInProgress;
        /// <summary>   The long operation text. </summary>
        private string longOperationText;
        /// <summary>   True if is enabled, false if not. </summary>
        private bool isEnabled;
        /// <summary>   Source for the long operation cancellation. </summary>
        private CancellationTokenSource longOperationCancelSource;
        /// <summary>   The long operation animation delay timer. </summary>
        private System.Timers.Timer longOperationAnimationDelayTimer;

        /// <summary>   A view model with no parent, such as a tab. </summary>
        protected BaseViewModel()
        {
        }

        /// <summary>   Sets the parent view and the parent VM, the tab that holds this view model. </summary>
        protected BaseViewModel(TabView parentView, Tab parentVM)
        {
            // Tab uses the parameterless constructor, so on a Tab both stay null. The list view
            // models get the tab as ParentVM.
            ParentView = parentView;
            ParentVM = parentVM;
        }

        /// <summary>   Gets the parent view. </summary>
        public TabView ParentView { get => parentView; private set => parentView = value; }

        /// <summary>   Gets the parent VM. </summary>
        public Tab ParentVM { get => parentVM; private set => parentVM = value; }

        /// <summary>   Gets or sets a value indicating whether a long operation is in progress. </summary>
        public virtual bool IsLongOperationInProgress { get => isLongOperationInProgress; set => isLongOperationInProgress = value; }

        /// <summary>   Gets or sets the long operation text. </summary>
        public virtual string LongOperationText { get => longOperationText; set => longOperationText = value; }

        /// <summary>   Gets or sets a value indicating whether this object is enabled. </summary>
        public virtual bool IsEnabled { get => isEnabled; set => isEnabled = value; }

        /// <summary>   Raises PropertyChanged for the named property, by default the calling one. </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The event is read once by ?., so a handler removed between check and call cannot
            // cause a NullReferenceException. Callers notifying a derived property pass its name
            // instead.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
