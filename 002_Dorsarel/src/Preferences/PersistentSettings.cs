using System;
using System.Collections.Generic;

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
    }
}
