using Dorsarel.Commands;
using ValueTuple = System.ValueTuple;
using System.Collections.Generic;
using System.Collections;
using Xunit;

namespace Dorsarel.UnitTests
{
    public abstract class TestDataBase : IEnumerable<object[]>
    {
        public abstract IEnumerator<object[]> GetEnumerator();

        /// <summary>
        /// The non-generic form forwards to the abstract one, so both enumerate the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
