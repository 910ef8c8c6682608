/*
 * Checks that SplitAndKeep splits on any listed separator and keeps each separator at the end of
 * its part.
 */
using Dorsarel.Extensions;
using Xunit;

namespace Dorsarel.UnitTests
{
    public class ClassExtensionsTest
    {
        [Fact]
        public void SplitAndKeepKeepsEachSeparatorOnceAtTheEndOfItsPart()
        {
            Assert.Equal(new[] { "a,", "b;", "c" }, "a,b;c".SplitAndKeep(separators: new[] { ',', ';' }));
        }
    }
}
