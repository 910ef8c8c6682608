#region References

using System;

using Dorsarel.Extensions;

using Newtonsoft.Json;

#endregion

namespace Dorsarel.GitParser
{
    public partial class Stash :
        IComparable<Stash>
    {
        #region Fields

        /// <summary>
        /// Backing fields for Id and Branch are unused; only _message backs a property.
        /// </summary>
        private string _id;
        private string _branch;
        private string _message;

        #endregion
        #region Properties

        [CopyMenuItem(DisplayName = "Id", IsDefault = true)]
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies in which branch doing a stash was done.
        /// </summary>

        [CopyMenuItem(DisplayName = "Branch")]
        public string Branch
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the message of the saved stash.
        /// </summary>

        [CopyMenuItem(DisplayName = "Message")]
        public string Message
        {
            // MessageOneLine reads the same field, so both views stay in step.
            get => _message;
            set => _message = value;
        }

        /// <summary>
        /// Identifies the message of the saved stash, where if it's multi line then this returns an abridged version.
        /// </summary>

        public string MessageOneLine => _message?.ReplaceLineEndings(" ");

        #endregion
        #region Methods

        public int CompareTo(Stash other) => string.CompareOrdinal(Id, other?.Id);

        #endregion
    }
}
