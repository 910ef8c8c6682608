using Dorsarel.Properties;
using System;
using System.Windows;
using System.IO;
using System.ComponentModel;
using Dorsarel.Preferences;
using System.Timers;
namespace Dorsarel
{
    /// <summary>   Manager for updates. </summary>
    public class UpdateManager : INotifyPropertyChanged
    {
        /// <summary>   "Dorsarel.update". </summary>
        public const string UpdateFileName = "Dorsarel.update";
        /// <summary>   Full pathname of the update file. </summary>
        public static readonly string UpdateFilePath = System.IO.Path.Combine(
                            System.AppDomain.CurrentDomain.BaseDirectory, UpdateFileName );
        /// <summary>   URL of the update. </summary>
        public static readonly string UpdateURL = "https://www.updates.example/" + UpdateFileName;
        /// <summary>   URL of the dorsarel site. </summary>
        public static readonly string DorsarelSiteURL = "https://www.updates.example/";
        /// <summary>   Occurs when a property value changes. </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>   True if is update available, false if not. </summary>
        private bool isUpdateAvailable;
        /// <summary>   True if is download in progress, false if not. </summary>
        private bool isDownloadInProgress;
        /// <summary>   URL of the new version. </summary>
        private string newVersionURL;
        /// <summary>   Information describing the update. </summary>
        private string updateToolTip;
        /// <summary>   The update timer. </summary>
        private Timer updateTimer;

        /// <summary>   Gets or sets a value indicating whether this object is update available. </summary>
        /// 
        /// <value> True if this object is update available, false if not. </value>
        public bool IsUpdateAvailable { get => isUpdateAvailable; set => isUpdateAvailable = value; }

        /// <summary>   Gets or sets a value indicating whether this object is Download in progress. </summary>
        /// 
        /// <value> True if this object is Download in progress, false if not. </value>
        public bool IsDownloadInProgress { get => isDownloadInProgress; set => isDownloadInProgress = value; }

        /// <summary>   Gets or sets URL of the new version. </summary>
        /// 
        /// <value> The new version URL. </value>
        public string NewVersionURL { get => newVersionURL; set => newVersionURL = value; }

        /// <summary>   Gets or sets information describing the update. </summary>
        /// 
        /// <value> Information describing the update. </value>
        public string UpdateToolTip { get => updateToolTip; set => updateToolTip = value; }
    }
}
