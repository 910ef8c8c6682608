/*
 * One row of a parsed diff: a context, header, removed or added row with its text, its
 * one-character prefix, its hunk number and its line numbers. A removed or added row may hold a
 * whole block of lines joined by line ends. When HasWordDiff is set, RemovedWords and AddedWords
 * mark the changed spans.
 */
#region References

using System;
using System.Collections.Generic;

using Dorsarel.Extensions;

using DiffMatchPatch;

#endregion

namespace Dorsarel.GitParser
{
    public class DifferenceLine
    {
        #region Fields

        public DifferenceLineType Type;

        #endregion
        #region Properties
        public string Text
        {
            get;
            set;
        }

        public string Prefix
        {
            get;
            set;
        }

        public int HunkNbr
        {
            get;
            set;
        }

        /// <summary>
        /// Null on header rows and on added rows; on a block, this is the number of the block's
        /// first line.
        /// </summary>
        public int? RemovedLineNbr
        {
            get;
            set;
        }

        public int? AddedLineNbr
        {
            get;
            set;
        }

        public bool HasWordDiff
        {
            get;
            set;
        }

        /// <summary>
        /// Pairs of (Start, Length) giving character spans within Text.
        /// </summary>
        public List<(int Start, int Length)> RemovedWords;
        public List<(int Start, int Length)> AddedWords;
        #endregion
    }
}
