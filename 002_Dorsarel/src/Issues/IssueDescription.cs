/*
 * Describes an issue for display, with a type, a message and strings for display. Maps attributes
 * pair each subclass with the exception type it describes: the general description with Exception,
 * and the file-load one with FileLoadException.
 */
#region References

using System;
using System.Collections.Generic;
using System.IO;

#endregion

namespace Dorsarel.Issues
{
    public abstract class IssueDescription
    {
        #region Fields

        public IssueType Type;
        public readonly string InternalMessage;
        private static Lazy<IDictionary<Type, Type>> _knownExceptions;

        #endregion
        #region Properties

        public abstract string Message
        {
            get;
        }

        /// <summary>
        /// Get-only auto-properties like this one and DisplayMessage can be set only by a
        /// constructor.
        /// </summary>
        public string DisplayType
        {
            get;
        }

        public string DisplayMessage
        {
            get;
        }

        #endregion
    }

    [Maps(typeof(Exception))]
    public class GeneralIssueDescription: IssueDescription
    {
        #region Properties

        public override string Message
        {
            get;
        }

        #endregion
    }

    [Maps(typeof(FileLoadException))]
    public class FileLoadIssueDescription: IssueDescription
    {
        #region Fields

        public readonly string FileName;

        #endregion
        #region Properties

        /// <summary>
        /// Get-only, like the general description's Message, so only a constructor can give it a
        /// value.
        /// </summary>
        public override string Message
        {
            get;
        }

        #endregion
    }
}
