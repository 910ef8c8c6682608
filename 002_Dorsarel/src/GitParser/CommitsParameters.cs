#region References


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
    }
}
