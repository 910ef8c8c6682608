/*
 * Per-tab settings that are serialized: the tab's id and directory, plus the console, commits and
 * diff view parameters. From the diff parameters only the display options reach the JSON, because
 * the file, hash and staged flag carry JsonIgnore.
 */
#region References

using System;

using Dorsarel.GitParser;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#endregion

namespace Dorsarel.Preferences
{
    // Fields are intentional structured like this to make the serialization output more pretty.
    [Serializable]
    public class TabSettings
    {
        #region Fields

        private Guid? _id;
        private string _currentDirectory;
        private ConsoleParameters _console;
        private CommitsParameters _commits;
        private DiffParameters _differenceParameters;

        #endregion

        #region Properties

        /// <summary>
        /// Nullable, so the JSON may leave it out and the value then stays null.
        /// </summary>
        public Guid? Id
        {
            get;
            set;
        }

        public string CurrentDirectory
        {
            get;
            set;
        }

        public ConsoleParameters Console
        {
            get;
            set;
        }

        public CommitsParameters Commits
        {
            get;
            set;
        }

        /// <summary>
        /// The git arguments for the diff view come from this object's BuildParameters.
        /// </summary>
        public DiffParameters Difference
        {
            get;
            set;
        }

        #endregion
    }
}
