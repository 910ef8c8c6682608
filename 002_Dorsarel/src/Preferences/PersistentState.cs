using System;
using System.Collections.Generic;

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
    }
}
