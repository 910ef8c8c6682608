using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Dorsarel.GitParser;

using Newtonsoft.Json;

namespace Dorsarel.Preferences
{
    /// <summary>
    /// Tabs starts empty rather than null; Mode defaults to Modes.christmas.
    /// </summary>
    [Serializable]
    public class PersistentSettings
    {
        public List<TabSettings> Tabs = new List<TabSettings>();
        public string Mode = Modes.christmas;

        /// <summary>
        /// The settings saved for the tab; null when none were.
        /// </summary>
        [JsonIgnore]
        public TabSettings Tab => Tabs.FirstOrDefault();

        /// <summary>
        /// New settings for a tab, with default parameters.
        /// </summary>
        [JsonIgnore]
        public TabSettings Default => new TabSettings { Console = new ConsoleParameters(), Commits = new CommitsParameters(), Difference = new DiffParameters() };

        /// <summary>
        /// Reads the settings file; null when there is none.
        /// </summary>
        public static PersistentSettings Load(string path) => File.Exists(path) ? JsonConvert.DeserializeObject<PersistentSettings>(File.ReadAllText(path)) : null;
    }
}
