/*
 * Settings for one diff view. The file, the commit hash and the staged flag choose what is
 * compared and carry JsonIgnore, so only the display options are saved. BuildParameters turns
 * these settings into the argument string that Repository appends to "git diff".
 */
#region References

using System;
using System.Collections.Generic;

using Dorsarel.Preferences;

using Newtonsoft.Json;

#endregion

namespace Dorsarel.GitParser
{
    [Serializable]
    // Fields are intentional structured like this to make the serialization output more pretty.
    public class DiffParameters:
        ViewParameters
    {
        // Fields
        #region Fields

        private object source;
        private object hash;
        private object isStagedArea;
        private object sideBySideDiff;
        private object showWordDiff;
        private object ignoreWhitespace;
        private object showWhitespace;
        private object showSyntaxHighlight;
        private object contextLinesCount;

        #endregion
        // Properties
        [JsonIgnore]

        public FileSource Source
        {
            get;
            set;
        }

        [JsonIgnore]

        public string Hash
        {
            get;
            set;
        }

        [JsonIgnore]

        public bool IsStagedArea
        {
            get;
            set;
        }

        public bool SideBySideDiff
        {
            get;
            set;
        }

        public bool ShowWordDiff
        {
            get;
            set;
        }

        public bool IgnoreWhitespace
        {
            get;
            set;
        }

        public bool ShowWhitespace
        {
            get;
            set;
        }

        public bool ShowSyntaxHighlight
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes --unified; 0 shows changed lines without context.
        /// </summary>
        public int ContextLinesCount
        {
            get;
            set;
        }

        /// <summary>
        /// The git-diff options and paths of these parameters: the staged area or a commit against
        /// its parent, for the Source file alone.
        /// </summary>
        public string BuildParameters()
        {
            // Example: ContextLinesCount 3, IsStagedArea true and a null Hash give --unified=3
            // --cached followed by -- and the quoted path.
            var options = new List<string> { $"--unified={ContextLinesCount}" };

            if(IsStagedArea)
                options.Add("--cached");
            if(IgnoreWhitespace)
                options.Add("--ignore-all-space");
            // With a hash, the diff runs from that commit's first parent to the commit, as in
            // "abc^ abc".
            if(Hash != null)
                options.Add($"{Hash}^ {Hash}");

            // The path after "--" limits the diff to this one file, so Source must be set; the
            // quotes keep a path with spaces as one argument.
            options.Add($"-- \"{Source.FullPath}\"");

            return string.Join(" ", options);
        }
    }
}
