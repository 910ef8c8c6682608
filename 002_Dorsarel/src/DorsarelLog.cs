/*
 * Log model that exposes Errors as an ObservableCollection for binding and keeps a HasUnreadErrors
 * flag. LogFilePath points to Log.txt inside EnvironmentManager.ApplicationDataPath. Pending
 * notifications sit in a ConcurrentQueue, so several threads can enqueue at once, next to an
 * EventWaitHandle field.
 */
using Dorsarel.Preferences;
using Dorsarel.GitParser;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace Dorsarel
{
    public class DorsarelLog : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private bool hasUnreadErrors;
        protected const string LogFileName = "Log.txt";
        public static readonly string LogFilePath = Path.Combine(EnvironmentManager.ApplicationDataPath, LogFileName);
        private LogView logView;
        public ObservableCollection<string> Errors = new ObservableCollection<string>();
        private ConcurrentQueue<string> pendingNotifications = new ConcurrentQueue<string>();
        private static ControlTemplate messageTemplate;
        /// <summary>
        /// Only a second name for pendingNotifications; reading or writing either one reaches the
        /// same queue.
        /// </summary>
        private ConcurrentQueue<string> notifications { get => pendingNotifications; set => pendingNotifications = value; }
        private EventWaitHandle notificationsProducedOrClosed;

        public bool HasUnreadErrors
        {
            get { return hasUnreadErrors; }
            set { hasUnreadErrors = value; }
        }
    }
}
