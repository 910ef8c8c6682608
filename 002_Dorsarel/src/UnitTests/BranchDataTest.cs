/*
 * An xUnit test class that keeps an array of expected branch strings.
 */
using Xunit;

namespace Dorsarel.UnitTests
{
    public class BranchDataTest
    {
        private readonly string[] _expectedRefsHeadsBranches;
    }
}
