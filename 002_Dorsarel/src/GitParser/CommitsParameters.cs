#region References

using System.Collections.Generic;

using Dorsarel.Preferences;

using Newtonsoft.Json;

#endregion

namespace Dorsarel.GitParser
{
    // Fields are intentional structured like this to make the serialization output more pretty.
    public class CommitsParameters:
        ViewParameters
    {
        // Fields
        #region Fields

        private object _maxCountDefault;
        /// <summary>
        /// Backing fields are not read by the auto-properties below.
        /// </summary>
        private object _showAllDefault;
        private object _showMergeDefault;
        private object _showFirstParentOnlyDefault;

        #endregion
        // Properties

        public int MaxCount
        {
            get;
            set;
        }

        public bool ShowAll
        {
            get;
            set;
        }

        public bool ShowMerge
        {
            get;
            set;
        }

        /// <summary>
        /// Limits history to first parents when set.
        /// </summary>
        public bool ShowFirstParentOnly
        {
            get;
            set;
        }

        /// <summary>
        /// The git-log options of these parameters; the commit date comes in strict ISO 8601, which
        /// DateTime.Parse reads.
        /// </summary>
        public string GetActiveOptions()
        {
            var options = new List<string> { "--date=iso-strict" };

            if(0<MaxCount)
                options.Add($"--max-count={MaxCount}");
            if(ShowAll)
                options.Add("--all");
            if(!ShowMerge)
                options.Add("--no-merges");
            if(ShowFirstParentOnly)
                options.Add("--first-parent");

            return string.Join(" ", options);
        }
    }
}
