using Dorsarel.Commands;
using ValueTuple = System.ValueTuple;
using System.Collections.Generic;
using System.Collections;
using Xunit;

namespace Dorsarel.UnitTests
{
    public abstract class TestDataBase : IEnumerable<object[]>
    {
        private readonly List<object[]> rows = new List<object[]>();

        public IEnumerator<object[]> GetEnumerator() => rows.GetEnumerator();

        /// <summary>
        /// Adds a row of a typed text, the tokens expected in it, and where the lexing starts and how
        /// far it reads.
        /// </summary>
        protected void AddFromTokens(string text, IEnumerable<object> tokens, int start, int length)
        {
            rows.Add(new object[] { text, tokens, start, length });
        }

        /// <summary>
        /// Adds a row whose text spans several lines, each line end as one "\n", so that the expected
        /// positions hold on every system.
        /// </summary>
        protected void AddMultiline(string text, IEnumerable<object> tokens, int start, int length)
        {
            AddFromTokens(text.ReplaceLineEndings("\n"), tokens, start, length);
        }

        /// <summary>
        /// The non-generic form forwards to the abstract one, so both enumerate the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
