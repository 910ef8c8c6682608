/*
 * xUnit tests that share one CommandContextFixture for the whole class.
 */
using Dorsarel.Commands;
using Xunit;

namespace Dorsarel.UnitTests
{
    public class CommandParserTest : IClassFixture<CommandContextFixture>
    {
        protected CommandContextFixture Fixture;
    }
}
