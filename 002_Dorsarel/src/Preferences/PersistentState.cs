using System;
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;

namespace Dorsarel.Preferences
{
    /// <summary>
    /// Defaults are the Light theme, tab index 0 and an empty, non-null TabStates list.
    /// </summary>
    [Serializable]
    public class PersistentState
    {
        public string Theme = "Light";
        public int SelectedTabIndex = 0;
        public List<TabState> TabStates = new List<TabState>();

        /// <summary>
        /// Reads the layout file; null when there is none.
        /// </summary>
        public static PersistentState Load(string path) => File.Exists(path) ? JsonConvert.DeserializeObject<PersistentState>(File.ReadAllText(path)) : null;
    }
}
