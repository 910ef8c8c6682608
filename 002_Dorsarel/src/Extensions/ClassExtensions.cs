/*
 * Extension helpers for the git parser: splitting and cutting strings, joining regex captures, and
 * testing and printing FileSourceStatus flags. A status flag prints by first mapping to a
 * ChangeSignType and then casting that enum to char, so the enum's underlying value is the status
 * character itself.
 */
#region Reference

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Dorsarel.GitParser;

#endregion

namespace Dorsarel.Extensions
{
    public static class ClassExtensions
    {
        // Methods

        public static IEnumerable<string> SplitAndKeep(
            this string value,
            StringSplitOptions options = StringSplitOptions.None,
            params char[] separators)
        {
            // Holds the piece being built. Each separator is appended to the piece it closes, so
            // "a,b" split on ',' yields "a," and then "b".
            var builder = new StringBuilder(5);
            // The separators are copied into a list, and Contains is tested against that list for
            // each character.
            var separatorsCopy = new List<char>(separators);

            foreach(var c in value)
                if(separatorsCopy.Contains(c))
                {
                    if(options is {})
                        builder.Append(c);

                    yield return builder.ToString();

                    builder.Clear();
                } else
                {
                    builder.Append(c);
                }

            // Only a non-empty tail is yielded. A string that ends in a separator therefore gives
            // no empty last piece, and an empty string yields nothing.
            if(0<builder.Length)
                yield return builder.ToString();
        }

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>
        /// The text after the first occurrence of marker, whatever its case; all of value when marker
        /// does not occur.
        /// </summary>
        public static string After(this string value, string marker)
        {
            // Example: "On main".After("On ") gives "main". An empty marker is found at index 0,
            // so the whole value comes back.
            var index = value.IndexOf(marker, StringComparison.OrdinalIgnoreCase);

            return index < 0 ? value : value.Substring(index + marker.Length);
        }

        /// <summary>
        /// Drops the backslash before an escaped single quote, backslash or double quote.
        /// </summary>
        public static string UnescapeQuotesAndBackslashes(this string value) => Regex.Replace(value, @"\\(['\\""])", "$1");

        /// <summary>
        /// Every capture of a group, joined by ", ".
        /// </summary>
        public static string CaptureValue(this Match match, int groupNumber) => joinCaptures(match.Groups[groupNumber]);

        /// <summary>
        /// Works like the number overload, but by group name. A group that captured nothing gives
        /// an empty string.
        /// </summary>
        public static string CaptureValue(this Match match, string groupName) => joinCaptures(match.Groups[groupName]);

        /// <summary>
        /// Example: a group captured twice, as "v1" and as "v2", gives "v1, v2".
        /// </summary>
        private static string joinCaptures(Group group) => string.Join(", ", group.Captures.Select(capture => capture.Value));

        /// <summary>
        /// True when status shares any bit with the Staged value; IsUnstaged below does the same
        /// with Unstaged.
        /// </summary>
        public static bool IsStaged(this FileSourceStatus status) => (status & FileSourceStatus.Staged) != 0;

        public static bool IsUnstaged(this FileSourceStatus status) => (status & FileSourceStatus.Unstaged) != 0;

        /// <summary>
        /// The enum value is the status character, so the cast alone yields the symbol.
        /// </summary>
        public static char ToSymbol(this ChangeSignType sign) => (char)sign;

        /// <summary>
        /// The status column character of a single status flag; a space for any other value.
        /// </summary>
        public static char ToSymbol(this FileSourceStatus status) => (status switch
        {
            FileSourceStatus.UpdatedInIndex or FileSourceStatus.UpdatedInWorkTree => ChangeSignType.Modified,
            FileSourceStatus.AddedToIndex => ChangeSignType.Added,
            FileSourceStatus.DeletedFromIndex or FileSourceStatus.DeletedInWorkTree => ChangeSignType.Deleted,
            FileSourceStatus.RenamedInIndex or FileSourceStatus.RenamedInWorkTree => ChangeSignType.Renamed,
            FileSourceStatus.CopiedInIndex or FileSourceStatus.CopiedInWorkTree => ChangeSignType.Copied,
            FileSourceStatus.Unmerged => ChangeSignType.Unmerged,
            FileSourceStatus.Untracked => ChangeSignType.Untracked,
            FileSourceStatus.Ignored => ChangeSignType.Ignored,
            _ => ChangeSignType.Unmodified,
        }).ToSymbol();
    }
}
